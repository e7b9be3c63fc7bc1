namespace Controls
{
	/// <summary>
	/// Slots of the build buttons in the buttons array of a place's build Control. "OB_1" holds
	/// only the oxygen building; "PL_0" holds the other four, in the order PlaceController sets them.
	/// </summary>
	public enum Button
	{
		BuildOxygenBuilding1 = 0,

		BuildBloodElevator1 = 0,
		BuildShootingBuilding1 = 1,
		BuildVitamineBuilding1 = 2,
		BuildArtilleryBuilding1 = 3,
	}
}
