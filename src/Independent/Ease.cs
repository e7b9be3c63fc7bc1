using System;

namespace Independent
{
	/// <summary>
	/// Eases in real time, so they run while the game is paused: the global Ease, with the same
	/// arguments.
	/// </summary>
	public class Ease : MonoSingletonPersistent<Ease>
	{
		public void Alpha(float _from, float _to, float _duration, EaseType _type, Action<float> _onValue, Action _onDone = null, bool _scaled = false)
		{
			global::Ease.GetInstance().Alpha(_from, _to, _duration, ToGlobal(_type), _onValue, _onDone, _scaled);
		}

		static global::EaseType ToGlobal(EaseType _type)
		{
			switch (_type)
			{
			case EaseType.In:
				return global::EaseType.In;
			case EaseType.Out:
				return global::EaseType.Out;
			case EaseType.InOut:
				return global::EaseType.InOut;
			default:
				return global::EaseType.None;
			}
		}
	}
}
