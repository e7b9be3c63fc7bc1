using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of copies of one prefab. Objects done with are queued by EnqueueUnusedProjectile;
/// availablePrefab takes the first queued one when DequeueCondition allows it, else makes a new
/// copy of the prefab, and hands it out reset, pointing back at this recycler.
/// </summary>
public class PrefabsRecyclerBase<T> where T : IRecyclablePrefab<T>
{
	protected Queue<T> prefabQueue = new Queue<T>();
	protected T prefab;

	public PrefabsRecyclerBase()
	{
	}

	public PrefabsRecyclerBase(T _prefab)
	{
		Init(_prefab);
	}

	/// <summary>
	/// Sets the prefab that new copies are made of.
	/// </summary>
	public void Init(T _prefab)
	{
		prefab = _prefab;
	}

	/// <summary>
	/// A queued object or a new copy; null only when there is no prefab to copy.
	/// </summary>
	public T availablePrefab
	{
		get
		{
			// Queued objects destroyed since are dropped.
			while (prefabQueue.Count > 0 && prefabQueue.Peek() == null)
				prefabQueue.Dequeue();

			T available = null;
			if (prefabQueue.Count > 0 && DequeueCondition(prefabQueue.Peek()))
				available = prefabQueue.Dequeue();
			else if (prefab != null)
				available = (T)Object.Instantiate(prefab);

			if (available != null)
			{
				available.recycler = this;
				available.Reset();
			}
			return available;
		}
	}

	public void EnqueueUnusedProjectile(T _prefab)
	{
		prefabQueue.Enqueue(_prefab);
	}

	/// <summary>
	/// Whether the first queued object may be handed out now.
	/// </summary>
	protected virtual bool DequeueCondition(T _prefab)
	{
		return _prefab != null;
	}
}
