using System.Collections;
using UnityEngine;

/// <summary>
/// A MonoSingleton that comes with its own scene, such as a window or the HUD. LoadScene loads
/// the scene (additively: the scenes already loaded stay), and the T that the scene holds is
/// registered and given OnLoaded(sceneID) on a later frame, once the load is done.
/// </summary>
public class MonoSingletonFromScene<T> : MonoSingleton<T>
{
	/// <summary>
	/// The scene's T, or null while no scene holding one is loaded: unlike other singletons, it is
	/// not made on demand, since its objects come with its scene (callers test it for null).
	/// </summary>
	public static new T GetInstance()
	{
		return IsNull ? default(T) : _instance;
	}

	public static new T Instance
	{
		get { return GetInstance(); }
	}

	/// <summary>
	/// Frames to wait for the scene's T before the load is reported as failed.
	/// </summary>
	const int maxFramesToLoad = 60;

	/// <summary>
	/// The object that waits for the scene being loaded; null when no load is going on (also once
	/// that object is gone, as all are when the engine is reset).
	/// </summary>
	static Independent.Coroutine _loader;

	/// <summary>
	/// Loads the scene unless a T exists already or is being loaded.
	/// </summary>
	public static void LoadScene(string _sceneID, bool _additive = true)
	{
		if (_loader != null || !IsNull)
			return;

		LoadSceneWithoutReferenceCheck(_sceneID, _additive);
	}

	/// <summary>
	/// Loads the scene even when a T exists; the new scene's T then becomes the instance.
	/// </summary>
	public static void LoadSceneWithoutReferenceCheck(string _sceneID, bool _additive = true)
	{
		Object previous = IsNull ? null : _instance as Object;

		if (_additive)
			Application.LoadLevelAdditive(_sceneID);
		else
			Application.LoadLevel(_sceneID);

		_loader = Independent.Coroutine.GetInstance();
		_loader.ProcessCoroutine(WaitForInstance(_sceneID, previous));
	}

	static IEnumerator WaitForInstance(string _sceneID, Object _previous)
	{
		for (int frame = 0; frame < maxFramesToLoad; frame++)
		{
			yield return null;

			foreach (Object found in FindObjectsOfType(typeof(T)))
			{
				if (found == _previous)
					continue;

				_loader = null;
				_instance = (T)(object)found;
				MonoSingletonFromScene<T> loaded = found as MonoSingletonFromScene<T>;
				if (loaded != null)
					loaded.OnLoaded(_sceneID);
				yield break;
			}
		}

		_loader = null;
		Debug.LogError("Scene " + _sceneID + " was loaded without a " + typeof(T).Name);
	}

	/// <summary>
	/// Called once the scene that holds this object has loaded.
	/// </summary>
	public virtual void OnLoaded(string _sceneID)
	{
	}
}
