// Stand-in for the Utilities library: what a virtualizing collection asks of the source of its items.
using System.Collections.Generic;

namespace Utilities.DataVirtualization;

public interface IItemsProvider<T> {
    /// <summary>Ids of the items the provider leaves out.</summary>
    List<long?> MinusItems { get; }

    int FetchCount();

    IList<T> FetchRange(int startIndex, int count);
}
