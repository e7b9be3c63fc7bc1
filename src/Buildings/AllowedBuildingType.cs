/*
 * Lists building restriction modes; OxygenBuildingOnly, value zero, is the default value.
 */
using UnityEngine;

namespace Buildings
{
	public enum AllowedBuildingType
	{
		OxygenBuildingOnly,
		
		All,
		AllExceptBloodElevator,
		
		OnlyShootingBuilding,
	}
}
