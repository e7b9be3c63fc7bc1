/*
 * First help page. After the base setup it asserts that both bubbles are assigned, then fills the
 * title and the bubbles from localization IDs.
 */
using UnityEngine;

namespace UI.Help
{
	public class FirstPage : HelpContent
	{
		public Bubble oxygenBubble;
		public Bubble buildTowersBubble;

		protected override void Awake()
		{
			base.Awake();

			Assert.IsAssigned(oxygenBubble);
			Assert.IsAssigned(buildTowersBubble);

			SetTitle("HP_Page1_Title");
			oxygenBubble.SetText("HP_Page1_OxygenBubble");
			buildTowersBubble.SetText("HP_Page1_BuildTowersBubble");
		}
	}
}
