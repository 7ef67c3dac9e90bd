// Stand-in for the Utilities library: an observable collection.
using System.Collections.ObjectModel;

namespace Utilities.SpecialCollections;

public class SafeNotifiedCollection<T> : ObservableCollection<T> { }
