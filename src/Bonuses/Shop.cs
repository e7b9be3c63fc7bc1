/*
 * Shop button that opens and closes the HUD shop window. It starts charged with a full
 * reactivation icon, and its empty Update override drops the base per-frame logic.
 */
namespace Bonuses
{
	using HUD;
	using Upgrades;

	public class Shop : Bonus
	{
		#region Fields

		public HUDShopWindow shop;

		#endregion

		#region Methods

		protected override void Awake()
		{
			base.Awake();

			bonusID = "Bonus_Shop";
			// Starts charged at full progress so the button can be used at once.
			SetState(State.Charged);
			SetIconReactivationProgress(1f);
		}

		protected override void Update()
		{

		}

		protected override void OnDown(tk2dUIItem _item)
		{
			if (!canUseBonus) return;

			UpdateBonusWindow();
		}

		private void UpdateBonusWindow()
		{
			// Each press toggles, so a second press while the window is shown hides it.
			if (shop.shown) shop.Hide();
			else shop.Show();
		}

		public void Show()
		{
			if (shop == null) return;

			shop.Show();
		}

		public void Hide()
		{
			if (shop == null) return;

			shop.Hide();
		}

		protected override void SetupBonus()
		{
			SetType(BonusType.Shop);
		}

		#endregion
	}
}
