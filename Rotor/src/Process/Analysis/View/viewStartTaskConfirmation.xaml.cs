using System.Windows.Controls;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// Предоставляет функции взаимодействия с пользователем для вычислительной задачи.
    /// </summary>
    public partial class viewStartTaskConfirmation : UserControl
    {
        /// <summary>
        /// Создает новый экземпляр класса viewStartTaskConfirmation.
        /// </summary>
        public viewStartTaskConfirmation()
        {
            // The view has no behaviour beyond the prompt and the chSendEmail e-mail checkbox.
            InitializeComponent();
        }
    }
}
