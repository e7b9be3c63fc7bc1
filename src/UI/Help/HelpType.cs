/*
 * Help entry kinds: a plain Step, the GameAssistant, or WaitForNextStep.
 */
namespace UI.Help
{
	public enum HelpType
	{
		Step,
		GameAssistant,
		WaitForNextStep,
	}
}
