using System;
using System.Collections.Generic;

/// <summary>
/// Dequeue returns the lowest item by its CompareTo, the earliest enqueued on ties. Items are
/// compared when dequeued, not when enqueued, so an item whose key changes while queued (the A*
/// search in WayPointPathNavigation.Path rewrites a node's f in place) still comes out in order.
/// </summary>
public class PriorityQueue<T> where T : IComparable<T>
{
	private readonly List<T> _items = new List<T>();

	public int Count { get { return _items.Count; } }

	public void Enqueue(T _item)
	{
		_items.Add(_item);
	}

	public T Dequeue()
	{
		if (_items.Count == 0)
			throw new InvalidOperationException("The queue is empty.");

		int lowest = 0;
		for (int i = 1; i < _items.Count; i++)
		{
			if (_items[i].CompareTo(_items[lowest]) < 0)
				lowest = i;
		}

		T item = _items[lowest];
		_items.RemoveAt(lowest);
		return item;
	}

	public bool Contains(T _item)
	{
		return _items.Contains(_item);
	}

	public void Clear()
	{
		_items.Clear();
	}
}
