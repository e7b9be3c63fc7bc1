using UnityEngine;

/// <summary>
/// A MonoSingleton that outlives scene loads (DontDestroyOnLoad). A second one, for example from a
/// scene loaded again, destroys its object and leaves the first in place.
/// </summary>
public class MonoSingletonPersistent<T> : MonoSingleton<T>
{
	protected override void Awake()
	{
		Object existing = _instance as Object;
		if (existing != null && existing != this)
		{
			Destroy(gameObject);
			return;
		}

		base.Awake();
		DontDestroyOnLoad(gameObject);
	}
}
