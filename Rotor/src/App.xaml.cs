/*
 * Startup runs in a fixed order. It creates the events manager, applies pending database
 * migrations, loads a device driver for each DeviceModels row, then shows the login window. A
 * successful login copies the user into DataAccess.Environment before the main view model is
 * built. Until mainViewModel is set, closing the login window ends the program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DataAccess.Enums;
using Rotor.Interoperability;
using Rotor.View;
using Rotor.ViewModel;
using Rotor.Versions;

namespace Rotor
{
    /// <summary>
    /// The start: the application-wide events, the database brought up to date, the login, then the
    /// main window.
    /// </summary>
    public partial class App : Application
    {
        public static RotorEventsManager EventsManager { get; private set; }

        public static vmMain mainViewModel { get; private set; }

        public static IList<DeviceDriverLib.DeviceModel> DeviceModels { get; private set; }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            EventsManager = new RotorEventsManager();

            // The steps in version order; Migrate applies those DBVersions does not record yet.
            var migrator = new Migrator();
            migrator.Versions.AddRange(new IUpdateToVersion[]
                {
                    new UpdateTo2(), new UpdateTo4a(), new UpdateTo4_l(), new UpdateTo5(), new UpdateTo5_l(),
                    new UpdateTo7_l(), new UpdateTo7a()
                });
            migrator.Migrate();

            // ToList ends the database query before Select, so each driver is loaded in memory
            // from the row's Name and DLLPath.
            DeviceModels = DataAccess.Entities.DeviceModel.All().ToList()
                .Select(o => DeviceDriverLib.DeviceModel.Load(o.Name, o.DLLPath)).ToList();

            ShowLogin();
        }

        private void ShowLogin()
        {
            var login = new vmLogin();
            var window = new Window
                {
                    Title = login.DisplayName,
                    Content = login.Content,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
            login.LoginSucceed += (s, args) => OpenMainWindow(args);
            login.RequestClose += (s, args) => window.Close();
            // Closing the login without logging in ends the program.
            window.Closed += (s, args) =>
                {
                    // OpenMainWindow sets this, so the program keeps running only if the login
                    // succeeded before the window closed.
                    if (mainViewModel == null)
                        Shutdown();
                };
            window.Show();
        }

        private void OpenMainWindow(LoginSucceedEventArgs args)
        {
            // These are set before vmMain is built, so the user's id, name and rights are in place
            // for the main view model. ActiveRecord.Save also stamps CreatedBy and ModifiedBy from
            // UserInfo.
            DataAccess.Environment.UserId = args.LoginUser.Id;
            DataAccess.Environment.UserInfo = args.LoginUser.Info;
            DataAccess.Environment.AccessLevel = (UserRights)args.LoginUser.Rights;

            mainViewModel = new vmMain();
            MainWindow = new MainWindow { DataContext = mainViewModel };
            // Workspaces finish their work when disposed (the journal deletes the tasks it hid).
            MainWindow.Closed += (s, e) =>
                {
                    foreach (var workspace in mainViewModel.Workspaces.ToList())
                        workspace.Dispose();
                };
            // From here, closing the main window ends the program even if other windows are still
            // open.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow.Show();
        }
    }
}
