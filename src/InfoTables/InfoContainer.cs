using Controls;
using Buildings.CityIsland;
using Buildings.OrbitalStation;
using Buildings.Quests.EarthConquest;
using Buildings.Quests.SaturnConquest;
using Bonuses;
using ServerClientCommon;
using Level;
using Buildings;
using Enums;
using Level.Tower;

namespace InfoTables
{
    public class InfoContainer : MonoBehaviourAG
    {
        public enum Anchor
        {
            UpperLeft,
            UpperRight,
            LowerLeft,
            LowerRight,
            LowerCenter,
            UpperCenter
        }

        public Anchor anchor;
    }
}
