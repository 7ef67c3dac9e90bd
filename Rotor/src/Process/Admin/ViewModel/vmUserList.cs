/*
 * Sets up a user list on the generic entity-list base. It sets the list's title and
 * delete-confirmation text from resources, skips removal of the user whose Id matches
 * DataAccess.Environment.UserId, and passes every other removal to the base.
 */
using System;
using System.ComponentModel;
using DataAccess.Providers;
using Rotor.Process.Admin.View;
using Rotor.Properties;
using Rotor.ViewModel;

namespace Rotor.Process.Admin.ViewModel
{
	public class vmUserList : vmEntityList<DataAccess.Entities.User, viewUserList, vmUserEdit, viewUserEdit, ItemsProvider<DataAccess.Entities.User>, DataAccess.Entities.User>
	{
		public vmUserList()
		{
			DisplayName = Resources.UsersWord;
		}

		protected override string ConfirmDeleteMessage
		{
			get
			{
				return Resources.ConfirmDeleteUserMessage;
			}
		}

		/// <summary>
		/// The signed-in user is never removed. The request is ignored without any message.
		/// </summary>
		protected override void doRemove(DataAccess.Entities.User entity)
		{
			if (entity.Id == DataAccess.Environment.UserId)
				return;
			base.doRemove(entity);
		}
	}
}
