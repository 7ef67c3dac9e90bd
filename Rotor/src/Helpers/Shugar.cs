using System.Windows;

namespace Rotor.Helpers
{
    /// <summary>
    /// Small shortcuts for the views.
    /// </summary>
    public static class Shugar
    {
        /// <summary>
        /// Asks the user the given question with Yes and No buttons; true only for Yes.
        /// </summary>
        public static bool YesNoConfirm(string message)
        {
            return MessageBox.Show(message, Rotor.Properties.Resources.WelcomeText, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }
    }
}
