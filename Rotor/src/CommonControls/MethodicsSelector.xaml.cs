/*
 * Shows a multi-selection list of methodics loaded through a virtualizing collection, plus a text
 * box that adds a methodic by its exact code when Enter is pressed. The bound SelectedMethodics
 * collection is passed to the base control's SelectedItems as the same object. Items the text box
 * adds therefore become part of that selection, and the list is then refreshed so it shows the
 * change.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ControlLibrary.SelectionControls;
using DataAccess.Entities;
using Utilities.DataVirtualization;

namespace Rotor.CommonControls
{
    /// <summary>
    /// Interaction logic for MethodicsSelector.xaml
    /// </summary>
    public partial class MethodicsSelector : MultiSelectionControl
    {
        public MethodicsSelector()
        {
            InitializeComponent();
            // The list is built from the provider, not from SelectedMethodics, so the selection is
            // a separate collection from what is displayed.
            methodics = new VirtualizingCollection<Methodic>(new DataAccess.Providers.MethodicsProvider());
            ItemsSource = methodics;

            Loaded += OnLoaded;
        }

        private VirtualizingCollection<Methodic> methodics;

        #region Selected methodics

        public ObservableCollection<Methodic> SelectedMethodics
        {
            get { return (ObservableCollection<Methodic>)GetValue(SelectedMethodicsProperty); }
            set { SetValue(SelectedMethodicsProperty, value); }
        }
 
        public static readonly DependencyProperty SelectedMethodicsProperty =
            DependencyProperty.Register("SelectedMethodics", typeof(ObservableCollection<Methodic>), typeof(MethodicsSelector),
                               new PropertyMetadata(null, SelectedMethodicsChangedCallback));
 
        private static void SelectedMethodicsChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MethodicsSelector thisControl = (MethodicsSelector) d;
            // The same collection instance goes to SelectedItems, so adds on either side are seen
            // by both; binding null clears SelectedItems to null.
            thisControl.SelectedItems = (ObservableCollection<Methodic>) e.NewValue;
        }

        #endregion Selected methodics

        private bool loaded;

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!loaded)
            {
                loaded = true;
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox) sender;
            // Nothing happens unless Enter is pressed, the text is non-empty and a selection
            // collection is bound.
            if (e.Key == Key.Return && !string.IsNullOrEmpty(tb.Text) && SelectedMethodics != null)
            {
                // The match is by exact equality on Code; if several rows share the code, only the
                // first is taken.
                Methodic m = Methodic.Find(o => o.Code == tb.Text).FirstOrDefault();
                if (m != null)
                {
                    SelectedMethodics.Add(m);
                    methodics.Refresh();
                }
                // The whole text is selected whether or not a match was found, so the next typed
                // code replaces it.
                tb.SelectionStart = 0;
                tb.SelectionLength = tb.Text.Length;
            }
        }

        private bool setFocusToTextBoxOnLoad;

        /// <summary>
        /// It is read only when the text box raises Loaded, so setting it afterwards has no effect
        /// on focus.
        /// </summary>
        public bool SetFocusToTextBoxOnLoad
        {
            get { return setFocusToTextBoxOnLoad; }
            set { setFocusToTextBoxOnLoad = value; }
        }

        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (SetFocusToTextBoxOnLoad)
            {
                ((TextBox)sender).Focus();
            }            
        }
    }
}
