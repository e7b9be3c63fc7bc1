/// <summary>
/// Build information kept as an asset; UICredits shows lastBuildId beside the version.
/// </summary>
public class AGBuildSettings : AutoSerializedAsset<AGBuildSettings>
{
	public int lastBuildId;
}
