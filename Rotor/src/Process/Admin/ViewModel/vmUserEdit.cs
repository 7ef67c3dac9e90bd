/*
 * Edits one user record through the view model; Initialize seeds both password boxes with the
 * stored password, so an existing user can be saved without retyping it, and the rights are
 * exposed as the UserRights enum over the record's integer column.
 */
using System;
using DataAccess.Entities;
using DataAccess.Enums;
using Rotor.Process.Admin.View;
using Rotor.Properties;
using Rotor.ViewModel;

namespace Rotor.Process.Admin.ViewModel
{
    /// <summary>
    /// Edits one user: the login, the description, the rights and the password, which is typed twice
    /// and written to the user only when the record is saved.
    /// </summary>
    public class vmUserEdit : vmEditEntityBase<User, viewUserEdit>
    {
        public string Password { get; set; }

        public string PasswordConfirm { get; set; }

        public UserRights[] AllRights
        {
            // Every defined UserRights value, as a new array on each read.
            get { return (UserRights[])Enum.GetValues(typeof(UserRights)); }
        }

        public UserRights Rights
        {
            get { return (UserRights)Entity.Rights; }
            // Unlike the password, a rights change goes straight into the record.
            set { Entity.Rights = (int)value; }
        }

        protected override string EntityName
        {
            get { return Resources.UserWord; }
        }

        public override void Initialize(User user)
        {
            DisplayName = user.IsNew() ? Resources.RegisterNewUserText : Resources.EditUserText;
            Password = user.Password;
            PasswordConfirm = user.Password;
            base.Initialize(user);
            // Raised after base.Initialize so bindings reread Rights from the new record.
            OnPropertyChanged("Rights");
        }

        protected override bool OnSaveCanExecute(object obj)
        {
            return Entity != null && !string.IsNullOrEmpty(Entity.Login) && !string.IsNullOrEmpty(Password) && Password == PasswordConfirm;
        }

        protected override void OnSaveExecute(object param)
        {
            // Copied before the base save so that save stores the typed password.
            Entity.Password = Password;
            base.OnSaveExecute(param);
        }
    }
}
