namespace Independent
{
	/// <summary>
	/// The curves of Independent.Ease, the same as the global EaseType's.
	/// </summary>
	public enum EaseType
	{
		None,
		In,
		Out,
		InOut
	}
}
