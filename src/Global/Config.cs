/*
 * Holds the game's tuning tables: stats for each enemy type, hero base stats, upgrade and shop
 * prices, building tables and in-app bundles, plus two overrides that feed loading tips and sound
 * volumes to ConfigBase. The four nested config objects (Units, Heroes, Upgrades, Shop) are
 * created by static field initializers. C# runs those initializers before the static constructor
 * body, so the objects already exist when Init passes three fixed strings to Storage and
 * ResetValues calls ResetAllFields. Classes deriving from ConfigField declare their defaults
 * through [DefaultValue] attributes on auto-properties. The building tables are const or static
 * readonly values, fixed when each type is initialized. GetNextEarnedPoints is the only computed
 * value, a curve that maps a level to a points threshold.
 */
using UnityEngine;
using System.Collections.Generic;
using System.ComponentModel;
using Heroes;

namespace Global
{
	/// <summary>
	/// Config is not declared partial, so the unqualified members it uses come through ConfigBase:
	/// AddTip, NumToVectorRange, ResetAllFields, maxSpeedBonus and the soundVolume fields. Nested
	/// classes reach the static ones through the enclosing class.
	/// </summary>
	public class Config : ConfigBase
	{
		protected override void SetupLoadingTips ()
		{
			// The base tips are registered first, so every entry added below follows whatever the
			// base adds.
			base.SetupLoadingTips ();

			// In this group the first argument counts 0 to 4 and the second stays 7. Both numbers
			// are passed unchanged to UI.LoadingTipContainer, which gives them their meaning.
			AddTip (new UI.LoadingTipContainer (0, 7, "LT_Health_Money"));
			AddTip (new UI.LoadingTipContainer (1, 7, "LT_Move_Forces"));
			AddTip (new UI.LoadingTipContainer (2, 7, "LT_New_Wave"));
			AddTip (new UI.LoadingTipContainer (3, 7, "LT_Buildings"));
			AddTip (new UI.LoadingTipContainer (4, 7, "LT_Strategy"));

			// In the second group the second argument is 15. The keys "LT_Strategy" and
			// "LT_Buildings" appear again here, both with first argument 10, so a text key can be
			// registered more than once with different numbers.
			AddTip (new UI.LoadingTipContainer (8, 15, "LT_Target"));
			AddTip (new UI.LoadingTipContainer (10, 15, "LT_Strategy"));
			AddTip (new UI.LoadingTipContainer (10, 15, "LT_Buildings"));
		}//SetupLoadingTips ()

		protected override void SetupSound ()
		{
			// The 1x and 4x volumes are fixed literals. The 2x volume copies maxSpeedBonus at the
			// moment this override runs. The copied value is a float, so a later change to
			// maxSpeedBonus does not reach soundVolume2x unless SetupSound runs again.
			soundVolume1x = 0.7f;
			soundVolume2x = maxSpeedBonus;
			soundVolume4x = 0.35f;
		}//SetupSound ()

		/// <summary>
		/// There is one static flag for the whole type, so every caller of Init shares it.
		/// </summary>
		private static bool _initialized = false;

		/// <summary>
		/// These initializers run before the static constructor body, so Init and ResetValues can
		/// already reach all four objects. The fields are public and not readonly, so any code can
		/// swap an instance, and references taken earlier would keep pointing at the old object.
		/// </summary>
		public static UnitsConfig Units = new UnitsConfig ();
		public static HeroesConfig Heroes = new HeroesConfig ();
		public static UpgradesConfig Upgrades = new UpgradesConfig ();
		public static ShopConfig Shop = new ShopConfig ();

		/// <summary>
		/// This runs once, the first time any static member of Config is used or an instance is
		/// created. The order keeps Storage.Init ahead of ResetAllFields.
		/// </summary>
		static Config ()
		{
			Init ();
			ResetValues ();
		}//Config ()

		/// <summary>
		/// The flag makes every call after the first return at once. Any outside call first
		/// triggers the static constructor, which has already called Init, so the flag is set by
		/// then and the body does nothing. The only effect of such a call is to force type
		/// initialization.
		/// </summary>
		public static void Init ()
		{
			if (_initialized)
				return;
			_initialized = true;

			// Passes three fixed string arguments to Storage, once per type initialization. What
			// Storage does with them is decided inside Storage.
			Storage.Init ("STORAGE_PASSWORD_PLACEHOLDER", "STORAGE_SALT_PLACEHOLDER", "IV_PLACEHOLDER16");
		}//Init ()

		/// <summary>
		/// This method is public, so callers can use it again later to restore values. The log line
		/// is written on every call, including the first one from the static constructor.
		/// </summary>
		public static void ResetValues ()
		{
			ResetAllFields ();
			Debug.Log ("#Config all values Reseted!");
		}//ResetValues ()

		/// <summary>
		/// With L = currLevel as a float, the result is 120·(L·(L/3) − 1)/2, which simplifies to
		/// 20·L² − 60. For L=3: 3·1 − 1 = 2, and 120·2/2 = 120. For L=6: 6·2 − 1 = 11, giving 660.
		/// For L=2: 2·0.667 − 1 ≈ 0.333, giving 20. L=0 and L=1 produce −60 and −40, which are
		/// clamped to 0. Because the level is squared, a negative level gives the same value as the
		/// positive one, for example L=−3 gives 120.
		/// </summary>
		public static float GetNextEarnedPoints (int currLevel)
		{
			float expPoints = 0f;
			// The level must be cast to float before the division by 3. With integer division, L=2
			// would give 2·(2/3) − 1 = 2·0 − 1 = −1, which the clamp would turn into 0 instead of
			// 20.
			expPoints = ((120 * (((float)currLevel * ((float)currLevel / 3) - 1)) / 2));
			// Any negative result is clamped to zero, so the method never returns a value below 0.
			if (expPoints < 0)
				expPoints = 0;

			return expPoints;
		}//GetNextEarnedPoints ()

		#region UNITS CONFIG

		/// <summary>
		/// Holds one stat block per enemy type, each a ConfigField subclass with auto-properties
		/// tagged [DefaultValue]. DefaultValueAttribute assigns nothing by itself: each property
		/// holds 0 (or false) until some code reads the attribute and writes the value. Across the
		/// types, in declaration order, priority runs from 0 to 21 with no gaps and no repeats.
		/// GolemConfig declares only lives, attack, defense and speed.
		/// </summary>
		public class UnitsConfig
		{
			public AnginaConfig Angina = new AnginaConfig ();
			public class AnginaConfig : ConfigField
			{
				[DefaultValue (3f)]
				public float lives { get; set; }

				[DefaultValue (2f)]
				public float attack { get; set; }

				[DefaultValue (0.25f)]
				public float defense { get; set; }

				[DefaultValue (0.11f)]
				public float speed { get; set; }

				[DefaultValue (4f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (0)]
				public int priority { get; set; }

				[DefaultValue (1f)]
				public float teleportWeight { get; set; }
			}//AnginaConfig	

			public ColdConfig Cold = new ColdConfig ();
			public class ColdConfig : ConfigField
			{
				[DefaultValue (8f)]
				public float lives { get; set; }

				[DefaultValue (4f)]
				public float attack { get; set; }

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (0.09f)]
				public float speed { get; set; }

				[DefaultValue (4f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (1)]
				public int priority { get; set; }

				[DefaultValue (1f)]
				public float teleportWeight { get; set; }
			}//ColdConfig	

