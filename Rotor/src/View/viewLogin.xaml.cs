using System.Windows;
using System.Windows.Controls;
using Rotor.ViewModel;

namespace Rotor.View
{
    /// <summary>
    /// The login box. A PasswordBox cannot be bound, so its text is handed to vmLogin here.
    /// </summary>
    public partial class viewLogin : UserControl
    {
        public viewLogin()
        {
            InitializeComponent();
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((vmLogin)DataContext).Password = ((PasswordBox)sender).Password;
        }
    }
}
