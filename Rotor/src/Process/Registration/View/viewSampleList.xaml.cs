/*
 * Code-behind for the sample list. It re-raises the inner samples grid's FilterApplied as the
 * parameterless SamplesFilterApplied event. It passes the methodic-filter and print commands to
 * the vmSampleList in DataContext, and Down in the search box moves focus into the grid.
 */
using System;
using System.Windows.Controls;
using ControlLibrary.DataGridExtensions.DataGridFilters;
using Rotor.Process.Registration.ViewModel;

namespace Rotor.Process.Registration.View
{
    /// <summary>
    /// Предоставляет функции взаимодействия с пользователем для списка образцов.
    /// </summary>
    public partial class viewSampleList : UserControl
    {
        /// <summary>
        /// Вызывается при выполнении процедуры фильтра.
        /// </summary>
        public event Action SamplesFilterApplied;

        /// <summary>
        /// Создает новый экземпляр класса viewSampleList.
        /// </summary>
        public viewSampleList()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent, because ctrlSampleList exists only once the
            // markup has been loaded.
            ctrlSampleList.dgSamples.FilterApplied += dgSamples_FilterApplied;
        }

        private void dgSamples_FilterApplied(object sender, EventArgs e)
        {
            // Without subscribers the grid's filter event is simply dropped.
            if (SamplesFilterApplied != null)
            {
                SamplesFilterApplied();
            }
        }

        private void FilterByMethodic_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ((vmSampleList)DataContext).ToggleFilterByMethodic();
        }

        private void PrintSamples_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ((vmSampleList)DataContext).PrintSamples();
        }

        private void SampleSearchControl_OnDownKeyAction(object sender, EventArgs e)
        {
            ctrlSampleList.dgSamples.Focus();
        }

        private void CanAnything_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Both commands stay disabled until a vmSampleList is attached and CanDoAnything
            // allows them.
            e.CanExecute = DataContext != null && ((vmSampleList)DataContext).CanDoAnything();
        }

    }
}
