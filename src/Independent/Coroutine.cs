using System.Collections;

namespace Independent
{
	/// <summary>
	/// Runs coroutines on a persistent object, so they go on across scene loads and whatever
	/// becomes of the object that started them. Timer's real-time delays and window scene loads
	/// run here too.
	/// </summary>
	public class Coroutine : MonoSingletonPersistent<Coroutine>
	{
		public void ProcessCoroutine(IEnumerator _routine)
		{
			StartCoroutine(_routine);
		}
	}
}
