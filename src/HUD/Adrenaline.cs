/*
 * Shop icon that, when used, gives every building a 0.5 adrenaline bonus and glow for the bonus's
 * active time, then removes them. ApplyOnAllBuildings records the boosted buildings in a set and
 * raises a flag. A coroutine started in Awake checks that flag each frame and drives a timer. The
 * timer's callback undoes the bonus on the recorded buildings, clears the set and lowers the flag.
 * A second use while active zeroes the timer and adds no second bonus.
 */
namespace HUD
{
	using System.Collections;
	using System.Collections.Generic;
	using Buildings;
	using Independent;
	using SoundEffects;

	public class Adrenaline : HUDShopIcon
	{
		#region Fields

		public Bonuses.Adrenaline adrenalineBonus;

		private bool _activated;
		private HashSet<Building> _buildingsWithAppliedAdrenaline = new HashSet<Building>();
		private Timer _activationTimer = new Timer();

		#endregion

		#region Properties

		protected override bool canUseBonus
		{
			get
			{
				// Usable only when at least one building is not an OxygenBuilding; oxygen
				// buildings alone do not count.
				if (allBuildings == null || allBuildings.Count < 1) return false;
				List<Building> buildings = allBuildings.FindAll(_b => _b.type != typeof(OxygenBuilding));
				return buildings != null && buildings.Count > 0;
			}
		}

		protected List<Building> allBuildings { get { return BuildingsController.GetInstance().buildings; } }

		#endregion

		#region Methods

		protected override void Awake()
		{
			base.Awake();

			Coroutine.GetInstance().ProcessCoroutine(UpdateAdrenaline());
		}

		private IEnumerator UpdateAdrenaline()
		{
			while (true)
			{
				if (_activated)
				{
					_activationTimer.Delay(adrenalineBonus.activeTime, () =>
					{
						for (int i = 0; i < allBuildings.Count; ++i)
						{
							Building building = allBuildings[i];
							// Only buildings boosted by this use are undone, so buildings placed
							// after activation are left as they are.
							if (building == null || !_buildingsWithAppliedAdrenaline.Contains(building)) continue;

							building.adrenaline.RemoveBonus(0.5f);
							building.adrenaline.SetForcedByBonus(false);
							// The glow stays while the pointer is over the building.
							if (!building.adrenaline.beingHovered) building.adrenaline.HideAdrenalineGlow();
						}
						_buildingsWithAppliedAdrenaline.Clear();

						_activated = false;
					}, null);
				}
				yield return null;
			}
		}

		protected override void OnUse()
		{
			ApplyOnAllBuildings();
		}

		private void ApplyOnAllBuildings()
		{
			UnityEngine.Debug.Log("Apply on all buildings");

			// Zeroed before the flag check, so a repeated use during the effect restarts the
			// timer.
			_activationTimer.time = 0;

			if (!_activated)
			{
				for (int i = 0; i < allBuildings.Count; ++i)
				{
					Building building = allBuildings[i];
					if (building == null) continue;
					// The set keeps the same building from getting 0.5 added twice.
					if (!_buildingsWithAppliedAdrenaline.Contains(building))
					{
						building.adrenaline.AddBonus(0.5f);
						building.adrenaline.ShowAdrenalineGlow();
						building.adrenaline.SetForcedByBonus(true);
						_buildingsWithAppliedAdrenaline.Add(building);
					}
				}
				_activated = true;
			}
			sound.Play("SND_HUD_Adrenaline_Inject");
		}

		#endregion
	}
}
