using System.Windows.Controls;

namespace Rotor.Process.Admin.View
{
    /// <summary>
    /// The users, with the commands of vmUserList to add, edit and delete one.
    /// </summary>
    public partial class viewUserList : UserControl
    {
        public viewUserList()
        {
            InitializeComponent();
        }
    }
}
