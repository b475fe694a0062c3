// Stand-in for PathologicalGames' PoolManager add-on (PoolManager.Pools, SpawnPool): named pools that
// reuse an inactive copy of a prefab or make a new one, written for this console build.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName;
		public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
		List<Transform> instances = new List<Transform>();

		void Awake()
		{
			PoolManager.Pools[poolName] = this;
		}

		public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
		{
			Transform instance = instances.Find(t => t.gameObject.name == prefabName && !t.gameObject.activeSelf);
			if (instance == null)
			{
				instance = Instantiate(prefabs[prefabName].gameObject).transform;
				instance.parent = transform;
				instances.Add(instance);
			}
			instance.position = pos;
			instance.rotation = rot;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
		}
	}
}
