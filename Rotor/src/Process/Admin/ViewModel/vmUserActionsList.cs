using System.Collections.Generic;
using System.Linq;
using DataAccess.Entities;
using DataAccess.Providers;
using Rotor.Helpers;
using Rotor.Process.Admin.View;
using Rotor.Properties;
using SubSonic.Query;
using Utilities.DataVirtualization;
using Utilities.MVVM;

namespace Rotor.Process.Admin.ViewModel
{
    /// <summary>
    /// The journal of user actions: who did what and when, with the deletion of chosen entries.
    /// </summary>
    public class vmUserActionsList : MultiViewWorkspace<viewUserActionList>
    {
        public vmUserActionsList()
        {
            DisplayName = Resources.UserActionsRegisterText;
            Actions = new VirtualizingCollection<UserAction>(new ItemsProvider<UserAction>());
            Users = User.All().ToList();
        }

        public VirtualizingCollection<UserAction> Actions { get; private set; }

        /// <summary>
        /// The users the entries name by IdUser.
        /// </summary>
        public IList<User> Users { get; private set; }

        /// <summary>
        /// Deletes the given journal entries after the user confirms, and reads the journal again.
        /// </summary>
        public void DeleteActions(UserAction[] actions)
        {
            if (actions.Length == 0 || !Shugar.YesNoConfirm(Resources.ConfirmDeleteUserActionMessage))
                return;
            var ids = actions.Select(o => o.Id).ToList();
            new Delete<UserAction>(new ROTOR_DB_dboDB().Provider).Where<UserAction>(o => ids.Contains(o.Id)).Execute();
            Actions.Refresh();
        }
    }
}
