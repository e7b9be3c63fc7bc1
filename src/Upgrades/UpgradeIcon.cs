/*
 * A shop tile for one upgrade level that shows a locked, unlocked, focused or disabled look and
 * keeps its own bought flag in Storage. On purchase or sale it moves pills and tells
 * UpgradesController to save or drop the level. The parent object's name selects the upgrade track
 * and the tile's own name selects the level. Through the parent and childs links, a tile can be
 * bought only after every ancestor is bought, and sold only while no child is bought. Update
 * disables unbought tiles the player cannot afford, and OnClick picks the menu button from this
 * state.
 */
using UnityEngine;
using UI;
using UI.Help;

namespace Upgrades
{
	public abstract class UpgradeIcon : UISelectableIconBase
	{

		#region Variables
		
		private string _id;
		/// <summary>
		/// Built once and cached, so the tile must sit under its parent before the first read;
		/// hierarchy "Refund/2" gives "UP_BonusBought_Refund/2".
		/// </summary>
		public string id { get { return _id ?? (_id = "UP_BonusBought_" + hierarchy); } }
		
		public UpgradesMenu upgradeMenu { get; set; }
		
		public UpgradeIcon parent;
		/// <summary>
		/// childs must be assigned, because hasBoughtChild reads its Length.
		/// </summary>
		public UpgradeIcon[] childs;
		
		public tk2dSprite activeFrame;
		public tk2dSprite inactiveFrame;
		public tk2dSprite focusedFrame;

		public tk2dSprite activeIcon;
		public tk2dSprite inactiveIcon;
		
		public tk2dTextMesh priceTextMesh;
		
		public Status  oldStatus{ get; set; }
		
		public string description { get; set; }
		
		public int price { get; set; }
		
		public bool disabled { get; set; }
		
		/// <summary>
		/// Every read and write goes to Storage, with 1 meaning bought.
		/// </summary>
		public bool bought 
		{
			get
			{
				return Storage.GetInt(id, 0) == 1;	
			}
			set
			{
				Storage.SetInt(id, value ? 1 : 0);
			}
		}
		
		public string type 
		{
			get
			{
				return transform.parent == null ? null : transform.parent.name;
			}
		}
		
		public string hierarchy 
		{
			get
			{
				if (type == null)
				{
					return null;
				}
				return type + "/" + name; 
			}
		}
		
		/// <summary>
		/// Walks up the parent chain and stops at the first unbought ancestor; a tile with no
		/// parent counts as having bought parents.
		/// </summary>
		protected bool hasBoughtParent
		{
			get
			{
				UpgradeIcon _parent = this.parent;
				while (_parent != null)
				{
					if (!_parent.bought)
					{
						return false;
					}
					_parent = _parent.parent;
				}
				
				return true;
			}
		}
		
		
		protected bool hasBoughtChild
		{
			get
			{
				int length = childs.Length;
				for (int i = 0; i < length; i++)
				{
					if (childs[i].bought)
					{
						return true;
					}
				}
				
				return false;
			}
		}
		
		/// <summary>
		/// Runs Setup once, then Update, so disabled reflects the current pill count before it is
		/// checked.
		/// </summary>
		public bool canBuyThisUpgrade
		{
			get
			{
				if (!_initialized)
				{
					Setup();
					_initialized = true;
				}
				
				Update();
				
				return (hasBoughtParent && !bought && !disabled);
			}
		}
		
		public override bool canMissClick
		{
			get
			{
				// False while the pressed item is a menu control button, so pressing Buy or Sell
				// does not count as a missed click.
				return !upgradeMenu.IsControlButton(tk2dUIManager.Instance.PressedUIItem);
			}
		}
		
		private Player _player = Singleton<Player>.GetInstance();
		private bool _initialized;
		
		public HelpController helpController
		{
			get { return MonoSingleton<HelpController>.GetInstance(); }
		}
		
		protected UpgradesController upgradesController
		{
			get { return MonoSingletonPersistent<UpgradesController>.GetInstance(); }
		}
		#endregion
		
		#region MonoBehaviour
		
		protected override void Awake()
		{
			base.Awake();
			
			// Writing bought back stores an explicit 1 or 0 under id.
			if (bought)
			{
				SetStatus(Status.Unlocked);
				bought = true;
			} 
			else 
			{
				SetStatus(Status.Locked);
				bought = false;
			}
			
			Setup();
		}
		
		protected override void Update()
		{
			base.Update();
			
			// Example: 40 pills and price 50 give -10, which disables the tile; it is enabled
			// again once pills reach 50. Bought tiles are skipped.
			if (!bought)
			{
				int leftPills = _player.pills - price;
				if (leftPills < 0 && !disabled)
				{
					Disable();
				} else if (leftPills >= 0 && disabled)
				{
					Enable ();
				}
			}
		}
		
		protected override void OnLocked()
		{
			base.OnLocked();
			
			activeFrame.SetActive(false);
			inactiveFrame.SetActive(true);

			activeIcon.SetActive(false);
			inactiveIcon.SetActive(true);
			
			if (this.focusedFrame != null)
			{
				focusedFrame.SetActive(false);
			}
		}
		
		protected override void OnFocused()
		{
			base.OnFocused();
			
			if (this.focusedFrame != null)
			{
				focusedFrame.SetActive(true);
			}
			
			bool isBought = bought;
			activeFrame.SetActive(isBought);
			inactiveFrame.SetActive(!isBought);
		}
		
		protected override void OnUnlocked()
		{
			base.OnUnlocked();
			
			activeFrame.SetActive(true);
			inactiveFrame.SetActive(false);

			activeIcon.SetActive(true);
			inactiveIcon.SetActive(false);
			
			if (this.focusedFrame != null)
			{
				focusedFrame.SetActive(false);
			}
		}
		
