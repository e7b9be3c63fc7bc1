/*
 * Pill whose SetActive only toggles its activeGO object and does nothing when none is assigned.
 */
using Libs;

namespace UI.AboutLevel
{
    public class Pill : PillBase
    {
        public Pill() : base()
        {

        }

        public override void SetActive(bool _active)
        {
            if (activeGO != null)
            {
                activeGO.SetActive(_active);
            }
        }
    }
}
