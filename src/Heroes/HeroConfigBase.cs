/*
 * Stores one hero type's persistent progression in PlayerPrefs: three stats, spendable and
 * lifetime experience points, level, and points spent on stats. Every key ends with the concrete
 * type name, so each subclass keeps its own saved values while sharing this logic. Stat setters
 * clamp into the ranges held by exp, and the level setter caps at maxLevel. Remaining points and
 * level progress are computed on each read from level, spentLevelPoints, totalEarnedPoints and the
 * thresholds returned by Global.Config.GetNextEarnedPoints. Nothing here raises the level;
 * shouldLevelUp only reports that the next threshold was reached.
 */
using Global;


using UnityEngine;

namespace Heroes
{
    public class HeroConfigBase : ConfigField
    {
        public int maxLevel = 99;
        /// <summary>
        /// Start values and caps for the stats. They act as the read default when nothing is saved
        /// and as the clamp bounds for lives, attack and speed; subclasses can change them.
        /// </summary>
        protected Exp exp = new Exp();

        public class Exp
        {
            public float initLives     = 10;
            public float initAttack    = 11;
            public float initSpeed     = 12;

            public float maxLives      = 999;
            public float maxAttack     = 999;
            public float maxSpeed        = 999;
        }

        string _name;
        /// <summary>
        /// Resolved once from the runtime type, so a subclass named Archer would use keys such as
        /// HC_Lives_Archer and HR_Level_Archer.
        /// </summary>
        protected string name
        {
            get
            {
                if (_name==null)
                    _name = GetType().Name;
                return _name;
            }
        }

        string _livesKey;
        protected string livesKey
        {
            get
            {
                if (_livesKey==null)
                    _livesKey = "HC_Lives_" + name;
                return _livesKey;
            }
        }

        string _attackKey;
        protected string attackKey
        {
            get
            {
                if (_attackKey==null)
                    _attackKey = "HC_Attack_" + name;
                return _attackKey;
            }
        }

        string _speedKey;
        protected string speedKey
        {
            get
            {
                if (_speedKey==null)
                    _speedKey = "HC_Speed_" + name;
                return _speedKey;
            }
        }

        /// <summary>
        /// Reads return exp.initLives until a value is saved. Writes are clamped to [initLives,
        /// maxLives]: with the defaults, 5 is stored as 10 and 1500 as 999. A saved value is not
        /// clamped again on read.
        /// </summary>
        public float lives
        {
            get
            {
                return PlayerPrefs.GetFloat(livesKey, exp.initLives);
            }
            set
            {
                PlayerPrefs.SetFloat(livesKey, Mathf.Clamp(value, exp.initLives, exp.maxLives));
            }
        }

        /// <summary>
        /// True once the saved lives reach exp.maxLives. attackExpedToMax and speedExpedToMax do
        /// the same for their stats.
        /// </summary>
        public bool livesExpedToMax
        {
            get
            {
                return lives>=exp.maxLives;
            }
        }

        public float attack
        {
            get
            {
                return PlayerPrefs.GetFloat(attackKey, exp.initAttack);
            }
            set
            {
                PlayerPrefs.SetFloat(attackKey, Mathf.Clamp(value, exp.initAttack, exp.maxAttack));
            }
        }

        public bool attackExpedToMax
        {
            get
            {
                return attack>=exp.maxAttack;
            }
        }

        public float speed
        {
            get
            {
                return PlayerPrefs.GetFloat(speedKey, exp.initSpeed);
            }
            set
            {
                PlayerPrefs.SetFloat(speedKey, Mathf.Clamp(value, exp.initSpeed, exp.maxSpeed));
            }
        }

        public bool speedExpedToMax
        {
            get
            {
                return speed>=exp.maxSpeed;
            }
        }

        // EXPERIENCE
        string _earnedPointsKey;
        private string earnedPointsKey
        {
            get
            {
                if (_earnedPointsKey==null)
                    _earnedPointsKey = "HR_Earned_Points_" + name;
                return _earnedPointsKey;
            }
        }

