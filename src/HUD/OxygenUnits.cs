/*
 * UIResourceAnchor subclass that adds only a constructor calling the base.
 */
using UI;

namespace HUD
{
    public class OxygenUnits : UI.UIResourceAnchor
    {
        public OxygenUnits() : base()
        {
        }
    }
}
