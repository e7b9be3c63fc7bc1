/*
 * Shop icon that, when used, sets each assigned bonus to charged and skips null entries. Awake
 * asserts the array itself is assigned.
 */
namespace HUD
{
	using Bonuses;

	public class AllBonuses : HUDShopIcon
	{
		#region Fields

		public Bonus[] bonuses;

		#endregion

		#region Methods

		protected override void Awake()
		{
			base.Awake();

			Assert.IsAssigned(bonuses);
		}

		protected override void OnUse()
		{
			foreach (Bonus bonus in bonuses)
			{
				if (bonus == null) continue;
				bonus.SetCharged();
			}
		}

		#endregion
	}
}
