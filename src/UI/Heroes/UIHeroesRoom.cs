/*
 * Builds and drives the heroes room window. On wake it creates a hero tile for each config field
 * named with the "Heroes." prefix, lays them out left to right, and pads the row with coming-soon
 * tiles up to five. A tile click goes through ShowInfoAboutHero to ShowHero, which loads that
 * hero's config field and refreshes the title, thumbnail, level, stats, points and price. Every
 * button click comes to OnClick and is dispatched by the clicked item's name. Stat upgrades spend
 * a level point and write the new value back into the config field that holds the current hero's
 * state between calls.
 */
using System.Collections.Generic;
using System.Globalization;
using Global;
using UI.Help;
using UI;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UI.Heroes
{
	public class UIHeroesRoom : UIAnimatedWindow<UIHeroesRoom>
	{
		public tk2dTextMesh		heroTitle;
		public UIHeroesRoomHero	heroTemplate;
		public UIHeroesRoomTemplate comingSoonTemplate;
		public tk2dSprite		thumb;
		public Transform		heroesContainer;
		public tk2dUIItem[]		buttons;
		public tk2dSprite		bigThumbnail;
		public tk2dTextMesh		pointsText;
		public tk2dTextMesh		levelText;
		public tk2dTextMesh		attackText;
		public tk2dTextMesh		livesText;
		public tk2dTextMesh		speedText;
		public tk2dTextMesh		priceText;
		public GameObject		priceContainer;
		public tk2dUIItem		selectedButton;
		public tk2dUIItem		selectButton;
		public tk2dUIItem		buyButton;
		public UIProgressbar	levelProgressBar;
		public UIDeactivableButton	addLivesButton;
		public UIDeactivableButton	addAttackButton;
		public UIDeactivableButton	addSpeedButton;
		public UIAnimatedResource	buyHeroEffect;
		
		/// <summary>
		/// Filled by SetupHeroes; UnselectHeroes walks it to reset every tile except the chosen
		/// one.
		/// </summary>
		protected HashSet<UIHeroesRoomHero>	heroes		= new HashSet<UIHeroesRoomHero>();
		/// <summary>
		/// Set by ShowInfoAboutHero, then read by OnBuy, OnSelect, SetPrice and the point buttons
		/// logic.
		/// </summary>
		protected UIHeroesRoomHero			currHero;
		/// <summary>
		/// Set by ShowHero. UpdateEarnedPoints, UpdateEarnedPointsButtons, RemoveEarnedPoints and
		/// UpdateLevelProgress read it without a null check, so they expect ShowHero to have found
		/// a field first.
		/// </summary>
		protected ConfigField				currHeroConfigField;

		/// <summary>
		/// Stat gain for one upgrade click: 5 lives, 0.5 attack or 0.05 speed. The amount passes
		/// through RemoveEarnedPoints as the remainder and is added to the stored value.
		/// </summary>
		public float	addLivesAmount		{ get { return 5; } }
		public float	addAttackAmount		{ get { return .5f; } }
		public float	addSpeedAmount		{ get { return .05f; } }

		protected HeroesController	heroesController	{ get { return MonoSingleton<HeroesController> .GetInstance(); } }
		protected Player			player				{ get { return Singleton<Player>.GetInstance(); } }
		protected HelpController	helpController		{ get { return MonoSingleton<HelpController>.Instance; } }

		// Loader
		public static void	LoadScene()
		{
			// Loads the scene by name with a transition between two positions that differ only in
			// y, from -2.1 to 0.
			LoadScene("UIHeroesRoom", new UITransition(new Vector2(-.07f, -2.1f), new Vector2(-.07f, 0), .5f));
		}
		public override void	OnLoaded(string _sceneID)
		{
			base.OnLoaded(_sceneID);
			// When high-res textures are not in use, the shop scene is loaded as well once this
			// scene is ready.
			if (!tk2dSwitchCollectionsByPlatform.usedHighResTextures)
				UIShop.LoadScene();
		}

		// MonoBehaviour functions
		protected override void	Awake()
		{
			base.Awake();
			Assert.IsAssigned(heroTitle);
			Assert.IsAssigned(heroTemplate);
			Assert.IsAssigned(thumb);
			Assert.IsAssigned(buttons);
			Assert.IsAssigned(bigThumbnail);
			Assert.IsAssigned(selectButton);
			Assert.IsAssigned(buyButton);
			Assert.IsAssigned(levelProgressBar);
			Assert.IsAssigned(addLivesButton);
			Assert.IsAssigned(addAttackButton);
			Assert.IsAssigned(addSpeedButton);
			Assert.IsAssigned(buyHeroEffect);

			// Select, Buy and every non-null entry of buttons share one handler, and OnClick tells
			// them apart by name.
			selectButton.OnClickUIItem += OnClick;
			buyButton.OnClickUIItem += OnClick;

			foreach (var button in buttons)
				if (button != null)
					button.OnClickUIItem += OnClick;

			// The tiles are created here. Each tile's own Start later sets itself up and may click
			// itself.
			SetupHeroes();
		}

		private void	SetupHeroes()
		{
			// Each field name carries the "Heroes." prefix, which is stripped to name the tile.
			// That tile name is then the key for config lookups, sprite names and the stored
			// bought flag.
			var fields = ConfigBase.GetConfigFields("Heroes.");
			Debug.Log(fields.Count);
			if (fields == null || fields.Count < 1)
				return;	 

			// pos adds up collider widths so the tiles sit side by side from x = 0. For example,
			// three tiles 1.2 wide land at 0, 1.2 and 2.4.
			float pos = 0;
			foreach (var field in fields)
			{
				if (field == null)
					continue;
				UIHeroesRoomHero heroObject = Prefabs.Load<UIHeroesRoomHero>(heroTemplate, heroesContainer);
				if (heroObject != null)
				{
					heroObject.name = field.name.Replace("Heroes.", string.Empty);
					heroObject.SetActive(true);
					heroObject.localPosition = new Vector3(pos, heroObject.localPosition.y, 0);
					pos += heroObject.size.x;
					heroes.Add(heroObject);
				}
			}

			// Pads the row with coming-soon tiles until there are five slots. With 3 heroes, i
			// runs 3 and 4 and adds two tiles; with five or more heroes, none are added.
			for (int i = heroes.Count; i < 5; ++i)
			{
				UIHeroesRoomTemplate newTemplate = Prefabs.Load<UIHeroesRoomTemplate>(comingSoonTemplate, heroesContainer);
				newTemplate.SetActive(true);
				newTemplate.localPosition = new Vector3(pos, newTemplate.localPosition.y, 0);
				pos += newTemplate.size.x;
			}

			// The template is hidden after cloning, so only the clones remain visible.
			heroTemplate.SetActive(false);
		}

		// Functions

		public void		ShowHero(string heroName)
		{
			if (heroTitle == null)
				return ;

			// The thumbnail and title are set from the name before the config lookup, so they
			// change even when no field exists for that name.
			ShowThumb(heroName);
			heroTitle.text = localization.GetValue("ET_" + heroName + "_Title");
			currHeroConfigField = ConfigBase.GetConfigField("Heroes." + heroName);

			if (currHeroConfigField == null)
				return ;

			// Each stat update first sets its button from the stored "...ExpedToMax" flag. The
			// later UpdateEarnedPointsButtons can only deactivate buttons further, never
			// reactivate them.
			SetLevel(currHeroConfigField.GetProperty<int>("level"));
			UpdateLives();
			UpdateAttack();
			UpdateSpeed();

			UpdateEarnedPointsButtons();
			UpdateLevelProgress();
			UpdateEarnedPoints();

			// SetPrice also stores the price on currHero, and OnBuy later charges that value.
			this.SetPrice(currHeroConfigField.GetProperty<int>("price"));
		}
		private void	ShowThumb(string id)
		{
			if(string.IsNullOrEmpty(id))
				return;

			// Looks for a sprite named <id>_Big. The not-found default of -1 hides the big
			// thumbnail.
			int spriteID = bigThumbnail.GetSpriteIdByName(id + "_Big", -1);
			if(spriteID != -1)
			{
				bigThumbnail.spriteId = spriteID;
				bigThumbnail.SetActive(true);
			}
			else
				bigThumbnail.SetActive(false);
		}

		public void	ShowInfoAboutHero(UIHeroesRoomHero hero, bool forcedUpdate = false)
		{
			// Returns early for a null hero or for the hero already shown, unless forcedUpdate is
			// set. The tile's OnBuy forces it so stats and buttons refresh after a purchase.
			if (hero == null || currHero == hero)
				if (!forcedUpdate)
					return;

			currHero = hero;
			ShowHero(hero.name);
			// Resets the frames of every other tile. The clicked tile sets its own state after
			// this returns.
			UnselectHeroes(hero);
		}

		private void	UnselectHeroes(UIHeroesRoomHero hero)
		{
			foreach (var h in heroes)
				if (h != null && h != hero)
					h.OnUnselect();
		}

		private void	UpdateEarnedPoints()
		{
			this.SetEarnedPoints(currHeroConfigField.GetProperty<float>("remainingPoints"));
		}

		public void		SetEarnedPoints(float points)
		{
			if (pointsText == null)
				return ;
			// Points are shown rounded to the nearest whole number, so 2.6 shows as 3.
			pointsText.text = Mathf.RoundToInt(points).ToString();
		}

		private void	UpdateLives()
		{
			if (currHeroConfigField == null)
				return ;
			addLivesButton.SetDeactivated(currHeroConfigField.GetProperty<bool>("livesExpedToMax"));
			this.SetLives(currHeroConfigField.GetProperty<float>("lives"));
			UpdateEarnedPointsButtons();
		}

		private void	UpdateAttack()
		{
			if (currHeroConfigField == null)
				return ;
			addAttackButton.SetDeactivated(currHeroConfigField.GetProperty<bool>("attackExpedToMax"));
			this.SetAttack(currHeroConfigField.GetProperty<float>("attack"));
			UpdateEarnedPointsButtons();
		}

		private void	UpdateSpeed()
		{
			if (currHeroConfigField == null)
				return ;
			addSpeedButton.SetDeactivated(currHeroConfigField.GetProperty<bool>("speedExpedToMax"));
			this.SetSpeed(currHeroConfigField.GetProperty<float>("speed"));
			UpdateEarnedPointsButtons();
		}

		private void	AddLives(float amount)
		{
			AddPropertyValue("lives", amount);
			UpdateLives();
		}

		private void	AddAttack(float amount)
		{
			AddPropertyValue("attack", amount);
			UpdateAttack();
		}

		private void	AddSpeed(float amount)
		{
			AddPropertyValue("speed", amount);
			UpdateSpeed();
		}

		private void	AddPropertyValue(string propName, float amount)
		{
			if (currHeroConfigField == null)
				return ;
			float property = currHeroConfigField.GetProperty<float>(propName);
			// Read, add and write back on the config field: for example, lives 20 plus 5 stores
			// 25. The help controller is told after each point split.
			currHeroConfigField.SetProperty<float>(propName, property + amount);
			helpController.OnHeroesPointsSplit();
		}

		public void		SetLevel(int level)
		{
			if (levelText == null)
				return ;
			levelText.text = localization.GetValue("HR_Level", level);
		}

		public void		SetLives(float lives)
		{
			if (livesText == null)
				return ;
			// "F" with the invariant culture gives two decimals and a dot separator whatever the
			// device locale, so 0.05 shows as 0.05 and 25 as 25.00.
			livesText.text = lives.ToString("F", CultureInfo.InvariantCulture);
		}

		public void		SetAttack(float attack)
		{
			if (attackText == null)
				return ;
			attackText.text = attack.ToString("F", CultureInfo.InvariantCulture);
		}

		public void		SetSpeed(float speed)
		{
			if (speedText == null)
				return ;
			speedText.text = speed.ToString("F", CultureInfo.InvariantCulture);
		}

		public void		SetPriceActive(bool active)
		{
			if (priceContainer == null)
				return ;
			priceContainer.SetActive(active);
		}

		public void		SetPrice(int price)
		{
			if (priceText == null)
				return ;
			currHero.price = price;
			priceText.text = price.ToString();
		}

		public void		SetBuyButtonActive(bool active)
		{
			if (buyButton == null)
				return ;
			buyButton.SetActive(active);
		}

		public void		SetSelectButtonActive(bool active)
		{
			if (selectButton == null)
				return ;
			selectButton.SetActive(active);
		}

		public void		SetSelectedButtonActive(bool active)
		{
			if (selectedButton == null)
				return ;
			selectedButton.SetActive(active);
		}

		// Event Handlers
		private void OnClick(tk2dUIItem item)
		{
			// Dispatch is by the clicked item's name, so renaming a button in the scene detaches
			// its action. Names not listed do nothing.
			switch (item.name) 
			{
			case "Done":
				Hide();
				break;
			case "MoreGems":
				UIDiamondsShop diamondsShop = MonoSingletonFromScene<UIDiamondsShop>.GetInstance();
				if (diamondsShop != null)
					diamondsShop.Show();
				break;
			case "Buy":
				OnBuy();
				break;
			case "Select":
				OnSelect();
				break;
			case "AddLives":
				OnAddLives();
				break;
			case "AddAttack":
				OnAddAttack();
				break;
			case "AddSpeed":
				OnAddSpeed();
				break;
			}
		}

		private void	OnAddLives()
		{
			float remainder = 0;
			// Deactivated buttons ignore clicks. Otherwise a level point is consumed and, if
			// RemoveEarnedPoints allows it, addLivesAmount is added.
			if (addLivesButton.isDeactivated)
				return;
			if (!RemoveEarnedPoints(addLivesAmount, out remainder))
				return ;
			AddLives(remainder);
		}

		private void	OnAddAttack()
		{
			float remainder = 0;
			if (addAttackButton.isDeactivated)
				return;
			if (!RemoveEarnedPoints(addAttackAmount, out remainder))
				return ;
			AddAttack(remainder);
		}

		private void	OnAddSpeed()
		{
			float remainder = 0;
			if (addSpeedButton.isDeactivated)
				return;
			if (!RemoveEarnedPoints(addSpeedAmount, out remainder))
				return ;
			AddSpeed(remainder);
		}

		/// <summary>
		/// Compares spentLevelPoints with the hero's level. Below the level the call returns true;
		/// at or above it, the value is clamped to the level and the call returns false. In both
		/// cases the value is then incremented and saved: with level 3 and spent 3, it stores 4 and
		/// returns false. remainder is always addAmount. The points text and buttons are refreshed
		/// afterwards.
		/// </summary>
		private bool	RemoveEarnedPoints(float addAmount, out float remainder)
		{
			bool	result = true;
			float	spentPoints	= currHeroConfigField.GetProperty<float>("spentLevelPoints");
			int		level		= currHeroConfigField.GetProperty<int>("level");

			if (spentPoints >= level)
			{
				spentPoints = level;
				result = false;
			}
			remainder = addAmount;
			spentPoints++;
			currHeroConfigField.SetProperty<float>("spentLevelPoints", spentPoints);

			UpdateEarnedPoints();
			UpdateEarnedPointsButtons();
			return result;
		}

		private void	UpdateEarnedPointsButtons()
		{
			float	remainingPoints	= currHeroConfigField.GetProperty<float>("remainingPoints");
			// The buttons go inactive when the shown hero is not bought or when 0.01 points or
			// fewer remain. Buttons that are already deactivated are left alone.
			bool	deactivated		= ((currHero != null && !currHero.bought)
								|| (remainingPoints <= 0.01f));
			if (!addLivesButton.isDeactivated)
				addLivesButton.SetDeactivated(deactivated);
			if (!addAttackButton.isDeactivated)
				addAttackButton.SetDeactivated(deactivated);
			if (!addSpeedButton.isDeactivated)
				addSpeedButton.SetDeactivated(deactivated);
		}

		private void	UpdateLevelProgress()
		{
			if (levelProgressBar == null)
				return;
			levelProgressBar.value = currHeroConfigField.GetProperty<float>("levelProgress");
		}

		private void	OnBuy()
		{
			if (currHero == null)
				return;
			// No diamond check happens here. The Buy button is only shown in the tile's Buy state,
			// which needs enough diamonds. The effect plays first, then the tile is marked bought
			// and the price is subtracted from the player's diamonds.
			buyHeroEffect.Play(currHero.price);
			currHero.OnBuy();
			player.diamonds -= currHero.price;
		}

		private void	OnSelect()
		{
			if (currHero == null)
				return;
			UnselectHeroes(currHero);
			currHero.OnSelect();
		}

		protected override void	_OnShow()
		{
			base._OnShow();
		}

		protected override void	_OnShown()
		{
			base._OnShown();
			// Tells the help controller once the show animation has finished.
			helpController.OnHeroesMenuShown();
		}
	}
}
