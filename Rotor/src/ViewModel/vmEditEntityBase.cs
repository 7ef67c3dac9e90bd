/*
 * Generic base for view models that edit one entity of type EntityType shown in a ViewType view.
 * SaveCommand sends execution to OnSaveExecute and availability to the abstract OnSaveCanExecute.
 * OnRecordSaved raises RecordSaved so subscribers get the saved record.
 */
using System;
using Utilities.MVVM;
using System.Windows;
using DataAccess.Entities;

namespace Rotor.ViewModel
{
    public abstract partial class vmEditEntityBase<EntityType, ViewType> : MultiViewWorkspace<ViewType>
        where EntityType : class, IBasicRecord, new()
        where ViewType : FrameworkElement, new()
    {
        protected EntityType entity;

        protected abstract string EntityName { get; }

        protected abstract bool OnSaveCanExecute(object obj);

        public event EventHandler<RecordSavedEventArgs<EntityType>> RecordSaved;

        protected virtual void OnRecordSaved(EntityType rec)
        {
            // With no subscribers nothing is raised.
            if (RecordSaved != null)
                RecordSaved(this, new RecordSavedEventArgs<EntityType>(rec));
        }

        #region Properties

        public EntityType Entity
        {
            get { return this.entity; }
        }

        #endregion Properties

        #region Commands

        /// <summary>
        /// Each read creates a new command object, so every binding read gets a fresh instance.
        /// </summary>
        public ObjectRelayCommand SaveCommand
        {
            get
            {
                return new ObjectRelayCommand(
                    param => this.OnSaveExecute(param),
                    param => this.OnSaveCanExecute(param)
                );
            }
        }

        #endregion Commands
    }

    /// <summary>
    /// Carries the saved record; the setter is private, so the record is fixed at construction.
    /// </summary>
    public class RecordSavedEventArgs<RecordType>: EventArgs
    {
        #region Properties

        private RecordType m_SavedRecord;

        public RecordType SavedRecord
        {
            get { return m_SavedRecord;  }
            private set { m_SavedRecord = value; }
        }

        #endregion Properties

        public RecordSavedEventArgs(RecordType savedRecord)
        {
            SavedRecord = savedRecord;
        }       
    }
}