			public FluConfig Flu = new FluConfig ();
			public class FluConfig : ConfigField
			{
				[DefaultValue (40f)]
				public float lives { get; set; }

				[DefaultValue (8f)]
				public float attack { get; set; }

				[DefaultValue (0.25f)]
				public float defense { get; set; }

				[DefaultValue (0.07f)]
				public float speed { get; set; }

				[DefaultValue (8f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (2)]
				public int livesAttack { get; set; }

				[DefaultValue (2)]
				public int priority { get; set; }

				[DefaultValue (0.8f)]
				public float teleportWeight { get; set; }
			}//FluConfig	

			public FluSmallConfig FluSmall = new FluSmallConfig ();
			public class FluSmallConfig : ConfigField
			{
				[DefaultValue (10f)]
				public float lives { get; set; }

				[DefaultValue (3f)]
				public float attack { get; set; }

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (0.1f)]
				public float speed { get; set; }

				[DefaultValue (1f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (3)]
				public int priority { get; set; }

				[DefaultValue (1f)]
				public float teleportWeight { get; set; }
			}//FluSmallConfig	

			public NicotineConfig Nicotine = new NicotineConfig ();
			public class NicotineConfig : ConfigField
			{
				[DefaultValue (10f)]
				public float lives { get; set; }

				[DefaultValue (10f)]
				public float attack { get; set; }

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (0.11f)]
				public float speed { get; set; }

				/// <summary>
				/// rehideTime and hiddenTime appear only on Nicotine and Nicotine_Pro, and both
				/// types use 9999 and 18 for them.
				/// </summary>
				[DefaultValue (9999f)]
				public float rehideTime { get; set; }

				[DefaultValue (18f)]
				public float hiddenTime { get; set; }

				[DefaultValue (5f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (4)]
				public int priority { get; set; }

				[DefaultValue (1f)]
				public float teleportWeight { get; set; }
			}//NicotineConfig	

			public DunaWormConfig DunaWorm = new DunaWormConfig ();
			public class DunaWormConfig : ConfigField
			{
				[DefaultValue (125f)]
				public float lives { get; set; }

				[DefaultValue (9f)]
				public float attack { get; set; }

				[DefaultValue (0.2f)]
				public float defense { get; set; }

				[DefaultValue (0.08f)]
				public float speed { get; set; }

				[DefaultValue (10f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (2)]
				public int livesAttack { get; set; }

				[DefaultValue (5)]
				public int priority { get; set; }

				[DefaultValue (0.8f)]
				public float teleportWeight { get; set; }
			}//DunaWormConfig	

			public RockyBossConfig RockyBoss = new RockyBossConfig ();
			public class RockyBossConfig : ConfigField
			{
				/// <summary>
				/// With lives 930, attack 80 and livesAttack 8, RockyBoss sits far above the
				/// regular units declared before it.
				/// </summary>
				[DefaultValue (930f)]
				public float lives { get; set; }

				[DefaultValue (80f)]
				public float attack { get; set; }

				[DefaultValue (0.3f)]
				public float defense { get; set; }

				[DefaultValue (0.08f)]
				public float speed { get; set; }

				[DefaultValue (150f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (8)]
				public int livesAttack { get; set; }

				[DefaultValue (6)]
				public int priority { get; set; }

				[DefaultValue (0.3f)]
				public float teleportWeight { get; set; }
			}//RockyBossConfig	

			public Angina_ProConfig Angina_Pro = new Angina_ProConfig ();
			public class Angina_ProConfig : ConfigField
			{
				[DefaultValue (14f)]
				public float lives { get; set; }

				[DefaultValue (4f)]
				public float attack { get; set; }

				[DefaultValue (0.2f)]
				public float defense { get; set; }

				[DefaultValue (0.16f)]
				public float speed { get; set; }

				[DefaultValue (6f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (7)]
				public int priority { get; set; }

				[DefaultValue (1f)]
				public float teleportWeight { get; set; }
			}//Angina_ProConfig	

			public Cold_ProConfig Cold_Pro = new Cold_ProConfig ();
			public class Cold_ProConfig : ConfigField
			{
				[DefaultValue (24f)]
				public float lives { get; set; }

				[DefaultValue (10f)]
				public float attack { get; set; }

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (0.09f)]
				public float speed { get; set; }

				[DefaultValue (8f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (8)]
				public int priority { get; set; }

				[DefaultValue (1f)]
				public float teleportWeight { get; set; }
			}//Cold_ProConfig	

			public AlcoholAConfig AlcoholA = new AlcoholAConfig ();
			public class AlcoholAConfig : ConfigField
			{
				[DefaultValue (40f)]
				public float lives { get; set; }

				[DefaultValue (2f)]
				public float attack { get; set; }

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (0.1f)]
				public float speed { get; set; }

				[DefaultValue (1f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (9)]
				public int priority { get; set; }

				[DefaultValue (1f)]
				public float teleportWeight { get; set; }
			}//AlcoholAConfig	

			public AlcoholBConfig AlcoholB = new AlcoholBConfig ();
			public class AlcoholBConfig : ConfigField
			{
				[DefaultValue (10f)]
				public float lives { get; set; }

				[DefaultValue (2f)]
				public float attack { get; set; }

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (0.13f)]
				public float speed { get; set; }

				[DefaultValue (1f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (10)]
				public int priority { get; set; }

				[DefaultValue (1f)]
				public float teleportWeight { get; set; }
			}//AlcoholBConfig	

			public AlcoholConfig Alcohol = new AlcoholConfig ();
			public class AlcoholConfig : ConfigField
			{
				[DefaultValue (140f)]
				public float lives { get; set; }

				[DefaultValue (14f)]
				public float attack { get; set; }

				[DefaultValue (0.3f)]
				public float defense { get; set; }

				[DefaultValue (0.11f)]
				public float speed { get; set; }

				[DefaultValue (10f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (2)]
				public int livesAttack { get; set; }

				[DefaultValue (11)]
				public int priority { get; set; }

				[DefaultValue (0.5f)]
				public float teleportWeight { get; set; }
			}//AlcoholConfig	

			public CholesterolConfig Cholesterol = new CholesterolConfig ();
			public class CholesterolConfig : ConfigField
			{
				[DefaultValue (170f)]
				public float lives { get; set; }

				[DefaultValue (12f)]
				public float attack { get; set; }

				[DefaultValue (0.2f)]
				public float defense { get; set; }

				[DefaultValue (0.11f)]
				public float speed { get; set; }

				/// <summary>
				/// Here range is a float property with a default. In Pneumococcus, range is a
				/// readonly Vector2 instead. hitScale appears on no other unit type.
				/// </summary>
				[DefaultValue (0.27f)]
				public float range { get; set; }

				[DefaultValue (15f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (2)]
				public int livesAttack { get; set; }

				[DefaultValue (12)]
				public int priority { get; set; }

				[DefaultValue (0.5f)]
				public float hitScale { get; set; }

				[DefaultValue (0.5f)]
				public float teleportWeight { get; set; }
			}//CholesterolConfig	

			public Rabies_MiniConfig Rabies_Mini = new Rabies_MiniConfig ();
			public class Rabies_MiniConfig : ConfigField
			{
				[DefaultValue (20f)]
				public float lives { get; set; }

				[DefaultValue (8.5f)]
				public float attack { get; set; }

