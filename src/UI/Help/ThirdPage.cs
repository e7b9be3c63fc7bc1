/*
 * Third help page. It fills six bubbles from localization IDs and handles the done button, which
 * closes the help and returns control to the game.
 */
using UnityEngine;

namespace UI.Help
{
	public class ThirdPage : HelpContent
	{
		public Bubble livesBubble;
		public Bubble oxygenBubble;
		public Bubble waveIndicatorBubble;
		public Bubble injectionBubble;
		public Bubble oxygenBuildingBubble;
		public Bubble bonusBubble;

		public tk2dUIItem doneButton;

		//=========================================================================
		// Events
		//=========================================================================
		protected override void Awake()
		{
			base.Awake();

			Assert.IsAssigned(livesBubble);
			Assert.IsAssigned(oxygenBubble);
			Assert.IsAssigned(waveIndicatorBubble);
			Assert.IsAssigned(injectionBubble);
			Assert.IsAssigned(oxygenBuildingBubble);
			Assert.IsAssigned(bonusBubble);
			Assert.IsAssigned(doneButton);

			livesBubble.SetText("HP_Page3_LivesBubble");
			oxygenBubble.SetText("HP_Page3_OxygenBubble");
			waveIndicatorBubble.SetText("HP_WaveIndicatorBubble");
			injectionBubble.SetText("HP_Page3_InjectionBubble");
			oxygenBuildingBubble.SetText("HP_Page3_OxygenBuildingBubble");
			bonusBubble.SetText("HP_Page3_BonusBubbleBubble");

			// Subscribes to OnClick, which passes no item, unlike the OnClickUIItem events used by
			// the other windows.
			doneButton.OnClick += OnDoneButtonClicked;
		}

		//=========================================================================
		// Actions
		//=========================================================================
		private void OnDoneButtonClicked()
		{
			// Deactivates the page and resumes the game. It then destroys the GameAssistant only
			// when an instance exists, so no instance is looked up when none is present.
			SetActive(false);
			GameController.Play();

			if(!GameAssistant.IsNull)
				GameAssistant.GetInstance().Destroy();
		}
	}
}
