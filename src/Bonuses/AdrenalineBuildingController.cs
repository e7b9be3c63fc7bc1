namespace Bonuses
{
	using UnityEngine;
	using Buildings;

	/// <summary>
	/// Manages the effect of the adrenaline(adrenaline bonus+adrenaline pod speed upgrade) 
	/// applied to the building which this object belongs.(Sharedbuilding)
	/// </summary>
	public class AdrenalineBuildingController
	{
		/// <summary>
		/// Whether the bonus is forced by other source
		/// <remarks>Glow effect should not be removed</remarks>
		/// </summary>
		private bool forcedByBonus;

		#region Properties

		/// <summary>
		/// Building that controls this adrenaline "controller"
		/// </summary>
		public Building parentBuilding { get; private set; }

		/// <summary>
		/// If this building is buffed by the adrenaline
		/// </summary>
		public bool beingUsed { get; private set; }

		/// <summary>
		/// If the bonus zone overlaps the bounds of this building
		/// </summary>
		public bool beingHovered { get; private set; }

		/// <summary>
		/// Actual adrenaline boost into the building
		/// </summary>
        private float _percentBonus { get; set; }
		public float percentBonus
		{
			get { return _percentBonus; }
			private set
			{
				_percentBonus = value;
			}
		}

		#endregion

		public AdrenalineBuildingController(Building _parentBuilding)
		{
			parentBuilding = _parentBuilding;
		}

		/// <summary>
		/// Adds bonus to the building to which this controller belongs
		/// </summary>
		/// <param name="_percents">Amount of speed to add</param>
		public void AddBonus(float _percents)
		{
			// A building holds at most one bonus. While beingUsed is set, further calls are
			// ignored.
			if (parentBuilding == null || beingUsed)
			{
				return;
			}

			percentBonus += _percents;
			parentBuilding.AddUpgradeSpeed(_percents);
			parentBuilding.OnAdrenalineAdded(_percents);
			beingUsed = true;
		}

		/// <summary>
		/// Removes bonus from the building to which this controller belongs
		/// </summary>
		/// <param name="_percents">Amount of speed to remove</param>
        public void RemoveBonus(float _percents)
        {
            // Removes only when a bonus is held. The caller must pass the same amount it added,
            // since percentBonus and the building speed are simply decremented: adding 0.5 and
            // then removing 0.5 restores the prior value.
            if (parentBuilding == null || !beingUsed)
            {
                return;
            }
			
            parentBuilding.OnAdrenalineRemoved(_percents);
            percentBonus -= _percents;
            parentBuilding.RemoveSpeedUpgrade(_percents);
            // The glow is hidden here unless forcedByBonus pins it.
            HideAdrenalineGlow();
            beingUsed = false;
        }

		/// <summary>
		/// Show adrenaline particle and light
		/// </summary>
		/// <param name="_active">Whether the glow is shown</param>
		private void SetAdrenalineGlowActive(bool _active)
		{
			if (parentBuilding == null)
			{
				return;
			}
			
			parentBuilding.placeController.SetAdrenalineGlowActive(_active);
		}

		/// <summary>
		/// Shows adrenaline glow effect around the building
		/// </summary>
		public void ShowAdrenalineGlow()
		{
			// forcedByBonus pins the glow in its current state. Both Show and Hide are ignored
			// until SetForcedByBonus(false) is called.
			if (forcedByBonus)
			{
			    return;
			}

			SetAdrenalineGlowActive(true);
		}

		/// <summary>
		/// Hides adrenaline glow effect around the building
		/// </summary>
		public void HideAdrenalineGlow()
		{
			if (forcedByBonus)
			{
				return;
			}

			SetAdrenalineGlowActive(false);
		}

		public void SetForcedByBonus(bool forced)
		{
			forcedByBonus = forced;
		}

		/// <summary>
		///  Apply hovering feedback if the adrenaline pod is dragged over this building
		/// </summary>
        public void OnHoverOver()
        {
            // Only records state; the visible feedback comes from the glow calls made by
            // Adrenaline.
            beingHovered = true;
        }

		/// <summary>
		///  Apply hovering feedback if the adrenaline pod leaves the bounds of this building
		/// </summary>
        public void OnHoverOut()
        {
            beingHovered = false;
        }
	}
}
