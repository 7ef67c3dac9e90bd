/*
 * Wraps one Patient record for data binding by implementing INotifyPropertyChanged. On
 * construction the record's column values are copied into backing fields whose setters raise
 * PropertyChanged on a real change. The Samples collection is wrapped lazily to record adds and
 * removes. Update writes every field back, saves the record, then applies those sample changes;
 * UpdateLite only writes the fields back.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using SubSonic.Schema;
namespace DataAccess.Entities
{
    ///<summary>
    /// This object is here for wrapping a Patient as a typed class
    ///</summary>
    public class PatientWS : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only from the scalar setters, and only when a value actually changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
            
        /// <summary>
        /// The wrapped record; it is assigned only in the constructors and is the target of Update
        /// and UpdateLite.
        /// </summary>
        public Patient Entity { get; private set;}
        
        //constructor
        public PatientWS(Patient entity)
        {
            Entity  = entity;
            Init();
        }
        /// <summary>
        /// Reads the record through the public setters; Samples is not loaded here but on first
        /// access.
        /// </summary>
        private void Init()
        {
            //Setting properties from the table
    			Id = Entity.Id;//Setting ID
    			Info = Entity.Info;//Setting Info
    			AdditionalInfo = Entity.AdditionalInfo;//Setting AdditionalInfo
    			ExternalId = Entity.ExternalId;//Setting ExternalId
    			Sex = Entity.Sex;//Setting Sex
    			Birthday = Entity.Birthday;//Setting Birthday
    			CreatedOn = Entity.CreatedOn;//Setting CreatedOn
    			ModifiedOn = Entity.ModifiedOn;//Setting ModifiedOn
    			CreatedBy = Entity.CreatedBy;//Setting CreatedBy
    			ModifiedBy = Entity.ModifiedBy;//Setting ModifiedBy
        }
        /// <summary>
        /// Saves the record first, so sample rows linked by UpdateFK point at a stored patient.
        /// </summary>
        public void Update()
        {
            //transferring data back to table object
			Entity.Id = Id;
			Entity.Info = Info;
			Entity.AdditionalInfo = AdditionalInfo;
			Entity.ExternalId = ExternalId;
			Entity.Sex = Sex;
			Entity.Birthday = Birthday;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
		    Entity.Save();
		    UpdateFK();
        }

        /// <summary>
        /// Writes the fields into Entity without saving and without touching Samples; the caller
        /// must persist the record itself.
        /// </summary>
        public void UpdateLite()
        {
            //transferring data back to table object
			Entity.Id = Id;
			Entity.Info = Info;
			Entity.AdditionalInfo = AdditionalInfo;
			Entity.ExternalId = ExternalId;
			Entity.Sex = Sex;
			Entity.Birthday = Birthday;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
        }
        
        /// <summary>
        /// Init copies the new Patient's default values, so the wrapper starts in step with the
        /// record.
        /// </summary>
        public PatientWS()
        {
            Entity = new Patient();
            Init();
        }
        
        public IList<IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }
        
        public override string ToString()
        {
            if(Entity != null)
            {
                return Entity.ToString();
            }
            else
                return base.ToString();
        }
        
		
		/// <summary>
		/// Null until Samples is first read; while it is null, UpdateFK does nothing.
		/// </summary>
		ChangesCollection<Sample> SamplesList;
		public ICollection<Sample> Samples
		{ 
		   get 
		   {
		        if (SamplesList == null)
                {
                    SamplesList = new ChangesCollection<Sample>(Entity.Samples);
                }
                return SamplesList;
		   }
		}
		

        /// <summary>
        /// Deletes the removed samples first, then sets Patient on each added sample and saves it.
        /// Samples that were already in the collection are not saved here.
        /// </summary>
        private void UpdateFK()
        {
		    if (SamplesList != null) 
		    {
        	    foreach (Sample item in SamplesList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (Sample item in SamplesList.AddedList)
        	    {
                    item.Patient = Entity;
	        		item.Save();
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
				if(idValue != value){
                    idValue = value;
                    OnPropertyChanged("Id");
					}
			}
		}
		
		string infoValue;
		public string Info
		{
		    get
		    {
				return infoValue;
			}
		    set
		    {
				if(infoValue != value){
                    infoValue = value;
                    OnPropertyChanged("Info");
					}
			}
		}
		
		string additionalInfoValue;
		public string AdditionalInfo
		{
		    get
		    {
				return additionalInfoValue;
			}
		    set
		    {
				if(additionalInfoValue != value){
                    additionalInfoValue = value;
                    OnPropertyChanged("AdditionalInfo");
					}
			}
		}
		
		string externalIdValue;
		public string ExternalId
		{
		    get
		    {
				return externalIdValue;
			}
		    set
		    {
				if(externalIdValue != value){
                    externalIdValue = value;
                    OnPropertyChanged("ExternalId");
					}
			}
		}
		
		/// <summary>
		/// A plain int copied both ways with no range check.
		/// </summary>
		int sexValue;
		public int Sex
		{
		    get
		    {
				return sexValue;
			}
		    set
		    {
				if(sexValue != value){
                    sexValue = value;
                    OnPropertyChanged("Sex");
					}
			}
		}
		
		/// <summary>
		/// Nullable, so an unknown birthday stays null; null versus null raises no event.
		/// </summary>
		DateTime? birthdayValue;
		public DateTime? Birthday
		{
		    get
		    {
				return birthdayValue;
			}
		    set
		    {
				if(birthdayValue != value){
                    birthdayValue = value;
                    OnPropertyChanged("Birthday");
					}
			}
		}
		
		/// <summary>
		/// Timestamps are not set automatically; they are carried between wrapper and record
		/// exactly as given.
		/// </summary>
		DateTime createdOnValue;
		public DateTime CreatedOn
		{
		    get
		    {
				return createdOnValue;
			}
		    set
		    {
				if(createdOnValue != value){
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
				if(modifiedOnValue != value){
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
				if(createdByValue != value){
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
				if(modifiedByValue != value){
                    modifiedByValue = value;
                    OnPropertyChanged("ModifiedBy");
					}
			}
		}
    }
}
