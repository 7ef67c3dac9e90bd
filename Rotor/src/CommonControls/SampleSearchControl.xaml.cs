using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataAccess.Entities;

namespace Rotor.CommonControls
{
    /// <summary>
    /// The user types a sample number and presses Enter: the sample with that prefix, number and
    /// suffix that SearchExpression accepts is handed out through FindedSample, or, when there is
    /// none, a new unsaved sample with that number. Every change of the typed number is also passed
    /// to SampleIdChangedCommand as a SampleId; Down and Up raise DownKeyAction and UpKeyAction.
    /// </summary>
    public partial class SampleSearchControl : UserControl
    {
        public SampleSearchControl()
        {
            InitializeComponent();
            sic.SampleIdChanged += sic_SampleIdChanged;
        }

        #region Properties

        public static readonly DependencyProperty SearchExpressionProperty =
            DependencyProperty.Register("SearchExpression", typeof(Func<Sample, bool>), typeof(SampleSearchControl), new PropertyMetadata(null));

        /// <summary>
        /// Which stored samples count as found (e.g. those created in the shown period); all when null.
        /// </summary>
        public Func<Sample, bool> SearchExpression
        {
            get { return (Func<Sample, bool>)GetValue(SearchExpressionProperty); }
            set { SetValue(SearchExpressionProperty, value); }
        }

        public static readonly DependencyProperty FindedSampleProperty =
            DependencyProperty.Register("FindedSample", typeof(Sample), typeof(SampleSearchControl), new PropertyMetadata(null));

        /// <summary>
        /// The sample found or created by the last search. It goes back to null right after it is
        /// handed out, so the same sample can be handed out again. Bound with Mode=OneWayToSource to
        /// the receiving view model property.
        /// </summary>
        public Sample FindedSample
        {
            get { return (Sample)GetValue(FindedSampleProperty); }
            set { SetValue(FindedSampleProperty, value); }
        }

        public static readonly DependencyProperty SampleIdChangedCommandProperty =
            DependencyProperty.Register("SampleIdChangedCommand", typeof(ICommand), typeof(SampleSearchControl), new PropertyMetadata(null));

        /// <summary>
        /// Executed with the typed SampleId each time the prefix, number or suffix changes.
        /// </summary>
        public ICommand SampleIdChangedCommand
        {
            get { return (ICommand)GetValue(SampleIdChangedCommandProperty); }
            set { SetValue(SampleIdChangedCommandProperty, value); }
        }

        #endregion

        #region Events

        public static readonly RoutedEvent DownKeyActionEvent =
            EventManager.RegisterRoutedEvent("DownKeyAction", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SampleSearchControl));

        /// <summary>
        /// The Down key was pressed in the control; it bubbles, so a parent can move the focus on.
        /// </summary>
        public event RoutedEventHandler DownKeyAction
        {
            add { AddHandler(DownKeyActionEvent, value); }
            remove { RemoveHandler(DownKeyActionEvent, value); }
        }

        public static readonly RoutedEvent UpKeyActionEvent =
            EventManager.RegisterRoutedEvent("UpKeyAction", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SampleSearchControl));

        /// <summary>
        /// The Up key was pressed in the control.
        /// </summary>
        public event RoutedEventHandler UpKeyAction
        {
            add { AddHandler(UpKeyActionEvent, value); }
            remove { RemoveHandler(UpKeyActionEvent, value); }
        }

        #endregion

        private SampleId TypedSampleId
        {
            get { return new SampleId { Prefix = sic.Prefix, Id = sic.Id, Suffix = sic.Suffix }; }
        }

        private void sic_SampleIdChanged(object sender, EventArgs e)
        {
            var sampleId = TypedSampleId;
            if (SampleIdChangedCommand != null && SampleIdChangedCommand.CanExecute(sampleId))
                SampleIdChangedCommand.Execute(sampleId);
        }

        private void SampleSearchControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    Search();
                    e.Handled = true;
                    break;
                case Key.Down:
                    RaiseEvent(new RoutedEventArgs(DownKeyActionEvent, this));
                    e.Handled = true;
                    break;
                case Key.Up:
                    RaiseEvent(new RoutedEventArgs(UpKeyActionEvent, this));
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Hands out the stored sample with the typed number (the latest created when several are
        /// accepted), or a new unsaved one created now. An empty number searches nothing. Prefix and
        /// suffix compare with an empty part equal to a missing one.
        /// </summary>
        public void Search()
        {
            var sampleId = TypedSampleId;
            if (string.IsNullOrEmpty(sampleId.Id))
                return;

            var number = sampleId.Id;
            IEnumerable<Sample> found = Sample.Find(o => o.Number == number)
                .Where(o => (o.Prefix ?? "") == (sampleId.Prefix ?? "") && (o.Suffix ?? "") == (sampleId.Suffix ?? ""));
            if (SearchExpression != null)
                found = found.Where(SearchExpression);

            FindedSample = found.OrderByDescending(o => o.CreatedOn).FirstOrDefault()
                           ?? new Sample { Prefix = sampleId.Prefix, Number = number, Suffix = sampleId.Suffix, CreatedOn = DateTime.Now };
            FindedSample = null;

            sic.SetFocusToIdField();
        }
    }
}
