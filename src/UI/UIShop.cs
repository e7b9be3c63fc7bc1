/*
 * Shop window showing the selected icon's title, description and price. It keeps an enabled and a
 * disabled buy button in opposite states. It handles Done, MoreGems and Buy. It switches the game
 * state to Shop when shown and back to LevelSelect when hidden, saving PlayerPrefs on close. The
 * diamonds shop scene is loaded with it and destroyed with it.
 */
using UnityEngine;
using Upgrades;
using HUD;

namespace UI
{
	public class UIShop: UIAnimatedWindow<UIShop>
	{
		public tk2dUIItem buyButton;
		public tk2dUIItem disabledBuyButton;
		public tk2dUIItem[] buttons;

		public tk2dTextMesh upgradeTitle;
		public tk2dTextMesh upgradeDescription;
		public tk2dTextMesh priceText;
		
		public UIShopIcon selectedIcon { get; private set; }

		public static bool oxygenHelpSeen
		{
			get { return PlayerPrefs.GetInt("US_Icon_Oxygen_Help") == 1; }
			set { PlayerPrefs.SetInt("US_Icon_Oxygen_Help", value ? 1 : 0); }
		}

		/// <summary>
		/// True only when an icon named Oxygen has a stored count above zero (key "US_Icon_Oxygen")
		/// and its help flag is not set. The count lives in Storage, the flag in PlayerPrefs.
		/// </summary>
		public static bool hasBoughtOxygen
		{
			get { return Storage.GetInt("US_Icon_Oxygen", 0) > 0 && !oxygenHelpSeen; }
		}

		protected Help.HelpController helpController { get { return Help.HelpController.GetInstance(); } }
		protected UIDiamondsShop diamondsShop { get { return UIDiamondsShop.GetInstance(); } }
		
		public static void LoadScene()
		{
			LoadScene("UIShop", new UITransition(new Vector2(-0.07f, -2.1f), new Vector2(-0.07f, 0), 0.5f));
			UIDiamondsShop.LoadScene();
		}
	
		protected override void Awake()
		{
			base.Awake();
			
			Assert.IsAssigned(buttons);
			Assert.IsAssigned(buyButton);
			Assert.IsAssigned(disabledBuyButton);
			
			foreach (var button in buttons)
			{
				if (button == null)
					continue;
				
				button.OnClickUIItem += OnClick;
			}
			
			// buyButton is wired separately. disabledBuyButton gets no handler, so tapping it does
			// nothing here.
			buyButton.OnClickUIItem += OnClick;
			
			// Title and description start hidden until an icon is selected.
			SetTitle(null);
			SetDescription(null);
		}

		protected override void Update()
		{
			base.Update();
			
			// With no selection, the disabled button is forced every frame. With one, UIShopIcon
			// decides.
			if (selectedIcon == null)
				SetBuyButtonActive(false);
		}

		private void OnClick(tk2dUIItem _item)
		{
			switch (_item.name)
			{
				case "Done":
					Hide();
					break;
				case "MoreGems":
					if (diamondsShop != null)
						diamondsShop.Show();
					break;
				case "Buy":
					if (selectedIcon != null)
					{
						selectedIcon.Buy();
						// price is read from config after Buy, so the animation uses the same
						// amount that was deducted.
						animatedResources.Play("AR_Buy_ShopItem", selectedIcon.price, false);
					}
					break;
			}
		}
		
		protected override void _OnShown()
		{
			base._OnShown();
			
			GameStateController.Instance.SetState(GameStateController.State.Shop);
		}
		
		protected override void _OnHidden()
		{
			base._OnHidden();
			
			GameStateController.Instance.SetState(GameStateController.State.LevelSelect);
			PlayerPrefs.Save();
		}

		public void SetSelectedIcon(UIShopIcon _icon)
		{
			selectedIcon = _icon;
		}

		public void SetBuyButtonActive(bool _active)
		{
			if (buyButton == null || disabledBuyButton == null)
				return;

			buyButton.SetActive(_active);
			disabledBuyButton.SetActive(!_active);
		}

		/// <summary>
		/// Null hides the text mesh, and any other value shows it with that text.
		/// </summary>
		public void SetTitle(string _title)
		{
			if (upgradeTitle == null)
				return;

			upgradeTitle.SetActive(_title != null);

			if (_title != null)
				upgradeTitle.text = _title;
		}
		
		public void SetDescription(string _description)
		{
			if (upgradeDescription == null)
				return;
			
			upgradeDescription.SetActive(_description != null);
			
			if (_description != null)
				upgradeDescription.text = _description;
		}
		
		public void SetPrice(int _price)
		{
			if (priceText == null)
				return;
			
			priceText.text = _price.ToString();
		}

		/// <summary>
		/// Used by UIShopIcon.canMissClick, so pressing Buy does not clear the selection.
		/// </summary>
		public bool IsControlButton(tk2dUIItem _item)
		{
			return _item != null && _item == buyButton;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			
			// Checked first so that closing the shop does not create a diamonds shop only to
			// destroy it.
			if (!UIDiamondsShop.IsNull)
				diamondsShop.Destroy();
		}
	}
}
