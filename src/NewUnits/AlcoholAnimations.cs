/*
 * Animation name constant that Alcohol compares against ended animation names.
 */
namespace NewUnits
{
    public class AlcoholAnimations : UnitAnimations
    {
        public const string contact = "Contact";
    }
}
