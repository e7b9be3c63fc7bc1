/*
 * Holds up to five level restrictions keyed by their type and turns them into typed answers: the
 * starting speed multiplier, the list of forbidden buildings and the individual bonus flags.
 */
using System;
using System.Collections.Generic;
using Libs;
using Libs.Generic.Extensions;

namespace UI.AboutLevel
{
    public class GameRestrictionsContainer
    {
        public const int maxRestrictions = 5;

        public Dictionary<GameRestriction.Type, GameRestriction> rows = new Dictionary<GameRestriction.Type, GameRestriction>();

        public void AddRow(GameRestriction _restriction)
        {
            // Once five rows exist, further rows are dropped, even ones that would replace an
            // existing type. Below that limit, a row replaces any earlier row of the same type.
            if (_restriction == null || rows.Count >= maxRestrictions)
            {
                return;
            }

            rows[_restriction.type] = _restriction;
        }

        private GameRestriction GetRestriction(GameRestriction.Type _type)
        {
            GameRestriction restriction = null;
            rows.TryGetValue(_type, out restriction);
            return restriction;
        }

        public T GetRestriction<T>(GameRestriction.Type _type) where T: struct
        {
            var restriction = GetRestriction(_type);
            if (restriction == null)
            {
                // An absent restriction reads as the type's default, so SpeedOfGame gives Speed_1x
                // and BonusLimits gives None.
                return default(T);
            }

            return restriction.GetRestriction<T>();
        }

        public int GetSpeedMultiplierRestriction()
        {
            var speedMultiplier = GetRestriction<GameRestriction.SpeedOfGame>(GameRestriction.Type.SpeedOfGame);
            switch(speedMultiplier)
            {
                case GameRestriction.SpeedOfGame.Speed_2x:
                    return 2;
                case GameRestriction.SpeedOfGame.Speed_4x:
                    return 4;
                // Speed_1x, and any other value, maps to 1.
                default:
                    return 1;
            }
        }

        public List<GameRestriction.Type> GetBuildingsRestriction()
        {
            List<GameRestriction.Type> ret = null;
            var restrictionTypes = rows.Keys;
            foreach (var restriction in restrictionTypes)
            {
                if (restriction == GameRestriction.Type.NoArtileryBuilding || restriction == GameRestriction.Type.NoBloodElevator ||
                    restriction == GameRestriction.Type.NoOxygenBuilding || restriction == GameRestriction.Type.NoShootingBuilding ||
                    restriction == GameRestriction.Type.NoVitamineBuilding)
                {
                    if (ret == null)
                    {
                        ret = new List<GameRestriction.Type>();
                    }

                    ret.Add(restriction);
                }
            }
            // Returns null rather than an empty list when no building restriction is present.
            return ret;
        }

        public List<GameRestriction.BonusLimits> GetBonusesRestriction()
        {
            var bonusRestriction = GetRestriction<GameRestriction.BonusLimits>(GameRestriction.Type.BonusLimits);
            var ret = new List<GameRestriction.BonusLimits>();
            // Adds one entry per flag yielded by GetIndividualFlags for the stored value, which is
            // None when the level sets no bonus limit.
            foreach (GameRestriction.BonusLimits flag in bonusRestriction.GetIndividualFlags())
            {
                ret.Add(flag);
            }
            return ret;
        }
    }
}
