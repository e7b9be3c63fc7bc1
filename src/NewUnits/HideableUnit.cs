/*
 * Enemy unit that turns invisible when a defender registers an attack on it or when it is hit. On
 * hiding it releases its current attackers and resumes its path. While hidden, UpdateHide runs on
 * every Man_Update and adds UnitsController.deltaTime to a timer until hiddenTime is reached; Show
 * then fades the unit back in and blocks further hiding. The block lasts until a second timer
 * reaches rehideTime, which defaults to 9999. Reset restores a visible, hide-ready state.
 */
using System;
using MelleNex;
using MelleNex.ZeroOverhead;
using UnityEngine;
using Random = UnityEngine.Random;

namespace NewUnits
{
    public class HideableUnit : EnemyUnit
    {
        /// <summary>
        /// Time spent hidden so far, compared against hiddenTime and cleared when the unit is shown
        /// again.
        /// </summary>
        private float _hiddenTimer;
        /// <summary>
        /// Time counted since the last Show; while it stays below rehideTime, _canHide remains
        /// false.
        /// </summary>
        private float _rehideTimer;

        /// <summary>
        /// Default timings; subclasses may overwrite both in Start.
        /// </summary>
        protected float rehideTime = 9999;
        protected float hiddenTime = 18;

        /// <summary>
        /// Show clears this flag, and it is set again after rehideTime or by Reset; OnHide does
        /// nothing while it is false.
        /// </summary>
        private bool _canHide = true;

        /// <summary>
        /// Hidden state is read from visibility rather than stored, so any code that sets
        /// visibility to Invisible also counts as hiding.
        /// </summary>
        protected bool hidden
        {
            get { return visibility == Visibility.Invisible; }
        }
        
        public override void Man_Update()
        {
            base.Man_Update();

            UpdateHide();
        }

        public override void OnRegisteredForAttack(DefensiveUnit _enemyUnit)
        {
            base.OnRegisteredForAttack(_enemyUnit);

            OnHide();
        }

        protected override void OnHit()
        {
            base.OnHit();

            OnHide();
        }
        
        protected virtual void OnHide()
        {
            if (!_canHide)
            {
                return;
            }

            // Attackers are released and the path is resumed even when the unit is already hidden;
            // only the fade is skipped in that case.
            StopAttackingUnits();
            ForceContinueOnPath();

            Hide();
        }
        
        protected void StopAttackingUnits()
        {
            if (attackers.Count < 1)
            {
                return;
            }

            // Walks backwards and re-checks bounds so the loop stays valid if a stop call shrinks
            // attackers while it runs.
            for (int i = attackers.Count - 1; i >= 0; i--)
            {
                if (i < 0 || i >= attackers.Count)
                {
                    break;
                }
                // Attackers that are not DefensiveUnit are skipped.
                DefensiveUnit defensiveUnit = attackers[i] as DefensiveUnit;

                if (defensiveUnit == null)
                {
                    continue;
                }

                defensiveUnit.OnStopAttackOnEnemyUnit();
            }
        }

        protected void Hide()
        {
            // Skips the fade-out when the unit is already invisible, so it does not replay.
            if (hidden)
            {
                return;
            }

            Fade(currAnimationID, 1.0f, 0.2f, 0.5f, EaseType.In);

            visibility = Visibility.Invisible;
        }

        protected void Show()
        {
            // Mirrors the fade values used in Hide.
            Fade(currAnimationID, 0.2f, 1.0f, 0.5f, EaseType.Out);

            visibility = Visibility.VisibleAll;

            // Showing is what starts the rehide cooldown in UpdateHide.
            _canHide = false;
        }

        protected void UpdateHide()
        {
            if (hidden)
            {
                // The check runs before the add, so with hiddenTime 18 the unit is shown on the
                // first update after the timer reaches 18.
                if (_hiddenTimer < hiddenTime)
                {
                    _hiddenTimer += UnitsController.deltaTime;
                }
                else
                {
                    Show();
                    _hiddenTimer = 0.0f;
                }
            }
            else
            {
                // The cooldown only runs after Show has cleared _canHide; a unit that has never
                // been shown keeps counting nothing.
                if (!_canHide)
                {
                    if (_rehideTimer < rehideTime)
                    {
                        _rehideTimer += UnitsController.deltaTime;
                    }
                    else
                    {
                        _rehideTimer = 0.0f;
                        _canHide = true;
                    }
                }
            }
        }

        public override void Reset()
        {
            base.Reset();

            // Show clears _canHide, so the flag must be set back to true after this call, as done
            // below.
            Show();

            visibility = Visibility.VisibleAll;

            _hiddenTimer = 0.0f;
            _rehideTimer = 0.0f;

            _canHide = true;

            SetAlpha(1.0f);
        }
    }
}
