/*
 * Describes one level restriction as a type, a localization key and an optional boxed value that
 * is read back through GetRestriction.
 */
using System;

namespace UI.AboutLevel
{
    public class GameRestriction
    {
        [Flags]
        public enum BonusLimits : byte
        {
            /// <summary>
            /// Bit flags, so one value can combine several bonuses, for example 0x03 limits both
            /// Adrenaline and Bomb.
            /// </summary>
            None = 0x00,
            Adrenaline = 0x01,
            Bomb = 0x02,
            ElectricShock = 0x04
        };

        [Flags]
        public enum SpeedOfGame : byte
        {
            /// <summary>
            /// Zero, so a missing speed restriction read as the default value is 1x.
            /// </summary>
            Speed_1x = 0x00,
            Speed_2x = 0x01,
            Speed_4x = 0x02
        }

        public enum Type
        {
            WaveTypes,
            BonusLimits,
            NoOxygenBuilding,
            NoBloodElevator,
            NoShootingBuilding,
            NoArtileryBuilding,
            NoVitamineBuilding,
            LifeCount,
            SpeedOfGame,
            BonusSpeed
        }

        public GameRestriction(Type _type, string _localizationID, object _restriction = null)
        {
            type = _type;
            localizationID = _localizationID;
            restriction = _restriction;
        }

        public Type type { get; private set; }

        public string localizationID { get; private set; }

        protected object restriction {get; private set;}

        /// <summary>
        /// The stored value must be a boxed T: another type, or null, throws on the unboxing cast.
        /// </summary>
        public T GetRestriction<T>() where T : struct
        {
            return (T) restriction;
        }
    }
}
