namespace Tips
{
	/// <summary>
	/// Base for tip pages, giving access to BELRIVEXLocalization.
	/// </summary>
	public class TipContentBase: MonoBehaviourAG
	{
		protected BELRIVEXLocalization localization { get { return (BELRIVEXLocalization)Localization.GetInstance(); } }

		protected virtual void Awake()
		{
		}
	}
}
