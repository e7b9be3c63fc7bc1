/*
 * Names the events the help system reacts to, grouped by screen area: building, waves, bonuses,
 * shop, upgrades and heroes.
 */
namespace UI.Help
{
	public enum HelpEvent
	{
		OnGameAssistantStepPassed,
		
		OnHelpStart,
		OnShownControls,
		OnHiddenControls,
		
		OnBoughtLockedPlatform,
		OnBoughtBuilding,
		OnUpgradedBuilding,
		OnSoldBuilding,
		
		OnClickedSpeedMultiplier,
		OnWaveLaunchStarted,
		
		OnClickedWaveIndicator,
		
		OnClickedBombBonus,
		OnSetBombOnPosition,
		
		OnClickedElectricShockBonus,
		
		OnClickedAdrenalineBonus,
		OnSetAdrenalineOnPosition,
		
		OnClickHUDShop,
		
		OnClickHUDShopIcon,
		OnClickUpgradesButton,
		
		OnClickUpgradeIcon,
		OnClickBuyableUpgradeIcon,
		OnClickNotBuyableUpgradeIcon,
		OnBoughtUpgradeInUpgradeMenu,
		
		OnClickShopIcon,
		OnBoughtShopItemInShop,
		
		OnClickShopButton,
		
		OnClickHeroesButton,
		
		OnHeroesMenuShown,
		OnHeroesPointsSplit,
		
		/// <summary>
		/// OnWaitForNextStep is the last value; since values count from zero, inserting earlier
		/// members renumbers every later one.
		/// </summary>
		OnWaitForNextStep,
	}
}
