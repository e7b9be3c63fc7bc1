/*
 * A list that rejects null and duplicate items by mirroring its contents in a hash set. Add and
 * Remove keep the two in step and return false when nothing changed.
 */
using System.Collections.Generic;

public class HashList<T> : List<T>
{
    HashSet<T> _cachedItems = new HashSet<T>();


    public HashList()
        : base()
    { }

    public HashList(int capacity)
        : base(capacity)
    { }

    public new bool Add(T item)
    {
        if (item == null)
        {
            return false;
        }

        // The duplicate test is a hash set lookup, so the list itself is never searched on add.
        bool added = _cachedItems.Add(item);

        if (added)
        {
            base.Add(item);
        }

        return added;
    }

    public new bool Remove(T item)
    {
        if (item == null)
        {
            return false;
        }

        if (_cachedItems.Remove(item))
        {
            return base.Remove(item);
        }

        return false;
    }

    public new void Clear()
    {
        if (_cachedItems != null)
        {
            _cachedItems.Clear();
        }
        base.Clear();
    }
}
