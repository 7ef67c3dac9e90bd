/*
 * Code-behind for the sample registration control. It passes save, cancel and can-save queries to
 * its vmSampleRegistration DataContext. When that view model raises SampleAlreadyExists, it warns
 * the user, outlines the identifier input in red and returns focus to its ID field. The event
 * subscription follows every DataContext change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Rotor.Commands;
using Rotor.Process.Registration.ViewModel;
using Rotor.Properties;

namespace Rotor.Process.Registration.View
{
    public partial class viewSampleRegistration : UserControl
    {
        public viewSampleRegistration()
        {
            InitializeComponent();
            // When the prefix is generated automatically by this setting, the prefix input of the
            // sic control is disabled, so the user cannot type one.
            if (Settings.Default.AutoGeneratePrefixForSampleRegistration)
            {
                sic.IsPrefixEnabled = false;
            }
            // The SampleAlreadyExists subscription is made per view model in this handler, because
            // the DataContext may be set or replaced after construction.
            DataContextChanged += viewSampleRegistration_DataContextChanged;

        }

        void viewSampleRegistration_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // DataContext must be a vmSampleRegistration; any other type throws
            // InvalidCastException here. The view stops listening to the one it had before.
            if (e.OldValue != null) ((vmSampleRegistration)e.OldValue).SampleAlreadyExists -= viewSampleRegistration_SampleAlreadyExists;
            if (this.DataContext != null) ((vmSampleRegistration)this.DataContext).SampleAlreadyExists += new System.Action(viewSampleRegistration_SampleAlreadyExists);
        }

        private void viewSampleRegistration_SampleAlreadyExists()
        {
            MessageBox.Show(Rotor.Properties.Resources.SampleAlreadyExistsWarning, Rotor.Properties.Resources.WelcomeText);
            // The red border marks the identifier input as the cause of the warning.
            sicBorder.BorderBrush = Brushes.Red;
            sicBorder.BorderThickness = new Thickness(1, 1, 1, 1);
            sic.SetFocusToIdField();
        }

        public bool EditPatientRow
        {
            set
            {
                // Hides the patient row only when set to false. Setting true does not restore the
                // row's height, and the property has no getter.
                if (!value) PatientRow.Height = new GridLength(0);
            }
        }

        private void ViewSampleRegistration_OnLoaded(object sender, RoutedEventArgs e)
        {
            sic.SetFocusToIdField();
        }

        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // A null DataContext disables Save instead of throwing.
            e.CanExecute = (this.DataContext != null) && ((vmSampleRegistration)this.DataContext).OnSaveSampleCanExecute();
        }

        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Focus moves to the Save button before saving, so an input bound to update on lost
            // focus pushes its value to the view model first.
            btnSave.Focus();
            ((vmSampleRegistration)this.DataContext).OnSaveSampleExecute();
        }

        private void Cancel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmSampleRegistration)this.DataContext).OnCancelSaveSampleExecute();
        }
    }
}
