/*
 * Base class for HUD bonuses, run as a state machine. It moves from Disabled to Charging, where a
 * timer fills the icon, then to Charged. A press moves it to Selected, and a valid placement moves
 * it to Set. While Selected or Set, Update pulses the active sprite and drives drag input, calling
 * the OnDrag and OnDragEnd hooks that subclasses override. Subclasses provide SetupBonus, which
 * Awake runs before the bonus is disabled and hidden, and set damage and recharge values in the
 * UpgradeToLevel methods.
 */
using UnityEngine;
using Levels;
using UI.Help;
using Upgrades;
using GaldaLin.Analytics.Implementation;
using GaldaLin.Analytics;
using DeltaDNA;

namespace Bonuses
{
	public abstract class Bonus : MonoBehaviourAG 
	{
		/// <summary>
		/// Subclasses assign this before calling base.Awake.
		/// </summary>
		protected string bonusID = string.Empty;
		/// <summary>
		/// Recharge duration in seconds; subclasses overwrite it in their upgrade methods.
		/// </summary>
		protected float reactivationTime = 1f;
		protected int level = 0;
		protected float reactivationTimer;

		public enum State
		{
			Disabled,
			Charging,
			Selected,
			Charged,
			Set,
		}
		
		public GameObject container;
		public tk2dUIItem uiItem;
		public tk2dSprite activeSprite;
		public tk2dSprite inactiveSprite;
		public Transform iconContainer;
		public tk2dTextMesh percentsIndicator;
		public Transform center;

		private bool _drag = false;
		protected bool bonusSet = false;
		private float _dragTime;
		private Timer _fadeTimer = new Timer();

		protected abstract void SetupBonus();
		
		protected UpgradesController upgradeController { get { return MonoSingletonPersistent<UpgradesController>.GetInstance(); } }
		protected SoundEffects.SoundManager sound { get { return SoundEffects.SoundManager.GetInstance(); } }
		protected LevelController levelController { get { return MonoSingleton<LevelController>.GetInstance(); } }
		protected HelpController helpController { get { return MonoSingleton<HelpController>.GetInstance(); } }
		protected virtual bool canUseBonus { get { return true; } }
		
		public State state { get; set; }
		public BonusIcon icon { get; set; }
		
		/// <summary>
		/// BonusController.bonusActive reads this to stop a second bonus from activating.
		/// </summary>
		public bool waitingForUse { get { return state == State.Selected || state == State.Set; } }
		
		public BonusType bonusType { get; set; }
		public float activeTime { get; protected set; }
		
		public BonusType _oldBonusType { get; set; }

		/// <summary>
		/// True when no UI item is pressed or when the pressed item is on layer 14, the layer
		/// BombExplosion sets for its inactive sprite.
		/// </summary>
		protected bool isPressedLevelObject
		{
			get
			{
				var bonusItem = tk2dUIManager.Instance.PressedUIItem;
				if (bonusItem == null)
					return true;
				
				return bonusItem.gameObject.layer == 14;
			}
		}
		
		/// <summary>
		/// This leaves only Charged and Selected as states that accept a press.
		/// </summary>
		protected bool canActivateBonus
		{
			get
			{
				return bonusType != BonusType.Disabled &&
					state != State.Disabled &&
					state != State.Charging &&
					state != State.Set && 
					!GameController.gamePaused;
			}
		}

		/// <summary>
		/// SetupBonus runs first so the subclass type, icon and upgrade values exist. The bonus
		/// then ends Disabled and hidden until EnableBonus.
		/// </summary>
		protected virtual void Awake()
		{
			Assert.IsAssigned(container);
			Assert.IsAssigned(uiItem);
			Assert.IsAssigned(activeSprite);
			Assert.IsAssigned(inactiveSprite);
			Assert.IsAssigned(percentsIndicator);
			
			SetupBonus();
			uiItem.OnDownUIItem += OnDown;
			SetLevel(0);
			SetDisabled(true);
			SetHidden(true);
		}

		/// <summary>
		/// In Charging, with reactivationTime 10, the icon shows 0.5 after 5 s. On the frame the
		/// timer reaches the limit, progress becomes 1, the timer resets and OnCharged moves the
		/// state to Charged.
		/// </summary>
		protected virtual void Update()
		{
			switch (state)
			{
			case State.Disabled:
				break;
			case State.Charging:
				var percents = 0f;
				if (reactivationTimer < reactivationTime)
				{
					reactivationTimer += Time.deltaTime;
					percents = reactivationTimer / reactivationTime;
				}
				else
				{
					percents = 1f;
					reactivationTimer = 0f;
					OnCharged();
				}
				SetIconReactivationProgress(percents);
				
				break;
			case State.Charged:
				break;
			case State.Selected:
			case State.Set:
				var color = activeSprite.color;
				// The alpha cycles between 0 and 1 with a timer argument of 5.
				color.a = _fadeTimer.Loop(0f, 1f, 5f);
				activeSprite.color = color;

				UpdateInteractions();
				break;
			}
		}

		/// <summary>
		/// Input stops once the bonus is placed or the game is paused. A mouse release while not
		/// dragging arms dragging. After that, OnDrag follows the pointer each frame, and the next
		/// release ends the drag, but only over the level or no UI item and only when canUseBonus
		/// holds.
		/// </summary>
		private void UpdateInteractions()
		{
			if (bonusSet || GameController.gamePaused)
				return;
			
			if (_drag)
			{
				OnDrag(Input.mousePosition);
				if (Input.GetMouseButtonUp(0) && isPressedLevelObject && canUseBonus)
				{
					OnDragEnd();
					_drag = false;
				}
			}
			else
			{
				if (Input.GetMouseButtonUp(0))
				{
					_drag = true;
				}
			}
		}

