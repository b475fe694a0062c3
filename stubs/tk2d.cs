// Stand-in for the 2D Toolkit add-on's camera and sprite collection types (tk2dCamera,
// tk2dSpriteCollectionData): the native resolution the game reads, nothing rendered.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public int nativeResolutionWidth = 960, nativeResolutionHeight = 640;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
