// Stand-in for the ControlLibrary library: reading the items' properties by path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ControlLibrary;

static class ItemProperty {
    /// <summary>The value at a dotted property path of the item; null where a step is missing or null.</summary>
    internal static object GetValue(object item, string path) {
        foreach (var name in path.Split('.')) {
            if (item == null) return null;
            item = item.GetType().GetProperty(name)?.GetValue(item);
        }
        return item;
    }

    /// <summary>The type of a dotted property path of the type; null where a step is missing.</summary>
    internal static Type PathType(Type type, string path) {
        foreach (var name in path.Split('.')) {
            type = type?.GetProperty(name)?.PropertyType;
        }
        return type;
    }

    /// <summary>The item type T of a source that is an IEnumerable&lt;T&gt;, or the type of its first item.</summary>
    internal static Type ItemType(IEnumerable source) {
        if (source == null) return null;
        var enumerable = source.GetType().GetInterfaces().Append(source.GetType())
            .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
        if (enumerable != null && enumerable.GetGenericArguments()[0] != typeof(object)) return enumerable.GetGenericArguments()[0];
        return source.Cast<object>().FirstOrDefault()?.GetType();
    }
}