				[DefaultValue (0.2f)]
				public float defense { get; set; }

				/// <summary>
				/// At 0.35, this speed is the highest in UnitsConfig; every other unit's speed is
				/// 0.16 or lower.
				/// </summary>
				[DefaultValue (0.35f)]
				public float speed { get; set; }

				[DefaultValue (3f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (13)]
				public int priority { get; set; }

				[DefaultValue (1f)]
				public float teleportWeight { get; set; }
			}//Rabies_MiniConfig	

			public PneumococcusConfig Pneumococcus = new PneumococcusConfig ();
			public class PneumococcusConfig : ConfigField
			{
				[DefaultValue (30f)]
				public float lives { get; set; }

				[DefaultValue (2f)]
				public float attack { get; set; }

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (0.12f)]
				public float speed { get; set; }

				/// <summary>
				/// This is a readonly field, not a [DefaultValue] property. It is filled by
				/// NumToVectorRange when the object is constructed and cannot be reassigned
				/// afterwards, so it cannot be tuned the way the other properties can.
				/// </summary>
				public readonly Vector2 range = NumToVectorRange (0.25f);

				/// <summary>
				/// healingPower and waitBeforeHealTime appear only on this unit type.
				/// </summary>
				[DefaultValue (10f)]
				public float healingPower { get; set; }

				[DefaultValue (3f)]
				public float waitBeforeHealTime { get; set; }

				[DefaultValue (10f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (14)]
				public int priority { get; set; }

				[DefaultValue (1f)]
				public float teleportWeight { get; set; }
			}//PneumococcusConfig	

			public VoltConfig Volt = new VoltConfig ();
			public class VoltConfig : ConfigField
			{
				[DefaultValue (40f)]
				public float lives { get; set; }

				[DefaultValue (9.5f)]
				public float attack { get; set; }

				[DefaultValue (0.25f)]
				public float defense { get; set; }

				[DefaultValue (0.11f)]
				public float speed { get; set; }

				[DefaultValue (20f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (15)]
				public int priority { get; set; }

				[DefaultValue (0.8f)]
				public float teleportWeight { get; set; }
			}//VoltConfig	

			public RockyConfig Rocky = new RockyConfig ();
			public class RockyConfig : ConfigField
			{
				[DefaultValue (170f)]
				public float lives { get; set; }

				/// <summary>
				/// Rocky and CancerBoss share an attack of 1000. Every other unit here tops out at
				/// 80 (RockyBoss). Rocky's defense of 1 is also the highest; the others reach at
				/// most 0.6.
				/// </summary>
				[DefaultValue (1000f)]
				public float attack { get; set; }

				[DefaultValue (1f)]
				public float defense { get; set; }

				[DefaultValue (0.1f)]
				public float speed { get; set; }

				[DefaultValue (20f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (2)]
				public int livesAttack { get; set; }

				[DefaultValue (16)]
				public int priority { get; set; }

				[DefaultValue (0.3f)]
				public float teleportWeight { get; set; }
			}//RockyConfig	

			public H1N1Config H1N1 = new H1N1Config ();
			public class H1N1Config : ConfigField
			{
				[DefaultValue (140f)]
				public float lives { get; set; }

				[DefaultValue (6.5f)]
				public float attack { get; set; }

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (0.11f)]
				public float speed { get; set; }

				[DefaultValue (1f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (2)]
				public int livesAttack { get; set; }

				[DefaultValue (17)]
				public int priority { get; set; }

				[DefaultValue (0.5f)]
				public float teleportWeight { get; set; }
			}//H1N1Config	

			public Nicotine_ProConfig Nicotine_Pro = new Nicotine_ProConfig ();
			public class Nicotine_ProConfig : ConfigField
			{
				[DefaultValue (125f)]
				public float lives { get; set; }

				[DefaultValue (24f)]
				public float attack { get; set; }

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (0.11f)]
				public float speed { get; set; }

				[DefaultValue (9999f)]
				public float rehideTime { get; set; }

				[DefaultValue (18f)]
				public float hiddenTime { get; set; }

				[DefaultValue (20f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (2)]
				public int livesAttack { get; set; }

				[DefaultValue (18)]
				public int priority { get; set; }

				[DefaultValue (0.5f)]
				public float teleportWeight { get; set; }
			}//Nicotine_ProConfig	

			public DunaWorm_ProConfig DunaWorm_Pro = new DunaWorm_ProConfig ();
			public class DunaWorm_ProConfig : ConfigField
			{
				[DefaultValue (700f)]
				public float lives { get; set; }

				[DefaultValue (15f)]
				public float attack { get; set; }

				[DefaultValue (0.2f)]
				public float defense { get; set; }

				[DefaultValue (0.09f)]
				public float speed { get; set; }

				[DefaultValue (40f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (2)]
				public int livesAttack { get; set; }

				[DefaultValue (19)]
				public int priority { get; set; }

				[DefaultValue (0.35f)]
				public float teleportWeight { get; set; }
			}//DunaWorm_ProConfig	

			public TuberculosisConfig Tuberculosis = new TuberculosisConfig ();
			public class TuberculosisConfig : ConfigField
			{
				[DefaultValue (140f)]
				public float lives { get; set; }

				[DefaultValue (10f)]
				public float attack { get; set; }

				[DefaultValue (0.6f)]
				public float defense { get; set; }

				[DefaultValue (0.11f)]
				public float speed { get; set; }

				[DefaultValue (14f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (1)]
				public int livesAttack { get; set; }

				[DefaultValue (20)]
				public int priority { get; set; }

				[DefaultValue (0.5f)]
				public float teleportWeight { get; set; }
			}//TuberculosisConfig	

			public CancerBossConfig CancerBoss = new CancerBossConfig ();
			public class CancerBossConfig : ConfigField
			{
				/// <summary>
				/// CancerBoss has the largest lives value (3400), livesAttack (50) and
				/// oxygenAddition (200), and the smallest teleportWeight (0.15) of all units.
				/// </summary>
				[DefaultValue (3400f)]
				public float lives { get; set; }

				[DefaultValue (1000f)]
				public float attack { get; set; }

				[DefaultValue (0.3f)]
				public float defense { get; set; }

				[DefaultValue (0.08f)]
				public float speed { get; set; }

				[DefaultValue (200f)]
				public float oxygenAddition { get; set; }

				[DefaultValue (50)]
				public int livesAttack { get; set; }

				[DefaultValue (21)]
				public int priority { get; set; }

				[DefaultValue (0.15f)]
				public float teleportWeight { get; set; }
			}//CancerBossConfig	

			/// <summary>
			/// This GolemConfig is a different class from ShopConfig.GolemConfig. The two share a
			/// short name but are resolved through their enclosing classes.
			/// </summary>
			public GolemConfig Golem = new GolemConfig ();
			public class GolemConfig : ConfigField
			{
				[DefaultValue (400f)]
				public float lives { get; set; }

				[DefaultValue (4.8f)]
				public float attack { get; set; }

				[DefaultValue (0.1f)]
				public float defense { get; set; }

				[DefaultValue (0.115f)]
				public float speed { get; set; }
			}//GolemConfig


		}//UnitsConfig	

		#endregion UNITS CONFIG

		#region HEROES CONFIG

