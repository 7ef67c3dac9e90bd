using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Rotor.Process.Analysis.ViewModel;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// Registration of a reagent serie (vmRegisterSerie). The view model hands the serie card's
    /// parameter and barcode rows as lists of TableRow, which are put into the card's tables here
    /// whenever the view model announces them.
    /// </summary>
    public partial class viewRegisterSerie : UserControl
    {
        public viewRegisterSerie()
        {
            InitializeComponent();
            DataContextChanged += viewRegisterSerie_DataContextChanged;
        }

        private vmRegisterSerie Model
        {
            get { return DataContext as vmRegisterSerie; }
        }

        private void viewRegisterSerie_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is INotifyPropertyChanged)
                ((INotifyPropertyChanged)e.OldValue).PropertyChanged -= Model_PropertyChanged;
            if (e.NewValue is INotifyPropertyChanged)
                ((INotifyPropertyChanged)e.NewValue).PropertyChanged += Model_PropertyChanged;
            FillParameters();
            FillBarcodes();
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ParameterRows")
                FillParameters();
            else if (e.PropertyName == "BarcodesRows")
                FillBarcodes();
        }

        private void FillParameters()
        {
            Fill(rgParameters, Model == null ? null : Model.ParameterRows);
        }

        private void FillBarcodes()
        {
            Fill(rgBarcodes, Model == null ? null : Model.BarcodesRows);
        }

        private static void Fill(TableRowGroup group, IEnumerable<TableRow> rows)
        {
            group.Rows.Clear();
            if (rows == null)
                return;
            foreach (var row in rows)
                group.Rows.Add(row);
        }

        /// <summary>
        /// A value typed in the list shows on the card once the edit is committed.
        /// </summary>
        private void dgValues_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(FillParameters), DispatcherPriority.Background);
        }

        private void EditValues_Click(object sender, RoutedEventArgs e)
        {
            Model.EditValues();
        }

        private void EnterBarcodes_Click(object sender, RoutedEventArgs e)
        {
            Model.EnterBarcodes();
        }
    }
}
