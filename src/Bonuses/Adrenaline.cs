using UnityEngine;
using System.Collections.Generic;
using Bonuses;
using Buildings;

namespace Bonuses
{
    /// <summary>
    /// Controller for the Adrenaline Bonus
    /// </summary>
    public class Adrenaline : Bonus
    {
        #region constants

        /// <summary>
        /// Percentage of speed boost when applied
        /// </summary>
        public const float percentBonus = 0.5f;

        #endregion

        /// <summary>
        /// Shared instance
        /// </summary>
        private static Adrenaline _instance;

        /// <summary>
        /// Radio of influence
        /// </summary>
        private Vector2 _affectRadius;

        /// <summary>
        /// Injection z position over everything
        /// </summary>
        protected float onTopZIndex;

        /// <summary>
        /// Position of the last injection
        /// </summary>
        private Vector3 _clickPos;

        /// <summary>
        /// Last position before the current action
        /// </summary>
        private Vector3 _oldClickPos;

        /// <summary>
        /// Remaining time before deactivation
        /// </summary>
        private float _activationTimer;

        /// <summary>
        /// Is the bonus open and ready to be modified?
        /// </summary>
        private bool _activated;

        /// <summary>
        /// Cache for the buildings that are going to be buffed by the adrenaline injection
        /// <remarks>Beware of inspector serialization</remarks>
        /// </summary>
        [SerializeField]
        private HashSet<Building> _affectedBuildings = new HashSet<Building>();

        /// <summary>
        /// Cache for the buildings which the bonus is currently applied
        /// </summary>
        private HashSet<Building> _bonusAppliedOnBuildings = new HashSet<Building>();

