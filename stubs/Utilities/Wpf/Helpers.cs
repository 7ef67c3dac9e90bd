// Stand-in for the Utilities library: helpers for the visual tree, data grids and the mouse.
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Utilities.Helpers;

public static class VisualHelper {
    /// <summary>The nearest ancestor of type T, or null.</summary>
    public static T GetVisualParent<T>(DependencyObject child) where T : DependencyObject {
        var parent = child == null ? null : VisualTreeHelper.GetParent(child);
        while (parent != null && parent is not T) parent = VisualTreeHelper.GetParent(parent);
        return parent as T;
    }

    public static T GetVisualChild<T>(DependencyObject parent) where T : DependencyObject {
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++) {
            var child = VisualTreeHelper.GetChild(parent, i);
            var found = child as T ?? GetVisualChild<T>(child);
            if (found != null) return found;
        }
        return null;
    }
}

public static class DataGridHelper {
    /// <summary>The row of the item at the index; null while the grid has not made it.</summary>
    public static DataGridRow GetRow(DataGrid grid, int index) =>
        (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);

    public static DataGridRow GetRow(int index, DataGrid grid) => GetRow(grid, index);

    public static DataGridCell GetCell(DataGrid grid, int row, int column) {
        var gridRow = GetRow(grid, row);
        var presenter = gridRow == null ? null : VisualHelper.GetVisualChild<DataGridCellsPresenter>(gridRow);
        return presenter?.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
    }
}

public static class MouseUtilities {
    [StructLayout(LayoutKind.Sequential)]
    struct Win32Point {
        public int X;
        public int Y;
    }

    [DllImport("user32.dll")]
    static extern bool GetCursorPos(ref Win32Point point);

    /// <summary>The mouse position relative to the visual, also while a drag is under way.</summary>
    public static Point GetMousePosition(Visual relativeTo) {
        var point = new Win32Point();
        GetCursorPos(ref point);
        return relativeTo.PointFromScreen(new Point(point.X, point.Y));
    }
}
