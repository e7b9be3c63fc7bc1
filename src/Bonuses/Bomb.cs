/*
 * Runs the Bomb bonus. Activation shows a bomb sprite under the pointer, and it follows the
 * pointer while dragging. A tap or drag end tests the spot against the path. An invalid spot
 * deactivates the bonus and flashes the invalid sprite. A valid spot marks the bonus Set, and
 * Update pulses the bomb for waitTime seconds before exploding, damaging the nearest enemies in
 * range and returning to Charging. On level 2 only, a help bubble appears with the drag arrows
 * until it has been hidden once, and that is remembered in PlayerPrefs.
 */
using UnityEngine;
using NewUnits;

namespace Bonuses
{
	public class Bomb : Bonus 
	{
		private static Bomb _instance;

		/// <summary>
		/// Per-bonus key, "Bonus_Bomb_HelpShown" for this class, because Awake sets bonusID before
		/// anything reads it.
		/// </summary>
		protected string helpBonusShownKey
		{
			get
			{
				return bonusID + "_HelpShown";
			}
		}

		/// <summary>
		/// PlayerPrefs.GetInt returns 0 for a missing key, so this reads false until
		/// OnHideDragArrows first stores true.
		/// </summary>
		protected bool helpShown
		{
			get
			{
				return PlayerPrefs.GetInt(helpBonusShownKey) == 1;
			}
			set
			{
				PlayerPrefs.SetInt(helpBonusShownKey, value ? 1 : 0);
			}
		}

		/// <summary>
		/// The drag-arrow help logic below runs only when this exact level name is loaded.
		/// </summary>
		protected bool isLoadedLevel2
		{
			get
			{
				return MonoSingleton<Levels.LevelController>.GetInstance().levelName == "LevelConfig_2_Larynx";
			}
		}

		public BombExplosion bomb { get; set; }
		/// <summary>
		/// Lazy scene lookup, cached after the first successful find.
		/// </summary>
		public static Bomb GetInstance()
		{
			if (_instance == null)
				_instance = FindObjectOfType<Bomb>();
			return _instance;
		}

		public GameObject helpBubble;

		protected float onTopZIndex;
		protected float explosionRadius;
		protected float damage;
		protected float waitTime;
		protected int maxAffectedUnits;

		private float _waitTimer;
		private bool _explode;
		private Vector3 _clickPos;
		private UnitsController _unitsController;

		/// <summary>
		/// A new container with two sound variants is built on each access, and PlayRandom picks
		/// one of them.
		/// </summary>
		private SoundEffects.SoundContainer explodeSound
		{
			get
			{
				var container = new SoundEffects.SoundContainer("HUD_Bomb_Explosion");
				container.AddSound("SND_HUD_Bomb_Explosion_0");
				container.AddSound("SND_HUD_Bomb_Explosion_1");
				return container;
			}
		}
		
		/// <summary>
		/// bonusID and bomb must be assigned before base.Awake, because base.Awake calls
		/// SetupBonus, which uses bomb for SetLevel and SetActiveSprite.
		/// </summary>
		protected override void Awake()
		{
			bonusID = "Bonus_Bomb";
			
			bomb = MonoSingleton<ResourceManager>.GetInstance()
				.GetObject<BombExplosion>(ResourceType.Other, "Bomb", transform);
			Assert.IsAssigned(bomb);
			
			base.Awake();
			_unitsController = MonoSingleton<UnitsController>.GetInstance();
		}

		/// <summary>
		/// The countdown runs only while the bonus is Selected or Set and a valid placement has
		/// raised _explode.
		/// </summary>
		protected override void Update()
		{
			base.Update();
			if (waitingForUse && _explode)
				WaitForExplosion();
		}

		/// <summary>
		/// A tap places the bomb and tests the spot in the same call, without any dragging.
		/// </summary>
		protected override void OnTap(Vector3 _position)
		{
			base.OnTap(_position);
			SetBombPosition(_position);
			Explode();
		}
		
		protected override void OnDrag(Vector3 _position)
		{
			base.OnDrag(_position);
			SetBombPosition(_position);
		}
		
		protected override void OnDragEnd()
		{
			base.OnDragEnd();
			Explode();
		}

		protected override void OnShowDragArrows()
		{
			if (!isLoadedLevel2)
				return;
			
			base.OnShowDragArrows();
			if (helpShown)
				return;
			
			// The bubble opens only until the first hide has stored helpShown.
			SetHelpActive(true);
		}
		
		protected override void OnHideDragArrows()
		{
			if (!isLoadedLevel2)
				return;
			
			base.OnHideDragArrows();
			if (helpShown)
				return;
			
			SetHelpActive(false);
			// Stored after the first hide on level 2, so the bubble never shows again on later
			// runs.
			helpShown = true;
		}

		public virtual void SetHelpActive(bool _active)
		{
			if (helpBubble == null)
				return;
			
			helpBubble.SetActive(_active);
		}

		/// <summary>
		/// The z of -55 is forced onto every placement in SetBombPosition, and waitTime is the fuse
		/// length in seconds. The radius and unit cap do not change with upgrades; only damage and
		/// recharge time do.
		/// </summary>
		protected override void SetupBonus()
		{
			SetType(BonusType.Bomb);
			onTopZIndex = -55;
			waitTime = 1f;
			UpgradeToLevel0();
			bomb.SetActiveSprite(false);
			explosionRadius = Global.Config.Upgrades.Bomb.explosionRadius;
			maxAffectedUnits = Global.Config.Upgrades.Bomb.maxAffectedUnits;
		}
		