		protected override void OnClick(tk2dUIItem _item)
		{
			if (upgradeMenu == null)
			{
				return;
			}
			
			SetStatus(Status.Focus);
			
			// Buyable tiles get Buy. Bought tiles get Sell only while no child is bought,
			// otherwise None. Unbought tiles that cannot be bought get Disabled.
			if (canBuyThisUpgrade)
			{
				upgradeMenu.SetButton(UpgradeButton.Buy);
				helpController.OnClickBuyableUpgradeIcon(hierarchy);
			}
			else
			{
				if (bought)
				{
					if (hasBoughtChild)
					{
						upgradeMenu.SetButton(UpgradeButton.None);
					} else
					{
						upgradeMenu.SetButton(UpgradeButton.Sell);
					}
				} else
				{
					upgradeMenu.SetButton(UpgradeButton.Disabled);
				}
				helpController.OnClickNotBuyableUpgradeIcon(hierarchy);
			}
			
			helpController.OnClickUpgradeIcon(hierarchy);
			
			upgradeMenu.OnClick(this);
			
			upgradeMenu.SetIcon(activeIcon);
			upgradeMenu.SetDescription(description);
		}
		
		protected override void OnClickMissed()
		{		
			// Leaving focus returns the tile to Unlocked only if it is bought and enabled;
			// otherwise it returns to Locked.
			bool isBoughtOrNot = bought && !disabled;
			Status _status = isBoughtOrNot ? Status.Unlocked : Status.Locked;
			
			SetStatus(_status);
		
			upgradeMenu.SetIcon(null);
			upgradeMenu.SetDescription(null);
			upgradeMenu.SetButton(UpgradeButton.Disabled);
		}
		
		/// <summary>
		/// Disable and Enable change the look only when the disabled flag actually changes.
		/// </summary>
		private void Disable()
		{
			if (disabled)
			{
				return;
			}
			
			SetStatus(Status.Disabled);
			disabled = true;
		}
		
		private void Enable()
		{
			if (!disabled)
			{
				return;
			}
			
			SetStatus(Status.Locked);
			disabled = false;
		}

		private void AddPills(int _pills)
		{
			_player.pills += _pills;
			
			if (upgradeMenu == null)
			{
				return;
			}
			
			upgradeMenu.SetPills(_player.pills);
		}
		
		private void RemovePills(int _pills)
		{
			_player.pills -= _pills;
			
			if (upgradeMenu == null)
			{
				return;
			}
			
			upgradeMenu.SetPills(_player.pills);
		}
		
		protected virtual void SetPrice(int _price)
		{
			price = _price;
			if (priceTextMesh == null)
			{
				return;
			}
			
			priceTextMesh.text = _price.ToString();
		}

		protected virtual void SetDescription(string _key)
		{
			// A missing key leaves description null, and OnClick passes that null on to the menu.
			description = localization.GetValue(_key, null);
			if (description == null)
			{
				Debug.Log("Error, unable to find localization for " + _key);
				return;
			}
		}

		#endregion
		
		protected abstract void Setup();

		#region Methods
		
		/// <summary>
		/// Checks only bought; parents and price are tested by canBuyThisUpgrade, which OnClick
		/// uses to offer Buy.
		/// </summary>
		public void Buy()
		{
			if (bought)
			{
				return;
			}
			SetStatus(Status.Unlocked);
			SetStatus(Status.Focus);
			RemovePills(price);
			bought = true;
			
			helpController.OnBoughtUpgradeInUpgradeMenu(hierarchy);
			
			// bought was just set, so the tile's name is normally the level saved under the track
			// named by type.
			upgradesController.SaveUpgrade(type, bought ? name : "0");

			// Sends an analytics event with the hierarchy and the pill and diamond counts after
			// payment.
			AutoSerializedAsset<GaldaLin.Analytics.AGAnalytics>.Instance.PushEvent(new GaldaLin.Analytics.Implementation.AnalyticsEvent("buyUpgrade", new DeltaDNA.EventBuilder().AddParam("upgradeType", hierarchy).AddParam("userTablets", Singleton<Player>.GetInstance().pills).AddParam("userDiamonds", Singleton<Player>.GetInstance().diamonds)));
		}
		
		public void Sell()
		{
			SetStatus(Status.Locked);
			SetStatus(Status.Focus);
			PlayerPrefs.DeleteKey(id);
			AddPills(price);
			bought = false;
			upgradeMenu.SetButton(canBuyThisUpgrade ? UpgradeButton.Buy : UpgradeButton.Disabled);

			// This Reset covers the whole track, so levels still owned apply again only on the
			// next UseUpgrades.
			upgradesController.ReturnUpgrade(type, name);
		}
		
		/// <summary>
		/// Unlike Sell, this drops every level of the track through ReturnUpgrades, and it adds the
		/// price straight to the player without refreshing the menu's pill count.
		/// </summary>
		public void ReturnPurchase()
		{
			if (!bought)
			{
				return;
			}
			
			PlayerPrefs.DeleteKey(id);

			SetStatus(Status.Locked);
			bought = false;
			
			upgradesController.ReturnUpgrades(type);
			
			_player.pills += price;
		}
		
		public virtual void Destroy()
		{
			// Unity's overloaded null check is true for a destroyed object, so a second Destroy
			// call is skipped.
			if (this != null)
			{
				Destroy(gameObject);	
			}
		}
		
		protected virtual void OnDestroy()
		{
			// With upgradeMenu cleared, a later OnClick returns early.
			upgradeMenu = null;
		}
		
		#endregion 
	}
}
