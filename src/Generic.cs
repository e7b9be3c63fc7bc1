using System;
using System.Collections.Generic;

/// <summary>
/// Collection helpers. ForEach is both an extension (for arrays and sets, which have no ForEach of
/// their own) and a plain static call: Generic.ForEach(items, action).
/// </summary>
public static class Generic
{
	public static void ForEach<T>(this IEnumerable<T> _items, Action<T> _action)
	{
		foreach (var _item in _items)
			_action(_item);
	}
}
