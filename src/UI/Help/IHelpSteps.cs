namespace UI.Help
{
    // Auxiliar class to remove hardcoded strings from help level scripts
    public abstract class IHelpSteps
    {
        /// <summary>
        /// Reserved step values for help scripts.
        /// </summary>
        public const int WaitForNextStep = 998;
        public const int Completed = 999;
    };
};
