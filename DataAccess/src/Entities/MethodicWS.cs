/*
 * Wraps one Methodic record in an object whose scalar properties raise PropertyChanged when they
 * change. The wrapped record's column values are copied into backing fields on construction.
 * Related objects and child collections are read from the record only on first access, then
 * cached. Update writes every field back, saves the record, then deletes or saves the child rows
 * recorded in each child collection the caller has read; UpdateLite only writes the fields back.
 * The cached related objects and collection wrappers live for the life of the instance and are
 * never reloaded.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using SubSonic.Schema;
namespace DataAccess.Entities
{
    ///<summary>
    /// This object is here for wrapping a Methodic as a typed class
    ///</summary>
    public class MethodicWS
    {
        /// <summary>
        /// Raised by every scalar property setter, and only when the new value differs from the
        /// stored one; the related-object and collection properties never raise it themselves.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no handler attached, PropertyChanged is null and nothing happens; being protected
        /// virtual, a derived class can intercept every notification here.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
            
        /// <summary>
        /// The record this wrapper reads from and writes to; it is assigned only by the two
        /// constructors, and Update and UpdateLite write into this same instance.
        /// </summary>
        public Methodic Entity { get; private set;}
        
        //constructor
        public MethodicWS(Methodic entity)
        {
            Entity  = entity;
            Init();
        }
        /// <summary>
        /// Copies each column through the public setters; no handler can be attached during
        /// construction, so no notification is observed. Related objects and child collections are
        /// left unloaded here and are fetched lazily by their getters.
        /// </summary>
        private void Init()
        {
            //Setting properties from the table
    			Id = Entity.Id;//Setting ID
    			Name = Entity.Name;//Setting Name
    			ShortName = Entity.ShortName;//Setting ShortName
    			Description = Entity.Description;//Setting Description
    			Code = Entity.Code;//Setting Code
    			IdGroup = Entity.IdGroup;//Setting IdGroup
    			IdCompatibility = Entity.IdCompatibility;//Setting IdCompatibility
    			IdDeviceModel = Entity.IdDeviceModel;//Setting IdDeviceModel
    			IdLastUsedSerie = Entity.IdLastUsedSerie;//Setting IdLastUsedSerie
    			IdFilterFunction = Entity.IdFilterFunction;//Setting IdFilterFunction
    			IdResultCalculationFunction = Entity.IdResultCalculationFunction;//Setting IdResultCalculationFunction
    			PublicationDate = Entity.PublicationDate;//Setting PublicationDate
    			Status = Entity.Status;//Setting Status
    			Version = Entity.Version;//Setting Version
    			IsAllowReuseCalibration = Entity.IsAllowReuseCalibration;//Setting IsAllowReuseCalibration
    			CreatedOn = Entity.CreatedOn;//Setting CreatedOn
    			ModifiedOn = Entity.ModifiedOn;//Setting ModifiedOn
    			CreatedBy = Entity.CreatedBy;//Setting CreatedBy
    			ModifiedBy = Entity.ModifiedBy;//Setting ModifiedBy
    			PrintTemplateFilePath = Entity.PrintTemplateFilePath;//Setting PrintTemplateFilePath
        }
        /// <summary>
        /// Every field is written back whether or not it changed, including Id, so an Id changed on
        /// the wrapper retargets the record before it is saved.
        /// </summary>
        public void Update()
        {
            //transferring data back to table object
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.ShortName = ShortName;
			Entity.Description = Description;
			Entity.Code = Code;
			Entity.IdGroup = IdGroup;
			Entity.IdCompatibility = IdCompatibility;
			Entity.IdDeviceModel = IdDeviceModel;
			Entity.IdLastUsedSerie = IdLastUsedSerie;
			Entity.IdFilterFunction = IdFilterFunction;
			Entity.IdResultCalculationFunction = IdResultCalculationFunction;
			Entity.PublicationDate = PublicationDate;
			Entity.Status = Status;
			Entity.Version = Version;
			Entity.IsAllowReuseCalibration = IsAllowReuseCalibration;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.PrintTemplateFilePath = PrintTemplateFilePath;
		    // The record is saved before UpdateFK so that the parent row is stored before any
		    // child row that is given a reference to it.
		    Entity.Save();
		    UpdateFK();
        }

        /// <summary>
        /// Same field copy as Update but with no Save and no child sync: the caller must save
        /// Entity itself, and adds and removes made through the collection properties are not
        /// written by this call.
        /// </summary>
        public void UpdateLite()
        {
            //transferring data back to table object
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.ShortName = ShortName;
			Entity.Description = Description;
			Entity.Code = Code;
			Entity.IdGroup = IdGroup;
			Entity.IdCompatibility = IdCompatibility;
			Entity.IdDeviceModel = IdDeviceModel;
			Entity.IdLastUsedSerie = IdLastUsedSerie;
			Entity.IdFilterFunction = IdFilterFunction;
			Entity.IdResultCalculationFunction = IdResultCalculationFunction;
			Entity.PublicationDate = PublicationDate;
			Entity.Status = Status;
			Entity.Version = Version;
			Entity.IsAllowReuseCalibration = IsAllowReuseCalibration;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.PrintTemplateFilePath = PrintTemplateFilePath;
        }
        
        /// <summary>
        /// Starts from a fresh Methodic, and Init copies its default values so the wrapper and the
        /// record begin with the same contents.
        /// </summary>
        public MethodicWS()
        {
            Entity = new Methodic();
            Init();
        }
        
        /// <summary>
        /// Delegates straight to the wrapped record, so the column metadata is always the record's
        /// own.
        /// </summary>
        public IList<IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }
        
        /// <summary>
        /// Uses the record's text when a record is present, otherwise falls back to the default
        /// object text.
        /// </summary>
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
		/// Stays null until ChannelSettings is first read; UpdateFK skips a collection while its
		/// field is null.
		/// </summary>
		ChangesCollection<ChannelSetting> ChannelSettingsList;
		/// <summary>
		/// Wraps Entity.ChannelSettings once and then returns that same instance, so adds and
		/// removes made on it accumulate until Update applies them.
		/// </summary>
		public ICollection<ChannelSetting> ChannelSettings
		{ 
		   get 
		   {
		        if (ChannelSettingsList == null)
                {
                    ChannelSettingsList = new ChangesCollection<ChannelSetting>(Entity.ChannelSettings);
                }
                return ChannelSettingsList;
		   }
		}
		
		/// <summary>
		/// Same lazy pattern as the other child collections; null until ConfigurableParameters is
		/// first read.
		/// </summary>
		ChangesCollection<ConfigurableParameter> ConfigurableParametersList;
		public ICollection<ConfigurableParameter> ConfigurableParameters
		{ 
		   get 
		   {
		        if (ConfigurableParametersList == null)
                {
                    ConfigurableParametersList = new ChangesCollection<ConfigurableParameter>(Entity.ConfigurableParameters);
                }
                return ConfigurableParametersList;
		   }
		}
		
		/// <summary>
		/// Null until DeviceTaskMethodics is read; only then does UpdateFK look at its added and
		/// removed items.
		/// </summary>
		ChangesCollection<DeviceTaskMethodic> DeviceTaskMethodicsList;
		public ICollection<DeviceTaskMethodic> DeviceTaskMethodics
		{ 
		   get 
		   {
		        if (DeviceTaskMethodicsList == null)
                {
                    DeviceTaskMethodicsList = new ChangesCollection<DeviceTaskMethodic>(Entity.DeviceTaskMethodics);
                }
                return DeviceTaskMethodicsList;
		   }
		}
		
		ChangesCollection<FilterFunctionParameterValue> FilterFunctionParameterValuesList;
		public ICollection<FilterFunctionParameterValue> FilterFunctionParameterValues
		{ 
		   get 
		   {
		        if (FilterFunctionParameterValuesList == null)
                {
                    FilterFunctionParameterValuesList = new ChangesCollection<FilterFunctionParameterValue>(Entity.FilterFunctionParameterValues);
                }
                return FilterFunctionParameterValuesList;
		   }
		}
		
		/// <summary>
		/// Reading any of these collections, even without changing it, makes UpdateFK visit it on
		/// the next Update; with nothing added or removed, both loops run zero times.
		/// </summary>
		ChangesCollection<Graph> GraphsList;
		public ICollection<Graph> Graphs
		{ 
		   get 
		   {
		        if (GraphsList == null)
                {
                    GraphsList = new ChangesCollection<Graph>(Entity.Graphs);
                }
                return GraphsList;
		   }
		}
		
		ChangesCollection<MethodicBiomaterial> MethodicBiomaterialsList;
		public ICollection<MethodicBiomaterial> MethodicBiomaterials
		{ 
		   get 
		   {
		        if (MethodicBiomaterialsList == null)
                {
                    MethodicBiomaterialsList = new ChangesCollection<MethodicBiomaterial>(Entity.MethodicBiomaterials);
                }
                return MethodicBiomaterialsList;
		   }
		}
		
		/// <summary>
		/// Cache for the related compatibility object; it is filled from Entity on the first get,
		/// or directly by the setter.
		/// </summary>
		MethodicCompatibility compatibilityValue;
		/// <summary>
		/// The setter keeps IdCompatibility and the cache in step. For example, assigning an object
		/// whose Id is 7 sets IdCompatibility to 7 and raises PropertyChanged for IdCompatibility.
		/// </summary>
		public MethodicCompatibility Compatibility
		{
		    get
		    {
				if (compatibilityValue == null)
				{
			    	compatibilityValue = Entity.Compatibility;
			    }
			    return compatibilityValue;
		    }
		    set
		    {
		        // IdCompatibility is a non-nullable long, so -1 marks "none". Because the cache
		        // becomes null, the next get reads Entity.Compatibility again instead of returning
		        // null.
		        if (value == null)
		        {
		            IdCompatibility = -1;
		            compatibilityValue = null;
		        }
		        else
		        {
		            IdCompatibility = value.Id;
		            compatibilityValue = value;
                }
		    }
		    
		}
		
		/// <summary>
		/// Same pattern as Compatibility: a null assignment sets IdDeviceModel to -1, because that
		/// id is a non-nullable long.
		/// </summary>
		DeviceModel deviceModelValue;
		public DeviceModel DeviceModel
		{
		    get
		    {
				if (deviceModelValue == null)
				{
			    	deviceModelValue = Entity.DeviceModel;
			    }
			    return deviceModelValue;
		    }
		    set
		    {
		        if (value == null)
		        {
		            IdDeviceModel = -1;
		            deviceModelValue = null;
		        }
		        else
		        {
		            IdDeviceModel = value.Id;
		            deviceModelValue = value;
                }
		    }
		    
		}
		
		/// <summary>
		/// IdFilterFunction is nullable, so clearing this relation stores null rather than -1.
		/// </summary>
		FilterFunction filterFunctionValue;
		public FilterFunction FilterFunction
		{
		    get
		    {
				if (filterFunctionValue == null)
				{
			    	filterFunctionValue = Entity.FilterFunction;
			    }
			    return filterFunctionValue;
		    }
		    set
		    {
		        if (value == null)
		        {
		            IdFilterFunction = null;
		            filterFunctionValue = null;
		        }
		        else
		        {
		            IdFilterFunction = value.Id;
		            filterFunctionValue = value;
                }
		    }
		    
		}
		
		/// <summary>
		/// A null assignment sets IdGroup to -1, and the next get falls back to Entity.Group
		/// because the cache is null again.
		/// </summary>
		MethodicGroup groupValue;
		public MethodicGroup Group
		{
		    get
		    {
				if (groupValue == null)
				{
			    	groupValue = Entity.Group;
			    }
			    return groupValue;
		    }
		    set
		    {
		        if (value == null)
		        {
		            IdGroup = -1;
		            groupValue = null;
		        }
		        else
		        {
		            IdGroup = value.Id;
		            groupValue = value;
                }
		    }
		    
		}
		
		/// <summary>
		/// IdLastUsedSerie is nullable, so a null assignment stores null in it.
		/// </summary>
		ReagentSerie lastUsedSerieValue;
		public ReagentSerie LastUsedSerie
		{
		    get
		    {
				if (lastUsedSerieValue == null)
				{
			    	lastUsedSerieValue = Entity.LastUsedSerie;
			    }
			    return lastUsedSerieValue;
		    }
		    set
		    {
		        if (value == null)
		        {
		            IdLastUsedSerie = null;
		            lastUsedSerieValue = null;
		        }
		        else
		        {
		            IdLastUsedSerie = value.Id;
		            lastUsedSerieValue = value;
                }
		    }
		    
		}
		
		/// <summary>
		/// Mirrors FilterFunction: a null assignment stores a null id, otherwise the assigned
		/// object's Id is stored and the object is cached.
		/// </summary>
		ResultCalculationFunction resultCalculationFunctionValue;
		public ResultCalculationFunction ResultCalculationFunction
		{
		    get
		    {
				if (resultCalculationFunctionValue == null)
				{
			    	resultCalculationFunctionValue = Entity.ResultCalculationFunction;
			    }
			    return resultCalculationFunctionValue;
		    }
		    set
		    {
		        if (value == null)
		        {
		            IdResultCalculationFunction = null;
		            resultCalculationFunctionValue = null;
		        }
		        else
		        {
		            IdResultCalculationFunction = value.Id;
		            resultCalculationFunctionValue = value;
                }
		    }
		    
		}
		
		ChangesCollection<ReactionMix> ReactionMixesList;
		public ICollection<ReactionMix> ReactionMixes
		{ 
		   get 
		   {
		        if (ReactionMixesList == null)
                {
                    ReactionMixesList = new ChangesCollection<ReactionMix>(Entity.ReactionMixes);
                }
                return ReactionMixesList;
		   }
		}
		
		ChangesCollection<Reagent> ReagentsList;
		public ICollection<Reagent> Reagents
		{ 
		   get 
		   {
		        if (ReagentsList == null)
                {
                    ReagentsList = new ChangesCollection<Reagent>(Entity.Reagents);
                }
                return ReagentsList;
		   }
		}
		
		ChangesCollection<ReagentSerie> ReagentSeriesList;
		public ICollection<ReagentSerie> ReagentSeries
		{ 
		   get 
		   {
		        if (ReagentSeriesList == null)
                {
                    ReagentSeriesList = new ChangesCollection<ReagentSerie>(Entity.ReagentSeries);
                }
                return ReagentSeriesList;
		   }
		}
		
		ChangesCollection<ResultInterpretationMatrix> ResultInterpretationMatricesList;
		public ICollection<ResultInterpretationMatrix> ResultInterpretationMatrices
		{ 
		   get 
		   {
		        if (ResultInterpretationMatricesList == null)
                {
                    ResultInterpretationMatricesList = new ChangesCollection<ResultInterpretationMatrix>(Entity.ResultInterpretationMatrices);
                }
                return ResultInterpretationMatricesList;
		   }
		}
		
		ChangesCollection<SampleOrder> SampleOrdersList;
		public ICollection<SampleOrder> SampleOrders
		{ 
		   get 
		   {
		        if (SampleOrdersList == null)
                {
                    SampleOrdersList = new ChangesCollection<SampleOrder>(Entity.SampleOrders);
                }
                return SampleOrdersList;
		   }
		}
		
		ChangesCollection<Test> TestsList;
		public ICollection<Test> Tests
		{ 
		   get 
		   {
		        if (TestsList == null)
                {
                    TestsList = new ChangesCollection<Test>(Entity.Tests);
                }
                return TestsList;
		   }
		}
		

        /// <summary>
        /// Called only from Update, after Entity.Save. For each collection that has been read, it
        /// first deletes every item in RemovedList, then links and saves every item in AddedList.
        /// Existing children that are neither added nor removed are not saved here, so edits made
        /// to them need their own Save.
        /// </summary>
        private void UpdateFK()
        {
		    if (ChannelSettingsList != null) 
		    {
        	    foreach (ChannelSetting item in ChannelSettingsList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (ChannelSetting item in ChannelSettingsList.AddedList)
        	    {
                    // The parent link is set just before each Save, so an item added without a
                    // parent still ends up pointing at this record.
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (ConfigurableParametersList != null) 
		    {
        	    foreach (ConfigurableParameter item in ConfigurableParametersList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (ConfigurableParameter item in ConfigurableParametersList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (DeviceTaskMethodicsList != null) 
		    {
        	    foreach (DeviceTaskMethodic item in DeviceTaskMethodicsList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (DeviceTaskMethodic item in DeviceTaskMethodicsList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (FilterFunctionParameterValuesList != null) 
		    {
        	    foreach (FilterFunctionParameterValue item in FilterFunctionParameterValuesList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (FilterFunctionParameterValue item in FilterFunctionParameterValuesList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (GraphsList != null) 
		    {
        	    foreach (Graph item in GraphsList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (Graph item in GraphsList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (MethodicBiomaterialsList != null) 
		    {
        	    foreach (MethodicBiomaterial item in MethodicBiomaterialsList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (MethodicBiomaterial item in MethodicBiomaterialsList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (ReactionMixesList != null) 
		    {
        	    foreach (ReactionMix item in ReactionMixesList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (ReactionMix item in ReactionMixesList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (ReagentsList != null) 
		    {
        	    foreach (Reagent item in ReagentsList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (Reagent item in ReagentsList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (ReagentSeriesList != null) 
		    {
        	    foreach (ReagentSerie item in ReagentSeriesList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (ReagentSerie item in ReagentSeriesList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (ResultInterpretationMatricesList != null) 
		    {
        	    foreach (ResultInterpretationMatrix item in ResultInterpretationMatricesList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (ResultInterpretationMatrix item in ResultInterpretationMatricesList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (SampleOrdersList != null) 
		    {
        	    foreach (SampleOrder item in SampleOrdersList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (SampleOrder item in SampleOrdersList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
		    
		    if (TestsList != null) 
		    {
        	    foreach (Test item in TestsList.RemovedList)
        	    {
	        		item.Delete();
        	    }
            
        	    foreach (Test item in TestsList.AddedList)
        	    {
                    item.Methodic = Entity;
	        		item.Save();
        	    }
		    }
        }

		
		/// <summary>
		/// Backing field for Id; Update and UpdateLite copy it into Entity.Id.
		/// </summary>
		long idValue;
		/// <summary>
		/// Notification happens only on a real change: setting 5 when the value is already 5 raises
		/// nothing, while setting 6 raises PropertyChanged with "Id".
		/// </summary>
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
		
		string nameValue;
		public string Name
		{
		    get
		    {
				return nameValue;
			}
		    set
		    {
				// The string != operator compares by value, so assigning an equal string raises
				// nothing, but a change from null to an empty string counts as a change.
				if(nameValue != value){
                    nameValue = value;
                    OnPropertyChanged("Name");
					}
			}
		}
		
		string shortNameValue;
		public string ShortName
		{
		    get
		    {
				return shortNameValue;
			}
		    set
		    {
				if(shortNameValue != value){
                    shortNameValue = value;
                    OnPropertyChanged("ShortName");
					}
			}
		}
		
		string descriptionValue;
		public string Description
		{
		    get
		    {
				return descriptionValue;
			}
		    set
		    {
				if(descriptionValue != value){
                    descriptionValue = value;
                    OnPropertyChanged("Description");
					}
			}
		}
		
		string codeValue;
		public string Code
		{
		    get
		    {
				return codeValue;
			}
		    set
		    {
				if(codeValue != value){
                    codeValue = value;
                    OnPropertyChanged("Code");
					}
			}
		}
		
		long idGroupValue;
		public long IdGroup
		{
		    get
		    {
				return idGroupValue;
			}
		    set
		    {
				if(idGroupValue != value){
                    idGroupValue = value;
                    OnPropertyChanged("IdGroup");
					}
			}
		}
		
		/// <summary>
		/// Setting IdCompatibility directly leaves compatibilityValue untouched, so Compatibility
		/// keeps returning the earlier cached object until it is assigned again.
		/// </summary>
		long idCompatibilityValue;
		public long IdCompatibility
		{
		    get
		    {
				return idCompatibilityValue;
			}
		    set
		    {
				if(idCompatibilityValue != value){
                    idCompatibilityValue = value;
                    OnPropertyChanged("IdCompatibility");
					}
			}
		}
		
		long idDeviceModelValue;
		public long IdDeviceModel
		{
		    get
		    {
				return idDeviceModelValue;
			}
		    set
		    {
				if(idDeviceModelValue != value){
                    idDeviceModelValue = value;
                    OnPropertyChanged("IdDeviceModel");
					}
			}
		}
		
		/// <summary>
		/// The nullable comparison treats null versus null as equal, so no event is raised, while
		/// null versus 3 counts as a change.
		/// </summary>
		long? idLastUsedSerieValue;
		public long? IdLastUsedSerie
		{
		    get
		    {
				return idLastUsedSerieValue;
			}
		    set
		    {
				if(idLastUsedSerieValue != value){
                    idLastUsedSerieValue = value;
                    OnPropertyChanged("IdLastUsedSerie");
					}
			}
		}
		
		long? idFilterFunctionValue;
		public long? IdFilterFunction
		{
		    get
		    {
				return idFilterFunctionValue;
			}
		    set
		    {
				if(idFilterFunctionValue != value){
                    idFilterFunctionValue = value;
                    OnPropertyChanged("IdFilterFunction");
					}
			}
		}
		
		long? idResultCalculationFunctionValue;
		public long? IdResultCalculationFunction
		{
		    get
		    {
				return idResultCalculationFunctionValue;
			}
		    set
		    {
				if(idResultCalculationFunctionValue != value){
                    idResultCalculationFunctionValue = value;
                    OnPropertyChanged("IdResultCalculationFunction");
					}
			}
		}
		
		/// <summary>
		/// Nullable, so a record without a publication date round-trips as null.
		/// </summary>
		DateTime? publicationDateValue;
		public DateTime? PublicationDate
		{
		    get
		    {
				return publicationDateValue;
			}
		    set
		    {
				if(publicationDateValue != value){
                    publicationDateValue = value;
                    OnPropertyChanged("PublicationDate");
					}
			}
		}
		
		/// <summary>
		/// Stored and copied as a plain int with no range check; whatever value Entity holds is
		/// passed through unchanged.
		/// </summary>
		int statusValue;
		public int Status
		{
		    get
		    {
				return statusValue;
			}
		    set
		    {
				if(statusValue != value){
                    statusValue = value;
                    OnPropertyChanged("Status");
					}
			}
		}
		
		long versionValue;
		public long Version
		{
		    get
		    {
				return versionValue;
			}
		    set
		    {
				if(versionValue != value){
                    versionValue = value;
                    OnPropertyChanged("Version");
					}
			}
		}
		
		/// <summary>
		/// Held as an int rather than a bool, and copied both ways without being converted.
		/// </summary>
		int isAllowReuseCalibrationValue;
		public int IsAllowReuseCalibration
		{
		    get
		    {
				return isAllowReuseCalibrationValue;
			}
		    set
		    {
				if(isAllowReuseCalibrationValue != value){
                    isAllowReuseCalibrationValue = value;
                    OnPropertyChanged("IsAllowReuseCalibration");
					}
			}
		}
		
		/// <summary>
		/// Nothing in this class stamps the time: CreatedOn and ModifiedOn move between wrapper and
		/// record exactly as given, so the caller must set them before Update.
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
		
		/// <summary>
		/// Like CreatedBy, this is copied as given and is never filled in automatically.
		/// </summary>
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
		
		/// <summary>
		/// A plain string that is stored and written back without any check on its contents.
		/// </summary>
		string printTemplateFilePathValue;
		public string PrintTemplateFilePath
		{
		    get
		    {
				return printTemplateFilePathValue;
			}
		    set
		    {
				if(printTemplateFilePathValue != value){
                    printTemplateFilePathValue = value;
                    OnPropertyChanged("PrintTemplateFilePath");
					}
			}
		}
    }
}
