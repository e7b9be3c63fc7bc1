using UnityEngine;

/// <summary>
/// Makes objects from the prefabs under Resources, one folder per ResourceType, named as the type:
/// GetObject(ResourceType.Units, "Angina") copies Resources/Units/Angina.
/// </summary>
public class ResourceManager : MonoSingletonPersistent<ResourceManager>
{
	/// <summary>
	/// A copy of the prefab, under _parent when given (see Prefabs); null, with an error logged,
	/// when there is no such prefab.
	/// </summary>
	public GameObject GetObject(ResourceType _type, string _name, Transform _parent = null)
	{
		return Prefabs.Load(_type + "/" + _name, _parent);
	}

	/// <summary>
	/// As GetObject, returning the copy's T; a prefab without a T is reported, its copy destroyed and
	/// null returned.
	/// </summary>
	public T GetObject<T>(ResourceType _type, string _name, Transform _parent = null) where T : Component
	{
		GameObject copy = GetObject(_type, _name, _parent);
		if (copy == null)
			return null;

		T component = copy.GetComponent<T>();
		if (component == null)
		{
			Debug.LogError("ResourceManager: prefab " + _type + "/" + _name + " has no " + typeof(T).Name);
			Destroy(copy);
		}
		return component;
	}
}
