/*
 * Wraps an EnumerableValue entity in an object that raises property-change notifications. Both
 * constructors copy the entity's columns into local fields through Init, callers edit the
 * wrapper's properties, and Update or UpdateLite copy those values back to the entity. Update then
 * saves the entity and calls UpdateFK, which deletes relation rows removed from the two tracked
 * collections and saves the added ones against this entity. The Test reference and both
 * collections are read from the entity the first time they are requested, then cached. Each
 * property setter changes its field and raises PropertyChanged only when the new value differs
 * from the current one.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System;
using System.Collections;

using SubSonic;
using SubSonic.Query;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Entities
{	
	public class EnumerableValueWS : INotifyPropertyChanged
	{

		/// <summary>
		/// Event to support the INotifyPropertyChanged interface
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises the events used to notify parent classes of property changes
		/// </summary>
		/// <param name="propertyName">The name of the property to notify on</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{   
			// With no subscribers the event is null, so the check skips raising it rather than
			// throwing.
			if (PropertyChanged != null) 
			{         
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
			
		}

		private EnumerableValue entity;
		public EnumerableValue Entity 
		{
			get {return entity;}
			private set {entity = value;}
		}
		
		///<summary>
		/// Constructor passing in the Domain Entity
		///</summary>
		///<param name="entity">EnumerableValue</param>
		public EnumerableValueWS(EnumerableValue entity)
		{
			//set the entity
			Entity = entity;
			// Without Init the wrapper's fields would keep their defaults (0, null,
			// DateTime.MinValue), and a later Update would write those back over the entity; no
			// handler can be attached yet, so the setters' notifications reach no one here.
			Init();
		}
		private void Init()
		{
			// Init reads Entity directly, so constructing with a null entity throws a
			// NullReferenceException at this line.
			Id = Entity.Id;
			IdTest = Entity.IdTest;
			Value = Entity.Value;
			Designation = Entity.Designation;
			CreatedOn = Entity.CreatedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedOn = Entity.ModifiedOn;
			ModifiedBy = Entity.ModifiedBy;
			Code = Entity.Code;
		}
		/// <summary>
		/// Entity.Save runs before UpdateFK, so relation rows are written only after the entity
		/// they are linked to has been saved.
		/// </summary>
		public void Update()
		{
			//update the entity in the database
			//copy all non-readonly properties
			Entity.Id = Id;
			Entity.IdTest = IdTest;
			Entity.Value = Value;
			Entity.Designation = Designation;
			Entity.CreatedOn = CreatedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedOn = ModifiedOn;
			Entity.ModifiedBy = ModifiedBy;
			Entity.Code = Code;
			//start second-level saves
			Entity.Save();
			UpdateFK();
			//stop second-level saves
		}
		
		/// <summary>
		/// Copies the same values as Update but neither saves the entity nor touches the tracked
		/// collections, so nothing is written until the entity is saved elsewhere.
		/// </summary>
		public void UpdateLite()
		{
			//copy all non-readonly properties
			Entity.Id = Id;
			Entity.IdTest = IdTest;
			Entity.Value = Value;
			Entity.Designation = Designation;
			Entity.CreatedOn = CreatedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedOn = ModifiedOn;
			Entity.ModifiedBy = ModifiedBy;
			Entity.Code = Code;
		}
		
		/// <summary>
		/// Starts from a new EnumerableValue, so the wrapper's fields take whatever initial values
		/// that entity has.
		/// </summary>
		public EnumerableValueWS()
		{
			Entity = new EnumerableValue();
			Init();
		}
		
		public IList<IColumn> Columns
		{
			get {
				return Entity.Columns;
			}
		}
		
		#region ToString()
		///<summary>
		///Returns a string representation of this object instance
		///</summary>
		///<returns>String</returns>
		public override string ToString()
		{
			if(Entity != null) {
				return Entity.ToString();
			}
			// Falls back to the default object text, the type's full name, when no entity is set.
			return base.ToString();
		}
		#endregion
		
		#region FKs
		
	    #region Test
	    private Test testValue;
	    public Test Test
		{
			get
			{ 
			    //lazy load it
			    if(testValue == null){
				    // The cache is filled only while it is null, so if Entity.Test returns null,
				    // the entity is asked again on every read.
				    testValue = Entity.Test;
			    }
				return testValue;
			}
			set
			{
				// A null Test stores -1 in IdTest, the same value as the column's default setting;
				// otherwise the Test's Id is used. In both cases the entity itself changes only
				// when Update or UpdateLite copies IdTest across.
				if(value == null){
					IdTest = -1;
				}
				else{
					IdTest = value.Id;
				}
				
				testValue = value;
			}
		}
        #endregion
        #endregion
		
		#region ManyToMany
		
		#region MatrixClauseValues
		private ChangesCollection<MatrixClauseValue> MatrixClauseValuesList;
		public ICollection<MatrixClauseValue> MatrixClauseValues
		{
			get {
				
				//init the list									
				if(MatrixClauseValuesList == null) {
					// The ChangesCollection is built over the entity's collection on first access
					// and records the AddedList and RemovedList that UpdateFK reads; if this
					// getter is never called, the field stays null and UpdateFK skips it.
					MatrixClauseValuesList = new ChangesCollection<MatrixClauseValue>(Entity.MatrixClauseValues);
				}
				return MatrixClauseValuesList;
			}
		}
		#endregion
		#region MatrixResultValues
		private ChangesCollection<MatrixResultValue> MatrixResultValuesList;
		public ICollection<MatrixResultValue> MatrixResultValues
		{
			get {
				
				//init the list									
				if(MatrixResultValuesList == null) {
					MatrixResultValuesList = new ChangesCollection<MatrixResultValue>(Entity.MatrixResultValues);
				}
				return MatrixResultValuesList;
			}
		}
		#endregion
				
		/// <summary>
		/// For each collection that was opened, removed items are deleted first, then added items
		/// are saved with AvailableValue pointing at this entity.
		/// </summary>
		private void UpdateFK()
		{
		
			//second-level saves
			if (MatrixClauseValuesList != null) {
				//remove all relations in the list
				foreach (MatrixClauseValue item in MatrixClauseValuesList.RemovedList){					
					item.Delete();
				}
				//add all items in the list
				foreach (MatrixClauseValue item in MatrixClauseValuesList.AddedList){
					//set the FK and save
					item.AvailableValue = Entity;
					item.Save();
				}
			}
			if (MatrixResultValuesList != null) {
				//remove all relations in the list
				foreach (MatrixResultValue item in MatrixResultValuesList.RemovedList){					
					item.Delete();
				}
				//add all items in the list
				foreach (MatrixResultValue item in MatrixResultValuesList.AddedList){
					//set the FK and save
					item.AvailableValue = Entity;
					item.Save();
				}
			}
						
		}
		#endregion
				
		#region Props
		
		private long idValue;
		private long idTestValue;
		private string valueValue;
		private string designationValue;
		private DateTime createdOnValue;
		private string createdByValue;
		private DateTime modifiedOnValue;
		private string modifiedByValue;
		private string codeValue;
		
		[SubSonicPrimaryKey]
		[SubSonicDefaultSetting(DefaultValue="-1")]
		public long Id
		{
		  get
		  { 
		    return idValue;          
		  }
		  set
		  {
			// Setting Id to 5 twice changes the field and raises PropertyChanged once; the second
			// call returns here.
			if(idValue == value)return;
		    idValue = value;
            
            OnPropertyChanged("Id");
		  }
		}
	    
		/// <summary>
		/// Marks IdTest as a required foreign key to Test.Id with a default of -1, the value the
		/// Test setter writes for null.
		/// </summary>
		[SubSonicForeignKey(typeof(Test),"Id")]
		[SubSonicRequired()]
		[SubSonicDefaultSetting(DefaultValue="-1")]
		public long IdTest
		{
		  get
		  { 
		    return idTestValue;          
		  }
		  set
		  {
			if(idTestValue == value)return;
		    idTestValue = value;
            
            OnPropertyChanged("IdTest");
		  }
		}
	    
		[SubSonicStringLength(255)]
		public string Value
		{
		  get
		  { 
		    return valueValue;          
		  }
		  set
		  {
			if(valueValue == value)return;
		    valueValue = value;
            
            OnPropertyChanged("Value");
		  }
		}
	    
		[SubSonicStringLength(255)]
		public string Designation
		{
		  get
		  { 
		    return designationValue;          
		  }
		  set
		  {
			if(designationValue == value)return;
		    designationValue = value;
            
            OnPropertyChanged("Designation");
		  }
		}
	    
		[SubSonicDateTime()]
		[SubSonicDefaultSetting(DefaultValue="GetDate()")]
		public DateTime CreatedOn
		{
		  get
		  { 
		    return createdOnValue;          
		  }
		  set
		  {
			if(createdOnValue == value)return;
		    createdOnValue = value;
            
            OnPropertyChanged("CreatedOn");
		  }
		}
	    
		[SubSonicStringLength(255)]
		public string CreatedBy
		{
		  get
		  { 
		    return createdByValue;          
		  }
		  set
		  {
			if(createdByValue == value)return;
		    createdByValue = value;
            
            OnPropertyChanged("CreatedBy");
		  }
		}
	    
		[SubSonicDateTime()]
		[SubSonicDefaultSetting(DefaultValue="GetDate()")]
		public DateTime ModifiedOn
		{
		  get
		  { 
		    return modifiedOnValue;          
		  }
		  set
		  {
			if(modifiedOnValue == value)return;
		    modifiedOnValue = value;
            
            OnPropertyChanged("ModifiedOn");
		  }
		}
	    
		[SubSonicStringLength(255)]
		public string ModifiedBy
		{
		  get
		  { 
		    return modifiedByValue;          
		  }
		  set
		  {
			if(modifiedByValue == value)return;
		    modifiedByValue = value;
            
            OnPropertyChanged("ModifiedBy");
		  }
		}
	    
		[SubSonicStringLength(255)]
		public string Code
		{
		  get
		  { 
		    return codeValue;          
		  }
		  set
		  {
			if(codeValue == value)return;
		    codeValue = value;
            
            OnPropertyChanged("Code");
		  }
		}
	    #endregion

    }
}