		public class HeroesConfig
		{
			/// <summary>
			/// These per-step amounts are consts on HeroesConfig, so they are the same for all
			/// three heroes and cannot be changed at run time.
			/// </summary>
			public const float addLivesAmount = 5f;
			public const float addAttackAmount = 0.5f;
			public const float addSpeedAmount = 0.05f;

			public BloodplateGeneralConfig BloodplateGeneral = new BloodplateGeneralConfig ();
			public class BloodplateGeneralConfig : HeroConfigBase
			{
				/// <summary>
				/// Over maxLevel 50, lives go from 140 to 350, attack from 1 to 8 and speed from
				/// 0.2 to 0.5. The other two heroes start and end higher.
				/// </summary>
				public BloodplateGeneralConfig ()
				{
					maxLevel = 50;
					exp.initLives = 140;
					exp.initAttack = 1;
					exp.initSpeed = 0.2f;
					exp.maxLives = 350;
					exp.maxAttack = 8;
					exp.maxSpeed = 0.5f;
				}//BloodplateGeneralConfig ()

				[DefaultValue (0f)]
				public float defense { get; set; }

				/// <summary>
				/// This hero's price is 0, while the next two cost 1000 and 4000. In the same
				/// order, respawnRate falls from 18 to 14 to 12.
				/// </summary>
				[DefaultValue (0)]
				public int price { get; set; }

				[DefaultValue (18f)]
				public float respawnRate { get; set; }

				[DefaultValue (0.5f)]
				public float healingPower { get; set; }
			}//BloodplateGeneralConfig	

			public NanobotConfig Nanobot = new NanobotConfig ();
			public class NanobotConfig : HeroConfigBase
			{
				/// <summary>
				/// The stats rise from 250/4/0.25 to 450/12/0.6 over 50 levels.
				/// </summary>
				public NanobotConfig ()
				{
					maxLevel = 50;
					exp.initLives = 250;
					exp.initAttack = 4;
					exp.initSpeed = 0.25f;
					exp.maxLives = 450;
					exp.maxAttack = 12;
					exp.maxSpeed = 0.6f;
				}

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (1000)]
				public int price { get; set; }

				[DefaultValue (14f)]
				public float respawnRate { get; set; }

				[DefaultValue (0.5f)]
				public float healingPower { get; set; }
			}//NanobotConfig	

			public HovercraftConfig Hovercraft = new HovercraftConfig ();
			public class HovercraftConfig : HeroConfigBase
			{
				/// <summary>
				/// This is the costliest hero, and its stats rise from 300/5/0.25 to 650/14/0.7.
				/// </summary>
				public HovercraftConfig ()
				{
					maxLevel = 50;
					exp.initLives = 300;
					exp.initAttack = 5;
					exp.initSpeed = 0.25f;
					exp.maxLives = 650;
					exp.maxAttack = 14;
					exp.maxSpeed = 0.7f;
				}

				[DefaultValue (0f)]
				public float defense { get; set; }

				[DefaultValue (4000)]
				public int price { get; set; }

				[DefaultValue (12f)]
				public float respawnRate { get; set; }

				[DefaultValue (0.5f)]
				public float healingPower { get; set; }
			}//HovercraftConfig	

		}//HeroesConfig

		#endregion HEROES CONFIG

		#region UPGRADES CONFIG

		/// <summary>
		/// Mixes two kinds of values. Plain int and float fields with initializers hold their
		/// numbers from the moment the object is constructed. ConfigField subclasses with
		/// [DefaultValue] properties hold 0 until something assigns them, so changing a value means
		/// knowing which kind it is.
		/// </summary>
		public class UpgradesConfig
		{
			public BuildingUpgradesConfig BuildingUpgrades = new BuildingUpgradesConfig ();
			public class BuildingUpgradesConfig
			{
				/// <summary>
				/// Upgrade prices are keyed by a base step level1, then two steps on branch A and
				/// two on branch B.
				/// </summary>
				public PriceConfig Price = new PriceConfig ();
				public class PriceConfig
				{
					public int level1 = 5;
					public int levelA1 = 5;
					public int levelA2 = 8;
					public int levelB1 = 5;
					public int levelB2 = 8;
				}//PriceConfig
			}//BuildingUpgradesConfig		

			/// <summary>
			/// Refund holds a price per level (3, 4, 5) and a fraction per level. The Percents
			/// table also has a level0 entry, which the Price table does not.
			/// </summary>
			public RefundConfig Refund = new RefundConfig ();
			public class RefundConfig
			{
				public PriceConfig Price = new PriceConfig ();
				public class PriceConfig
				{
					public int level1 = 3;
					public int level2 = 4;
					public int level3 = 5;
				}//PriceConfig

				public PercentsConfig Percents = new PercentsConfig ();
				public class PercentsConfig
				{
					/// <summary>
					/// The refund fraction rises with level: 0.5, 0.6, 0.75, then 0.9.
					/// </summary>
					public float level0 = 0.5f;
					public float level1 = 0.6f;
					public float level2 = 0.75f;
					public float level3 = 0.9f;
				}//PercentsConfig

			}//RefundConfig		

			public EconomicConfig Economic = new EconomicConfig ();
			public class EconomicConfig
			{
				/// <summary>
				/// The step prices are 2 for level1, then 5 and 6 on both the A and B branches.
				/// </summary>
				public PriceConfig Price = new PriceConfig ();
				public class PriceConfig
				{
					public int level1 = 2;
					public int levelA1 = 5;
					public int levelA2 = 6;
					public int levelB1 = 5;
					public int levelB2 = 6;
				}//PriceConfig

				public OxygenConfig Oxygen = new OxygenConfig ();
				public class OxygenConfig
				{
					/// <summary>
					/// Oxygen.level1 is an int amount, while the FromUnits and FromBuildings
					/// entries below are float fractions (0.1 and 0.2).
					/// </summary>
					public int level1 = 50;

					public FromUnitsConfig FromUnits = new FromUnitsConfig ();
					public class FromUnitsConfig
					{
						public float levelA1 = 0.1f;
						public float levelA2 = 0.2f;
					}//FromUnitsConfig

					public FromBuildingsConfig FromBuildings = new FromBuildingsConfig ();
					public class FromBuildingsConfig
					{
						public float levelB1 = 0.1f;
						public float levelB2 = 0.2f;
					}//FromBuildingsConfig

				}//OxygenConfig

			}//EconomicConfig		

			public BombConfig Bomb = new BombConfig ();
			/// <summary>
			/// Bomb has level-indexed Damage and RechargingTime tables next to flat damage,
			/// explosionRadius and maxAffectedUnits properties. The flat damage default (5) differs
			/// from Damage.level0 (8), so the two are separate settings.
			/// </summary>
			public class BombConfig : ConfigField
			{
				public PriceConfig Price = new PriceConfig ();
				public class PriceConfig
				{
					public int level1 = 2;
					public int level2 = 3;
					public int level3 = 5;
				}//PriceConfig

				public DamageConfig Damage = new DamageConfig ();
				public class DamageConfig : ConfigField
				{
					/// <summary>
					/// Bomb damage climbs 8, 12, 16 and then doubles to 32 at level3.
					/// </summary>
					[DefaultValue (8f)]
					public float level0 { get; set; }

					[DefaultValue (12f)]
					public float level1 { get; set; }

					[DefaultValue (16f)]
					public float level2 { get; set; }

					[DefaultValue (32f)]
					public float level3 { get; set; }
				}//DamageConfig

