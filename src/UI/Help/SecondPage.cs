/*
 * Second help page. During Awake it sets its title plus a localized title and description for each
 * of four building entries.
 */
using UnityEngine;

namespace UI.Help
{
	public class SecondPage : HelpContent
	{
		public tk2dTextMesh bloodElevatorTitle;
		public tk2dTextMesh bloodElevatorDesc;
		public tk2dTextMesh shootingBuildingTitle;
		public tk2dTextMesh shootingBuildingDesc;
		public tk2dTextMesh artilleryBuildingTitle;
		public tk2dTextMesh artilleryBuildingDesc;
		public tk2dTextMesh vitamineBuildingTitle;
		public tk2dTextMesh vitamineBuildingDesc;

		//=========================================================================
		// Events
		//=========================================================================
		protected override void Awake()
		{
			base.Awake();

			// All eight meshes are asserted before any is written. Adding an entry needs a new
			// field, its assert and its two lookups.
			Assert.IsAssigned(bloodElevatorTitle);
			Assert.IsAssigned(bloodElevatorDesc);
			Assert.IsAssigned(shootingBuildingTitle);
			Assert.IsAssigned(shootingBuildingDesc);
			Assert.IsAssigned(artilleryBuildingTitle);
			Assert.IsAssigned(artilleryBuildingDesc);
			Assert.IsAssigned(vitamineBuildingTitle);
			Assert.IsAssigned(vitamineBuildingDesc);

			SetTitle("HP_Page2_Title");
			// Each mesh takes the value for its own key, so a swapped inspector assignment shows
			// another entry's text.
			bloodElevatorTitle.text = localization.GetValue("HP_Page2_BloodElevator_Title");
			shootingBuildingTitle.text = localization.GetValue("HP_Page2_ShootingBuilding_Title");
			artilleryBuildingTitle.text = localization.GetValue("HP_Page2_ArtilleryBuilding_Title");
			vitamineBuildingTitle.text = localization.GetValue("HP_Page2_VitamineBuilding_Title");
			bloodElevatorDesc.text = localization.GetValue("HP_Page2_BloodElevator_Description");
			shootingBuildingDesc.text = localization.GetValue("HP_Page2_ShootingBuilding_Description");
			artilleryBuildingDesc.text = localization.GetValue("HP_Page2_ArtilleryBuilding_Description");
			vitamineBuildingDesc.text = localization.GetValue("HP_Page2_VitamineBuilding_Description");
		}
	}
}
