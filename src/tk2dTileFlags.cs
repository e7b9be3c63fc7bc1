using UnityEngine;

/// <summary> Tile flags </summary>
[System.Flags]
public enum tk2dTileFlags
{
	/// <summary>None</summary>
	None 			= 0, // 0x000000 // No flags
	/// <summary>Flip the x axis</summary>
	FlipX			= 0x1000000, // 0x1000000
	/// <summary>Flip the y axis</summary>
	FlipY			= 0x2000000, // 0x2000000
	/// <summary>Rotate 90 degrees</summary>
	Rot90			= 0x4000000, // 0x4000000
}