				public RechargingTimeConfig RechargingTime = new RechargingTimeConfig ();
				public class RechargingTimeConfig : ConfigField
				{
					/// <summary>
					/// The recharge time stays at 20 for levels 0 to 2 and rises to 30 at level3.
					/// </summary>
					[DefaultValue (20f)]
					public float level0 { get; set; }

					[DefaultValue (20f)]
					public float level1 { get; set; }

					[DefaultValue (20f)]
					public float level2 { get; set; }

					[DefaultValue (30f)]
					public float level3 { get; set; }
				}//RechargingTimeConfig

				[DefaultValue (5f)]
				public float damage { get; set; }

				[DefaultValue (0.2f)]
				public float explosionRadius { get; set; }

				[DefaultValue (8)]
				public int maxAffectedUnits { get; set; }

			}//BombConfig	

			public ElectricShockConfig ElectricShock = new ElectricShockConfig ();
			public class ElectricShockConfig : ConfigField
			{
				public PriceConfig Price = new PriceConfig ();
				public class PriceConfig
				{
					public int level1 = 2;
					public int level2 = 4;
					public int level3 = 6;
				}//PriceConfig

				public RechargingTimeConfig RechargingTime = new RechargingTimeConfig ();
				public class RechargingTimeConfig : ConfigField
				{
					/// <summary>
					/// Writes the time for IDs 0, 2 and 3 and raises the matching _ManuallySet
					/// flag. ID 1 and any other value match no case, so the call changes nothing.
					/// For example, SetLevelManually(2, 60f) sets level2 = 60 and
					/// level2_ManuallySet = true.
					/// </summary>
					public void SetLevelManually (int levelID, float levelTime)
					{
						switch (levelID) {
						case 0:
							level0 = levelTime;
							level0_ManuallySet = true;
							break;
						case 2:
							level2 = levelTime;
							level2_ManuallySet = true;
							break;
						case 3:
							level3 = levelTime;
							level3_ManuallySet = true;
							break;
						}//switch (levelID) 
					}//SetLevelManually ()

					/// <summary>
					/// This backing field starts at 0f. The [DefaultValue(80f)] on level0 does not
					/// write to it; only a later assignment through the property does.
					/// </summary>
					private float _level0;

					[DefaultValue (80f)]
					public float level0 { 
						get{ return _level0; }
						set { _level0 = value; }
					}

					[DefaultValue (false)]
					public bool level0_ManuallySet { get; set; }

					/// <summary>
					/// level1 has no stored time, only this fixed 0.2 from a getter with no setter.
					/// SetLevelManually has no case for ID 1.
					/// </summary>
					public float level1_Percents {
						get{ return 0.2f; }
					}

					[DefaultValue (80f)]
					public float level2 { get; set; }

					[DefaultValue (false)]
					public bool level2_ManuallySet { get; set; }

					[DefaultValue (80f)]
					public float level3 { get; set; }

					[DefaultValue (false)]
					public bool level3_ManuallySet { get; set; }

				}//RechargingTimeConfig

				public DamageConfig Damage = new DamageConfig ();
				public class DamageConfig : ConfigField
				{
					/// <summary>
					/// The shock damage is 5 for both level0 and level1, then 7.5 and 10.
					/// </summary>
					[DefaultValue (5f)]
					public float level0 { get; set; }

					[DefaultValue (5f)]
					public float level1 { get; set; }

					[DefaultValue (7.5f)]
					public float level2 { get; set; }

					[DefaultValue (10f)]
					public float level3 { get; set; }
				}//DamageConfig

			}//ElectricShockConfig	

			public AdrenalineConfig Adrenaline = new AdrenalineConfig ();
			public class AdrenalineConfig : ConfigField
			{
				public PriceConfig Price = new PriceConfig ();
				public class PriceConfig
				{
					/// <summary>
					/// The Adrenaline price for level3 equals level2 (3 each).
					/// </summary>
					public int level1 = 2;
					public int level2 = 3;
					public int level3 = 3;
				}//PriceConfig

				public AffectedRadiusConfig AffectedRadius = new AffectedRadiusConfig ();
				public class AffectedRadiusConfig
				{
					/// <summary>
					/// These are plain, non-readonly Vector2 fields filled by NumToVectorRange at
					/// construction. Levels 1 to 3 all use the same 0.23 input.
					/// </summary>
					public Vector2 level0 = NumToVectorRange (0.2f);
					public Vector2 level1 = NumToVectorRange (0.23f);
					public Vector2 level2 = NumToVectorRange (0.23f);
					public Vector2 level3 = NumToVectorRange (0.23f);
				}//AffectedRadiusConfig

				public ActiveTimeConfig ActiveTime = new ActiveTimeConfig ();
				public class ActiveTimeConfig : ConfigField
				{
					/// <summary>
					/// The active time is 15 for levels 0 and 1, then rises by 3 per level to 21.
					/// </summary>
					[DefaultValue (15f)]
					public float level0 { get; set; }

					[DefaultValue (15f)]
					public float level1 { get; set; }

					[DefaultValue (18f)]
					public float level2 { get; set; }
					
					[DefaultValue (21f)]
					public float level3 { get; set; }
				}//ActiveTimeConfig

				/// <summary>
				/// The flat affectRadius (0.2) matches the input used for AffectedRadius.level0.
				/// </summary>
				[DefaultValue (0.2f)]
				public float affectRadius { get; set; }

				[DefaultValue (80f)]
				public float rechargingTime { get; set; }

			}//AdrenalineConfig

		}//UpgradesConfig

		#endregion UPGRADES CONFIG

		#region BUILDINGS CONFIG

		/// <summary>
		/// The building tables are static classes of const and static readonly values, reached by
		/// type name with no instance. Keys follow level1 to level3, then branches A, B and C,
		/// where sub-steps carry suffixes _0 to _2.
		/// </summary>
		public static class BloodElevator
		{
			public static class Range
			{
				/// <summary>
				/// A const cannot hold a Vector2, so these are static readonly. Each is computed
				/// once, by NumToVectorRange, when Range is first initialized. Every entry from
				/// level3 onward uses 0.44.
				/// </summary>
				public static readonly Vector2 level1 = NumToVectorRange (0.38f);
				public static readonly Vector2 level2 = NumToVectorRange (0.42f);
				public static readonly Vector2 level3 = NumToVectorRange (0.44f);
				
				public static readonly Vector2 levelA1 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelA2_0 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelA2_1 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelA2_2 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelA3_0 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelA3_1 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelA3_2 = NumToVectorRange (0.44f);

				public static readonly Vector2 levelB1 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelB2_0 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelB2_1 = NumToVectorRange (0.44f);

				public static readonly Vector2 levelC1 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelC2_0 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelC2_1 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelC2_2 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelC3_0 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelC3_1 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelC3_2 = NumToVectorRange (0.44f);
			}//Range	

			public static class Attack
			{
				/// <summary>
				/// Attack is 0 at level1, grows to 1.2 at level3 and reaches 4.4 at levelA1. The
				/// levelA3_* entries (0.1 to 0.2) are on a much smaller scale than those values.
				/// </summary>
				public const float level1 = 0f;
				public const float level2 = 0.8f;
				public const float level3 = 1.2f;

				public const float levelA1 = 4.4f;
				public const float levelA3_0 = 0.1f;
				public const float levelA3_1 = 0.15f;
				public const float levelA3_2 = 0.2f;
			}//Attack	

