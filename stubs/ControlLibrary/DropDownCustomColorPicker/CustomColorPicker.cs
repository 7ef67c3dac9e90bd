// Stand-in for the ControlLibrary library: a drop-down list of colours.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DropDownCustomColorPicker;

/// <summary>A drop-down of the named colours, each shown as a swatch; choosing one raises SelectedColorChanged.</summary>
public class CustomColorPicker : ComboBox {
    public CustomColorPicker() {
        foreach (var property in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static)) {
            var color = (Color)property.GetValue(null);
            Items.Add(new Rectangle { Width = 40, Height = 14, Fill = new SolidColorBrush(color), Stroke = Brushes.Gray, ToolTip = property.Name, Tag = color });
        }
    }

    public Color SelectedColor => SelectedItem is FrameworkElement swatch ? (Color)swatch.Tag : Colors.Transparent;

    public event Action<Color> SelectedColorChanged;

    protected override void OnSelectionChanged(SelectionChangedEventArgs e) {
        base.OnSelectionChanged(e);
        if (SelectedItem != null) SelectedColorChanged?.Invoke(SelectedColor);
    }
}
