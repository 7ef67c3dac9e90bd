// Stand-in for the ControlLibrary library: a panel that sets its children in a ring, as the
// positions of a rotor.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ControlLibrary.RadialControls;

/// <summary>
/// Sets the children evenly around a ring, in order: child i at angle π − i·2π/n − RotateAngle
/// (radians; x = sin, y = cos, so child 0 is at the top and the numbers run clockwise). The ring's
/// outer radius MaxRadius is half the panel's smaller side; it is as wide as the largest child, so
/// its inner radius is MinRadius.
/// </summary>
public class RotorPanel : Panel {
    public static readonly DependencyProperty RotateAngleProperty =
        DependencyProperty.Register("RotateAngle", typeof(double), typeof(RotorPanel),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsArrange));

    public double RotateAngle {
        get => (double)GetValue(RotateAngleProperty);
        set => SetValue(RotateAngleProperty, value);
    }

    /// <summary>The inner radius of the ring, as of the last arrange.</summary>
    public double MinRadius { get; private set; }

    /// <summary>The outer radius of the ring, as of the last arrange.</summary>
    public double MaxRadius { get; private set; }

    protected override Size MeasureOverride(Size availableSize) {
        foreach (UIElement child in InternalChildren) child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        return new Size();
    }

    protected override Size ArrangeOverride(Size finalSize) {
        var children = InternalChildren.Cast<UIElement>().ToList();
        double width = children.Select(child => Math.Max(child.DesiredSize.Width, child.DesiredSize.Height)).DefaultIfEmpty(0).Max();
        MaxRadius = Math.Min(finalSize.Width, finalSize.Height) / 2;
        MinRadius = Math.Max(0, MaxRadius - width);
        double middle = (MinRadius + MaxRadius) / 2;
        double step = 2 * Math.PI / Math.Max(1, children.Count);
        var center = new Point(finalSize.Width / 2, finalSize.Height / 2);
        for (int i = 0; i < children.Count; i++) {
            double angle = Math.PI - i * step - RotateAngle;
            var size = children[i].DesiredSize;
            children[i].Arrange(new Rect(center.X + middle * Math.Sin(angle) - size.Width / 2, center.Y + middle * Math.Cos(angle) - size.Height / 2, size.Width, size.Height));
        }
        return finalSize;
    }
}
