// Stand-in for the ControlLibrary library: a panel that sets its children around a circle.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ControlLibrary.RadialControls;

/// <summary>
/// Sets each child just outside a circle in the middle of the panel, at the child's Angle less
/// RotateAngle (radians; x = sin, y = cos, so π is straight up). Radius is the circle's radius:
/// half the panel's smaller side, less the largest child so the children fit inside the panel,
/// or, with FixRadius, not lessened.
/// </summary>
public class RadialCanvas : Panel {
    public static readonly DependencyProperty AngleProperty =
        DependencyProperty.RegisterAttached("Angle", typeof(double), typeof(RadialCanvas),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsParentArrange));

    public static readonly DependencyProperty RotateAngleProperty =
        DependencyProperty.Register("RotateAngle", typeof(double), typeof(RadialCanvas),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsArrange));

    public static readonly DependencyProperty FixRadiusProperty =
        DependencyProperty.Register("FixRadius", typeof(bool), typeof(RadialCanvas),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsArrange));

    public static double GetAngle(UIElement element) => (double)element.GetValue(AngleProperty);

    public static void SetAngle(UIElement element, double value) => element.SetValue(AngleProperty, value);

    public double RotateAngle {
        get => (double)GetValue(RotateAngleProperty);
        set => SetValue(RotateAngleProperty, value);
    }

    public bool FixRadius {
        get => (bool)GetValue(FixRadiusProperty);
        set => SetValue(FixRadiusProperty, value);
    }

    /// <summary>The radius of the circle, as of the last arrange.</summary>
    public double Radius { get; private set; }

    protected override Size MeasureOverride(Size availableSize) {
        foreach (UIElement child in InternalChildren) child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        return new Size();
    }

    protected override Size ArrangeOverride(Size finalSize) {
        var children = InternalChildren.Cast<UIElement>().ToList();
        double largest = children.Select(Extent).DefaultIfEmpty(0).Max();
        double half = Math.Min(finalSize.Width, finalSize.Height) / 2;
        Radius = FixRadius ? half : Math.Max(0, half - largest);
        var center = new Point(finalSize.Width / 2, finalSize.Height / 2);
        foreach (var child in children) {
            double angle = GetAngle(child) - RotateAngle;
            double distance = Radius + Extent(child) / 2;
            var size = child.DesiredSize;
            child.Arrange(new Rect(center.X + distance * Math.Sin(angle) - size.Width / 2, center.Y + distance * Math.Cos(angle) - size.Height / 2, size.Width, size.Height));
        }
        return finalSize;
    }

    static double Extent(UIElement child) => Math.Max(child.DesiredSize.Width, child.DesiredSize.Height);
}
