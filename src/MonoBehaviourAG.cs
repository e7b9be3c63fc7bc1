using UnityEngine;

/// <summary>
/// The studio's MonoBehaviour: short-hands for the object's transform and active state, and the
/// virtual SetActive and Destroy that components override to show, hide or remove themselves.
/// The studio's tk2d components derive from it too.
/// </summary>
public class MonoBehaviourAG : MonoBehaviour
{
	public Vector3 position
	{
		get { return transform.position; }
		set { transform.position = value; }
	}

	public Vector3 localPosition
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	public Vector3 localScale
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	public Transform parent
	{
		get { return transform.parent; }
		set { transform.parent = value; }
	}

	/// <summary>
	/// The world position, read and written through the transform. Units and buildings wrap it in
	/// their own position property.
	/// </summary>
	public Vector3 cachedPosition
	{
		get { return transform.position; }
		set { transform.position = value; }
	}

	public bool activeSelf
	{
		get { return gameObject.activeSelf; }
	}

	/// <summary>
	/// World-space size of the renderers of this object and its active children; zero without any.
	/// A hidden object keeps its size (InfoTable measures its background after hiding itself).
	/// </summary>
	public virtual Vector3 size
	{
		get
		{
			Renderer[] renderers = GetComponentsInChildren<Renderer>(!gameObject.activeInHierarchy);
			if (renderers.Length == 0)
				return Vector3.zero;

			Bounds bounds = renderers[0].bounds;
			for (int i = 1; i < renderers.Length; i++)
				bounds.Encapsulate(renderers[i].bounds);
			return bounds.size;
		}
	}

	protected float deltaTime
	{
		get { return Time.deltaTime; }
	}

	protected float fixedDeltaTime
	{
		get { return Time.fixedDeltaTime; }
	}

	public virtual void SetActive(bool _active)
	{
		gameObject.SetActive(_active);
	}

	/// <summary>
	/// Destroys the whole object at the end of the frame.
	/// </summary>
	public virtual void Destroy()
	{
		Destroy(gameObject);
	}

	public void SetLayer(int _layer)
	{
		gameObject.layer = _layer;
	}

	public T AddComponent<T>() where T : Component
	{
		return gameObject.AddComponent<T>();
	}

	protected virtual void OnDestroy()
	{
	}
}
