/*
 * Draws a set of curves as polylines inside a framed area, all scaled to the combined bounds of
 * their points, with the extreme X and Y values written beside the frame. ItemsSource is the
 * input: GetCurves turns each GraphResult or component/points pair into a pen and a point
 * sequence, and OnRender measures the bounds, maps every point into the plot area and strokes it.
 * Redraws come from three sources: assigning ItemsSource, changes to the collection, and
 * PropertyChanged of any item. WatchItems keeps the item subscriptions in watchedItems so they can
 * be dropped before the items are read again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using MethodicDescriptionLib;
using Rotor.Process.Analysis.ViewModel;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// Draws curves on one shared scale, with the smallest and largest X and Y written at the
    /// axes. ItemsSource holds the curves: GraphResult items (a measured curve; a filtered one is
    /// drawn grey and dashed) or the component → points pairs of a detailed-results graph. The
    /// plot is redrawn when the collection or a curve changes.
    /// </summary>
    public class GraphPlot : FrameworkElement
    {
        /// <summary>
        /// The margins leave a band around the plot area for the value labels: 60 on the left for
        /// the Y labels drawn at x = 2, and 20 at the bottom for the X labels.
        /// </summary>
        private const double LeftMargin = 60.0;
        private const double BottomMargin = 20.0;
        private const double TopMargin = 8.0;
        private const double RightMargin = 8.0;

        /// <summary>
        /// Items whose PropertyChanged currently calls OnItemPropertyChanged, kept so that exactly
        /// those handlers can be detached when the items are read again.
        /// </summary>
        private readonly List<INotifyPropertyChanged> watchedItems = new List<INotifyPropertyChanged>();

        /// <summary>
        /// AffectsRender makes WPF render again whenever a new collection is assigned; changes
        /// inside the collection are caught by the handlers below instead.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(GraphPlot),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnItemsSourceChanged));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// The pen of a component as its description gives it: its colour; thickness 1 plus its
        /// thickness type; dash type 0 solid, 1 dashes, 2 dots, 3 dash-dot, any other dash-dot-dot.
        /// </summary>
        public static Pen CreatePen(GraphComponentDescription description)
        {
            var color = Color.FromArgb(description.StrokeColor.A, description.StrokeColor.R, description.StrokeColor.G, description.StrokeColor.B);
            var pen = new Pen(new SolidColorBrush(color), 1.0 + description.ThicknessType);
            switch (description.DashType)
            {
                case 0:
                    pen.DashStyle = DashStyles.Solid;
                    break;
                case 1:
                    pen.DashStyle = DashStyles.Dash;
                    break;
                case 2:
                    pen.DashStyle = DashStyles.Dot;
                    break;
                case 3:
                    pen.DashStyle = DashStyles.DashDot;
                    break;
                default:
                    pen.DashStyle = DashStyles.DashDotDot;
                    break;
            }
            return pen;
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var plot = (GraphPlot)d;
            // The old collection is unhooked so that a collection no longer shown stops triggering
            // redraws of this plot.
            var oldCollection = e.OldValue as INotifyCollectionChanged;
            if (oldCollection != null)
            {
                oldCollection.CollectionChanged -= plot.OnCollectionChanged;
            }
            var newCollection = e.NewValue as INotifyCollectionChanged;
            if (newCollection != null)
            {
                newCollection.CollectionChanged += plot.OnCollectionChanged;
            }
            // Item subscriptions are rebuilt for the new source, or only cleared when the new
            // source is null.
            plot.WatchItems();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Added or removed items change which curves must be watched, so the subscriptions are
            // rebuilt before the redraw.
            WatchItems();
            InvalidateVisual();
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            InvalidateVisual();
        }

        private void WatchItems()
        {
            // All earlier subscriptions are removed first, so an item that stays in the collection
            // is never subscribed twice.
            foreach (INotifyPropertyChanged item in watchedItems)
            {
                item.PropertyChanged -= OnItemPropertyChanged;
            }
            watchedItems.Clear();
            if (ItemsSource == null) return;
            foreach (object item in ItemsSource)
            {
                var notifying = item as INotifyPropertyChanged;
                if (notifying != null)
                {
                    notifying.PropertyChanged += OnItemPropertyChanged;
                    watchedItems.Add(notifying);
                }
            }
        }

        private IEnumerable<KeyValuePair<Pen, IEnumerable<Point>>> GetCurves()
        {
            // Items of any other kind are skipped, and so are component values that are not point
            // sequences.
            if (ItemsSource == null) yield break;
            foreach (object item in ItemsSource)
            {
                var graphResult = item as GraphResult;
                if (graphResult != null)
                {
                    // A filtered curve stays visible as a thin light grey dashed line; an
                    // unfiltered one uses its own brush, or black if it has none, at thickness
                    // 1.5.
                    Pen pen = graphResult.IsFiltered
                                  ? new Pen(Brushes.LightGray, 1.0) { DashStyle = DashStyles.Dash }
                                  : new Pen(graphResult.Color ?? Brushes.Black, 1.5);
                    yield return new KeyValuePair<Pen, IEnumerable<Point>>(pen, graphResult.Points);
                }
                else if (item is KeyValuePair<GraphComponentDescription, object>)
                {
                    // Enumerating a Dictionary<GraphComponentDescription, object>, as
                    // viewGraphResults passes it, yields these pairs; the key gives the pen
                    // through CreatePen.
                    var component = (KeyValuePair<GraphComponentDescription, object>)item;
                    var points = component.Value as IEnumerable<Point>;
                    if (points != null)
                    {
                        yield return new KeyValuePair<Pen, IEnumerable<Point>>(CreatePen(component.Key), points);
                    }
                }
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var area = new Rect(RenderSize);
            drawingContext.DrawRectangle(Brushes.White, null, area);

            // The curves are collected once into a list because they are walked twice, first for
            // the bounds and then for drawing.
            var curves = new List<KeyValuePair<Pen, IEnumerable<Point>>>(GetCurves());
            // Starting from Rect.Empty, the first Union gives a zero-size rectangle at that point
            // and later ones grow it; for points (0,2) and (10,6) the bounds are X 0..10 and Y
            // 2..6, so Top holds the smallest Y.
            Rect bounds = Rect.Empty;
            foreach (var curve in curves)
            {
                foreach (Point point in curve.Value)
                {
                    bounds.Union(point);
                }
            }

            // Negative sizes are clamped to zero because Rect rejects them when the control is
            // smaller than its margins.
            var plotArea = new Rect(LeftMargin, TopMargin,
                                    System.Math.Max(0.0, area.Width - LeftMargin - RightMargin),
                                    System.Math.Max(0.0, area.Height - TopMargin - BottomMargin));
            drawingContext.DrawRectangle(null, new Pen(Brushes.Gray, 1.0), plotArea);
            // The frame is drawn even with nothing to plot; with no points or a collapsed area the
            // labels and curves are left out.
            if (bounds.IsEmpty || plotArea.Width <= 0 || plotArea.Height <= 0) return;

            // A zero span, as when every point has the same Y, is replaced by 1 to avoid dividing
            // by zero; those points then land on the bottom edge.
            double width = bounds.Width > 0 ? bounds.Width : 1.0;
            double height = bounds.Height > 0 ? bounds.Height : 1.0;

            // The Y labels run against the Rect names: bounds.Bottom is the largest Y, written at
            // the top, and bounds.Top is the smallest, written near the bottom; the X extremes go
            // under the left and right ends of the frame.
            DrawLabel(drawingContext, bounds.Bottom, new Point(2, plotArea.Top));
            DrawLabel(drawingContext, bounds.Top, new Point(2, plotArea.Bottom - 14));
            DrawLabel(drawingContext, bounds.Left, new Point(plotArea.Left, plotArea.Bottom + 2));
            DrawLabel(drawingContext, bounds.Right, new Point(plotArea.Right - 40, plotArea.Bottom + 2));

            // Clipping keeps thick pens inside the frame; the matching Pop follows the curve loop.
            drawingContext.PushClip(new RectangleGeometry(plotArea));
            foreach (var curve in curves)
            {
                var geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open())
                {
                    bool first = true;
                    foreach (Point point in curve.Value)
                    {
                        // Y is flipped so that larger values go up. With bounds X 0..10 and Y
                        // 2..6, and a plot area with left 60, bottom 100, width 200 and height 80,
                        // point (5, 3) maps to (60 + 0.5 * 200, 100 - 0.25 * 80) = (160, 80).
                        var mapped = new Point(plotArea.Left + (point.X - bounds.Left) / width * plotArea.Width,
                                               plotArea.Bottom - (point.Y - bounds.Top) / height * plotArea.Height);
                        if (first)
                        {
                            // The first point opens an unfilled, open figure and each later point
                            // adds a stroked segment, so a curve with one point or none draws
                            // nothing visible.
                            context.BeginFigure(mapped, false, false);
                            first = false;
                        }
                        else
                        {
                            context.LineTo(mapped, true, false);
                        }
                    }
                }
                // The finished geometry is frozen, which makes it read-only before it is handed to
                // the drawing context.
                geometry.Freeze();
                drawingContext.DrawGeometry(null, curve.Key, geometry);
            }
            drawingContext.Pop();
        }

        private void DrawLabel(DrawingContext drawingContext, double value, Point origin)
        {
            // G5 keeps five significant digits in the current culture, so 1234.5678 is written as
            // 1234.6; PixelsPerDip comes from this element's DPI so that the 10-unit text is laid
            // out for the display.
            var text = new FormattedText(value.ToString("G5", CultureInfo.CurrentCulture), CultureInfo.CurrentCulture,
                                         FlowDirection.LeftToRight, new Typeface("Segoe UI"), 10.0, Brushes.Black,
                                         VisualTreeHelper.GetDpi(this).PixelsPerDip);
            drawingContext.DrawText(text, origin);
        }
    }
}
