using UnityEngine;

/// <summary>
/// A component of which the game uses one. GetInstance returns the registered instance, else the
/// one in the loaded scenes (FindObjectOfType, which also finds components of a type derived from
/// T), else a new object with a T on it. T is left unconstrained, so that
/// ZeroOverheadUpdateSingleton (T : Component) and UIAnimatedWindow (T : IMonoSingleton) can both
/// derive from it.
/// </summary>
public class MonoSingleton<T> : MonoBehaviourAG, IMonoSingleton
{
	protected static T _instance;

	public static T Instance
	{
		get { return GetInstance(); }
	}

	/// <summary>
	/// True while no T exists; it creates nothing.
	/// </summary>
	public static bool IsNull
	{
		get { return Find() == null; }
	}

	public static T GetInstance()
	{
		Object found = Find();
		if (found == null)
		{
			found = new GameObject(typeof(T).Name).AddComponent(typeof(T));
			_instance = (T)(object)found;
		}
		return _instance;
	}

	static Object Find()
	{
		Object instance = _instance as Object;
		if (instance == null)
		{
			instance = FindObjectOfType(typeof(T));
			_instance = instance == null ? default(T) : (T)(object)instance;
		}
		return instance;
	}

	/// <summary>
	/// Registers this object as the instance; a later one replaces an earlier one.
	/// </summary>
	protected virtual void Awake()
	{
		if (this is T)
			_instance = (T)(object)this;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		if ((object)_instance == (object)this)
			_instance = default(T);
	}
}
