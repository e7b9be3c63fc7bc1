/*
 * Runs a tutorial as a queue of HelpStep items driven by game events. Game code calls the public
 * On... hooks, and each one funnels into HandleEvent. HandleEvent matches the event and its
 * optional data against the front step, or against a forced step anywhere in the queue. After the
 * step's delay it shows an arrow, shows an assistant bubble, or waits for a further step. Startup
 * goes from Awake to the assistant loading, then ShowHelp, then either an immediate start or one
 * deferred until the loading controller hides; help only begins if steps are already queued.
 */
using HUD;

using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace UI.Help
{
    public class HelpController : MonoSingleton<HelpController>
    {
        /// <summary>
        /// Invoked from OnHelpStart just before the first event is handled. It fires only when at
        /// least one step is already queued.
        /// </summary>
        public System.Action OnPrepareHelp;
        /// <summary>
        /// Add and remove are forwarded to HUDController.OnLoadedEvent, so handlers attach to the
        /// HUD controller's event and this instance keeps no list of its own.
        /// </summary>
        public event System.Action OnHUDLoaded
        {
            add
            {
                HUDController.OnLoadedEvent += value;
            }
            remove
            {
                HUDController.OnLoadedEvent -= value;
            }
        }

        // Attributes
        protected HelpStep currUsedStep;

        /// <summary>
        /// Pending steps in the order they were added. HandleEvent normally acts only on the front
        /// step and removes it once it has run.
        /// </summary>
        protected Queue<HelpStep> helpSteps
            = new Queue<HelpStep>();

        /// <summary>
        /// Arrows keyed by id; registering an id again replaces the earlier arrow.
        /// </summary>
        protected Dictionary<string, InteractiveArrow> helpArrows
            = new Dictionary<string, InteractiveArrow>();

        /// <summary>
        /// Set when help starts with queued steps. It is cleared by HideHelp and whenever a
        /// WaitForNextStep step runs.
        /// </summary>
        public bool beingUsed
        {
            get;
            private set;
        }

        /// <summary>
        /// Looked up on every access and may be null until the assistant scene has loaded, which is
        /// why several methods check for null first.
        /// </summary>
        protected GameAssistant gameAssistant
        {
            get
            {
                // Get from scene instance only
                return MonoSingletonFromScene<GameAssistant>.GetInstance();
            }
        }

        protected SoundEffects.SoundManager sound
        {
            get
            {
                return SoundEffects.SoundManager.GetInstance();
            }
        }

        protected LoadingController loadingController
        {
            get
            {
                return LoadingController.GetInstance();
            }
        }

        /// <summary>
        /// Resolved once when this component is created, unlike the other accessors, which look up
        /// their instance on each use.
        /// </summary>
        protected UIWindowController windowController
            = UIWindowController.GetInstance();

        /// <summary>
        /// Set once help has started; from then on Update calls UpdateEvents every frame.
        /// </summary>
        protected bool helpLoaded;
        protected Camera anchorCamera;
        /// <summary>
        /// Set by the loading controller's OnHidden handler and consumed in UpdateRunningSteps, so
        /// a deferred start runs from Update.
        /// </summary>
        protected bool onHelpStartDelayed;

        // Sub - Attributes
        State _showState = State.None;
        /// <summary>
        /// Both non-None values lead to the same start in PrepareOnHelpLoaded. They differ only in
        /// what triggers it: ShowHelp directly, or the loading controller hiding.
        /// </summary>
        public enum State
        {
            None,
            ForceShow,
            ShowOnLoadingControllerHide,
        }
        /// <summary>
        /// While true, HandleEvent does not schedule another step, so a matching event raised
        /// during a pending delay does not run its step.
        /// </summary>
        bool _beingDelayed; // If current _step has delay, will be true

        // Methods
        protected virtual void Awake()
        {
            // Load sounds
            sound.Load("SND_Help_Shown");
            sound.Load("SND_Help_Hidden");

            // This assignment replaces any handler already set on GameAssistant.OnLoadedEvent.
            // Once the assistant loads, OnGameAssistantLoaded wires its events and calls ShowHelp.
            GameAssistant.OnLoadedEvent = OnGameAssistantLoaded;
            GameAssistant.LoadScene();
        }

        protected virtual void Start()
        {
            // Set all arrows
            HideAllArrows();

            // Set loading controller events
            if (loadingController != null)
            {
                // Only raises a flag. The start itself happens in a later Update, and only if
                // ShowHelp left a pending state.
                loadingController.OnHidden += () =>
                {
                    onHelpStartDelayed = true;
                };
            }
        }

        protected virtual void Update()
        {
            if (helpLoaded)
                UpdateEvents();

            UpdateRunningSteps();
        }

        protected virtual void UpdateRunningSteps()
        {
            // Without the assistant nothing runs here. A deferred start also stays pending,
            // because onHelpStartDelayed is not cleared until the assistant exists.
            if (gameAssistant==null)
                return;

            if (onHelpStartDelayed)
            {
                // The flag is cleared only after preparing, so each hide of the loading controller
                // triggers at most one start attempt.
                PrepareOnHelpLoaded();
                onHelpStartDelayed = false;
            }

            // If you touch inside the assitant while showing, go to next step
            if (gameAssistant.status == UIAnimatedWindowStatus.Shown && Input.GetMouseButtonUp(0))
                OnGameAssistantStepPassed();
        }

        protected void SetBubbleText(string _localizationID)
        {
            if (gameAssistant==null)
                return;

            gameAssistant.SetBubbleText(_localizationID);
        }

        public virtual void ShowHelp()
        {
            // A debug setting in ConfigDebug switches the whole tutorial off.
            if (AutoSerializedAsset<ConfigDebug>.Asset.helpDisabled)
                return;

            // Without a loading controller, help starts now. Otherwise it waits for the
            // controller's OnHidden, which Start turned into onHelpStartDelayed.
            if (MonoSingletonPersistent<LoadingController>.IsNull)
            {
                _showState = State.ForceShow;
                PrepareOnHelpLoaded();
            }
            else
                _showState = State.ShowOnLoadingControllerHide;
        }

        /// <summary>
        /// Only clears beingUsed; queued steps, arrows and currUsedStep are left as they are.
        /// </summary>
        public void HideHelp()
        {
            // Don't hide the game assistant, let that be decided per case
            beingUsed = false;
        }

        /// <summary>
        /// Null steps are ignored. The step is returned so the caller can apply a modifier to it in
        /// the same expression.
        /// </summary>
        public virtual HelpStep AddStep(HelpStep _step)
        {
            if (_step == null)
                return null;;

            helpSteps.Enqueue(_step);
            return _step;
        }

        /// <summary>
        /// Empties the queue but leaves currUsedStep, the arrows and the assistant unchanged.
        /// </summary>
        public virtual void ResetSteps()
        {
            while (helpSteps.Count > 0)
                helpSteps.Dequeue();
        }

        public void RegisterArrow(string _id, InteractiveArrow _arrow)
        {
            helpArrows[_id] = _arrow;
        }

        /// <summary>
        /// Hides every registered arrow first, so only the requested one stays visible. An unknown
        /// id leaves all arrows as they were.
        /// </summary>
        public void ShowArrow(string _id)
        {
            InteractiveArrow _arrow = GetArrow(_id);
            if (_arrow == null)
                return;

            HideAllArrows();
            _arrow.Show();
        }

        public void HideArrow(string _id)
        {
            InteractiveArrow _arrow = GetArrow(_id);
            if (_arrow == null)
                return;

            _arrow.Hide();
        }

        /// <summary>
        /// Null or empty ids return null without logging. On any other miss, it logs every
        /// registered pair and then an error naming the id, which shows which ids exist, and
        /// returns null.
        /// </summary>
        protected InteractiveArrow GetArrow(string _id)
        {
            if (string.IsNullOrEmpty(_id))
                return null;

            InteractiveArrow _arrow = null;
            helpArrows.TryGetValue(_id, out _arrow);
            if (_arrow == null)
            {
                foreach(KeyValuePair<string, InteractiveArrow> _value in helpArrows)
                {
                    Debug.Log(_value);
                }

                Debug.Log("Error, unable to get arror " + _id);
            }
            return _arrow;
        }

        public void HideAllArrows()
        {
            foreach (KeyValuePair<string, InteractiveArrow> _item in helpArrows)            
                _item.Value.Hide();            
        }

        /// <summary>
        /// Runs OnHelpLoaded only when ShowHelp left a pending state, then resets the state, so
        /// each ShowHelp starts help at most once.
        /// </summary>
        private void PrepareOnHelpLoaded()
        {
            switch (_showState)
            {
                case State.ShowOnLoadingControllerHide:
                case State.ForceShow:
                    OnHelpLoaded();
                    _showState = State.None;
                    break;
            }
        }

        /// <summary>
        /// Steps must be queued before this runs. With an empty queue the start is dropped, and
        /// because PrepareOnHelpLoaded has already reset the state, only another ShowHelp can
        /// retry.
        /// </summary>
        protected virtual void OnHelpLoaded()
        {
            // Do not start if no steps
            if (helpSteps.Count < 1)
                return;

            helpLoaded = true;
            beingUsed = true;

            OnHelpStart();
        }

        // Events
        public virtual void OnHelpStart()
        {
            if (OnPrepareHelp != null)
                OnPrepareHelp();

            // A camera set through SetAnchorCamera before the assistant existed is applied here.
            if (anchorCamera!=null)
                gameAssistant.SetAnchorCamera(anchorCamera);

            HandleEvent(HelpEvent.OnHelpStart);
        }

        /// <summary>
        /// Called when the player releases the mouse button while the assistant is shown. It
        /// dispatches HelpEvent.OnGameAssistantStepPassed so a step waiting for that tap can run.
        /// </summary>
        public virtual void OnGameAssistantStepPassed()
        {
            // If the current step was set to hide and user passed it, let's hide assistant momentarily
            if (currUsedStep != null && currUsedStep.hideAssistant)
                gameAssistant.Hide();
            
            HandleEvent(HelpEvent.OnGameAssistantStepPassed);
        }

        /// <summary>
        /// Subscribes to the assistant's events before calling ShowHelp; Destroy removes the same
        /// handlers.
        /// </summary>
        protected virtual void OnGameAssistantLoaded()
        {
            gameAssistant.OnShow += OnGameAssistantShow;
            gameAssistant.OnHide += OnGameAssistantHide;
            
            gameAssistant.OnShown += OnGameAssistantShown;
            gameAssistant.OnHidden += OnGameAssistantHidden;

            gameAssistant.OnBubbleTextChanged += OnGameAssistantBubbleTextChanged;

            ShowHelp();
        }

        protected virtual void OnGameAssistantShow()
        {
            sound.Play("SND_Help_Shown");
        }

        protected virtual void OnGameAssistantHide()
        {
            sound.Play("SND_Help_Hidden");
        }

        protected virtual void OnGameAssistantShown()
        { }

        protected virtual void OnGameAssistantHidden()
        { }

        /// <summary>
        /// A new bubble text plays the same sound as showing the assistant.
        /// </summary>
        protected virtual void OnGameAssistantBubbleTextChanged()
        {
            sound.Play("SND_Help_Shown");
        }

        // HUD actions
        public virtual void OnAction(string _actionID)
        {
            // The four building ids become OnBoughtBuilding with the id as event data. Every other
            // id, including unknown ones, is treated as an upgrade.
            switch (_actionID)
            {
                case "UnlockPlatform":
                    OnBoughtLockedPlatform();
                    break;
                case "BloodElevator":
                case "ShootingBuilding":
                case "ArtilleryBuilding":
                case "VitamineBuilding":
                    OnBoughtBuilding(_actionID);
                    break;
                case "Sell":
                    OnSoldBuilding();
                    break;
                default:
                    OnUpgradedBuilding();
                    break;
            }
        }

        public virtual void OnShownControls()
        {
            HandleEvent(HelpEvent.OnShownControls);
        }

        public virtual void OnHiddenControls()
        {
            HandleEvent(HelpEvent.OnHiddenControls);
        }

        public virtual void OnBoughtLockedPlatform()
        {
            HandleEvent(HelpEvent.OnBoughtLockedPlatform);
        }

        public virtual void OnBoughtBuilding(string _buildingID)
        {
            HandleEvent(HelpEvent.OnBoughtBuilding, _buildingID);
        }

        public virtual void OnUpgradedBuilding()
        {
            HandleEvent(HelpEvent.OnUpgradedBuilding);
        }

        public virtual void OnSoldBuilding()
        {
            HandleEvent(HelpEvent.OnSoldBuilding);
        }

        /// <summary>
        /// The data is a boxed float, so a matching step's requiredData must also be a float such
        /// as 2f; an int 2 does not match.
        /// </summary>
        public virtual void OnClickedSpeedMultiplier(float _multiplier)
        {
            HandleEvent(HelpEvent.OnClickedSpeedMultiplier, _multiplier);
        }

        /// <summary>
        /// The wave id is passed as a boxed int, so matching steps need an int requiredData.
        /// </summary>
        public virtual void OnWaveLaunchStarted(int _waveID)
        {
            HandleEvent(HelpEvent.OnWaveLaunchStarted, _waveID);
        }

        public virtual void OnClickedWaveIndicator(int _waveID)
        {
            HandleEvent(HelpEvent.OnClickedWaveIndicator, _waveID);
        }

        public virtual void OnClickedBombBonus()
        {
            HandleEvent(HelpEvent.OnClickedBombBonus);
        }

        public virtual void OnSetBombOnPosition()
        {
            HandleEvent(HelpEvent.OnSetBombOnPosition);
        }

        public virtual void OnClickedElectricShockBonus()
        {
            HandleEvent(HelpEvent.OnClickedElectricShockBonus);
        }

        public virtual void OnClickedAdrenalineBonus()
        {
            HandleEvent(HelpEvent.OnClickedAdrenalineBonus);
        }

        public virtual void OnSetAdrenalineOnPosition()
        {
            HandleEvent(HelpEvent.OnSetAdrenalineOnPosition);
        }

        // Windows actions
        public virtual void OnClickUpgradesButton()
        {
            HandleEvent(HelpEvent.OnClickUpgradesButton);
        }

        /// <summary>
        /// Hierarchy strings are matched by string equality against a step's requiredData.
        /// </summary>
        public virtual void OnClickUpgradeIcon(string _hierarchy)
        {
            HandleEvent(HelpEvent.OnClickUpgradeIcon, _hierarchy);
        }

        public virtual void OnBoughtUpgradeInUpgradeMenu(string _hierarchy)
        {
            HandleEvent(HelpEvent.OnBoughtUpgradeInUpgradeMenu, _hierarchy);
        }

        public virtual void OnClickBuyableUpgradeIcon(string _hierarchy)
        {
            HandleEvent(HelpEvent.OnClickBuyableUpgradeIcon, _hierarchy);
        }

        public virtual void OnClickNotBuyableUpgradeIcon(string _hierarchy)
        {
            HandleEvent(HelpEvent.OnClickNotBuyableUpgradeIcon, _hierarchy);
        }

        public virtual void OnClickShopButton()
        {
            HandleEvent(HelpEvent.OnClickShopButton);
        }

        public virtual void OnClickShopIcon(string _hierarchy)
        {
            HandleEvent(HelpEvent.OnClickShopIcon, _hierarchy);
        }

        public virtual void OnBoughtShopItemInShop(string _hierarchy)
        {
            HandleEvent(HelpEvent.OnBoughtShopItemInShop, _hierarchy);
        }

        public virtual void OnClickHUDShop()
        {
            HandleEvent(HelpEvent.OnClickHUDShop);
        }

        public virtual void OnClickHUDShopIcon(string _hierarchy)
        {
            HandleEvent(HelpEvent.OnClickHUDShopIcon, _hierarchy);
        }

        public virtual void OnClickHeroesButton()
        {
            HandleEvent(HelpEvent.OnClickHeroesButton);
        }

        public virtual void OnHeroesMenuShown()
        {
            HandleEvent(HelpEvent.OnHeroesMenuShown);
        }

        public virtual void OnHeroesPointsSplit()
        {
            HandleEvent(HelpEvent.OnHeroesPointsSplit);
        }

        // EVENTS - OnWaitForNextStep
        protected virtual void OnWaitForNextStep()
        {
            // beingUsed is cleared first. Then HelpEvent.OnWaitForNextStep is dispatched, so a
            // step queued for that event can follow straight on.
            HideHelp();
            HandleEvent(HelpEvent.OnWaitForNextStep);
        }

        // Main update
        protected virtual void UpdateEvents()
        {
        }

        /// <summary>
        /// Core dispatcher. It works on the front step unless a forced step elsewhere in the queue
        /// matches both the event and its data. The chosen step is scheduled through
        /// Timer.DelayAsync and becomes currUsedStep when it runs. Events that match no step are
        /// dropped, not stored.
        /// </summary>
        protected virtual void HandleEvent(HelpEvent _eventType, object _dataObject)
        {
            // Get next help step
            HelpStep _step = null;
            // Takes the front step without removing it. An empty queue leaves _step null, and the
            // event is ignored.
            while (
                helpSteps != null&&
                helpSteps.Count > 0 &&
                _step == null)
                _step = helpSteps.Peek();

            if (_step == null)
                return;

            // Check for the forced steps...

            // If the current step can not be shown, dismiss it
            if (!_step.canShow && helpSteps.Count > 0)
            {
                // A step whose condition fails is discarded, and the same event is dispatched
                // again. A run of failing steps is therefore skipped in one call, until a showable
                // step or an empty queue is reached.
                helpSteps.Dequeue();
                HandleEvent(_eventType, _dataObject);
                return;
            }

            // If found a forced step, use it instead and dequeue all previous steps
            bool _foundForcedStep = false;
            // Forced steps are searched across the whole queue. Equals(object, object) compares
            // boxed values, so a forced step with null requiredData only matches events sent
            // without data.
            foreach (HelpStep _item in helpSteps)
            {
                if (_item.forcedShow &&
                    _item.eventType == _eventType &&
                    Equals(_item.requiredData, _dataObject))
                {
                    _step = _item;
                    _foundForcedStep = true;
                    break;
                }
            }

            // If found a forced step, dequeue all previous steps
            if (_foundForcedStep)
            {
                // Removes steps from the front until a forced step with the matched event type has
                // been removed. That forced step and everything queued before it are gone; later
                // steps stay.
                while (helpSteps.Count > 0)
                {
                    HelpStep _dequeued = helpSteps.Dequeue();
                    if (_dequeued != null && _dequeued.forcedShow)
                        if (_dequeued.eventType == _step.eventType)
                            break;
                }
            }

            // Warning for a bad value passed from hook
            if (_step.eventType == _eventType && _dataObject != null && _step.requiredData == null)
                Debug.LogWarning("Expected value in event " + _eventType + ", required data " + _dataObject);

            // Handle this step
            if (_step.eventType == _eventType
                && (_step.requiredData == null || Equals(_dataObject, _step.requiredData)))
            {
                // The event and data match the step; while a previous delay is still pending, the
                // event is dropped here.
                if (!_beingDelayed)
                {
                    // The callback removes the front of the queue, which is this step as long as
                    // the queue has not changed during the delay. A forced step was already
                    // removed above, so nothing more is taken.
                    Timer.DelayAsync(_step.delay, () =>
                    {
                        // On forced step being run, don't dequque the next in the list
                        if (!_foundForcedStep)
                            helpSteps.Dequeue();

                        // Step shows only the arrow named by contentID. GameAssistant sets
                        // contentID as the bubble text and shows the assistant. WaitForNextStep
                        // clears both and dispatches OnWaitForNextStep.
                        switch (_step.type)
                        {
                            case HelpType.Step:
                                gameAssistant.Hide();
                                ShowArrow(_step.contentID);
                                break;
                            case HelpType.GameAssistant:
                                gameAssistant.SetBubbleText(_step.contentID);
                                gameAssistant.Show();
                                break;
                            case HelpType.WaitForNextStep:
                                HideAllArrows();
                                gameAssistant.Hide();
                                OnWaitForNextStep();
                                break;
                        }

                        // If any action is attached to this help step, execute
                        if (_step.action != null)
                            _step.action();

                        // Remembered so the next tap can check its hideAssistant flag.
                        currUsedStep = _step;

                        _beingDelayed = false;
                    });

                    // Only a positive delay sets the flag; with a zero delay it is left unchanged.
                    if (_step.delay > 0)
                        _beingDelayed = true;
                }
            }
        }

        protected virtual void HandleEvent(HelpEvent _eventType)
        {
            HandleEvent(_eventType, null);
        }

        // Public

        /// <summary>
        /// Camera that is the anchor to show game assistant (calls SetAnchorCamera when game assistant is already shown)
        /// </summary>
        /// <param name="_camera">Camera that should be anchor of game assistant.</param>
        public void SetAnchorCamera(Camera _camera)
        {
            // Kept so OnHelpStart can apply it if the assistant is not available yet.
            anchorCamera = _camera;

            if (gameAssistant != null)
                gameAssistant.SetAnchorCamera(_camera);
        }

        // MonoBehaviorSingleton
        public override void Destroy()
        {
            // Unsubscribes the handlers added in OnGameAssistantLoaded and then destroys the
            // assistant as well.
            base.Destroy();

            // Set events
            if (loadingController != null)
            {
                loadingController.OnHidden -= OnHelpLoaded;
            }

            // Event based
            if (gameAssistant!=null)
            {
                gameAssistant.OnShow -= OnGameAssistantShow;
                gameAssistant.OnHide -= OnGameAssistantHide;

                gameAssistant.OnShown -= OnGameAssistantShown;
                gameAssistant.OnHidden -= OnGameAssistantHidden;

                gameAssistant.OnBubbleTextChanged -= OnGameAssistantBubbleTextChanged;
            }

            if (gameAssistant!=null)
                gameAssistant.Destroy();
        }

    };
};
