/*
 * Code-behind for task registration. It passes user actions on the place grid, the samples grid
 * and the selection lists to the vmTaskRegistration held in DataContext, so each handler needs
 * DataContext to be that type. Dragged items from the selector named like ddPlace are dropped onto
 * the place row under the mouse. A position's colour flows from cell to view model through a
 * two-way Background binding that each colour cell gets on load. Editing is limited to positions
 * with a task and a sample. Only the last selected place row keeps its details open.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ControlLibrary.ColorControls;
using ControlLibrary.DataGridExtensions;
using ControlLibrary.DataGridExtensions.DataGridFilters;
using Microsoft.Windows.Controls;
using Rotor.Process.Analysis.ViewModel;
using Utilities.Helpers;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// Предоставляет функции взаимодействия с пользователем для вычислительной задачи.
    /// </summary>
    public partial class viewTaskRegistration : UserControl
    {
        /// <summary>
        /// Создает новый экземпляр класса viewTaskRegistration.
        /// </summary>
        public viewTaskRegistration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the view model's SelectedGroup back into the list after any selection change, so
        /// the list shows the group the view model holds rather than one only clicked.
        /// </summary>
        private void CompatibilityGroupSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ListBox)sender).SelectedItem = ((vmTaskRegistration)DataContext).SelectedGroup;
        }

        /// <summary>
        /// Same rule as for groups: the list is kept on the view model's SelectedUnit.
        /// </summary>
        private void UnitSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ListBox)sender).SelectedItem = ((vmTaskRegistration)DataContext).SelectedUnit;
        }

        /// <summary>
        /// Only a serie the user picks is handed to the view model. The list is refilled for each
        /// methodic, which clears the selection; that clearing must not take the serie away from
        /// the newly selected methodic.
        /// </summary>
        private void SerieSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var serie = ((ComboBox)sender).SelectedItem as DataAccess.Entities.ReagentSerie;
            if (serie != null)
            {
                ((vmTaskRegistration)DataContext).SelectedReagentSerie = serie;
            }
        }

        /// <summary>
        /// A biomaterial the user picks for the position's sample is stored at once (through
        /// Position.Biomaterial). The list is refilled when the sample changes, which clears the
        /// selection; that clearing is not handed on.
        /// </summary>
        private void BiomaterialSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = (ComboBox)sender;
            var position = comboBox.DataContext as vmTaskRegistration.Position;
            var biomaterial = comboBox.SelectedItem as DataAccess.Entities.Biomaterial;
            // The comparison skips the assignment when the combo box only reselects the position's
            // current biomaterial, so storing runs only on a real change.
            if (position != null && biomaterial != null && !biomaterial.Equals(position.Biomaterial))
            {
                position.Biomaterial = biomaterial;
            }
        }

        /// <summary>
        /// Drag-over check: only a DragDropDataGridSelectorData that came from the selector named
        /// like ddPlace may be dropped, and anything else shows the no-drop effect.
        /// </summary>
        private void PlaceItemsCheckDropTarget(object sender, DragEventArgs e)
        {
            var dragDataObject =
                (DragDropDataGridSelectorData)e.Data.GetData(typeof(DragDropDataGridSelectorData));

            // GetData returns null when the drag carries no data of that type, which is rejected
            // the same way as data from another selector.
            if (dragDataObject == null || dragDataObject.SelectorName != ddPlace.Name)
            {
                e.Effects = DragDropEffects.None;
            }

            // Marking the event handled keeps the grid's own drag handling from replacing the
            // effect set here.
            e.Handled = true;
        }

        /// <summary>
        /// Finds the place row under the mouse and gives that row's item and the dragged objects to
        /// DoDrop; a drop outside every row (index -1) does nothing.
        /// </summary>
        private void PlaceItemsDrop(object sender, DragEventArgs e)
        {
            var dragDataObject =
                (DragDropDataGridSelectorData)e.Data.GetData(typeof(DragDropDataGridSelectorData));

            int dropIndex = GetDropIndex();
            if (dropIndex != -1)
            {
                ((vmTaskRegistration)DataContext).DoDrop(dgPlace.Items[dropIndex], (List<object>)dragDataObject.DataObjects);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Walks the rows in order and returns the index of the first row whose drawn bounds hold
        /// the mouse, or -1. Rows for which no container is returned are skipped, so only rows on
        /// screen can match. Example: if the mouse is over the third row and rows 0 and 1 do not
        /// contain it, the result is 2.
        /// </summary>
        private int GetDropIndex()
        {
            var index = -1;

            for (var i = 0; i < dgPlace.Items.Count; i++)
            {
                var row = DataGridHelper.GetRow(i, dgPlace);
                if (row == null)
                {
                    continue;
                }

                // The bounds and the mouse point are both taken relative to the row itself, so
                // Contains compares points in the same coordinates.
                var bounds = VisualTreeHelper.GetDescendantBounds(row);
                var p = MouseUtilities.GetMousePosition(row);

                if (!bounds.Contains(p))
                {
                    continue;
                }

                index = i;
                break;
            }

            return index;
        }

        private void RunCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmTaskRegistration)DataContext).RunTask();
        }

        private void dgPlace_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Opens the colour dialog only for a cell in the first displayed column that has a
        /// background and whose row item is a position with a task. The dialog starts from the
        /// cell's current solid colour. A colour accepted there is written to the cell, and
        /// PositionCell_Loaded's binding passes it on to the position.
        /// </summary>
        private static void SelectColorForCell(DataGridCell cell)
        {
            if ((cell != null) && (cell.Background != null) && (cell.Column.DisplayIndex == 0))
            {
                var row = VisualHelper.GetVisualParent<DataGridRow>(cell);
                if ((row != null) && (row.Item != null) &&
                    (((vmTaskRegistration.Position)row.Item).Task != null))
                {
                    var dlg = new ColorPickerDialog { StartingColor = ((SolidColorBrush)cell.Background).Color, AllowToChangeOpacity = false, Topmost = true };
                    var result = dlg.ShowDialog();
                    // ShowDialog returns a nullable bool, and only true counts as acceptance;
                    // false or null leaves the colour as it was.
                    if ((result.GetValueOrDefault()) && (result.HasValue))
                    {
                        cell.Background = new SolidColorBrush(dlg.SelectedColor);
                    }
                }
            }
        }

        /// <summary>
        /// The context menu of the positions offers the colour dialog for the selected position.
        /// </summary>
        private void SelectPositionColorClick(object sender, RoutedEventArgs e)
        {
            SelectColorForCell(DataGridHelper.GetCell(dgPlace, dgPlace.SelectedIndex, 0));
        }

        /// <summary>
        /// The colour cell carries the position's colour both ways, so a colour given to the cell
        /// becomes the position's Background, which Save stores.
        /// </summary>
        private void PositionCell_Loaded(object sender, RoutedEventArgs e)
        {
            var cell = (DataGridCell)sender;
            // The binding is added only while the cell has none, so loading the same cell again
            // keeps its existing binding.
            if (BindingOperations.GetBindingExpression(cell, Control.BackgroundProperty) == null)
            {
                cell.SetBinding(Control.BackgroundProperty, new Binding("Background") { Mode = BindingMode.TwoWay });
            }
        }

        /// <summary>
        /// When the samples grid registers its CreatedOn filter, the filter is seeded with the view
        /// model's SamplesShowFromDate to SamplesShowToDate range, so the first filtering uses that
        /// range.
        /// </summary>
        private void dgSamples_FilterRegistered(DataGridColumnFilter columnFilter)
        {
            if (columnFilter.PropertyName.Equals("CreatedOn", StringComparison.InvariantCultureIgnoreCase))
            {
                columnFilter.Value = new DateTimeFilter.DateTimeFilterValue
                                     {
                                         MinValue = ((vmTaskRegistration)DataContext).SamplesShowFromDate,
                                         MaxValue = ((vmTaskRegistration)DataContext).SamplesShowToDate
                                     };
            }
        }

        /// <summary>
        /// Runs for every edit end on the place grid, whatever the edit action, and hands the
        /// edited row's position to the view model to save.
        /// </summary>
        private void dgPlace_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            ((vmTaskRegistration)DataContext).SaveSampleData((vmTaskRegistration.Position)e.Row.Item);
        }

        private void dgPlace_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Cancels editing unless the position has a task and its DeviceTaskMethodicPosition
            // has a sample id. The || stops at a missing task, so DeviceTaskMethodicPosition is
            // read only when a task exists.
            if ((((vmTaskRegistration.Position)e.Row.Item).Task == null) || (!((vmTaskRegistration.Position)e.Row.Item).DeviceTaskMethodicPosition.IdSample.HasValue))
            {
                e.Cancel = true;
            }
        }

        private void dgPlace_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
        }

        /// <summary>
        /// Down in the sample search moves keyboard focus into the samples grid.
        /// </summary>
        private void FindSampleDownKeyAction(object sender, EventArgs e)
        {
            dgSamples.SetFocusToDataGridCell(1);
        }

        private void CreateSampleDownKeyAction(object sender, EventArgs e)
        {
            // Moves the selection down one row and stops at the last. With an empty grid both
            // sides are -1, so nothing moves.
            if (dgPlace.SelectedIndex < (dgPlace.Items.Count - 1))
            {
                dgPlace.SelectedIndex++;
            }
        }

        private void CreateSampleUpKeyAction(object sender, EventArgs e)
        {
            // Moves up one row and stops at the first; when nothing is selected (-1) nothing
            // happens.
            if (dgPlace.SelectedIndex > 0)
            {
                dgPlace.SelectedIndex--;
            }
        }

        /// <summary>
        /// Вызывается при изменении выбранного SelectedItem
        /// </summary>
        /// <param name="sender">Объект, инициировавший событие</param>
        /// <param name="e">Аргументы события</param>
        private void dgPlace_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource == dgPlace)
            {//Проверим, что событие вызвал грид, а не вложенные в него Cell выбирают элементы
                if (dgPlace.SelectedItems.Count > 0)
                {//Если что-либо выделено
                    // Извлекаем последнее выделенное значение.
                    object selectedRow = dgPlace.SelectedItems[dgPlace.SelectedItems.Count - 1];

                    // Прокручиваем DataGrid к последней выделенной записи.
                    dgPlace.ScrollIntoView(selectedRow);

                    // Отображаем детализацию строки DataGrid 
                    var currRow = DataGridHelper.GetRow(dgPlace, dgPlace.Items.IndexOf(selectedRow));
                    // When no row container is returned for the item, no details are shown for it.
                    if (currRow != null)
                    {
                        currRow.DetailsVisibility = Visibility.Visible;
                    }

                    // Скрываем детализацию для всех остальных строк.
                    foreach (object obj in dgPlace.SelectedItems)
                    {
                        // The ?. on the rows below skips items for which no row container is
                        // returned.
                        if (obj != selectedRow)
                        {
                            DataGridHelper.GetRow(dgPlace, dgPlace.Items.IndexOf(
                                obj))?.DetailsVisibility = Visibility.Collapsed;
                        }
                    }
                }

                if (e.RemovedItems != null)
                {//При снятии выделения убираем детализацию удаленных записей.
                    foreach (object obj in e.RemovedItems)
                    {
                        DataGridHelper.GetRow(dgPlace, dgPlace.Items.IndexOf(
                            obj))?.DetailsVisibility = Visibility.Collapsed;
                    }
                }
            }
        }

        private void RecalculateCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmTaskRegistration)DataContext).RecalculateTask();
        }

        /// <summary>
        /// Gives the picked colour to the colour cell (column 0) of each selected position that has
        /// a task. The cell's two-way binding then carries it to the position's Background. Rows
        /// without a cell are skipped.
        /// </summary>
        void CustomColorPicker_SelectedColorChanged(Color SelectedColor)
        {
            foreach (var item  in dgPlace.SelectedItems)
            {
                if (((vmTaskRegistration.Position)item).Task != null)
                {
                    var cell = DataGridHelper.GetCell(dgPlace, dgPlace.Items.IndexOf(item), 0);
                    if (cell != null)
                    {
                        cell.Background = new SolidColorBrush(SelectedColor);
                    } 
                }
            }
        }

        private void lbUnitSelection_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The ListBoxItem is searched upward from the clicked element, so only a double-click
            // on an actual item (not on empty list space) advances StepIndex by one.
            var listBoxItem = VisualHelper.GetVisualParent<ListBoxItem>((FrameworkElement)e.OriginalSource);
            if (listBoxItem != null)
            {
                ((vmTaskRegistration)DataContext).StepIndex++;
            }
        }

        private void lbMethodicGroup_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Same rule as for units: only a double-click on a list item moves on a step.
            var listBoxItem = VisualHelper.GetVisualParent<ListBoxItem>((FrameworkElement)e.OriginalSource);
            if (listBoxItem != null)
            {
                ((vmTaskRegistration)DataContext).StepIndex++;
            }
        }

        private void RegisterNewSerie_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmTaskRegistration)DataContext).RegisterNewSerie();
        }

        private void RegisterNewSerie_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command stays disabled until a view model is attached and it allows a new serie.
            e.CanExecute = DataContext != null && ((vmTaskRegistration)DataContext).CanRegisterNewSerie();
        }

    }
}
