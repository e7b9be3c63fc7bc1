/*
 * Counter text tracking the player's diamond total through base-class polling.
 */
using UnityEngine;

namespace UI
{
	public class UIShopDiamondsCounter: UIButtonWithCountBase
	{
		public override int count { get { return player.diamonds; } }
	}
}
