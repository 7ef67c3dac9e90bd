using System;
using System.Windows;
using System.Windows.Controls;

namespace Rotor.CommonControls
{
    /// <summary>
    /// A grid on an ISimpleGridViewModel: one column per plain property of the items, the selected
    /// item bound both ways, every committed row edit reported through SelectedItemEdited, and the
    /// model's messages shown in a message box.
    /// </summary>
    public partial class viewSimpleGrid : UserControl
    {
        public viewSimpleGrid()
        {
            InitializeComponent();
            DataContextChanged += viewSimpleGrid_DataContextChanged;
        }

        private void viewSimpleGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldModel = e.OldValue as ISimpleGridViewModel;
            if (oldModel != null)
                oldModel.ShowMessage -= ShowMessage;
            var newModel = e.NewValue as ISimpleGridViewModel;
            if (newModel != null)
                newModel.ShowMessage += ShowMessage;
        }

        private void ShowMessage(string message)
        {
            MessageBox.Show(message, Rotor.Properties.Resources.InformationWord, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Only values a cell can show and edit get a column: text, numbers, dates, flags and enums.
        /// Links to other records and child lists are left out.
        /// </summary>
        private void dgItems_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            Type type = Nullable.GetUnderlyingType(e.PropertyType) ?? e.PropertyType;
            e.Cancel = !(type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime));
        }

        /// <summary>
        /// The edited row becomes the selected item. The model hears of the edit once the grid has
        /// finished committing the row, so it may then change the list.
        /// </summary>
        private void dgItems_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            var model = DataContext as ISimpleGridViewModel;
            if (model == null || e.EditAction != DataGridEditAction.Commit)
                return;
            model.SelectedItem = e.Row.Item;
            Dispatcher.BeginInvoke(new Action(model.SelectedItemEdited));
        }
    }
}
