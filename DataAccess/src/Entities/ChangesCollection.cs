using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// An editable copy of a child list that remembers what was added and removed since it was read, so
/// the owner can save the additions and delete the removals later.
/// </summary>
public class ChangesCollection<T> : ICollection<T> {
    readonly List<T> items;
    readonly List<T> added = new List<T>();
    readonly List<T> removed = new List<T>();

    public ChangesCollection(IEnumerable<T> source) {
        items = source.ToList();
    }

    public IEnumerable<T> AddedList => added;
    public IEnumerable<T> RemovedList => removed;

    public int Count => items.Count;
    public bool IsReadOnly => false;

    public void Add(T item) {
        items.Add(item);
        if (!removed.Remove(item)) added.Add(item);
    }

    public bool Remove(T item) {
        if (!items.Remove(item)) return false;
        if (!added.Remove(item)) removed.Add(item);
        return true;
    }

    public void Clear() {
        foreach (var item in items.ToList()) Remove(item);
    }

    public bool Contains(T item) => items.Contains(item);
    public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);
    public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