		/// <summary>
		/// Acts as a toggle: a press while Selected deactivates the bonus, and otherwise it
		/// activates only if no other bonus is waiting for use.
		/// </summary>
		protected virtual void OnDown(tk2dUIItem _item)
		{
			if (!canActivateBonus)
				return;
			
			if (state == State.Selected)
			{
				Deactivate();
			}
			else if (!BonusController.GetInstance().bonusActive)
			{
				Activate();
			}
		}
		
		protected virtual void OnTap(Vector3 _position) {}
		protected virtual void OnDrag(Vector3 _position) {}
		protected virtual void OnDragEnd() {}
		/// <summary>
		/// Besides moving the state to Set, pushes a bonusUse analytics event with the level, wave
		/// and the player's pills and diamonds.
		/// </summary>
		protected virtual void OnBonusSet()
		{
			bonusSet = true;
			SetState(State.Set);
			
			AutoSerializedAsset<AGAnalytics>.Instance.PushEvent(new AnalyticsEvent("bonusUse", new EventBuilder()
			   .AddParam("levelName", Levels.LevelController.Instance.levelName)
			   .AddParam("bonusType", name)
			   .AddParam("waveId", Levels.LevelController.Instance.currWave)
			   .AddParam("userTablets", Player.GetInstance().pills)
			   .AddParam("userDiamonds", Player.GetInstance().diamonds)
			   ));
		}
		
		protected virtual void OnBonusEnded()
		{
			bonusSet = false;
			SetActive(false);
		}

		protected virtual void OnCharged()
		{
			SetState(State.Charged);
			sound.Play("SND_HUD_Bonus_Ready");
		}
		
		protected virtual void OnShowDragArrows()
		{}
		
		protected virtual void OnHideDragArrows()
		{}

		protected virtual void SetState(State _state)
		{
			state = _state;
		}
		
		/// <summary>
		/// Makes the bonus ready at once and clears any recharge progress.
		/// </summary>
		public void SetCharged()
		{
			SetIconReactivationProgress(1f);
			SetState(State.Charged);
			reactivationTimer = 0f;
		}

		public void SetHidden(bool _hidden)
		{
			if (container == null)
				return;
			
			collider.enabled = !_hidden;
			container.SetActive(!_hidden);
		}
		
		/// <summary>
		/// Enabling shows a full icon, but the state becomes Charging, so the next Update
		/// overwrites the icon with the timer's progress.
		/// </summary>
		public void SetDisabled(bool _disabled)
		{
			state = _disabled ? State.Disabled : State.Charging;
			SetIconReactivationProgress(_disabled ? 0f : 1f);
		}
		
		public void SetType(BonusType _bonusType)
		{
			bonusType = _bonusType;
			SetActive(false);
			SetIcon(_bonusType);
		}
		
		/// <summary>
		/// The inactive sprite stays visible under the active one. The camera is frozen while the
		/// bonus is Selected.
		/// </summary>
		public override void SetActive(bool _active)
		{
			if (activeSprite == null || inactiveSprite == null)
				return;
			
			activeSprite.gameObject.SetActive(_active);
			inactiveSprite.gameObject.SetActive(true);
			SetState(_active ? State.Selected : State.Charged);
			
			Camera2D.GetInstance().freezed = _active;
		}
		
		public void SetLevel(int _level)
		{
			level = _level;
		}
		
		public virtual void EnableBonus()
		{
			SetHidden(false);
			SetDisabled(false);
		}
		
		public virtual void DisableBonus()
		{
			SetHidden(true);
			SetDisabled(true);
		}

		public virtual void Activate()
		{
			bonusSet = false;
		}
		
		public virtual void Deactivate()
		{
			SetState(State.Charged);
		}

		private void SetIcon(BonusType _bonusType)
		{
			SetIcon(_bonusType.ToString());
		}

		/// <summary>
		/// Loads the icon by its type name, destroys any existing icons under iconContainer and
		/// centres the new one there. If the icon is missing, an error is logged and the container
		/// is left as it was.
		/// </summary>
		private void SetIcon(string _iconID)
		{
			icon = MonoSingleton<ResourceManager>.GetInstance()
				.GetObject<BonusIcon>(ResourceType.UI, _iconID);
			
			if (icon == null)
			{
				Debug.Log("Error, icon " + _iconID + " not found!");
				return;
			}
			
			foreach (Transform child in iconContainer)
				Destroy(child.gameObject);
			icon.transform.parent = iconContainer;
			icon.transform.localPosition = Vector3.zero;
		}
		
		/// <summary>
		/// The icon fill is all or nothing: empty below 0.99, full otherwise. Below 0.99 the text
		/// shows the percentage, and at 0.99 or above it is cleared.
		/// </summary>
		protected void SetIconReactivationProgress(float _normPercents)
		{
			if (icon == null)
				return;
			
			icon.SetActivePercents(_normPercents < 0.99f ? 0f : 1f);
			if (percentsIndicator == null)
				return;
			
			if (_normPercents < 0.99f)
			{
				percentsIndicator.text = BelrivexConfigHelper.ToPercents(_normPercents) + "%";
			}
			else
			{
				percentsIndicator.text = string.Empty;
			}
		}
		
		/// <summary>
		/// The upgrade methods do nothing by default; each bonus overrides the levels it supports.
		/// </summary>
		public virtual void UpgradeToLevel0() {}
		public virtual void UpgradeToLevel1() {}
		public virtual void UpgradeToLevel2() {}
		public virtual void UpgradeToLevel3() {}
	}
}
