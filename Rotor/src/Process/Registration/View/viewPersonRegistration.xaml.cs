using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ControlLibrary.DataGridExtensions.DataGridFilters;
using Rotor.Process.Registration.ViewModel;

namespace Rotor.Process.Registration.View
{
    public partial class viewPersonRegistration : UserControl
    {
        public viewPersonRegistration()
        {
            InitializeComponent();
            DataContextChanged += viewPersonRegistration_DataContextChanged;
            ctrlSampleList.dgSamples.FilterApplied += dgSamples_FilterApplied;
        }

        /// <summary>
        /// A change of the registration date filter loads the person's stored samples of that period.
        /// </summary>
        private void dgSamples_FilterApplied(object sender, EventArgs e)
        {
            var filter = ctrlSampleList.dgSamples.Filters.FirstOrDefault(o => o.PropertyName.Equals("CreatedOn", StringComparison.InvariantCultureIgnoreCase));
            if (DataContext != null && filter != null && filter.FilterControl is DateTimeFilter)
                ((vmPersonRegistration)DataContext).RefreshSamples(((DateTimeFilter)filter.FilterControl).ViewModel);
        }

        void viewPersonRegistration_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null)
                ((vmPersonRegistration)e.OldValue).SampleAlreadyExistsAction -= viewPersonRegistration_SampleAlreadyExists;
            if (e.NewValue != null)
                ((vmPersonRegistration)e.NewValue).SampleAlreadyExistsAction += viewPersonRegistration_SampleAlreadyExists;
        }

        /// <summary>
        /// The searched number belongs to a stored sample that is not one of this patient's.
        /// </summary>
        private void viewPersonRegistration_SampleAlreadyExists()
        {
            MessageBox.Show(Rotor.Properties.Resources.SampleAlreadyExistsWarning, Rotor.Properties.Resources.WelcomeText);
        }

        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DataContext != null && ((vmPersonRegistration)DataContext).CanSaveExecute();
        }

        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Taking the focus off the fields first lets their bindings write before the save.
            btnSave.Focus();
            ((vmPersonRegistration)DataContext).Save();
        }

        private void Cancel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmPersonRegistration)DataContext).Cancel();
        }
    }
}