		/// <summary>
		/// Upgrade levels 0 and 1 both use bomb visual 0, level 2 uses visual 1 and level 3 uses
		/// visual 2.
		/// </summary>
		public override void UpgradeToLevel0()
		{
			damage = Global.Config.Upgrades.Bomb.Damage.level0;
			reactivationTime = Global.Config.Upgrades.Bomb.RechargingTime.level0;
			bomb.SetLevel(0);
		}
		
		public override void UpgradeToLevel1()
		{
			damage = Global.Config.Upgrades.Bomb.Damage.level1;
			reactivationTime = Global.Config.Upgrades.Bomb.RechargingTime.level1;
			bomb.SetLevel(0);
		}
		
		public override void UpgradeToLevel2()
		{
			damage = Global.Config.Upgrades.Bomb.Damage.level2;
			reactivationTime = Global.Config.Upgrades.Bomb.RechargingTime.level2;
			bomb.SetLevel(1);
		}
		
		public override void UpgradeToLevel3()
		{
			damage = Global.Config.Upgrades.Bomb.Damage.level3;
			reactivationTime = Global.Config.Upgrades.Bomb.RechargingTime.level3;
			bomb.SetLevel(2);
		}
		
		public override void Activate()
		{
			base.Activate();
			
			// The bomb starts under the current pointer, so it does not flash at a stale position.
			SetBombPosition(Input.mousePosition);
			helpController.OnClickedBombBonus();
			bomb.Activate();
			SetActive(true);
		}

		public override void Deactivate()
		{
			base.Deactivate();

			bomb.Deactivate();
			SetActive(false);
		}

		private void SetBombPosition(Vector3 _position)
		{
			// The screen z is ignored because the next line overwrites it with the fixed on-top
			// depth.
			_clickPos = Camera.main.ScreenToWorldPoint(_position);
			_clickPos.z = onTopZIndex;
			bomb.position = _clickPos;
		}
		
		private void Explode()
		{
			// The drop point must lie within 0.15 of the path. Otherwise the bonus is deactivated
			// 0.05 s later and the invalid sprite fades in over 0.2 s, stays 1 s and fades out
			// over 0.5 s.
			if (!Singleton<WayPointPathNavigation.Path>.GetInstance().PathClicked((Vector2)_clickPos, 0.15f))
			{
				Timer.DelayAsync(0.05f, () =>
				{
					Deactivate();
					bomb.OnSetInvalidPosition(0.2f, 1f, 0.5f);
				});
			}
			else
			{
				// Valid drop: OnBonusSet moves the state to Set, which blocks further input, and
				// _explode starts the fuse in Update.
				OnHideDragArrows();
				OnBonusSet();
				_explode = true;
			}
		}

		/// <summary>
		/// With waitTime 1 at 60 fps, about 60 frames pulse the sprite before the blast.
		/// OnBonusEnded sets the state to Charged through SetActive(false), so SetState(Charging)
		/// must come after it to start recharging. The timer reset readies the next use.
		/// </summary>
		private void WaitForExplosion()
		{
			if (_waitTimer < waitTime)
			{
				_waitTimer += Time.deltaTime;
				bomb.ScaleUpDown();
			}
			else
			{
				bomb.Explode();
				explodeSound.PlayRandom();
				OnBonusEnded();
				helpController.OnSetBombOnPosition();
				FindUnitsForSlap();
				SetState(State.Charging);
				_explode = false;
				_waitTimer = 0f;
			}
		}
		
		/// <summary>
		/// Picks enemies strictly inside explosionRadius, sorts them nearest first and hits at most
		/// maxAffectedUnits. Damage falls off linearly: with radius 2 and damage 10, a unit 0.5
		/// away gets (1 - 0.25) * 10 = 7.5. Because the distance test is strict, every hit unit
		/// takes more than zero damage.
		/// </summary>
		private void FindUnitsForSlap()
		{
			var units = _unitsController.enemyUnits;
			if (units == null || units.Count <= 0)
				return;
			
			var affectedUnits = units.FindAll(unit =>
				unit != null && Vector2.Distance(_clickPos, unit.position) < explosionRadius);
			
			if (affectedUnits == null || (affectedUnits != null && affectedUnits.Count < 1))
				return;
			
			affectedUnits.Sort((unit1, unit2) =>
			{
				var dir1 = (Vector2)unit1.position - (Vector2)_clickPos;
				var dist1 = dir1.sqrMagnitude;
				
				var dir2 = (Vector2)unit2.position - (Vector2)_clickPos;
				var dist2 = dir2.sqrMagnitude;
				
				return dist1.CompareTo(dist2);
			});
			
			var numAffectedUnits = 0;
			foreach (var unit in affectedUnits)
			{
				if (unit == null)
					continue;
				
				if (numAffectedUnits >= maxAffectedUnits)
					break;
				
				var normDist = 1f - Vector2.Distance(_clickPos, unit.position) / explosionRadius;
				var appliedDamage = normDist * damage;
				if (unit != null)
					unit.HitByBonus(appliedDamage,this);
				numAffectedUnits++;
			}
		}
	}
}
