/*
 * Pulses the upgrades button once the player's pills reach the price of the cheapest buyable
 * upgrade.
 */
namespace UI {
	public class UpgradesButton : UIPulsingButton {
		private UpgradesMenu upgradesMenu {
			get { return UpgradesMenu.Instance; }
		}
		
		public override int count {
			get { return player.pills; }
		}
		
		protected override int countNeededForActivation {
			get {
				// Falls back to the base threshold of 2 when the menu is missing or reports a
				// price of zero or less.
				if (upgradesMenu == null) return base.countNeededForActivation;
				
				int _cheapestPriceUpgrade = upgradesMenu.minimalBuyableUpgradePrice;
				return _cheapestPriceUpgrade > 0 ? _cheapestPriceUpgrade : base.countNeededForActivation;
			}
		}
	}
}
