/*
 * Holds string constants naming level configurations: seventeen levels, each with a base, a Medium
 * and a Hard name. Every value follows one pattern: LevelConfig_, then the level id, an underscore
 * and a location word, then an optional _Medium or _Hard suffix. Because the members are const,
 * their values compile into the code that uses them. Changing one therefore requires rebuilding
 * every assembly that reads it.
 */
namespace Levels
{
	public static class LevelNames
	{
		/// <summary>
		/// Field names use lowercase levelN while values use LevelConfig_N, so the two naming
		/// styles differ.
		/// </summary>
		public const string level1 = "LevelConfig_1_Mouth";
		public const string level1_Medium = "LevelConfig_1_Mouth_Medium";
		public const string level1_Hard = "LevelConfig_1_Mouth_Hard";
		
		/// <summary>
		/// Each difficulty name is the base name plus a suffix: LevelConfig_2_Larynx becomes
		/// LevelConfig_2_Larynx_Hard.
		/// </summary>
		public const string level2 = "LevelConfig_2_Larynx";
		public const string level2_Medium = "LevelConfig_2_Larynx_Medium";
		public const string level2_Hard = "LevelConfig_2_Larynx_Hard";
		
		public const string level3 = "LevelConfig_3_Lung";
		public const string level3_Medium = "LevelConfig_3_Lung_Medium";
		public const string level3_Hard = "LevelConfig_3_Lung_Hard";
		
		public const string level4 = "LevelConfig_4_Stomach";
		public const string level4_Medium = "LevelConfig_4_Stomach_Medium";
		public const string level4_Hard = "LevelConfig_4_Stomach_Hard";
		
		public const string level5 = "LevelConfig_5_Kidney";
		public const string level5_Medium = "LevelConfig_5_Kidney_Medium";
		public const string level5_Hard = "LevelConfig_5_Kidney_Hard";
		
		/// <summary>
		/// Levels 5a and 5b sit between 5 and 6 and keep the letter in both the field name and the
		/// value, as in LevelConfig_5a_Leg.
		/// </summary>
		public const string level5a = "LevelConfig_5a_Leg";
		public const string level5a_Medium = "LevelConfig_5a_Leg_Medium";
		public const string level5a_Hard = "LevelConfig_5a_Leg_Hard";
		
		public const string level5b = "LevelConfig_5b_Bladder";
		public const string level5b_Medium = "LevelConfig_5b_Bladder_Medium";
		public const string level5b_Hard = "LevelConfig_5b_Bladder_Hard";
		
		/// <summary>
		/// From level 6 on, some location words are CamelCase compounds such as SmallIntestine,
		/// written without spaces or underscores.
		/// </summary>
		public const string level6 = "LevelConfig_6_SmallIntestine";
		public const string level6_Medium = "LevelConfig_6_SmallIntestine_Medium";
		public const string level6_Hard = "LevelConfig_6_SmallIntestine_Hard";
		
		public const string level7 = "LevelConfig_7_Appendix";
		public const string level7_Medium = "LevelConfig_7_Appendix_Medium";
		public const string level7_Hard = "LevelConfig_7_Appendix_Hard";
		
		public const string level8 = "LevelConfig_8_LargeIntestine";
		public const string level8_Medium = "LevelConfig_8_LargeIntestine_Medium";
		public const string level8_Hard = "LevelConfig_8_LargeIntestine_Hard";
		
		public const string level9 = "LevelConfig_9_Pancreas";
		public const string level9_Medium = "LevelConfig_9_Pancreas_Medium";
		public const string level9_Hard = "LevelConfig_9_Pancreas_Hard";
		
		public const string level10 = "LevelConfig_10_GallBladder";
		public const string level10_Medium = "LevelConfig_10_GallBladder_Medium";
		public const string level10_Hard = "LevelConfig_10_GallBladder_Hard";
		
		public const string level11 = "LevelConfig_11_Liver";
		public const string level11_Medium = "LevelConfig_11_Liver_Medium";
		public const string level11_Hard = "LevelConfig_11_Liver_Hard";
		
		/// <summary>
		/// LeftLung for level 12 differs from Lung for level 3, so the two names never collide.
		/// </summary>
		public const string level12 = "LevelConfig_12_LeftLung";
		public const string level12_Medium = "LevelConfig_12_LeftLung_Medium";
		public const string level12_Hard = "LevelConfig_12_LeftLung_Hard";
		
		public const string level13 = "LevelConfig_13_Aorta";
		public const string level13_Medium = "LevelConfig_13_Aorta_Medium";
		public const string level13_Hard = "LevelConfig_13_Aorta_Hard";
		
		public const string level14 = "LevelConfig_14_Heart";
		public const string level14_Medium = "LevelConfig_14_Heart_Medium";
		public const string level14_Hard = "LevelConfig_14_Heart_Hard";
		
		public const string level15 = "LevelConfig_15_Brain";
		public const string level15_Medium = "LevelConfig_15_Brain_Medium";
		public const string level15_Hard = "LevelConfig_15_Brain_Hard";
	}
}
