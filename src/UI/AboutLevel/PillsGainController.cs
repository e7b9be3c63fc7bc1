/*
 * PillsControllerBase specialised for Pill, adding nothing beyond a constructor.
 */
using Levels;
using Libs;
using Waves;

namespace UI.AboutLevel
{
    public class PillsGainController : PillsControllerBase<Pill>
    {
        public PillsGainController() : base()
        {

        }
    }
}
