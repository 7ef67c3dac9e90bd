/*
 * A FlowDocument row group that puts UI controls built from a DataTemplate into each ResultCell of
 * its rows. Setting ResultCellUIControlTemplate, for example from a XAML binding, triggers
 * onResultCellUIControlTemplateChanged, which calls SetCellControlTemplate, which then fills the
 * cells through SetControlstoCell. A direct call to SetCellControlTemplate fills the cells without
 * changing the dependency property's value.
 */
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using Utilities.FlowDocumentHelpers;

namespace Rotor.Process.Analysis.ViewModel
{
	public class ResultsRowGroup : BindableRowGroup
	{
		#region DependencyProperties

		public static readonly DependencyProperty ResultCellUIControlTemplateProperty =
			DependencyProperty.Register("ResultCellUIControlTemplate",
										typeof (DataTemplate),
										typeof (ResultsRowGroup),
										new PropertyMetadata(onResultCellUIControlTemplateChanged));

		#endregion //DependencyProperties

		#region Event Handling

		/// <summary>
		/// Runs on every change of the property, including a change to null.
		/// </summary>
		private static void onResultCellUIControlTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var dt = (DataTemplate) e.NewValue;
			var rowGroup = (ResultsRowGroup) d;
			rowGroup.SetCellControlTemplate(dt);
		}
		#endregion //Event Handling
		#region Control Templating

		public DataTemplate ResultCellUIControlTemplate
		{
			get { return (DataTemplate) GetValue(ResultCellUIControlTemplateProperty); }
			set { SetValue(ResultCellUIControlTemplateProperty, value); }
		}

		/// <summary>
		/// Holds the template last passed to SetCellControlTemplate, which may differ from the
		/// property's value.
		/// </summary>
		private DataTemplate resultCellControls;

		public void SetCellControlTemplate(DataTemplate template)
		{
			resultCellControls = template;
			SetControlstoCell();
		}

		private void SetControlstoCell()
		{
			// A null template returns early, so paragraphs added for an earlier template stay in
			// the cells.
			if (resultCellControls == null) return;

			// Only cells already in Rows get controls. Each call replaces the paragraph an earlier
			// call added, marked by its Tag, and leaves the cell's other blocks.
			foreach (var row in Rows)
				foreach (var cell in row.Cells)
				{
					if (!(cell is ResultCell)) continue;
					// ToList copies the matches first, so removing them does not change
					// cell.Blocks while it is being enumerated.
					foreach (var old in cell.Blocks.Where(o => o.Tag == this).ToList()) cell.Blocks.Remove(old);
					var p = new Paragraph { Tag = this };

					// LoadContent builds a new element tree on each call, so every cell gets its
					// own instance. A template whose root is not a UIElement makes the cast throw.
					p.Inlines.Add((UIElement) resultCellControls.LoadContent());
					cell.Blocks.Add(p);
				}
		}

		#endregion //Control Templating


	}
}