        /// <summary>
        /// Lazily finds the scene instance on first call and caches it; this returns null if the
        /// scene holds no Adrenaline.
        /// </summary>
        public static Adrenaline GetInstance()
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Adrenaline>();
            }
            return _instance;
        }

        protected AdrenalineInjection injection
        {
            get;
            set;
        }

        /// <summary>
        /// Radio of effect
        /// <remarks>On change refresh injection radius</remarks>
        /// </summary>
        protected Vector2 affectRadius
        {
            get { return _affectRadius; }
            set
            {
                _affectRadius = value;
                // Setting the radius also rescales the injection's radius sprite, so injection
                // must be assigned before any level upgrade sets this.
                injection.SetRadius(_affectRadius);
            }
        }

        /// <summary>
        /// Get all buildings from game
        /// </summary>
        protected List<Building> allBuildings
        {
            get { return BuildingsController.GetInstance().buildings; }
        }

        /// <inheritdoc />
        protected override void Awake()
        {
            // The injection is loaded before base.Awake runs, because the affectRadius setter
            // dereferences it.
            bonusID = "Bonus_Adrenaline";
            injection = ResourceManager.GetInstance().GetObject<AdrenalineInjection>(ResourceType.Other, "AdrenalineInjection", transform);

            Assert.IsAssigned(injection);

            base.Awake();
        }

        /// <summary>
        /// Checks the remaining time for the injection if it has been applied to the buildings
        /// </summary>
        protected override void Update()
        {
            base.Update();

            // The countdown runs only after a successful Inject. Once activeTime has elapsed,
            // every building that received the bonus loses it and both sets are emptied. Entries
            // that compare to null, such as destroyed buildings, are skipped.
            if (_activated)
            {
                if (_activationTimer < activeTime)
                {
                    _activationTimer += Time.deltaTime;
                }
                else
                {
                    foreach (Building building in _bonusAppliedOnBuildings)
                    {
                        if (building != null)
                        {
                            building.adrenaline.RemoveBonus(percentBonus);
                        }
                    }
                    _bonusAppliedOnBuildings.Clear();
                    _affectedBuildings.Clear();
                    _activated = false;
                }
            }
        }

        /// <summary>
        /// Estimate the buildings affected with each movement
        /// </summary>
        private void OnInjectionPositionChanged()
        {
            FindBuildingsInRadius();
        }

        /// <inheritdoc />
        protected override void OnTap(Vector3 _position)
        {
            // A tap places the injection and injects in one step. A drag only moves it, and
            // OnDragEnd injects.
            base.OnTap(_position);

            SetInjectionPosition(_position);
            Inject();
        }

        /// <inheritdoc />
        protected override void OnDrag(Vector3 _position)
        {
            base.OnDrag(_position);

            SetInjectionPosition(_position);
        }

        /// <inheritdoc />
        protected override void OnDragEnd()
        {
            base.OnDragEnd();

            Inject();
        }

        /// <summary>
        /// Iterate all buildings to look for the ones inside the injection radius, showing the glow on those
        /// that enter it and hiding it on those that leave it
        /// </summary>
        private void FindBuildingsInRadius()
        {
            if (allBuildings == null)
            {
                return;
            }

            for (int i = 0; i < allBuildings.Count; i++)
            {
                Building building = allBuildings[i];
                if (building == null)
                {
                    continue;
                }

                // A building that already carries the bonus keeps its glow, so only its hover
                // state changes as the radius enters or leaves it.
                bool wasBuffed = _bonusAppliedOnBuildings.Contains(building);
                PlaceController placeController = building.placeController;

                // Overlap test between the building's platform ellipse and the injection ellipse
                // centred on _clickPos.
                if (EllipseCollisionTestSingleton.GetInstance().collision.CollideWithEllipse(placeController.position, placeController.platformRadius, _clickPos, affectRadius))
                {
                    // HashSet Add and Remove return false when nothing changed, so hover and glow
                    // calls fire only on entering or leaving, not on every drag step.
                    if (_affectedBuildings.Add(building))
                    {
                        building.adrenaline.OnHoverOver();
                        if (!wasBuffed)
                        {
                            building.adrenaline.ShowAdrenalineGlow();
                        }
                    }
                }
                else if (_affectedBuildings.Remove(building))
                {
                    building.adrenaline.OnHoverOut();
                    if (!wasBuffed)
                    {
                        building.adrenaline.HideAdrenalineGlow();
                    }
                }
            }
        }

        /// <summary>
        /// Set the position of the injection
        /// </summary>
        /// <param name="_position">Touch position</param>
        private void SetInjectionPosition(Vector3 _position)
        {
            // The z value is forced to onTopZIndex so the injection sits above the map. The
            // building scan runs only when the position actually changed.
            _oldClickPos = _clickPos;
            _clickPos = Camera.main.ScreenToWorldPoint(_position);
            _clickPos.z = onTopZIndex;
            injection.position = _clickPos;

            if (_oldClickPos != _clickPos)
            {
                OnInjectionPositionChanged();
            }
        }

        /// <summary>
        /// Conditions and other properties to inject the affection of the adrenaline
        /// </summary>
        private void Inject()
        {
            // we can't inject
            if (_affectedBuildings.Count < 1)
            {
                // With no building inside the radius, the bonus closes shortly after the
                // invalid-position feedback starts, and nothing is spent.
                Timer.DelayAsync(0.05f,Deactivate);
                injection.OnSetInvalidPosition(0.2f, 1, 0.5f);
                return;
            }

            // The bonus is marked set and buildings are buffed before the timer starts. The 0.8 s
            // delay equals the piston ease in AdrenalineInjection.Inject, and the state moves to
            // Charging after it.
            OnBonusSet();
            ApplyOnBuildings();
            injection.Inject();
            sound.Play("SND_HUD_Adrenaline_Inject");
            // Update counts this up from zero to activeTime and then removes the bonus.
            _activationTimer = 0f;
            _activated = true;
            Timer.DelayAsync(0.8f, () =>
            {
                helpController.OnSetAdrenalineOnPosition();
                OnBonusEnded();
                SetState(State.Charging);
            });
        }

        /// <summary>
        /// Inject adrenaline into affected buildings
        /// </summary>
        private void ApplyOnBuildings()
        {
            // Each buffed building is recorded so Update removes exactly what was added. AddBonus
            // ignores a building already in use, so overlapping injections do not stack.
            foreach (Building building in _affectedBuildings)
            {
                if (building == null)
                {
                    continue;
                }

                building.adrenaline.AddBonus(percentBonus);
                _bonusAppliedOnBuildings.Add(building);
            }
        }

        /// <inheritdoc />
        protected override void SetupBonus()
        {
            SetType(BonusType.Adrenaline);
            UpgradeToLevel0();
            reactivationTime = Global.Config.Upgrades.Adrenaline.rechargingTime;
            onTopZIndex = -55f;
        }

        /// <inheritdoc />
        public override void UpgradeToLevel0()
        {
            // Each level sets the radius and the active time together from config. The radius
            // setter also rescales the injection sprite.
            affectRadius = Global.Config.Upgrades.Adrenaline.AffectedRadius.level0;
            activeTime = Global.Config.Upgrades.Adrenaline.ActiveTime.level0;
        }

        /// <inheritdoc />
        public override void UpgradeToLevel1()
        {
            affectRadius = Global.Config.Upgrades.Adrenaline.AffectedRadius.level1;
            activeTime = Global.Config.Upgrades.Adrenaline.ActiveTime.level1;
        }

        /// <inheritdoc />
        public override void UpgradeToLevel2()
        {
            affectRadius = Global.Config.Upgrades.Adrenaline.AffectedRadius.level2;
            activeTime = Global.Config.Upgrades.Adrenaline.ActiveTime.level2;
        }

        /// <inheritdoc />
        public override void UpgradeToLevel3()
        {
            affectRadius = Global.Config.Upgrades.Adrenaline.AffectedRadius.level3;
            activeTime = Global.Config.Upgrades.Adrenaline.ActiveTime.level3;
        }

        /// <inheritdoc />
        public override void Activate()
        {
            base.Activate();

            SetActive(true);
            // Places the injection under the current pointer at once, so the radius scan runs
            // before any drag.
            SetInjectionPosition(Input.mousePosition);
            helpController.OnClickedAdrenalineBonus();
            injection.Show();
        }

        /// <inheritdoc />
        public override void Deactivate()
        {
            base.Deactivate();

            // Clears the hover selection and its glow. Bonuses already applied are removed only by
            // the timer in Update.
            foreach (Building building in _affectedBuildings)
            {
                if (building != null)
                {
                    building.adrenaline.HideAdrenalineGlow();
                }
            }
            _affectedBuildings.Clear();

            SetActive(false);
            injection.ForceHide();
        }
    }
}
