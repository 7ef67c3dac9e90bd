// Stand-in for the Utilities library: a list that reads its items from a provider a page at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Utilities.DataVirtualization;

/// <summary>
/// A read-only list that asks its provider for the count once and for items one page at a time.
/// Each page is kept by page number until Refresh clears the pages and the count and signals a
/// reset. Every write throws.
/// </summary>
public class VirtualizingCollection<T> : IList<T>, IList, INotifyCollectionChanged, INotifyPropertyChanged {
    readonly Dictionary<int, IList<T>> pages = new Dictionary<int, IList<T>>();
    int count = -1;

    public VirtualizingCollection(IItemsProvider<T> itemsProvider) : this(itemsProvider, 100) { }

    public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize) {
        ItemsProvider = itemsProvider;
        PageSize = pageSize;
    }

    public IItemsProvider<T> ItemsProvider { get; }
    public int PageSize { get; }

    public event NotifyCollectionChangedEventHandler CollectionChanged;
    public event PropertyChangedEventHandler PropertyChanged;

    public int Count {
        get {
            if (count < 0) count = ItemsProvider.FetchCount();
            return count;
        }
    }

    public T this[int index] {
        get {
            if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException(nameof(index));
            int page = index / PageSize;
            if (!pages.TryGetValue(page, out var items)) pages[page] = items = ItemsProvider.FetchRange(page * PageSize, PageSize);
            return index % PageSize < items.Count ? items[index % PageSize] : default;
        }
        set => throw new NotSupportedException();
    }

    /// <summary>Forgets the items read, so they are read again from the provider.</summary>
    public void Refresh() {
        pages.Clear();
        count = -1;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Count"));
        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    /// <summary>The position of an equal item, reading pages as needed; -1 when there is none.</summary>
    public int IndexOf(T item) {
        for (int i = 0; i < Count; i++)
            if (Equals(this[i], item)) return i;
        return -1;
    }

    public bool Contains(T item) => IndexOf(item) >= 0;

    public void CopyTo(T[] array, int arrayIndex) {
        for (int i = 0; i < Count; i++) array[arrayIndex + i] = this[i];
    }

    public IEnumerator<T> GetEnumerator() {
        for (int i = 0; i < Count; i++) yield return this[i];
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public bool IsReadOnly => true;
    public bool IsFixedSize => false;
    object IList.this[int index] { get => this[index]; set => throw new NotSupportedException(); }
    bool ICollection.IsSynchronized => false;
    object ICollection.SyncRoot => this;
    int IList.IndexOf(object value) => value is T item ? IndexOf(item) : -1;
    bool IList.Contains(object value) => value is T item && Contains(item);
    void ICollection.CopyTo(Array array, int index) {
        for (int i = 0; i < Count; i++) array.SetValue(this[i], index + i);
    }

    public void Add(T item) => throw new NotSupportedException();
    public void Insert(int index, T item) => throw new NotSupportedException();
    public bool Remove(T item) => throw new NotSupportedException();
    public void RemoveAt(int index) => throw new NotSupportedException();
    public void Clear() => throw new NotSupportedException();
    int IList.Add(object value) => throw new NotSupportedException();
    void IList.Insert(int index, object value) => throw new NotSupportedException();
    void IList.Remove(object value) => throw new NotSupportedException();
}

public static class VirtualizingListExtensions {
    /// <summary>Reads a virtualizing list again from its provider; other lists are left as they are.</summary>
    public static void Refresh<T>(this IList<T> list) {
        (list as VirtualizingCollection<T>)?.Refresh();
    }
}
