/*
 * Shop icon that adds the configured oxygen amount to the player and plays a sound and an effect.
 */
namespace HUD
{
	using static Global.Config;
	using Independent;
	using SoundEffects;
	using UnityEngine;

	public class Oxygen : HUDShopIcon
	{
		#region Fields

		public UI.UIAnimatedResource oxygenEffect;

		#endregion

		#region Methods

		protected override void OnUse()
		{
			int oxygen = Shop.Oxygen.addition;
			// Only the effect is clamped to 1–10, so 25 oxygen shows 10 but still adds all 25.
			if (oxygenEffect != null) oxygenEffect.Play(Mathf.Clamp(oxygen, 1, 10));

			sound.Play("SND_Get_Oxygen");

			player.oxygen += oxygen;
		}

		#endregion
	}
}
