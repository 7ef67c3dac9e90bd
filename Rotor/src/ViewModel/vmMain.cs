/*
 * The main window's model keeps the list of open workspaces and the active one, and exposes one
 * command per workspace kind. Each command calls CreateWorkspace, which reuses an open workspace
 * of that type, or creates, subscribes and adds a new one, and then makes it active. A workspace
 * leaves the list only by raising RequestClose, whose handler unsubscribes, removes and disposes
 * it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Rotor.Process.Admin.ViewModel;
using Rotor.Process.Analysis.ViewModel;
using Rotor.Process.Processing.ViewModel;
using Rotor.Process.Registration.ViewModel;
using Utilities.MVVM;

namespace Rotor.ViewModel
{
    /// <summary>
    /// The main window's model: the open workspaces, one of each kind, and the ribbon's commands that
    /// open them.
    /// </summary>
    public class vmMain : ViewModelBase
    {
        /// <summary>
        /// Holds at most one workspace of each type opened through CreateWorkspace, because that
        /// method reuses the first match.
        /// </summary>
        public ObservableCollection<WorkspaceViewModel> Workspaces { get; } = new ObservableCollection<WorkspaceViewModel>();

        private WorkspaceViewModel activeWorkspace;
        public WorkspaceViewModel ActiveWorkspace
        {
            get { return activeWorkspace; }
            // Raises change notification on every set, even when the value is unchanged.
            set
            {
                activeWorkspace = value;
                OnPropertyChanged("ActiveWorkspace");
            }
        }

        /// <summary>
        /// Brings the open workspace of type T forward, or opens a new one; created tells which.
        /// </summary>
        public T CreateWorkspace<T>(out bool created) where T : WorkspaceViewModel, new()
        {
            // OfType<T> also matches types derived from T, so an open workspace of a derived type
            // is reused instead of a new T being created.
            var workspace = Workspaces.OfType<T>().FirstOrDefault();
            created = workspace == null;
            if (created)
            {
                workspace = new T();
                // This subscription is what lets a workspace close itself; Workspace_RequestClose
                // undoes it.
                workspace.RequestClose += Workspace_RequestClose;
                Workspaces.Add(workspace);
            }
            ActiveWorkspace = workspace;
            return workspace;
        }

        private void Workspace_RequestClose(object sender, EventArgs e)
        {
            var workspace = (WorkspaceViewModel)sender;
            // Unsubscribing first means the model keeps no event reference to a closed workspace,
            // and the workspace is disposed only after it has left the list.
            workspace.RequestClose -= Workspace_RequestClose;
            Workspaces.Remove(workspace);
            workspace.Dispose();
        }

        private ICommand Open<T>() where T : WorkspaceViewModel, new()
        {
            // Both the command parameter and the created flag are ignored.
            return new ObjectRelayCommand(o => CreateWorkspace<T>(out _));
        }

        /// <summary>
        /// These properties are expression-bodied, so every read returns a new command object; all
        /// of them behave alike.
        /// </summary>
        public ICommand OpenSampleListCommand => Open<vmSampleList>();
        public ICommand OpenPersonRegistrationCommand => Open<vmPersonRegistration>();
        public ICommand OpenBiomaterialListCommand => Open<vmBiomaterialList>();
        public ICommand OpenDoneDeviceTasksListCommand => Open<vmDoneDeviceTasksList>();
        public ICommand OpenResultsListCommand => Open<vmResultsList>();
        public ICommand OpenMethodicListCommand => Open<vmMethodicList>();
        public ICommand OpenUserListCommand => Open<vmUserList>();
        public ICommand OpenUserActionsListCommand => Open<vmUserActionsList>();
        public ICommand OpenParametersEditCommand => Open<vmParametersEdit>();
        public ICommand OpenDeviceListCommand => Open<vmDeviceList>();
    }
}
