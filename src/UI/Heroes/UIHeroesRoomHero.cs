/*
 * A single hero tile in the heroes room. A small state machine sets the tile's own frames and the
 * room's buy, select and selected buttons. The tile name is the key: it finds the hero's config
 * field, thumbnail sprite and stored bought flag, and is compared with the controller's chosen
 * hero. On Start, the tile that matches the chosen hero, or a fixed default name when none is set,
 * clicks itself after a short delay. It then selects itself if bought, or buys itself if not.
 */
using System;
using Global;
using UI;
using UnityEngine;

namespace UI.Heroes
{
	public class UIHeroesRoomHero : UIHeroesRoomTemplate
	{
		public enum State
		{
			Unselected,
			Buy,
			Bought,
			Select,
			Selected,
			InsufficientDiamonds
		}

		private tk2dUIItem _uiItem;
		
		public GameObject		selectFrame, buyFrame;
		public tk2dSprite		thumb;
		
		protected State			state = State.Unselected;
		public int				price;

		private string _boughtKey;

		// Properties
		public tk2dUIItem	uiItem		{ get { return _uiItem = _uiItem != null ? _uiItem : GetComponent<tk2dUIItem>(); } }
		/// <summary>
		/// The key is built once from the tile name and cached, so a later rename keeps the old
		/// key.
		/// </summary>
		protected string	boughtKey	{ get { return _boughtKey ?? (_boughtKey = "HR_Bought_" + name); } }
		/// <summary>
		/// Stored as 1 or 0; any other stored value reads as not bought.
		/// </summary>
		public bool			bought		{ get { return Storage.GetInt(boughtKey) == 1; } set { Storage.SetInt(boughtKey, value ? 1 : 0); } }
		/// <summary>
		/// The tile counts as selected when its name equals the controller's stored hero ID.
		/// </summary>
		protected bool		selected	{ get { return heroesController.boughtHeroID == name; } }

		protected HeroesController	heroesController	{ get { return MonoSingleton<HeroesController>.Instance; } }
		protected Player			player				{ get { return Singleton<Player>.GetInstance(); } }

		// MonoBehaviour functions
		protected virtual void	Awake()
		{
			Assert.IsAssigned(selectFrame);
			Assert.IsAssigned(buyFrame);
			Assert.IsAssigned(uiItem);
			Assert.IsAssigned(thumb);
		}

		protected virtual void	Start()
		{
			Setup();
			string id		= heroesController.boughtHeroID;

			if (String.IsNullOrEmpty(id))
				id = "BloodplateGeneral";

			if (name == id)
			{
				// Runs 0.1 s later on an independent timer. OnClick shows this hero in the room,
				// and then select or buy follows.
				Timer.DelayAsyncIndependent(0.1f, () => {
					OnClick();
					if (bought)
						OnSelect();
					else
						OnBuy();
				});
			}
		}

		private void		Setup()
		{
			ConfigField field = ConfigBase.GetConfigField("Heroes." + name);
			// Without a matching config field, the tile gets no click handler, thumbnail or
			// initial state.
			if (field == null)
				return ;

			uiItem.OnClick += OnClick;
			
			// Falls back to the coming-soon sprite when no <name>_Thumb sprite exists, and hides
			// the thumb if neither sprite is found.
			int spriteID = thumb.GetSpriteIdByName(name + "_Thumb", -1);
			if (spriteID == -1)
				spriteID = thumb.GetSpriteIdByName("Hero_Room_Coming_Soon", -1);
			if (spriteID != -1)
				thumb.spriteId = spriteID;
			else
				thumb.SetActive(false);

			SetState(State.Unselected);
		}
		
		// Functions
		public void	OnClick()
		{
			heroesRoom.ShowInfoAboutHero(this);
			UpdatePriceContainer();
			if (selected)
				SetState(State.Selected);
			else
			{
				if (bought)
					SetState(State.Bought);
				else
				{
					// price was just set by ShowInfoAboutHero through SetPrice. Buying needs
					// diamonds of at least that price, so 100 diamonds with price 100 gives Buy.
					if (player.diamonds - price >= 0)
					{
						SetState(State.Buy);
					}
					else
						SetState(State.InsufficientDiamonds);
				}
			}
		}

		public void	OnUnselect()
		{
			SetState(State.Unselected);
		}

		public void	SetState(State state)
		{
			this.state = state;
			OnStateChanged(state);
		}

		private void	OnStateChanged(State state)
		{
			switch (state)
			{
			case State.InsufficientDiamonds:
				selectFrame.SetActive(false);
				buyFrame.SetActive(true);
				heroesRoom.SetBuyButtonActive(false);
				heroesRoom.SetSelectButtonActive(false);
				heroesRoom.SetSelectedButtonActive(false);
				break;
			case State.Unselected:
				selectFrame.SetActive(false);
				buyFrame.SetActive(false);
				heroesRoom.SetBuyButtonActive(false);
				heroesRoom.SetSelectButtonActive(false);
				heroesRoom.SetSelectedButtonActive(false);
				break;
			case State.Buy:
				// Buy leaves selectFrame as it was.
				buyFrame.SetActive(true);
				heroesRoom.SetBuyButtonActive(true);
				heroesRoom.SetSelectButtonActive(false);
				heroesRoom.SetSelectedButtonActive(false);
				break;
			case State.Bought:
				selectFrame.SetActive(true);
				buyFrame.SetActive(false);
				heroesRoom.SetBuyButtonActive(false);
				heroesRoom.SetSelectButtonActive(true);
				heroesRoom.SetSelectedButtonActive(false);
				break;
			case State.Selected:
				selectFrame.SetActive(true);
				buyFrame.SetActive(false);
				heroesRoom.SetBuyButtonActive(false);
				heroesRoom.SetSelectButtonActive(false);
				heroesRoom.SetSelectedButtonActive(true);
				break;
			}
		}

		public void	OnBuy()
		{
			// Marks the tile bought, selects it and forces the room to refresh. The price box is
			// hidden one second later. The diamonds are taken by the room's OnBuy, not here.
			bought = true;
			SetState(State.Bought);
			Timer.DelayAsyncIndependent(1f, UpdatePriceContainer);
			OnSelect();
			heroesRoom.ShowInfoAboutHero(this, true);
		}

		public void	OnSelect()
		{
			SetState(State.Selected);
			heroesController.SetBoughtHero(name);
		}
		
		private void	UpdatePriceContainer()
		{
			heroesRoom.SetPriceActive(!bought);
		}
	}
}
