/*
 * Boots the game, checks that core singletons, the units controller and localized texts exist,
 * then checks that entering the main menu updates the reported screen name.
 */
using SoundEffects;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

public class StartTests : GameTest
{
	[Fact]
	public void BootBringsUpThePersistentSingletonsAndTheTexts()
	{
		Boot();
		// Running for half a second gives startup time to finish before the checks.
		Run(0.5f);

		Assert.False(ResourceManager.IsNull);
		Assert.False(Ease.IsNull);
		Assert.NotNull(Object.FindObjectOfType(typeof(NewUnits.UnitsController)));
		Assert.Equal("Victory!", BELRIVEXLocalization.GetInstance().GetValue("LS_Victory"));
		AssertNoException();

		GameStateController.Instance.SetState(GameStateController.State.MainMenu);
		Assert.Equal("MainMenu", MelleNex.GAI.Instance.screenName);
	}
}
