using System.Windows;
using DataAccess.Entities;
using Rotor.Helpers;
using Utilities.DataVirtualization;
using Utilities.MVVM;

namespace Rotor.ViewModel
{
    /// <summary>
    /// An entity list that adds, edits and removes its rows. A row is added or edited in a TEditVM
    /// (a record editor over TRec), shown in place of the list until it closes; the list is then read
    /// again, so a saved record shows and a cancelled edit leaves no trace.
    /// </summary>
    public abstract class vmEntityList<TEntity, TListView, TEditVM, TEditView, TProvider, TRec> : vmEntityListBase<TEntity, TListView, TProvider>
        where TEntity : ActiveRecord<TEntity>, TRec, new()
        where TListView : FrameworkElement, new()
        where TEditVM : vmEditEntityBase<TRec, TEditView>, new()
        where TEditView : FrameworkElement, new()
        where TProvider : IItemsProvider<TEntity>, new()
        where TRec : class, IBasicRecord, new()
    {
        protected vmEntityList()
        {
            MainContentRestored += Entities.Refresh;
        }

        /// <summary>
        /// The question asked before the selected row is removed.
        /// </summary>
        protected abstract string ConfirmDeleteMessage { get; }

        public ObjectRelayCommand AddCommand
        {
            get { return new ObjectRelayCommand(param => Edit(new TEntity())); }
        }

        public ObjectRelayCommand EditCommand
        {
            get { return new ObjectRelayCommand(param => Edit(SelectedEntity), param => SelectedEntity != null); }
        }

        public ObjectRelayCommand RemoveCommand
        {
            get { return new ObjectRelayCommand(param => Remove(), param => SelectedEntity != null); }
        }

        private void Edit(TEntity entity)
        {
            var editor = new TEditVM();
            editor.Initialize(entity);
            ChangeContent(editor);
        }

        private void Remove()
        {
            if (!Shugar.YesNoConfirm(ConfirmDeleteMessage))
                return;
            doRemove(SelectedEntity);
            SelectedEntity = null;
            Entities.Refresh();
        }

        /// <summary>
        /// Deletes the row from the database.
        /// </summary>
        protected virtual void doRemove(TEntity entity)
        {
            entity.Delete();
        }
    }
}
