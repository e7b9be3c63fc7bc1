/*
 * Ordered assistant steps, from Welcome as value zero to UseBonusBomb as value three.
 */
namespace UI
{
	public enum AssistantSteps
	{
		Welcome,
		BuildBuildings,
		SpeedMultiplier,
		UseBonusBomb,
	}
}
