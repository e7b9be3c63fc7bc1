/*
 * Shop icon that looks up the Golem unit through the resource manager and activates it if found.
 */
namespace HUD
{
	using NewUnits;

	public class Golem : HUDShopIcon
	{
		#region Methods

		protected override void OnUse()
		{
			NewUnits.Golem golem = ResourceManager.GetInstance().GetObject<NewUnits.Golem>(ResourceType.Units, "Golem");
			if (golem != null) golem.Activate();
		}

		#endregion
	}
}
