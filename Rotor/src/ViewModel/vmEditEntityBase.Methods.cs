using System;

namespace Rotor.ViewModel
{
    /// <summary>
    /// The editing half of vmEditEntityBase: the record is handed over by Initialize and written by
    /// the save command.
    /// </summary>
    public abstract partial class vmEditEntityBase<EntityType, ViewType>
    {
        /// <summary>
        /// Takes the record to edit. A view model whose constructor gave no title is shown under
        /// EntityName.
        /// </summary>
        public virtual void Initialize(EntityType entity)
        {
            this.entity = entity;
            if (string.IsNullOrEmpty(DisplayName))
                DisplayName = EntityName;
            OnPropertyChanged("Entity");
        }

        /// <summary>
        /// Writes the record, tells the subclass and the listeners that it is saved, then closes
        /// the editor so the host shows its own content again.
        /// </summary>
        protected virtual void OnSaveExecute(object param)
        {
            entity.Save();
            OnRecordSaved(entity);
            CloseCommand.Execute(null);
        }
    }
}
