/*
 * Shop icon that adds the configured health amount to the player's lives and plays its effect.
 * Clicks are refused once lives are zero or below.
 */
namespace HUD
{
	using static Global.Config;

	public class Health : HUDShopIcon
	{
		#region Fields

		public UI.UIAnimatedResource healthEffect;

		#endregion

		#region Methods

		protected override void OnClick(tk2dUIItem _item)
		{
			if (player.lives <= 0) return;

			base.OnClick(_item);
		}

		protected override void OnUse()
		{
			int heal = Shop.Health.addition;
			if (healthEffect != null) healthEffect.Play(heal);

			player.lives += heal;
		}

		#endregion
	}
}
