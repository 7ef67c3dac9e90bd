/*
 * Code-behind for a sample grid control that forwards user actions to its DataContext, which must
 * implement ISampleListViewModel. Routed command handlers call the view model to add, edit and
 * delete samples, order methodics and delete orders, and both deletes wait for a yes/no
 * confirmation. Grid edit events map to SampleEditBegin, SampleEditCommit and SampleEditCancel.
 * Two template dependency properties copy their values into plain properties, the first registered
 * CreatedOn column filter is seeded from the view model's date range, and ColumnWidth follows the
 * samples column on each layout pass.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Rotor.Helpers;
using Rotor.Process.Registration.ViewModel;
using Rotor.Properties;
using ControlLibrary.DataGridExtensions.DataGridFilters;
using System;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridBeginningEditEventArgs = System.Windows.Controls.DataGridBeginningEditEventArgs;
using DataGridCellEditEndingEventArgs = System.Windows.Controls.DataGridCellEditEndingEventArgs;
using DataGridEditAction = System.Windows.Controls.DataGridEditAction;

namespace Rotor.Process.Registration.View
{
    /// <summary>
    /// Логика взаимодействия для SampleList.xaml
    /// </summary>
    public partial class SampleList : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Set after the CreatedOn filter is seeded and never cleared here, so seeding happens at
        /// most once per control instance.
        /// </summary>
        private bool isFilteredValueSet;
        
        public SampleList()
        {
            InitializeComponent();
            
            // Seeding of the CreatedOn filter is on by default; callers can turn it off through
            // this property.
            UseSamplesFilter = true;
        }
        
        private bool useSamplesFilter;
        public bool UseSamplesFilter
        {
            get { return useSamplesFilter; }
            set { useSamplesFilter = value; }
        }

        public ColumnDefinition ColumnSamples
        {
            get
            {
                return colSamples;
            }
        }

        #region templates

        public static readonly DependencyProperty RightHeaderTemplateProperty = DependencyProperty.Register("RightHeaderTemplate",
            typeof(ControlTemplate), typeof(SampleList), new PropertyMetadata(null, RightHeaderTemplateChangedCallback));

        public ControlTemplate RightHeaderTemplate
        {
            get { return (ControlTemplate)this.GetValue(RightHeaderTemplateProperty); }
            set { this.SetValue(RightHeaderTemplateProperty, value); }
        }

        /// <summary>
        /// Runs on each change of RightHeaderTemplate, including a reset to null, and copies the
        /// new value into AdditionalCtrlOnRightSideTemplate, a plain field-backed property.
        /// </summary>
        private static void RightHeaderTemplateChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SampleList sampleList = (SampleList)d;
            sampleList.AdditionalCtrlOnRightSideTemplate = (ControlTemplate)e.NewValue;
        }

        public static readonly DependencyProperty LeftHeaderTemplateProperty = DependencyProperty.Register("LeftHeaderTemplate",
           typeof(ControlTemplate), typeof(SampleList), new PropertyMetadata(null, LeftHeaderTemplateChangedCallback));

        public ControlTemplate LeftHeaderTemplate
        {
            get { return (ControlTemplate)this.GetValue(LeftHeaderTemplateProperty); }
            set { this.SetValue(LeftHeaderTemplateProperty, value); }
        }

        /// <summary>
        /// Makes the same copy as the right-side callback, into AdditionalCtrlOnLeftSideTemplate.
        /// </summary>
        private static void LeftHeaderTemplateChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SampleList sampleList = (SampleList)d;
            sampleList.AdditionalCtrlOnLeftSideTemplate = (ControlTemplate)e.NewValue;
        }

        #endregion /templates

        #region Command

        /// <summary>
        /// Deletion runs only when Shugar.YesNoConfirm returns true for the confirmation resource;
        /// the cast assumes DataContext is an ISampleListViewModel and throws otherwise.
        /// </summary>
        private void DeleteSampleCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (Shugar.YesNoConfirm(Rotor.Properties.Resources.ConfirmDeleteSampleMessage))
            {
                ((ISampleListViewModel)this.DataContext).DeleteSamples();
            }
        }

        private void EditSampleCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ((ISampleListViewModel)this.DataContext).EditSample();
        }

        private void AddSampleCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ((ISampleListViewModel)this.DataContext).AddSample();
        }

        /// <summary>
        /// DataContext is checked for null before the cast, so the command stays disabled until a
        /// view model is attached and then defers to SampleActionCanExecute.
        /// </summary>
        private void DeleteSampleCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.DataContext != null && ((ISampleListViewModel)this.DataContext).SampleActionCanExecute());
        }

        private void OrderMethodics_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ((ISampleListViewModel)this.DataContext).OrderMethodics();
        }

        /// <summary>
        /// Uses the same confirmation gate as sample deletion, with its own message resource.
        /// </summary>
        private void DeleteOrderCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (Shugar.YesNoConfirm(Rotor.Properties.Resources.ConfirmDeleteSampleOrder))
                ((ISampleListViewModel)this.DataContext).DeleteOrder();
        }

        private void DeleteOrderCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.DataContext != null && ((ISampleListViewModel)this.DataContext).OrderActionCanExecute());
        }

        #endregion /Command

        #region Event
        /// <summary>
        /// Scrolls only when neither the grid nor a cell in it has focus. That is the case when
        /// the selection was changed from elsewhere, not by clicking in the grid.
        /// </summary>
        private void SortableDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid sortableDataGrid = (DataGrid)sender;
            if (!sortableDataGrid.IsKeyboardFocusWithin)
            {
                if (e.AddedItems.Count > 0)
                {
                    // UpdateLayout forces the pending layout pass to finish before ScrollIntoView,
                    // and only the first added item is scrolled to.
                    sortableDataGrid.UpdateLayout();
                    sortableDataGrid.ScrollIntoView(e.AddedItems[0]);
                }
            }
        }
      
        #endregion /Event

        #region Properties
        /// <summary>
        /// Write-only property that sets the visibility directly on PatientColumn.
        /// </summary>
        public Visibility PatientColumnVisibility
        {
            set
            {
                PatientColumn.Visibility = value;
            }
        }

        /// <summary>
        /// These Visibility fields start at Visible, the default value of the enum, until a caller
        /// sets them.
        /// </summary>
        private Visibility searchSampleCtrlVisibility;

        public Visibility SearchSampleCtrlVisibility
        {
            get { return searchSampleCtrlVisibility; }
            set { searchSampleCtrlVisibility = value; }
        }

        private Visibility addSampleBtnVisibility;

        public Visibility AddSampleBtnVisibility
        {
            get { return addSampleBtnVisibility; }
            set { addSampleBtnVisibility = value; }
        }

        private Visibility sampleByMethodicBtnVisibility;

        public Visibility SampleByMethodicBtnVisibility
        {
            get { return sampleByMethodicBtnVisibility; }
            set { sampleByMethodicBtnVisibility = value; }
        }

        private ControlTemplate additionalCtrlOnLeftSideTemplate;

        public ControlTemplate AdditionalCtrlOnLeftSideTemplate
        {
            get { return additionalCtrlOnLeftSideTemplate; }
            set { additionalCtrlOnLeftSideTemplate = value; }
        }

        private ControlTemplate additionalCtrlOnRightSideTemplate;

        public ControlTemplate AdditionalCtrlOnRightSideTemplate
        {
            get { return additionalCtrlOnRightSideTemplate; }
            set { additionalCtrlOnRightSideTemplate = value; }
        }

        #endregion /Properties

        /// <summary>
        /// Runs for each filter the grid registers. Only a CreatedOn column, matched
        /// case-insensitively, is seeded, and only while UseSamplesFilter is true and no seed has
        /// happened yet. The range comes from the view model's SamplesShowFromDate and
        /// SamplesShowToDate.
        /// </summary>
        private void dgSamples_FilterRegistered(DataGridColumnFilter columnFilter)
        {
            if (UseSamplesFilter)
            {
                // Инициализируем фильтр на скрытке
                if (columnFilter.PropertyName.Equals(@"CreatedOn", StringComparison.InvariantCultureIgnoreCase) && !isFilteredValueSet)
                {
                    columnFilter.Value = new DateTimeFilter.DateTimeFilterValue()
                    {
                        MinValue = ((ISampleListViewModel)(this.DataContext)).SamplesShowFromDate,
                        MaxValue = ((ISampleListViewModel)(this.DataContext)).SamplesShowToDate
                    };
                    isFilteredValueSet = true;
                }
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("ColumnWidth Category")]
        [Description("ColumnWidth")]
        public double ColumnWidth
        {
            get
            {
                return (double)GetValue(ColumnWidthProperty);
            }
            set
            {
                SetValue(ColumnWidthProperty, value);
            }
        }

        /// <summary>
        /// Registered without metadata, so ColumnWidth is 0.0 until the first layout pass sets it.
        /// </summary>
        public static DependencyProperty ColumnWidthProperty =
                DependencyProperty.Register("ColumnWidth", typeof(double), typeof(SampleList));
        /// <summary>
        /// Each layout pass sets ColumnWidth to the samples column width less 20: 300 gives 280,
        /// and a column narrower than 20 gives a negative value. OnPropertyChanged is then called
        /// directly with the old value given as 0, on every pass, whether or not the width changed.
        /// </summary>
        private void GroupBox_LayoutUpdated(object sender, EventArgs e)
        {
            ColumnWidth = colSamples.ActualWidth - 20;
            OnPropertyChanged(new DependencyPropertyChangedEventArgs(ColumnWidthProperty, 0, ColumnWidth));
        }

        /// <summary>
        /// Tells the view model that an edit started; the matching commit or cancel arrives through
        /// CellEditEnding below.
        /// </summary>
        private void dgSamples_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            ((ISampleListViewModel)(this.DataContext)).SampleEditBegin();
        }

        /// <summary>
        /// CellEditEnding is raised per cell, so each ended cell edit reaches the view model as
        /// either a commit or a cancel.
        /// </summary>
        private void dgSamples_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            switch (e.EditAction)
            {
                case DataGridEditAction.Commit:
                    ((ISampleListViewModel)(this.DataContext)).SampleEditCommit();
                    break;
                case DataGridEditAction.Cancel:
                    ((ISampleListViewModel)(this.DataContext)).SampleEditCancel();
                    break;
            }
        }

        /// <summary>
        /// Adding is enabled only when a view model is attached and its CanDoAnything returns true.
        /// </summary>
        private void AddSampleCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.DataContext != null && ((ISampleListViewModel)this.DataContext).CanDoAnything());
        }
    }
}