			public static class CriticalAttackChance
			{
				/// <summary>
				/// When no A3 step applies, the chance is 0 and the multiplier is 1. Each A3 step
				/// raises both: chance 0.05/0.1/0.2 and multiplier 1.1/1.2/1.3.
				/// </summary>
				public const float defaultVal = 0f;
				public const float levelA3_0 = 0.05f;
				public const float levelA3_1 = 0.1f;
				public const float levelA3_2 = 0.2f;
			}//CriticalAttackChance

			public static class CriticalAttackMultiplier
			{
				public const float defaultVal = 1;
				public const float levelA3_0 = 1.1f;
				public const float levelA3_1 = 1.2f;
				public const float levelA3_2 = 1.3f;
			}//CriticalAttackMultiplier	

			public static class Defense
			{
				public const float level1 = 0f;
				public const float level2 = 0f;
				public const float level3 = 0f;

				public const float levelA1 = 0.2f;
			}//Defense	

			public static class Lives
			{
				public const float level1 = 35;
				public const float level2 = 60;
				public const float level3 = 80;

				/// <summary>
				/// levelA1 is a whole amount of 360, while levelA2_0 to levelA2_2 hold fractions
				/// from 0.1 to 0.2. The two kinds of entries are on different scales.
				/// </summary>
				public const float levelA1 = 360;
				public const float levelA2_0 = 0.1f;
				public const float levelA2_1 = 0.15f;
				public const float levelA2_2 = 0.2f;
			}//Lives	

			public static class Price
			{
				/// <summary>
				/// Every price in this table is negative, from −80 up to −360 for levelA1.
				/// </summary>
				public const int level1 = -80;
				public const int level2 = -100;
				public const int level3 = -140;

				public const int levelA1 = -360;
				public const int levelA2_0 = -150;
				public const int levelA2_1 = -150;
				public const int levelA2_2 = -150;
				public const int levelA3_0 = -150;
				public const int levelA3_1 = -150;
				public const int levelA3_2 = -150;

				public const int levelB1 = -220;
				public const int levelB2_0 = -140;
				public const int levelB2_1 = -140;
				public const int levelB2_2 = -140;

				public const int levelC1 = -300;
				public const int levelC2_0 = -100;
				public const int levelC2_1 = -100;
				public const int levelC2_2 = -100;
				public const int levelC3_0 = -150;
				public const int levelC3_1 = -150;
				public const int levelC3_2 = -150;
			}//Price	

			public static class SlowingLasers
			{
				/// <summary>
				/// The laser count grows from 1 to 4 across B1 to B2_2. The slowdown (0.8) and
				/// restore time (1) stay the same at every one of those steps.
				/// </summary>
				public const int levelB1 = 1;
				public const int levelB2_0 = 2;
				public const int levelB2_1 = 3;
				public const int levelB2_2 = 4;
			}//SlowingLasers

			public static class SlowingLasersSlowDown
			{
				public const float levelB1 = 0.8f;
				public const float levelB2_0 = 0.8f;
				public const float levelB2_1 = 0.8f;
				public const float levelB2_2 = 0.8f;
			}//SlowingLasersSlowDown

			public static class SlowingLasersSlowDownRestoreTime
			{
				public const float levelB1 = 1f;
				public const float levelB2_0 = 1f;
				public const float levelB2_1 = 1f;
				public const float levelB2_2 = 1f;
			}//SlowingLasersSlowDownRestoreTime	

			public static class Speed
			{
				public const float level1 = 0.13f;
				public const float level2 = 0.13f;
				public const float level3 = 0.13f;

				public const float levelA1 = 0.1f;
			}//Speed	

			public static class TeleportRange
			{
				/// <summary>
				/// Teleport range starts at 0.55 and grows by 0.1 per C2 step, to 0.85.
				/// </summary>
				public const float levelC1 = 0.55f;
				public const float levelC2_0 = 0.65f;
				public const float levelC2_1 = 0.75f;
				public const float levelC2_2 = 0.85f;
			}//TeleportRange

			public static class TeleportingLasers
			{
				public const int levelC1 = 1;
				public const int levelC3_0 = 2;
				public const int levelC3_1 = 3;
				public const int levelC3_2 = 4;
			}//TeleportingLasers

			public static class TeleportingLasersRestoreTime
			{
				/// <summary>
				/// The restore time is 9 for every entry. These keys use a C1_ suffix, while
				/// TeleportingLasers above uses C3_.
				/// </summary>
				public const float levelC1 = 9f;
				public const float levelC1_0 = 9f;
				public const float levelC1_1 = 9f;
				public const float levelC1_2 = 9f;
			}//TeleportingLasersRestoreTime

			public static class Units
			{
				public static class HealingSpeed
				{
					/// <summary>
					/// Healing speed rises 0.3, 0.6, 0.8 and stays at 0.8 for levelA1. Respawn time
					/// climbs from 10 to 13 over the same keys.
					/// </summary>
					public const float level1 = 0.3f;
					public const float level2 = 0.6f;
					public const float level3 = 0.8f;
					
					public const float levelA1 = 0.8f;
				}//HealingSpeed

				public static class RespawnTime
				{
					public const float level1 = 10;
					public const float level2 = 10;
					public const float level3 = 11;
					
					public const float levelA1 = 13;
				}//RespawnTime
			}//Units			

		}//BloodElevator		

		public static class ShootingBuilding
		{
			public static class Range
			{
				/// <summary>
				/// Range grows by 0.01 per A step (0.38 to 0.42) and by 0.02 per B step (0.38 to
				/// 0.46).
				/// </summary>
				public static readonly Vector2 level1 = NumToVectorRange (0.37f);
				public static readonly Vector2 levelA1 = NumToVectorRange (0.38f);
				public static readonly Vector2 levelA2 = NumToVectorRange (0.39f);
				public static readonly Vector2 levelA3 = NumToVectorRange (0.4f);
				public static readonly Vector2 levelA4 = NumToVectorRange (0.41f);
				public static readonly Vector2 levelA5 = NumToVectorRange (0.42f);
				
				public static readonly Vector2 levelB1 = NumToVectorRange (0.38f);
				public static readonly Vector2 levelB2 = NumToVectorRange (0.4f);
				public static readonly Vector2 levelB3 = NumToVectorRange (0.42f);
				public static readonly Vector2 levelB4 = NumToVectorRange (0.44f);
				public static readonly Vector2 levelB5 = NumToVectorRange (0.46f);
			}//Range	

			public static class CriticalAttackChance
			{
				/// <summary>
				/// The base critical chance is 0.025. The A5 and B6 steps raise it to 0.05, 0.1 and
				/// 0.2, while the multiplier stays at 4 in every entry.
				/// </summary>
				public const float defaultVal = 0.025f;
				public const float levelA5_0 = 0.05f;
				public const float levelA5_1 = 0.1f;
				public const float levelA5_2 = 0.2f;
				public const float levelB6_0 = 0.05f;
				public const float levelB6_1 = 0.1f;
				public const float levelB6_2 = 0.2f;
			}//CriticalAttackChance

			public static class CriticalAttackMultiplier
			{
				public const float defaultVal = 4f;
				public const float levelA5_0 = 4f;
				public const float levelA5_1 = 4f;
				public const float levelA5_2 = 4f;
				public const float levelB6_0 = 4f;
				public const float levelB6_1 = 4f;
				public const float levelB6_2 = 4f;
			}//CriticalAttackMultiplier			

