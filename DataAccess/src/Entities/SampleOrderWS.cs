/*
 * Wraps one SampleOrder entity as properties that announce their changes through
 * INotifyPropertyChanged, which this class declares. Construction copies the entity's columns into
 * backing fields. Update copies them back, saves the entity, then applies added and removed
 * SampleResult children, while UpdateLite only copies back. Methodic, Sample and TaskMethodic are
 * fetched lazily from the entity and set their ids when assigned; TaskMethodic is the optional
 * one, so clearing it gives a null id where the other two give -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DataAccess.Entities
{
    /// <summary>
    /// Implementing INotifyPropertyChanged lets data-binding code subscribe to PropertyChanged and
    /// refresh when a setter reports a change.
    /// </summary>
    public class SampleOrderWS : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Constructors assign it once; every copy in Init, Update and UpdateLite goes through this
        /// instance.
        /// </summary>
        public SampleOrder Entity { get; private set; }

        public SampleOrderWS(SampleOrder entity)
        {
            Entity = entity;
            Init();
        }

        private void Init()
        {
            Id = Entity.Id;
            IdSample = Entity.IdSample;
            IdMethodic = Entity.IdMethodic;
            IdTaskMethodic = Entity.IdTaskMethodic;
            // Status, Reason and Comments are copied like the rest; Reason and IdTaskMethodic may
            // be null here, and their nullable setters accept that.
            Status = Entity.Status;
            Reason = Entity.Reason;
            Comments = Entity.Comments;
            CreatedOn = Entity.CreatedOn;
            ModifiedOn = Entity.ModifiedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedBy = Entity.ModifiedBy;
        }

        /// <summary>
        /// Values are written to the entity and saved before UpdateFK, so the order exists before
        /// the SampleResult rows that refer to it are saved.
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.IdSample = IdSample;
            Entity.IdMethodic = IdMethodic;
            Entity.IdTaskMethodic = IdTaskMethodic;
            Entity.Status = Status;
            Entity.Reason = Reason;
            Entity.Comments = Comments;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;

            Entity.Save();
            UpdateFK();
        }

        /// <summary>
        /// Only the field copy; the entity is not saved and SampleResults changes are not applied.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.IdSample = IdSample;
            Entity.IdMethodic = IdMethodic;
            Entity.IdTaskMethodic = IdTaskMethodic;
            Entity.Status = Status;
            Entity.Reason = Reason;
            Entity.Comments = Comments;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
        }

        /// <summary>
        /// Starts from a new SampleOrder, so the wrapper's fields hold that entity's initial
        /// values.
        /// </summary>
        public SampleOrderWS()
        {
            Entity = new SampleOrder();
            Init();
        }

        public IList<SubSonic.Schema.IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }

        public override string ToString()
        {
            if (Entity != null) return Entity.ToString();
            else return base.ToString();
        }

        /// <summary>
        /// Cached Methodic; null means not fetched, so a null from Entity.Methodic is fetched again
        /// on the next read.
        /// </summary>
        Methodic methodicValue;
        public Methodic Methodic
        {
            get
            {
                if (methodicValue == null)
                {
                    methodicValue = Entity.Methodic;
                }
                return methodicValue;
            }
            set
            {
                if (value == null)
                {
                    // IdMethodic is non-nullable, so -1 marks that no methodic is set.
                    IdMethodic = -1;
                    methodicValue = null;
                }
                else
                {
                    IdMethodic = value.Id;
                    methodicValue = value;
                }
            }
        }

        Sample sampleValue;
        public Sample Sample
        {
            get
            {
                if (sampleValue == null)
                {
                    sampleValue = Entity.Sample;
                }
                return sampleValue;
            }
            set
            {
                if (value == null)
                {
                    IdSample = -1;
                    sampleValue = null;
                }
                else
                {
                    // IdSample follows the assigned sample's Id and raises its own event only if
                    // that id differs.
                    IdSample = value.Id;
                    sampleValue = value;
                }
            }
        }

        DeviceTaskMethodic taskMethodicValue;
        public DeviceTaskMethodic TaskMethodic
        {
            get
            {
                if (taskMethodicValue == null)
                {
                    taskMethodicValue = Entity.TaskMethodic;
                }
                return taskMethodicValue;
            }
            set
            {
                if (value == null)
                {
                    // Unlike Methodic and Sample, the key here is a long?, so a cleared task
                    // methodic leaves IdTaskMethodic null, not -1.
                    IdTaskMethodic = null;
                    taskMethodicValue = null;
                }
                else
                {
                    IdTaskMethodic = value.Id;
                    taskMethodicValue = value;
                }
            }
        }

        /// <summary>
        /// Created on first read of SampleResults; while it stays null, UpdateFK has no child
        /// changes to apply.
        /// </summary>
        ChangesCollection<SampleResult> SampleResultsList;
        public ICollection<SampleResult> SampleResults
        {
            get
            {
                if (SampleResultsList == null)
                {
                    SampleResultsList = new ChangesCollection<SampleResult>(Entity.SampleResults);
                }
                return SampleResultsList;
            }
        }

        private void UpdateFK()
        {
            if (SampleResultsList != null)
            {
                // Removed results are deleted before added ones are saved.
                foreach (var entity in SampleResultsList.RemovedList)
                {
                    entity.Delete();
                }
                foreach (var entity in SampleResultsList.AddedList)
                {
                    // Each added result is attached to this order through its Order property, then
                    // saved on its own.
                    entity.Order = Entity;
                    entity.Save();
                }
            }
        }

        long idValue;
        public long Id
        {
            get
            {
                return idValue;
            }
            set
            {
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        long idSampleValue;
        public long IdSample
        {
            get
            {
                return idSampleValue;
            }
            set
            {
                if (idSampleValue != value)
                {
                    idSampleValue = value;
                    OnPropertyChanged("IdSample");
                }
            }
        }

        long idMethodicValue;
        public long IdMethodic
        {
            get
            {
                return idMethodicValue;
            }
            set
            {
                if (idMethodicValue != value)
                {
                    idMethodicValue = value;
                    OnPropertyChanged("IdMethodic");
                }
            }
        }

        long? idTaskMethodicValue;
        public long? IdTaskMethodic
        {
            get
            {
                return idTaskMethodicValue;
            }
            set
            {
                // For long? the lifted != treats two nulls as equal and null versus a value as
                // different: null to 12 raises IdTaskMethodic, null to null raises nothing.
                if (idTaskMethodicValue != value)
                {
                    idTaskMethodicValue = value;
                    OnPropertyChanged("IdTaskMethodic");
                }
            }
        }

        int statusValue;
        public int Status
        {
            get
            {
                return statusValue;
            }
            set
            {
                if (statusValue != value)
                {
                    statusValue = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        int? reasonValue;
        public int? Reason
        {
            get
            {
                return reasonValue;
            }
            set
            {
                // Same nullable comparison as IdTaskMethodic, so setting Reason from 2 to null
                // raises one Reason event.
                if (reasonValue != value)
                {
                    reasonValue = value;
                    OnPropertyChanged("Reason");
                }
            }
        }

        string commentsValue;
        public string Comments
        {
            get
            {
                return commentsValue;
            }
            set
            {
                // Comments compares by string value; null and an empty string count as different
                // and raise an event.
                if (commentsValue != value)
                {
                    commentsValue = value;
                    OnPropertyChanged("Comments");
                }
            }
        }

        DateTime createdOnValue;
        public DateTime CreatedOn
        {
            get
            {
                return createdOnValue;
            }
            set
            {
                // DateTime != compares tick counts only, so two times that differ only in their
                // Kind are treated as equal and raise no event.
                if (createdOnValue != value)
                {
                    createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }

        DateTime modifiedOnValue;
        public DateTime ModifiedOn
        {
            get
            {
                return modifiedOnValue;
            }
            set
            {
                if (modifiedOnValue != value)
                {
                    modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }

        string createdByValue;
        public string CreatedBy
        {
            get
            {
                return createdByValue;
            }
            set
            {
                if (createdByValue != value)
                {
                    createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }

        string modifiedByValue;
        public string ModifiedBy
        {
            get
            {
                return modifiedByValue;
            }
            set
            {
                if (modifiedByValue != value)
                {
                    modifiedByValue = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
    }
}
