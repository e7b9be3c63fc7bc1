namespace SoundEffects
{
	/// <summary>
	/// Sound ids shared by code; a number is appended to a prefix for each variant (0, 1, 2...).
	/// </summary>
	public static class Sounds
	{
		public const string Unit_CancerBoss_Move_Prefix = "SND_Unit_CancerBoss_Move";
		public const string Unit_DunaWorm_Pro_Move_Prefix = "SND_Unit_DunaWorm_Pro_Move";
	}
}
