/*
 * Help arrow that, on Show, moves onto the first building that is neither an oxygen nor a vitamine
 * building, then shows itself.
 */
using UnityEngine;

namespace UI.Help
{
	public class InteractiveArrowSearchingBuildings : InteractiveArrow
	{
		//=========================================================================
		// Events
		//=========================================================================
		protected override void Awake()
		{
			base.Awake();
		}

		//=========================================================================
		// Actions
		//=========================================================================
		public override void Show ()
		{
			Buildings.BuildingsController buildingsController = Buildings.BuildingsController.GetInstance();
			if(buildingsController == null)
				return;
			
			// Nulls are skipped. For a list holding an oxygen building, null and another building
			// type, the third entry is chosen. With no controller or no match, the arrow is left
			// as it was.
			Buildings.Building building = buildingsController.buildings.Find((Buildings.Building _b) => _b != null && !(_b is Buildings.OxygenBuilding || _b is Buildings.VitamineBuilding));
			if(building == null)
				return;

			Vector3 pos = building.position;
			// Keeps the arrow's own z, so only its x and y follow the building.
			pos.z = position.z;
			position = pos;
			
			base.Show();
		}
	}
}
