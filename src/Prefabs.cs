using UnityEngine;

/// <summary>
/// Makes objects from prefabs: a copy of the prefab, put under _parent (when given) where the
/// prefab's own local position, rotation and scale place it.
/// </summary>
public static class Prefabs
{
	/// <summary>
	/// A copy of the prefab at the Resources path; null, with an error logged, when there is none.
	/// </summary>
	public static GameObject Load(string _path, Transform _parent = null)
	{
		GameObject prefab = Resources.Load(_path, typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			Debug.LogError("Prefabs: no prefab at Resources path " + _path);
			return null;
		}
		return Load(prefab.transform, _parent).gameObject;
	}

	/// <summary>
	/// A copy of the object that holds _prefab; the copy's T is returned.
	/// </summary>
	public static T Load<T>(T _prefab, Transform _parent = null) where T : Component
	{
		T copy = (T)Object.Instantiate(_prefab);
		if (_parent != null)
		{
			Transform transform = copy.transform;
			transform.parent = _parent;
			transform.localPosition = _prefab.transform.localPosition;
			transform.localRotation = _prefab.transform.localRotation;
			transform.localScale = _prefab.transform.localScale;
		}
		return copy;
	}
}