			public static class Damage
			{
				/// <summary>
				/// The A-branch values are whole numbers from 10 to 46, and the B branch uses
				/// fractions from 0.65 to 2.5. ShootRate below pairs them with 5.1 and 0.25
				/// respectively.
				/// </summary>
				public const float level1 = 0.35f;
				public const float levelA1 = 10f;
				public const float levelA2 = 20f;
				public const float levelA3 = 30f;
				public const float levelA4 = 40f;
				public const float levelA6_1 = 42f;
				public const float levelA6_2 = 44f;
				public const float levelA6_3 = 46f;

				public const float levelB1 = 0.65f;
				public const float levelB2 = 1.25f;
				public const float levelB3 = 1.8f;
				public const float levelB4 = 2.5f;
				public const float levelB6_1 = 2.5f;
				public const float levelB6_2 = 2.5f;
				public const float levelB6_3 = 2.5f;
			}//Damage	

			public static class Price
			{
				/// <summary>
				/// All prices are negative. Each branch grows in cost until step 4 (−350); steps 5
				/// and 6 cost less than step 4 on both branches.
				/// </summary>
				public const int level1 = -50;
				public const int levelA1 = -110;
				public const int levelA2 = -180;
				public const int levelA3 = -260;
				public const int levelA4 = -350;
				public const int levelA5 = -300;
				public const int levelA6 = -320;

				public const int levelB1 = -100;
				public const int levelB2 = -170;
				public const int levelB3 = -250;
				public const int levelB4 = -350;
				public const int levelB5 = -200;
				public const int levelB6 = -250;
			}//Price	

			public static class ShootRate
			{
				public const float level1 = 0.4f;
				public const float levelA1 = 5.1f;
				public const float levelA2 = 5.1f;
				public const float levelA3 = 5.1f;
				public const float levelA4 = 5.1f;

				public const float levelB1 = 0.25f;
				public const float levelB2 = 0.25f;
				public const float levelB3 = 0.25f;
				public const float levelB4 = 0.25f;
				public const float levelB6_1 = 0.25f;
				public const float levelB6_2 = 0.25f;
				public const float levelB6_3 = 0.25f;
			}//ShootRate	

		}//ShootingBuilding			

		/// <summary>
		/// Three upgrade branches (A range, B damage, C speed) each add a fraction through their
		/// Percents class. All three share the same Range and Price steps.
		/// </summary>
		public static class VitamineBuilding
		{
			public static class Range
			{
				public static readonly Vector2 level1 = NumToVectorRange (0.38f);
				public static readonly Vector2 levelA1 = NumToVectorRange (0.39f);
				public static readonly Vector2 levelA2 = NumToVectorRange (0.4f);
				public static readonly Vector2 levelA3 = NumToVectorRange (0.41f);
				
				public static readonly Vector2 levelB1 = NumToVectorRange (0.39f);
				public static readonly Vector2 levelB2 = NumToVectorRange (0.4f);
				public static readonly Vector2 levelB3 = NumToVectorRange (0.41f);

				public static readonly Vector2 levelC1 = NumToVectorRange (0.39f);
				public static readonly Vector2 levelC2 = NumToVectorRange (0.4f);
				public static readonly Vector2 levelC3 = NumToVectorRange (0.41f);
			}//Range	

			public class RangeDamageSpeedPercents
			{
				/// <summary>
				/// These Percents classes are not static, but they hold only consts, which are read
				/// through the type name.
				/// </summary>
				public const float level1 = 0.05f;
			}//RangeDamageSpeedPercents

			public class RangePercents
			{
				public const float levelA1 = 0.1f;
				public const float levelA2 = 0.2f;
				public const float levelA3 = 0.3f;
			}//RangePercents	

			public class DamagePercents
			{
				public const float levelB1 = 0.1f;
				public const float levelB2 = 0.15f;
				public const float levelB3 = 0.25f;
			}//DamagePercents	

			public class SpeedPercents
			{
				public const float levelC1 = 0.1f;
				public const float levelC2 = 0.15f;
				public const float levelC3 = 0.2f;
			}//SpeedPercents	

			public static class Price
			{
				/// <summary>
				/// The price doubles from −150 to −300 at step 2 on every branch, then reaches −350
				/// at step 3.
				/// </summary>
				public const int level1 = -100;
				public const int levelA1 = -150;
				public const int levelA2 = -300;
				public const int levelA3 = -350;

				public const int levelB1 = -150;
				public const int levelB2 = -300;
				public const int levelB3 = -350;

				public const int levelC1 = -150;
				public const int levelC2 = -300;
				public const int levelC3 = -350;
			}//Price		

		}//VitamineBuilding	

		public static class ArtilleryBuilding
		{
			/// <summary>
			/// This is a mutable static field shared by every reader. Any code can reassign it at
			/// run time, and both of its components start at 0.002.
			/// </summary>
			public static Vector2 predictionVelocityClamp = new Vector2 (0.002f, 0.002f);

			public static class Range
			{
				public static readonly Vector2 level1 = NumToVectorRange (0.36f);
				public static readonly Vector2 levelA1 = NumToVectorRange (0.39f);
				/// <summary>
				/// Range jumps from 0.39 at A1 to 0.6 at A2 and holds at 0.7 for A3 and A4. The B
				/// branch stays at 0.5 for all four steps.
				/// </summary>
				public static readonly Vector2 levelA2 = NumToVectorRange (0.6f);
				public static readonly Vector2 levelA3 = NumToVectorRange (0.7f);
				public static readonly Vector2 levelA4 = NumToVectorRange (0.7f);

				public static readonly Vector2 levelB1 = NumToVectorRange (0.5f);
				public static readonly Vector2 levelB2 = NumToVectorRange (0.5f);
				public static readonly Vector2 levelB3 = NumToVectorRange (0.5f);
				public static readonly Vector2 levelB4 = NumToVectorRange (0.5f);
			}//Range	

			public static class Cannon
			{
				public static class Damage
				{
					/// <summary>
					/// Cannon damage doubles from A1 to A3 (6, 12, 24). The A4 sub-steps then add 2
					/// each, to 30.
					/// </summary>
					public const float level1 = 3f;
					public const float levelA1 = 6f;
					public const float levelA2 = 12f;
					public const float levelA3 = 24f;
					public const float levelA4_0 = 26f;
					public const float levelA4_1 = 28f;
					public const float levelA4_2 = 30f;
				}//Damage

				public static class FlightTime
				{
					public const float level1 = 1.5f;
					public const float levelA1 = 1.5f;
					public const float levelA2 = 1.5f;
					public const float levelA3 = 2f;
				}//FlightTime

				public static class HitRadius
				{
					public const float level1 = 0.175f;
					public const float levelA1 = 0.175f;
					public const float levelA2 = 0.185f;
					public const float levelA3 = 0.25f;
				}//HitRadius

				public static class ShootRate
				{
					public const float level1 = 4.5f;
					public const float levelA1 = 4.5f;
					public const float levelA2 = 4.5f;
					public const float levelA3 = 6f;
					/// <summary>
					/// The levelA4_* entries are negative (−0.1 to −0.3), while every earlier
					/// ShootRate value is positive.
					/// </summary>
					public const float levelA4_0 = -0.1f;
					public const float levelA4_1 = -0.2f;
					public const float levelA4_2 = -0.3f;

				}//ShootRate

