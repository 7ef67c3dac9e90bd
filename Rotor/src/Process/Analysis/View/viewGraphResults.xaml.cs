/*
 * Shows one graph of the detailed results. The component dictionary goes to the GraphPlot as its
 * ItemsSource, and a legend row is built for each component with the same pen the plot uses.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using MethodicDescriptionLib;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// One graph of the detailed results: its components drawn on one scale, with a legend line
    /// per component in its own pen.
    /// </summary>
    public partial class viewGraphResults : UserControl
    {
        public viewGraphResults()
        {
            InitializeComponent();
        }

        public viewGraphResults(Dictionary<GraphComponentDescription, object> components)
            : this()
        {
            // Enumerating the dictionary yields the component/points pairs that GraphPlot draws,
            // and the legend follows the order of Keys.
            plot.ItemsSource = components;
            foreach (GraphComponentDescription component in components.Keys)
            {
                // CreatePen is shared with the plot, so the colour, thickness and dash pattern of
                // the legend sample match the curve; StrokeDashArray and pen dashes are both
                // measured in units of thickness.
                var pen = GraphPlot.CreatePen(component);
                var item = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 0, 12, 0) };
                item.Children.Add(new Line
                                      {
                                          X1 = 0, Y1 = 0, X2 = 24, Y2 = 0,
                                          Stroke = pen.Brush,
                                          StrokeThickness = pen.Thickness,
                                          StrokeDashArray = pen.DashStyle.Dashes,
                                          VerticalAlignment = VerticalAlignment.Center,
                                          Margin = new Thickness(0, 0, 4, 0)
                                      });
                item.Children.Add(new TextBlock { Text = component.Name1 });
                legend.Children.Add(item);
            }
        }
    }
}
