/*
 * Lists bonus kinds; Disabled is zero, so default-initialized fields read Disabled.
 */
namespace Bonuses
{
	public enum BonusType
	{
		Disabled,
		Bomb,
		ElectricShock,
		Adrenaline,
		
		Shop,
	}
}
