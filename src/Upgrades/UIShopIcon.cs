/*
 * Selectable shop item. Clicking focuses it and pushes its title, description and price into
 * UIShop as the selection, and tapping elsewhere clears all of that. Buy raises the stored count,
 * deducts diamonds, notifies help, and sends an analytics event. The bought count is kept in
 * Storage by the base class, and every change or shop show refreshes the counter widget. The buy
 * button's state comes from whether the player could afford one more after the current total.
 */
using UnityEngine;
using Upgrades;
using GaldaLin.Analytics;
using GaldaLin.Analytics.Implementation;
using DeltaDNA;

namespace Upgrades
{
	public class UIShopIcon: UIShopIconBase
	{
		public tk2dTextMesh priceText;
		public UI.UIShopBoughtCount boughtCounter;
		public tk2dSprite activeFrame;
		public tk2dSprite focusedFrame;

		private string _title;
		private string _description;

		// price
		public int price
		{
			// Looked up in the "Shop.<name>" config entry on every access. Nothing is cached.
			get
			{
				Global.ConfigField configField = Global.ConfigBase.GetConfigField("Shop." + name);
				return configField.GetProperty<int>("price");
			}
		}

		protected UI.UIShop shop { get { return UI.UIShop.GetInstance(); } }
		protected UI.Help.HelpController helpController { get { return UI.Help.HelpController.GetInstance(); } }

		/// <summary>
		/// A release on the shop's buy button is not a miss, so buying keeps this icon focused.
		/// </summary>
		public override bool canMissClick { get { return !shop.IsControlButton(tk2dUIManager.Instance.PressedUIItem); } }

		public string title
		{
			get
			{
				// Cached after the first non-null lookup. A missing translation is looked up again
				// on each read.
				if (this._title == null)
					this._title = localization.GetValue(id + "_Title");
				
				return this._title;
			}
		}
		
		public string description
		{
			get
			{
				if (this._description == null)
					this._description = localization.GetValue(id + "_Description");
				
				return this._description;
			}
		}

		protected override void Awake()
		{
			base.Awake();
			
			Assert.IsAssigned(priceText);
			Assert.IsAssigned(boughtCounter);
			
			// Seeds the stored count to 1 the first time. After that the key exists, so the seed
			// runs once per icon name.
			if (!hasBeenAlreadyBought)
				boughtCount = 1;
			
			UpdateBoughtCount();
			UpdatePrice();
		}

		protected virtual void Start()
		{
			shop.OnShow += OnShopShow;
		}

		public void Buy()
		{
			// The setter saves to Storage and triggers OnBoughtCountChanged, which refreshes the
			// counter.
			boughtCount++;
			player.diamonds -= price;
			UpdateBuyButton();
			helpController.OnBoughtShopItemInShop(name);

			AutoSerializedAsset<AGAnalytics>.Instance.PushEvent (new AnalyticsEvent("buyDiamondBonus",
			                                                   new EventBuilder()
			                                                   .AddParam("bonusType", name)
			                                                   .AddParam("userTablets", Singleton<Player>.GetInstance().pills)
			                                                   .AddParam("userDiamonds", Singleton<Player>.GetInstance().diamonds)
			                                                   ));
		}

		private void UpdateBuyButton()
		{
			// For example, at price 40: 60 diamonds left gives 20, so the button stays enabled,
			// while 30 left gives -10, so it is disabled.
			shop.SetBuyButtonActive(player.diamonds - price >= 0);
		}

		protected override void OnClick(tk2dUIItem _item)
		{
			SetStatus(UI.UISelectableIconBase.Status.Focus);
			
			shop.SetTitle(title);
			shop.SetDescription(description);
			shop.SetPrice(price);
			shop.SetSelectedIcon(this);
			
			UpdateBuyButton();
			helpController.OnClickShopIcon(name);
		}

		/// <summary>
		/// Resets every shop detail and releases the selection, so UIShop.Update then keeps the buy
		/// button disabled.
		/// </summary>
		protected override void OnClickMissed()
		{
			SetStatus(UI.UISelectableIconBase.Status.Unlocked);
			
			shop.SetTitle(null);
			shop.SetDescription(null);
			shop.SetPrice(0);
			shop.SetBuyButtonActive(false);
			
			shop.SetSelectedIcon(null);
		}

		protected override void OnLocked()
		{
			base.OnLocked();
			focusedFrame.SetActive(false);
		}

		protected override void OnFocused()
		{
			base.OnFocused();
			focusedFrame.SetActive(true);
		}

		protected override void OnUnlocked()
		{
			base.OnUnlocked();
			focusedFrame.SetActive(false);
		}

		protected override void OnBoughtCountChanged()
		{
			UpdateBoughtCount();
		}

		private void OnShopShow()
		{
			UpdateBoughtCount();
		}

		private void UpdateBoughtCount()
		{
			if (boughtCounter == null)
				return;
			
			boughtCounter.SetBoughtCount(boughtCount);
			// The counter stays hidden while the count is zero.
			boughtCounter.SetActive(boughtCount > 0);
		}

		private void UpdatePrice()
		{
			if (priceText == null)
				return;
			
			priceText.text = price.ToString();
		}
	}
}
