/*
 * Login workspace that owns a viewLogin bound to itself. LoginCommand is enabled only once both
 * fields are filled. Executing it looks up users with that exact login and requires exactly one
 * match whose Password equals the entered text. On success it raises LoginSucceed with that user
 * and then closes the workspace. Every failure is reported in a message box and leaves the
 * workspace open.
 */
using System;
using Rotor.Properties;
using DataAccess.Entities;
using Utilities.DataVirtualization;
using Utilities.MVVM;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Rotor.View;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Rotor.ViewModel
{
    public class vmLogin : WorkspaceViewModel
    {
        public UserControl Content
        {
            get
            {
                return view;
            }
        }

        /// <summary>
        /// Created by the field initializer, so it exists before the constructor body sets its
        /// DataContext.
        /// </summary>
        private readonly viewLogin view = new viewLogin();

        public vmLogin()
        {
            // A failure here is shown rather than thrown, so the view model still gets built.
            try
            {
                DisplayName = Resources.WelcomeText;
                view.DataContext = this;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Вход не возможен");
            }
        }

        private string login;
        public string Login
        {
            get { return login; }
            // Login and password are plain fields with no change notification.
            set {login = value;}
        }

        private string password;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public event EventHandler<LoginSucceedEventArgs> LoginSucceed;

        public ObjectRelayCommand LoginCommand
        {
            get
            {
                return new ObjectRelayCommand(
                    param => this.OnLoginExecute(param),
                    param => this.OnLoginCanExecute(param)
                );
            }
        }

        protected void OnLoginExecute(object obj)
        {
            try
            {
                IList<User> users = null;
                try
                {
                    // A database error is shown, and users stays null, so the "not found" message
                    // follows as a second box.
                    users = User.Find(o => login.Equals(o.Login));
                }
                catch (Exception e)
                {
                    MessageBox.Show(string.Format("Произошла ошибка при подключении к базе данных: {0}", e.Message));
                }

                if (users == null || users.Count == 0)
                {
                    MessageBox.Show("Пользователя с таким именем не найдено. Проверьте правильность введённых данных.", "Вход не возможен");
                    return;
                }
                
                // Duplicate logins are refused instead of taking the first match.
                if (users.Count > 1)
                {
                    MessageBox.Show("Найдено несколько пользователей с указанным именем. Ошибка в базе данных. Обратитесь к администратору.", "Вход не возможен");
                    return;
                }

                // Plain string equality with the stored value, so the comparison is
                // case-sensitive.
                if (!password.Equals(users[0].Password))
                {
                    MessageBox.Show("Введённый пароль неверен. Проверьте правильность введённых данных.", "Вход не возможен");
                    return;
                }

                // Subscribers receive the user before the workspace is closed.
                if (LoginSucceed != null)
                    LoginSucceed(this, new LoginSucceedEventArgs(users[0]));

                CloseCommand.Execute(null);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Вход не возможен");
            }
        }

        protected bool OnLoginCanExecute(object obj)
        {
            // Whitespace-only text counts as filled.
            return (!string.IsNullOrEmpty(login)) && (!string.IsNullOrEmpty(password));
        }
    }

    /// <summary>
    /// Carries the single matched User to LoginSucceed subscribers.
    /// </summary>
    public class LoginSucceedEventArgs : EventArgs
    {
        private User loginUser;
        public User LoginUser
        {
            get
            {
                return this.loginUser;
            }
        }

        public LoginSucceedEventArgs(User user)
        {
            this.loginUser = user;
        }
    }
}
