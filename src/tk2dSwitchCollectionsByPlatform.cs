/// <summary>
/// Which sprite collections the device uses. With high-res textures the level select loads all
/// its windows at once; without them (the default) each window loads the next one when it is
/// loaded, to keep memory low.
/// </summary>
public static class tk2dSwitchCollectionsByPlatform
{
	public static bool usedHighResTextures = false;
}
