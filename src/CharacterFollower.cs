/*
 * Eases this transform, once per frame after other updates, toward a point height above the
 * player.
 */
using UnityEngine;

public class CharacterFollower : MonoBehaviour
{
	public Transform player;

	public float smooth;

	public float height;

	private Transform thisTransform;

	private void Start()
	{
		thisTransform = transform;
	}

	private void LateUpdate()
	{
		if (player != null)
		{
			Vector3 newPos = new Vector3(player.position.x, player.position.y + height, -10f);

			// The target is clamped to x at least 0 and y at most 0; for example, a player at (-3,
			// 5) with height 1 targets (0, 0, -10).
			if (newPos.x < 0)
			{
				newPos.x = 0f;
			}

			if (newPos.y > 0)
			{
				newPos.y = 0f;
			}

			thisTransform.position = Vector3.Lerp(thisTransform.position, newPos, smooth * Time.smoothDeltaTime);
		}
	}
}
