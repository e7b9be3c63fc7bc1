/*
 * Animation clip names used by shooting buildings: attack and idle.
 */
namespace Buildings {
	public class ShootingBuildingAnimations
	{
		public const string attack = "Attack";
		public const string idle = "Idle";
	}

}
