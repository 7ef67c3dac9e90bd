using System;
using System.Windows;
using System.Windows.Controls;

namespace Rotor.CommonControls
{
    /// <summary>
    /// Entry of a sample number in three parts: prefix, number (Id) and suffix.
    /// </summary>
    public partial class SampleIdControl : UserControl
    {
        /// <summary>
        /// The prefix and suffix a new sample starts with: the last ones the user typed into any
        /// sample number field.
        /// </summary>
        public static string GlobalPrefix { get; set; }

        public static string GlobalSuffix { get; set; }

        /// <summary>
        /// Raised when the prefix, the number or the suffix changes.
        /// </summary>
        public event EventHandler SampleIdChanged;

        public SampleIdControl()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty PrefixProperty =
            DependencyProperty.Register("Prefix", typeof(string), typeof(SampleIdControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPartChanged));

        public string Prefix
        {
            get { return (string)GetValue(PrefixProperty); }
            set { SetValue(PrefixProperty, value); }
        }

        public static readonly DependencyProperty IdProperty =
            DependencyProperty.Register("Id", typeof(string), typeof(SampleIdControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPartChanged));

        public string Id
        {
            get { return (string)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public static readonly DependencyProperty SuffixProperty =
            DependencyProperty.Register("Suffix", typeof(string), typeof(SampleIdControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPartChanged));

        public string Suffix
        {
            get { return (string)GetValue(SuffixProperty); }
            set { SetValue(SuffixProperty, value); }
        }

        public static readonly DependencyProperty IsPrefixEnabledProperty =
            DependencyProperty.Register("IsPrefixEnabled", typeof(bool), typeof(SampleIdControl), new PropertyMetadata(true));

        /// <summary>
        /// False when the prefix is not typed by the user (it stays as given).
        /// </summary>
        public bool IsPrefixEnabled
        {
            get { return (bool)GetValue(IsPrefixEnabledProperty); }
            set { SetValue(IsPrefixEnabledProperty, value); }
        }

        /// <summary>
        /// A prefix or suffix typed by the user (its field has the keyboard focus) becomes the global one.
        /// </summary>
        private static void OnPartChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (SampleIdControl)d;
            if (e.Property == PrefixProperty && control.tbPrefix.IsKeyboardFocused)
                GlobalPrefix = (string)e.NewValue;
            if (e.Property == SuffixProperty && control.tbSuffix.IsKeyboardFocused)
                GlobalSuffix = (string)e.NewValue;

            if (control.SampleIdChanged != null)
                control.SampleIdChanged(control, EventArgs.Empty);
        }

        /// <summary>
        /// Puts the keyboard focus into the number field with its text selected, ready for a new number.
        /// </summary>
        public void SetFocusToIdField()
        {
            tbId.Focus();
            tbId.SelectAll();
        }
    }
}