        float _earnedPoints = -1f;
        /// <summary>
        /// Cached after the first read, with -1 marking the value as not loaded yet; an absent key
        /// reads as 0. The setter updates the cache and PlayerPrefs together. A negative value
        /// counts as not loaded, so it is read from PlayerPrefs again on every access.
        /// </summary>
        public float earnedPoints
        {
            get
            {
                if (_earnedPoints<0)
                    _earnedPoints = PlayerPrefs.GetFloat(earnedPointsKey);
                return _earnedPoints;
            }
            set
            {
                _earnedPoints = value;
                PlayerPrefs.SetFloat(earnedPointsKey, _earnedPoints);
            }
        }


        string _totalEarnedPointsKey;
        private string totalEarnedPointsKey
        {
            get
            {
                if (_totalEarnedPointsKey==null)
                    _totalEarnedPointsKey = "HR_TotalEarned_Points_" + name;
                return _totalEarnedPointsKey;
            }
        }


        float _totalEarnedPoints = -1f;
        /// <summary>
        /// Lifetime experience that is compared against the level thresholds. It is loaded and
        /// written the same way as earnedPoints but under its own key.
        /// </summary>
        public float totalEarnedPoints
        {
            get
            {
                if (_totalEarnedPoints<0)
                    _totalEarnedPoints = PlayerPrefs.GetFloat(totalEarnedPointsKey);
                return _totalEarnedPoints;
            }
            set
            {
                _totalEarnedPoints = value;
                PlayerPrefs.SetFloat(totalEarnedPointsKey, _totalEarnedPoints);
            }
        }


        // LEVEL

        string _levelKey;
        private string levelKey
        {
            get
            {
                if (_levelKey==null)
                    _levelKey = "HR_Level_" + name;
                return _levelKey;       
            }
        }

        /// <summary>
        /// A missing key is first written as 1 through the setter, so a fresh hero starts at level
        /// 1 and the key exists from then on. Writes above maxLevel are stored as maxLevel, so 120
        /// becomes 99; no lower bound is applied.
        /// </summary>
        public int level
        {
            get
            {
                if (!PlayerPrefs.HasKey(levelKey))
                    level = 1;
                return PlayerPrefs.GetInt(levelKey);
            }
            set
            {
                if (value>maxLevel)
                    value=maxLevel;

                PlayerPrefs.SetInt(levelKey, value);
            }
        }

        string _spentLevelPointsKey;
        private string spentLevelPointsKey
        {
            get
            {
                if (_spentLevelPointsKey==null)
                    _spentLevelPointsKey = "HR_SpentLevel_" + name;
                return _spentLevelPointsKey;
            }
        }

        /// <summary>
        /// As with level, the first read of a missing key saves 0 before returning it.
        /// </summary>
        public float spentLevelPoints
        {
            get
            {
                if (!PlayerPrefs.HasKey(spentLevelPointsKey))
                    spentLevelPoints = 0;
                return PlayerPrefs.GetFloat(spentLevelPointsKey);
            }
            set
            {
                PlayerPrefs.SetFloat(spentLevelPointsKey, value);
            }
        }

        /// <summary>
        /// Each level grants one point. Level 5 with 3 points spent leaves 2; with 7 spent, the
        /// result is floored to 0 instead of going negative.
        /// </summary>
        public float remainingPoints
        {
            get
            {
                return Mathf.Max(0, level - spentLevelPoints);
            }
        }

        /// <summary>
        /// Lifetime points needed to reach the level after the current one.
        /// </summary>
        public float nextLevelEarnedPoints
        {
            get
            {
                return Global.Config.GetNextEarnedPoints(level+1);
            }
        }

        /// <summary>
        /// Fraction of the way from the current level's threshold to the next. With a previous
        /// threshold of 100, a next threshold of 200 and 150 points earned, this is 50 / 100 = 0.5.
        /// If the thresholds are equal and the points equal them, 0/0 gives NaN, which becomes 0;
        /// every other result is clamped into [0, 1].
        /// </summary>
        public float levelProgress
        {
            get
            {
                float _prev = level==0 ? 0 : Global.Config.GetNextEarnedPoints(level);
                float _value = Mathf.Abs(totalEarnedPoints - _prev) / (nextLevelEarnedPoints - _prev);
                if (float.IsNaN(_value)) _value=0;
                return Mathf.Clamp01(_value);
            }
        }

        /// <summary>
        /// Only reports that the next threshold has been reached; the level changes only when a
        /// caller writes level.
        /// </summary>
        public bool shouldLevelUp
        {
            get
            {
                return totalEarnedPoints>=nextLevelEarnedPoints;
            }
        }
    };
};
