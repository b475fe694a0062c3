using UnityEngine;

/// <summary>
/// The flag bits sit in the top byte and combine with |.
/// </summary>
[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 0x01000000,
	FlipY = 0x02000000, // same as rot 180, flip x
	Rot90 = 0x04000000,
}
