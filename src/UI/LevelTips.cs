/*
 * Level tip window, loaded as UILevelTips, sliding up from below.
 */
using UnityEngine;
using Tips;

namespace UI
{
	public class LevelTips: TipsBase<LevelTips>
	{
		public static void LoadScene()
		{
			LoadScene("UILevelTips", new UITransition(new Vector2(0, -2), new Vector2(0, 0), 0.5f));
		}
	}
}
