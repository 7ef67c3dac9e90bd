/*
 * Builds a FlowDocument from a DetailedResult each time the DataContext changes: the document is
 * cleared, then each non-empty additional-result dictionary gets a titled table in a fixed order,
 * followed by a title and graph view per graph. Shallower dictionaries are wrapped into a
 * three-level shape so that one routine lays out their tables, while four-level data has its own
 * routine with a two-row header. Static font sizes and brushes, set by the static constructor,
 * style every cell and row, and a static flag alternates value-row backgrounds and is reset by
 * CreateTable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using DataAccess.Entities;
using MethodicDescriptionLib;
using Rotor.Process.Analysis.ViewModel;
using Rotor.Properties;

namespace Rotor.Process.Analysis.View
{
	/// <summary>
	/// Interaction logic for viewDetailedResults.xaml
	/// </summary>
	public partial class viewDetailedResults : UserControl
	{
		/// <summary>
		/// Shared by all instances and read each time a row or cell is created, so a change affects
		/// only documents built afterwards.
		/// </summary>
		public static double CellFontSize { get; set; }
		public static double TitleFontSize { get; set; }
		public static Brush AlterRowBackground { get; set; }

		public static Brush HeaderCellBackground { get; set; }
		public static Brush HeaderCellForeground { get; set; }

		/// <summary>
		/// When true, group title rows take the group brushes with a plain cell; when false they
		/// are ordinary value rows whose title cell uses header styling.
		/// </summary>
		public static bool UseHeaderGroupStyle { get; set; }
		public static Brush HeaderGroupCellBackground { get; set; }
		public static Brush HeaderGroupCellForeground { get; set; }

		private static void InitDefaultSettings()
		{
			CellFontSize = 14.0;
			TitleFontSize = 14.0;
			AlterRowBackground = Brushes.LightGray;
			HeaderCellBackground = Brushes.Gray;
			HeaderCellForeground = Brushes.White;

			UseHeaderGroupStyle = false;
			HeaderGroupCellBackground = Brushes.DarkGray;
			HeaderGroupCellForeground = Brushes.White;
		}

		static viewDetailedResults()
		{
			InitDefaultSettings();
		}

		public viewDetailedResults()
		{
			InitializeComponent();

			// DataContext changes are watched through the view's own event, which holds no
			// reference to it from outside, so the document is rebuilt for every new result.
			DataContextChanged += OnDataContextChanged;
		}

		/// <summary>
		/// Clearing comes first, so a null or non-DetailedResult context leaves an empty document;
		/// the order of the checks below sets the order of the sections.
		/// </summary>
		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			flowDocument.Blocks.Clear();
			DetailedResult detailedResult = DataContext as DetailedResult;
			if (detailedResult != null)
			{
				if (detailedResult.SampleMixChannelAdditionalResults.Count != 0)
				{
					// Only the four-level overload takes one argument, and it supplies its own
					// title.
					CreateAdditionalResultsTable(detailedResult.SampleMixChannelAdditionalResults);
				}
				if (detailedResult.SampleMixAdditionalResults.Count != 0)
				{
					CreateAdditionalResultsTable(detailedResult.SampleMixAdditionalResults, Properties.Resources.AdditionalResultsForSamplesMixesText);
				}
				if (detailedResult.SampleChannelAdditionalResults.Count != 0)
				{
					CreateAdditionalResultsTable(detailedResult.SampleChannelAdditionalResults, Properties.Resources.AdditionalResultsForSamplesChannelsText);
				}
				if (detailedResult.SampleAdditionalResults.Count != 0)
				{
					CreateAdditionalResultsTable(detailedResult.SampleAdditionalResults, Properties.Resources.AdditionalResultsForSamplesText);
				}
				if (detailedResult.ChannelMixAdditionalResults.Count != 0)
				{
					CreateAdditionalResultsTable(detailedResult.ChannelMixAdditionalResults, Properties.Resources.AdditionalResultsForMixesChannelsText);
				}
				if (detailedResult.MixAdditionalResults.Count != 0)
				{
					CreateAdditionalResultsTable(detailedResult.MixAdditionalResults, Properties.Resources.AdditionalResultsForMixesText);
				}
				if (detailedResult.ChannelAdditionalResults.Count != 0)
				{
					CreateAdditionalResultsTable(detailedResult.ChannelAdditionalResults, Properties.Resources.AdditionalResultsForChannelsText);
				}
				if (detailedResult.AdditionalResults.Count != 0)
				{
					CreateAdditionalResultsTable(detailedResult.AdditionalResults, Properties.Resources.AdditionalResultsText);
				}
				if (detailedResult.Graphs.Count != 0)
				{
					CreateGraphs(detailedResult.Graphs);
				}
			}
		}

		/// <summary>
		/// Each graph adds a bold title ending in a colon, then its viewGraphResults control
		/// wrapped in a BlockUIContainer.
		/// </summary>
		private void CreateGraphs(Dictionary<string, Dictionary<GraphComponentDescription, object>> graphs)
		{
			foreach (var graph in graphs)
			{
				flowDocument.Blocks.Add(CreateTitleParagraph(graph.Key + @":"));
				flowDocument.Blocks.Add(new BlockUIContainer(new viewGraphResults(graph.Value)));
			}
		}

		#region Создание таблиц для дополнительных результатов

		/// <summary>
		/// Wraps a flat name-to-value map as one group with an empty key, so no group title row is
		/// drawn, and a single column titled Resources.Value; {"Mean":"1.2"} becomes a table with
		/// one "Value" column and one "Mean" row.
		/// </summary>
		private void CreateAdditionalResultsTable(Dictionary<string, string> dataResults, string title)
		{
			var res = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>
				{
					{
						string.Empty, new Dictionary<string, Dictionary<string, string>>
							{
								{
									Properties.Resources.Value,
									dataResults
								}
							}
					}
				};
			CreateAdditionalResultsTable(res, title);
		}

		/// <summary>
		/// Each outer key becomes a group that has a single Value column holding its map.
		/// </summary>
		private void CreateAdditionalResultsTable(Dictionary<string, Dictionary<string, string>> dataResults, string title)
		{
			var res = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
			foreach (var pair in dataResults)
			{
				res.Add(pair.Key, new Dictionary<string, Dictionary<string, string>>
					{
						{Properties.Resources.Value, pair.Value}
					});
			}
			CreateAdditionalResultsTable(res, title);
		}

		/// <summary>
		/// Outer keys become group title rows, middle keys become columns, inner keys become row
		/// labels in column 0, and inner values fill the cells. Columns are created when a middle
		/// key is first seen, and labels are matched only within a group, so the same label under
		/// two groups gives two rows. Every row's first cell is built by CreateCell or
		/// CreateHeaderCell, which GetColumnWidth relies on.
		/// </summary>
		private void CreateAdditionalResultsTable(Dictionary<string, Dictionary<string, Dictionary<string, string>>> dataResults, string title)
		{
			flowDocument.Blocks.Add(CreateTitleParagraph(title));
			var table = CreateTable();
			// header
			var headerGroup = new TableRowGroup();
			var header = CreateHeaderRow();
			var parameterHeader = CreateHeaderCell(string.Empty);
			header.Cells.Add(parameterHeader);
			headerGroup.Rows.Add(header);

			table.RowGroups.Add(headerGroup);
			// content
			var tableRowGroup = new TableRowGroup();
			var functions = new List<string>();
			foreach (var pair in dataResults)
			{
				var dict = new Dictionary<string, TableRow>();
				if (!string.IsNullOrEmpty(pair.Key))
				{
					var controlHeader = UseHeaderGroupStyle ? CreateGroupHeaderRow() : CreateValueRow();
					tableRowGroup.Rows.Add(controlHeader);
					var headerCell = UseHeaderGroupStyle ? CreateCell(pair.Key) : CreateHeaderCell(pair.Key);
					headerCell.Blocks.FirstBlock.TextAlignment = TextAlignment.Left;
					headerCell.Blocks.FirstBlock.Margin = new Thickness(5.0, 2.0, 2.0, 2.0);
					controlHeader.Cells.Add(headerCell);
					// Pads the title row to the current header width, less the header's empty
					// first cell, which the title cell takes the place of.
					for (int i = 0; i < header.Cells.Count - 1; i++)
					{
						controlHeader.Cells.Add(CreateCell(string.Empty));
					}
				}

				foreach (var subPair in pair.Value)
				{
					if (!functions.Contains(subPair.Key))
					{
						var functionHeader = CreateHeaderCell(subPair.Key);
						header.Cells.Add(functionHeader);
						functions.Add(subPair.Key);
						// A new column appends one empty cell to every row made so far, title rows
						// included, so that all rows stay as wide as the header.
						foreach (TableRow row in tableRowGroup.Rows)
						{
							row.Cells.Add(new TableCell());
						}
					}
					// Adds one to skip the label column; with functions ["A","B"], key "B" maps to
					// cell index 2.
					var index = functions.IndexOf(subPair.Key) + 1;
					foreach (var triple in subPair.Value)
					{
						TableRow value;
						if (!dict.TryGetValue(triple.Key, out value))
						{
							value = CreateValueRow();
							var parameterColumnHeader = CreateHeaderCell(triple.Key);
							parameterColumnHeader.Blocks.FirstBlock.TextAlignment = TextAlignment.Right;
							parameterColumnHeader.Blocks.FirstBlock.Margin = new Thickness(30.0, 0.0, 5.0, 0.0);
							value.Cells.Add(parameterColumnHeader);
							tableRowGroup.Rows.Add(value);
							// A new label row starts with one empty cell per existing column, so
							// the indexed assignment below always has a slot to replace.
							for (int i = 0; i < header.Cells.Count - 1; i++)
							{
								value.Cells.Add(new TableCell());
							}
							dict.Add(triple.Key, value);
						}
						value.Cells[index] = CreateCell(triple.Value);
					}
				}
			}
			// Only the label column gets a fixed pixel width, measured from its text; the other
			// columns keep the table's defaults.
			var width = GetColumnWidth(tableRowGroup, 0);
			table.Columns.Add(new TableColumn { Width = new GridLength(width, GridUnitType.Pixel) });
			table.RowGroups.Add(tableRowGroup);
			flowDocument.Blocks.Add(table);
		}

		/// <summary>
		/// Lays out four-level data: sample groups as title rows, functions in the first header
		/// row, sub-columns in the second, row labels in column 0 and values in the cells. The
		/// empty top-left header spans both header rows, so the second header row has no label cell
		/// and its cell count equals the number of value columns.
		/// </summary>
		private void CreateAdditionalResultsTable(Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string>>>> sampleResults)
		{
			flowDocument.Blocks.Add(CreateTitleParagraph(Properties.Resources.AdditionalResultsForSamplesMixesChannelsText));
			var table = CreateTable();
			var headerGroup = new TableRowGroup();
			var header1 = CreateHeaderRow();
			var header2 = CreateHeaderRow();
			var parameterHeader = CreateHeaderCell(string.Empty);
			parameterHeader.RowSpan = 2;
			header1.Cells.Add(parameterHeader);
			headerGroup.Rows.Add(header1);
			headerGroup.Rows.Add(header2);
			table.RowGroups.Add(headerGroup);

			var tableRowGroup = new TableRowGroup();
			var functions = new Dictionary<string, KeyValuePair<TableCell, Dictionary<string, TableCell>>>();
			foreach (var pair in sampleResults)
			{
				var dict = new Dictionary<string, TableRow>();
				var controlHeader = UseHeaderGroupStyle ? CreateGroupHeaderRow() : CreateValueRow();
				tableRowGroup.Rows.Add(controlHeader);
				var headerCell = UseHeaderGroupStyle ? CreateCell(pair.Key) : CreateHeaderCell(pair.Key);
				headerCell.Blocks.FirstBlock.TextAlignment = TextAlignment.Left;
				headerCell.Blocks.FirstBlock.Margin = new Thickness(5.0, 2.0, 2.0, 2.0);
				controlHeader.Cells.Add(headerCell);
				// One empty cell per sub-column already present, matching header2's width.
				for (int i = 0; i < header2.Cells.Count; i++)
				{
					controlHeader.Cells.Add(new TableCell());
				}

				foreach (var subPair in pair.Value)
				{
					KeyValuePair<TableCell, Dictionary<string, TableCell>> function;
					// KeyValuePair is a struct, but both its parts are references, so the
					// ColumnSpan and sub-column dictionary changed through this copy are the ones
					// held in functions.
					if (!functions.TryGetValue(subPair.Key, out function))
					{
						var functionHeader = CreateHeaderCell(subPair.Key);
						header1.Cells.Add(functionHeader);
						function = new KeyValuePair<TableCell, Dictionary<string, TableCell>>(functionHeader, new Dictionary<string, TableCell>());
						functions.Add(subPair.Key, function);
					}
					foreach (var thirdPair in subPair.Value)
					{
						if (!function.Value.ContainsKey(thirdPair.Key))
						{
							var functionHeader2 = CreateHeaderCell(thirdPair.Key);
							var count = header2.Cells.Count;
							// A function's first sub-column is appended at the end; later ones go
							// right after the sub-column header enumerated last for it, and the
							// function header widens by one. With F over ["x","y"], new "z" lands
							// at header2 index 2 and F's span becomes 2.
							if (function.Value.Count == 0)
							{
								header2.Cells.Add(functionHeader2);
							}
							else
							{
								function.Key.ColumnSpan++;
								var lastSubColumnHeader = function.Value.Last().Value;
								count = header2.Cells.IndexOf(lastSubColumnHeader) + 1;
								header2.Cells.Insert(count, functionHeader2);
							}
							function.Value.Add(thirdPair.Key, functionHeader2);
							// Offset by one for the label column, so every existing row gets its
							// empty cell right under the new sub-column header.
							for (int i = 0; i < tableRowGroup.Rows.Count; i++)
							{
								tableRowGroup.Rows[i].Cells.Insert(count + 1, new TableCell());
							}
						}
						// Looked up after any insertion, so the index reflects columns shifted by
						// new sub-columns.
						var index = header2.Cells.IndexOf(function.Value[thirdPair.Key]) + 1;
						foreach (var pathPair in thirdPair.Value)
						{
							TableRow value;
							if (!dict.TryGetValue(pathPair.Key, out value))
							{
								value = CreateValueRow();
								var parameterColumnHeader = CreateHeaderCell(pathPair.Key);
								parameterColumnHeader.Blocks.FirstBlock.TextAlignment = TextAlignment.Right;
								parameterColumnHeader.Blocks.FirstBlock.Margin = new Thickness(30.0, 0.0, 5.0, 0.0);
								value.Cells.Add(parameterColumnHeader);
								tableRowGroup.Rows.Add(value);
								// A new label row gets one empty cell per current sub-column
								// before its value is placed.
								for (int i = 0; i < header2.Cells.Count; i++)
								{
									value.Cells.Add(new TableCell());
								}
								dict.Add(pathPair.Key, value);
							}
							value.Cells[index] = CreateCell(pathPair.Value);
						}
					}
				}
			}
			var width = GetColumnWidth(tableRowGroup, 0);
			table.Columns.Add(new TableColumn { Width = new GridLength(width, GridUnitType.Pixel) });
			table.RowGroups.Add(tableRowGroup);
			flowDocument.Blocks.Add(table);
		}

		#endregion

		#region Создание вспомогательных элементов

		/// <summary>
		/// Every cell and title holds exactly one Paragraph containing one Run, the shape
		/// GetColumnWidth reads back.
		/// </summary>
		private static Paragraph CreateParagraph(string text)
		{
			return new Paragraph(new Run { Text = text })
				{
					FontSize = CellFontSize,
					TextAlignment = TextAlignment.Center
				};
		}

		private static Paragraph CreateTitleParagraph(string text)
		{
			Paragraph paragraph = CreateParagraph(text);
			paragraph.FontWeight = FontWeights.Bold;
			paragraph.FontSize = TitleFontSize;
			return paragraph;
		}

		private static TableCell CreateCell(string text)
		{
			return new TableCell(CreateParagraph(text));
		}

		private static TableCell CreateBoldTextCell(string text)
		{
			var cell = CreateCell(text);
			cell.FontWeight = FontWeights.Bold;
			return cell;
		}

		private static TableCell CreateHeaderCell(string text)
		{
			var cell = CreateBoldTextCell(text);
			cell.Background = HeaderCellBackground;
			cell.Foreground = HeaderCellForeground;
			return cell;
		}

		private static TableRow CreateHeaderRow()
		{
			return new TableRow { Background = HeaderCellBackground, Foreground = HeaderCellForeground };
		}

		private static TableRow CreateGroupHeaderRow()
		{
			return new TableRow { Background = HeaderGroupCellBackground, Foreground = HeaderGroupCellForeground, FontWeight = FontWeights.Bold, FontSize = CellFontSize };
		}

		/// <summary>
		/// Static, so it is shared across instances; each value row flips it, and group title rows
		/// do too when UseHeaderGroupStyle is false.
		/// </summary>
		private static bool isAlterRow;

		/// <summary>
		/// After CreateTable the first value row is plain, the second gets AlterRowBackground, the
		/// third is plain again.
		/// </summary>
		private static TableRow CreateValueRow()
		{
			var row = new TableRow();
			if (isAlterRow)
			{
				row.Background = AlterRowBackground;
			}
			isAlterRow = !isAlterRow;
			return row;
		}

		/// <summary>
		/// Resetting the flag makes every table start with a plain row; cells touch with no spacing
		/// inside a one-pixel border in the header colour.
		/// </summary>
		private static Table CreateTable()
		{
			isAlterRow = false;
			return new Table { CellSpacing = 0.0, BorderThickness = new Thickness(1.0), BorderBrush = HeaderCellBackground };
		}

		/// <summary>
		/// Measures the text of each row's cell at cellIndex with that cell's own font, adds the
		/// block's margins and padding plus 30, and returns the largest result, or 0 when there are
		/// no rows. Text 80 wide in a label cell with margins 30 and 5 and zero padding gives 80 +
		/// 35 + 30 = 145.
		/// </summary>
		private static double GetColumnWidth(TableRowGroup rowGroup, int cellIndex)
		{
			double width = 0;
			foreach (TableRow row in rowGroup.Rows)
			{
				TableCell cell = row.Cells[cellIndex];
				var formattedText = new FormattedText(((Run)((Paragraph)cell.Blocks.FirstBlock).Inlines.FirstInline).Text, System.Threading.Thread.CurrentThread.CurrentUICulture, cell.FlowDirection, new Typeface(cell.FontFamily, cell.FontStyle, cell.FontWeight, cell.FontStretch), cell.FontSize, cell.Foreground);
				double cellWidth = ((((formattedText.Width + cell.Blocks.FirstBlock.Margin.Left) + cell.Blocks.FirstBlock.Margin.Right) + cell.Blocks.FirstBlock.Padding.Left) + cell.Blocks.FirstBlock.Padding.Right) + 30.0;
				if (cellWidth > width)
				{
					width = cellWidth;
				}
			}
			return width;
		}

		#endregion
	}
}
