/// <summary>
/// Easing modes; None is zero and the default, then In, Out and InOut.
/// </summary>
public enum EaseType
{
	None,
	In,
	Out,
	InOut
}
