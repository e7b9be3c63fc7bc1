/*
 * Keeps the player's chosen hero. Its id is saved through Storage, and the hero object is spawned
 * from ResourceManager after a delay, activated and handed to the hero panel. It also records last
 * clicked positions per unit type name and adds clamped experience per unit to the current hero.
 * Spawning uses whatever saved id is stored when the timer fires.
 */
using NewUnits;
using System.Collections.Generic;
using UnityEngine;

namespace UI.Heroes
{
    public class HeroesController : MonoSingleton<HeroesController>
    {
        /// <summary>
        /// Bounds for a single AddExpsFromUnit gain: 5 is added as 2, and -1 as 0.
        /// </summary>
        public const float addExpMin = 0;
        public const float addExpMax = 2f;

        private const string _boughtHeroIDKey = "HC_BoughtHero";

        public float unitsMaxLives
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// A missing name and a stored null both read back as null from GetLastClickedPosition.
        /// </summary>
        public Dictionary<string, Vector2?> lastClickedPositions
            = new Dictionary<string, Vector2?>();
        public Vector2? GetLastClickedPosition(string unitTypeName)
        {
            if (string.IsNullOrEmpty(unitTypeName))
                return null;

            Vector2? _val = null;
            lastClickedPositions.TryGetValue(unitTypeName, out _val);
            return _val;
        }

        public void SetLastClickedPosition(string unitTypeName, Vector2? val)
        {
            if (string.IsNullOrEmpty(unitTypeName))
                return ;
            lastClickedPositions[unitTypeName]  = val;
        }


        public HeroExpable currHero { get; private set; }

        protected HeroPanel heroPanel
        {
            get
            {
                return MonoSingleton<HeroPanel>.GetInstance();
            }
        }

        public bool hasBoughtHero
        {
            get
            {
                return !string.IsNullOrEmpty(boughtHeroID);
            }
        }
        /// <summary>
        /// An absent key reads as empty, which hasBoughtHero treats as no hero bought.
        /// </summary>
        public string boughtHeroID
        {
            get
            {
                return Storage.GetString(_boughtHeroIDKey, string.Empty);
            }
            set
            {
                Storage.SetString(_boughtHeroIDKey, value);
            }
        }

        // Get the remaining level points, over spent levels, of the bought hero
        public float remainingPointsOfBoughtHero
        {
            get
            {
                if (string.IsNullOrEmpty(boughtHeroID))
                    return 0;

                // Looks up the config field named "Heroes." plus the id and asks it for the float
                // named remainingPoints. On a HeroConfigBase, that value is level minus spent
                // points, floored at 0.
                var boughtHeroConfig = Global.ConfigBase.GetConfigField("Heroes." + boughtHeroID);
                if (boughtHeroConfig == null)
                    return 0;

                return boughtHeroConfig.GetProperty<float>("remainingPoints");
            }
        }

        public void EnqueueRespawn(float respawnRate)
        {
            // Unity's overloaded null check skips the spawn if this controller was destroyed
            // during the wait.
            Timer.DelayAsync(respawnRate, () =>
            {
                if (this!=null)
                    SpawnHero(boughtHeroID);
            });
        }

        public void SetBoughtHero(string heroID)
        {
            boughtHeroID = heroID;
        }

        public void SpawnBoughtHero()
        {
            // Fixed 3-second delay. The id is read when the timer fires, so a SetBoughtHero call
            // in between changes which hero spawns.
            Timer.DelayAsync(3, () =>
            {
                if (this!=null)
                    SpawnHero(boughtHeroID);
            });
        }

        private void SpawnHero(string heroID)
        {
            // If doesn't have set a bought hero
            if (string.IsNullOrEmpty(heroID))
                return;

            // currHero is replaced even when the lookup returns null, which leaves no current
            // hero.
            currHero = ResourceManager.GetInstance().GetObject<HeroExpable>(ResourceType.Units, heroID);
            if (currHero != null)
            {
                currHero.Activate();
                if (heroPanel!=null)
                    heroPanel.Setup(currHero);
            }
        }

        public void SelectCurrentHero()
        {
            if (currHero==null)
                return;

            currHero.OnSelect();
        }

        /// <summary>
        /// The same clamped amount goes to both the lifetime total and the spendable total. A
        /// current hero must have been spawned first.
        /// </summary>
        public void AddExpsFromUnit(float xp)
        {
            var _xp =  Mathf.Clamp(xp, addExpMin, addExpMax);
            currHero.expTotalEarnedPoints += _xp;
            currHero.expEarnedPoints += _xp;
        }

        // MonoSingleton
        public override void Destroy()
        {
            // Also destroys the HeroPanel singleton if one exists.
            base.Destroy();

            if (!MonoSingleton<HeroPanel>.IsNull)
                MonoSingleton<HeroPanel>.GetInstance().Destroy();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Drops the per-unit positions and the hero reference, so nothing carries over past
            // this instance.
            lastClickedPositions.Clear();
            currHero = null;
        }

    };
};
