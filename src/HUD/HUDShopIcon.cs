/*
 * Base for the icons in the HUD shop window. A click spends one bought item, runs the subclass's
 * OnUse, hides the window, notifies help and sends a bonusUse analytics event. The window assigns
 * itself through the shop property in its Awake, and clicks are ignored until then. The bought
 * count is shown in a text mesh that is refreshed in Awake and whenever the count changes.
 */
namespace HUD
{
	using SoundEffects;
	using UI.Help;
	using UnityEngine;
	using Upgrades;

	public abstract class HUDShopIcon : UIShopIconBase
	{
		#region Properties

		protected virtual bool canUseBonus { get { return true; } }
		public sealed override bool canMissClick { get { return true; } }
		/// <summary>
		/// Hides the base member, and the private getter means outside code can only assign it.
		/// </summary>
		public new HUDShopWindow shop { private get; set; }

		protected HelpController helpController { get { return HelpController.GetInstance(); } }
		protected SoundManager sound { get { return SoundManager.GetInstance(); } }
		protected Levels.LevelStateController stateController { get { return Levels.LevelStateController.GetInstance(); } }

		#endregion

		#region Fields

		public tk2dTextMesh boughtCountText;

		#endregion

		#region Methods

		protected override void Awake()
		{
			base.Awake();

			UpdateBoughtCount();
		}

		protected override void Update()
		{
			base.Update();
		}

		protected override void OnClick(tk2dUIItem _item)
		{
			// Any one guard blocks the click: no window, nothing bought, the subclass refuses (for
			// example Adrenaline with only oxygen buildings), or the level has ended.
			if (shop == null || boughtCount < 1 || !canUseBonus || stateController.levelEnded) return;

			OnUse();
			shop.Hide();

			helpController.OnClickHUDShopIcon(name);

			// The count drops only after OnUse has run and the window is hidden.
			--boughtCount;

			GaldaLin.Analytics.AGAnalytics.Instance.PushEvent(new GaldaLin.Analytics.Implementation.AnalyticsEvent("bonusUse",
				new DeltaDNA.EventBuilder().
				AddParam("levelName", Levels.LevelController.Instance.levelName).
				AddParam("bonusType", this.name).
				AddParam("waveId", Levels.LevelController.Instance.currWave).
				AddParam("userTablets", Player.GetInstance().pills).
				AddParam("userDiamonds", Player.GetInstance().diamonds)));
		}

		protected abstract void OnUse();

		/// <summary>
		/// Empty and sealed because the window hides itself on missed clicks.
		/// </summary>
		protected sealed override void OnClickMissed()
		{
		}

		protected override void OnBoughtCountChanged()
		{
			UpdateBoughtCount();
		}

		protected virtual void UpdateBoughtCount()
		{
			if (boughtCountText == null) return;
			boughtCountText.text = boughtCount.ToString();
		}

		#endregion
	}
}
