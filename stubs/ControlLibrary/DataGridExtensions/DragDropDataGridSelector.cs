// Stand-in for the ControlLibrary library: a handle that drags the selected rows of a data grid.
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ControlLibrary.DataGridExtensions;

/// <summary>What a DragDropDataGridSelector drags: the selected rows' items and the selector's name.</summary>
public class DragDropDataGridSelectorData {
    public string SelectorName { get; set; }

    /// <summary>The dragged items, a List&lt;object&gt; in selection order.</summary>
    public IList DataObjects { get; set; }
}

/// <summary>
/// A strip that, dragged with the mouse, drags the items selected in its data grid (DataGrid, or
/// else the first data grid beside it in its panel) as a DragDropDataGridSelectorData.
/// </summary>
public class DragDropDataGridSelector : Label {
    Point? pressedAt;

    public DragDropDataGridSelector() {
        Content = "Перетащите выделенные строки";
        Background = SystemColors.ControlBrush;
        Cursor = Cursors.SizeAll;
    }

    public DataGrid DataGrid { get; set; }

    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
        base.OnMouseLeftButtonDown(e);
        pressedAt = e.GetPosition(this);
    }

    protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
        base.OnMouseLeftButtonUp(e);
        pressedAt = null;
    }

    protected override void OnMouseMove(MouseEventArgs e) {
        base.OnMouseMove(e);
        if (pressedAt == null || e.LeftButton != MouseButtonState.Pressed) return;
        var moved = e.GetPosition(this) - pressedAt.Value;
        if (System.Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance && System.Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance) return;
        pressedAt = null;

        var grid = DataGrid ?? (Parent as Panel)?.Children.OfType<DataGrid>().FirstOrDefault();
        if (grid == null || grid.SelectedItems.Count == 0) return;
        var data = new DragDropDataGridSelectorData { SelectorName = Name, DataObjects = grid.SelectedItems.Cast<object>().ToList() };
        DragDrop.DoDragDrop(this, new DataObject(typeof(DragDropDataGridSelectorData), data), DragDropEffects.Move);
    }
}