				public static class SlowDown
				{
					/// <summary>
					/// SlowDown and its restore time are both 0 for level1 and A1. From A2 on they
					/// become 0.95/2, then 1/3.
					/// </summary>
					public const float level1 = 0f;
					public const float levelA1 = 0f;
					public const float levelA2 = 0.95f;
					public const float levelA3 = 1f;
				}//SlowDown

				public static class SlowDownRestoreTime
				{
					public const float level1 = 0f;
					public const float levelA1 = 0f;
					public const float levelA2 = 2f;
					public const float levelA3 = 3f;
				}//SlowDownRestoreTime

			}//Cannon

			public static class Price
			{
				public const int level1 = -80;
				public const int levelA1 = -120;
				public const int levelA2 = -150;
				/// <summary>
				/// A3 costs −340, more than A4 at −250. On the B branch, B4 (−150) is likewise
				/// cheaper than B3 (−260).
				/// </summary>
				public const int levelA3 = -340;
				public const int levelA4 = -250;

				public const int levelB1 = -100;
				public const int levelB2 = -150;
				public const int levelB3 = -260;
				public const int levelB4 = -150;
			}//Price	

			public static class Swamp
			{
				/// <summary>
				/// The Swamp values exist only on the B branch. AttackRate stays at 0.5 across its
				/// three steps, while damage doubles each step: 0.3, 0.6, 1.2.
				/// </summary>
				public static class AttackRate
				{
					public const float levelB1 = 0.5f;
					public const float levelB2 = 0.5f;
					public const float levelB3 = 0.5f;
				}//AttackRate

				public static class Damage
				{
					public const float levelB1 = 0.3f;
					public const float levelB2 = 0.6f;
					public const float levelB3 = 1.2f;
				}//Damage

				public static class ScaleInPercents
				{
					public const float levelB1 = 0.1f;
					public const float levelB2 = 0.25f;
					public const float levelB3 = 0.5f;
					/// <summary>
					/// The B4 scale steps are all 0.4, below B3's 0.5. The Slowdown steps at B4
					/// keep rising by 0.1, to 0.45.
					/// </summary>
					public const float levelB4_0 = 0.4f;
					public const float levelB4_1 = 0.4f;
					public const float levelB4_2 = 0.4f;
				}//ScaleInPercents

				public static class Slowdown
				{
					public const float levelB1 = 0.05f;
					public const float levelB2 = 0.1f;
					public const float levelB3 = 0.15f;
					public const float levelB4_0 = 0.25f;
					public const float levelB4_1 = 0.35f;
					public const float levelB4_2 = 0.45f;
				}//Slowdown

			}//Swamp

		}//ArtilleryBuilding	

		#endregion BUILDINGS CONFIG

		#region SHOP CONFIG

		/// <summary>
		/// Shop entries are ConfigField subclasses with [DefaultValue] properties, so they read 0
		/// until something assigns the attribute values.
		/// </summary>
		public class ShopConfig
		{
			public OxygenConfig Oxygen = new OxygenConfig ();
			public class OxygenConfig : ConfigField
			{
				/// <summary>
				/// Oxygen costs 500 and adds 400. Health costs 200 and adds 5.
				/// </summary>
				[DefaultValue (500)]
				public int price { get; set; }

				[DefaultValue (400)]
				public int addition { get; set; }
			}//OxygenConfig

			public HealthConfig Health = new HealthConfig ();
			public class HealthConfig : ConfigField
			{
				[DefaultValue (200)]
				public int price { get; set; }

				[DefaultValue (5)]
				public int addition { get; set; }
			}//HealthConfig	

			public GolemConfig Golem = new GolemConfig ();
			public class GolemConfig : ConfigField
			{
				[DefaultValue (450)]
				public int price { get; set; }
			}//GolemConfig	

			public AllBonusesConfig AllBonuses = new AllBonusesConfig ();
			public class AllBonusesConfig : ConfigField
			{
				[DefaultValue (100)]
				public int price { get; set; }
			}//AllBonusesConfig

			public AdrenalineConfig Adrenaline = new AdrenalineConfig ();
			public class AdrenalineConfig : ConfigField
			{
				[DefaultValue (500)]
				public int price { get; set; }
			}//AdrenalineConfig
		}//ShopConfig	

		#endregion SHOP CONFIG

		#region INAPP CONFIG

		/// <summary>
		/// Holds the purchasable diamond bundles, keyed by string id. The inApps setter is private,
		/// but callers holding the dictionary can still add or remove entries on it.
		/// </summary>
		public class InAppPurchases
		{
			/// <summary>
			/// The currency symbol is stored apart from the float prices, so display code has to
			/// combine the two.
			/// </summary>
			public const string currency = "$";

			public static Dictionary<string, InApp> inApps { get; private set; }

			/// <summary>
			/// Runs on first access to InAppPurchases. Dictionary.Add throws ArgumentException on a
			/// duplicate key, so each bundle id must stay unique.
			/// </summary>
			static InAppPurchases ()
			{
				inApps = new Dictionary<string, InApp> ();
				// Diamonds per price unit: 2000/1.99 ≈ 1005, 8000/4.99 ≈ 1603, 18000/9.99 ≈ 1802
				// and 20000/7.99 ≈ 2503.
				inApps.Add ("inapp1", new InApp (2000, 1.99f));
				inApps.Add ("inapp2", new InApp (8000, 4.99f));
				inApps.Add ("inapp3", new InApp (18000, 9.99f));
				inApps.Add ("inapp4", new InApp (20000, 7.99f));
			}//InAppPurchases

			public class InApp
			{
				public int numDiamonds { get; private set; }

				public float price { get; private set; }

				/// <summary>
				/// Both values are set only here, because their setters are private.
				/// </summary>
				public InApp (int _numDiamonds, float _price)
				{
					numDiamonds = _numDiamonds;
					price = _price;
				}//InApp ()
			}//InApp	

		}//InAppPurchases		

		#endregion INAPP CONFIG

		/// <summary>
		/// Covers eight levels. Oxygen rises by 5 per level, from 5 to 40, and the addition rate is
		/// 10 at every level.
		/// </summary>
		public static class OxygenBuilding
		{
			public static class Oxygen
			{
				public const float level1 = 5;
				public const float level2 = 10;
				public const float level3 = 15;
				public const float level4 = 20;
				public const float level5 = 25;
				public const float level6 = 30;
				public const float level7 = 35;
				public const float level8 = 40;
			}//Oxygen

			public static class OxygenAdditionRate
			{
				public const float level1 = 10;
				public const float level2 = 10;
				public const float level3 = 10;
				public const float level4 = 10;
				public const float level5 = 10;
				public const float level6 = 10;
				public const float level7 = 10;
				public const float level8 = 10;
			}//OxygenAdditionRate

			public static class Price
			{
				/// <summary>
				/// The prices are negative. They step by −50 up to level4 (−200), then by −100 or
				/// −50 to −500 at level8.
				/// </summary>
				public const int level1 = -50;
				public const int level2 = -100;
				public const int level3 = -150;
				public const int level4 = -200;
				public const int level5 = -300;
				public const int level6 = -350;
				public const int level7 = -450;
				public const int level8 = -500;
			}//Price		

		}//OxygenBuilding	

	}//Config
}//namespace Global
