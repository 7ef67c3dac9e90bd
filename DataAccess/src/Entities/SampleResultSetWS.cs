using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data.Common;
using System.Linq.Expressions;

namespace DataAccess.Entities{
	//<summary>
	///  <para>Represents a settable version of the <see cref="SampleResultSet"/> class.</para>
	/// </summary>
	/// <remarks>
	///  This object allows the user to have an object context where the underlying data does not have to be
	///  hit every time a property is accessed / modified.  
	/// </remarks>
	/// <seealso cref="SampleResultSet"/>
	/// <seealso cref="SampleResultSetCollection"/>
	public class SampleResultSetWS  {
	
		///<summary>
		/// Occurs when a property value changes.
		///</summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		///<summary>
		/// Notifies clients that a property value has changed.
		///</summary>
		/// <param name="propertyName">Name of the property used to notify clients.</param>
		protected virtual void OnPropertyChanged(string propertyName) {
			// Copying the event to a local first means a handler removed on another thread between
			// the null check and the call cannot cause a null reference.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}
		
		#region Entity
		
		private SampleResultSet entity;
		
		/// <summary>
		/// Gets the underlying SampleResultSet object.
		/// </summary>
		/// <value>The entity.</value>
		public SampleResultSet Entity {
			get { return entity; }
			private set { entity = value; }
		}
		
		/// <summary>
		/// Creates a new instance of the <see crf="SampleResultSetWS"/> class.
		/// </summary>
		/// <param name="entity">The <see cref="SampleResultSet"/> object that this <see cref="SampleResultSetWS"/> representing..</param>
		public SampleResultSetWS(SampleResultSet entity) {
			// entity must not be null, since Init reads every column from it straight away.
			this.Entity = entity;
			this.Init();
		}
		
		/// <summary>
		/// Assigns through the property setters. Values equal to the field defaults raise no
		/// notice, and during construction no outside handler can be attached yet.
		/// </summary>
		private void Init() {
			// initialize settable version of unerlying data object
			this.Id=this.Entity.Id;
			this.IdResult=this.Entity.IdResult;
			this.ResultValue=this.Entity.ResultValue;
			this.IsError=this.Entity.IsError;
			this.ErrorMessage=this.Entity.ErrorMessage;
			this.CreatedOn=this.Entity.CreatedOn;
			this.ModifiedOn=this.Entity.ModifiedOn;
			this.CreatedBy=this.Entity.CreatedBy;
			this.ModifiedBy=this.Entity.ModifiedBy;
		}
		
		/// <summary>
		/// Updates the underlying <see cref="SampleResultSet"/> object's data and persists it to the database.
		/// </summary>
		public void Update() {	
			this.Entity.Id=this.Id;
			this.Entity.IdResult=this.IdResult;
			this.Entity.ResultValue=this.ResultValue;
			this.Entity.IsError=this.IsError;
			this.Entity.ErrorMessage=this.ErrorMessage;
			this.Entity.CreatedOn=this.CreatedOn;
			this.Entity.ModifiedOn=this.ModifiedOn;
			this.Entity.CreatedBy=this.CreatedBy;
			this.Entity.ModifiedBy=this.ModifiedBy;	
			// All fields are copied before Save so the stored record reflects every edit. Id and
			// the audit fields are written as held here, not stamped.
			this.Entity.Save();
			this.UpdateFK();
		}
		
		/// <summary>
		/// Updates the underlying <see cref="SampleResultSet"/> object's data, does not persist it to the database.
		/// </summary>
		public void UpdateLite() {	
			this.Entity.Id=this.Id;
			this.Entity.IdResult=this.IdResult;
			this.Entity.ResultValue=this.ResultValue;
			this.Entity.IsError=this.IsError;
			this.Entity.ErrorMessage=this.ErrorMessage;
			this.Entity.CreatedOn=this.CreatedOn;
			this.Entity.ModifiedOn=this.ModifiedOn;
			this.Entity.CreatedBy=this.CreatedBy;
			this.Entity.ModifiedBy=this.ModifiedBy;	
		}
		#endregion
		
		public SampleResultSetWS() {
			// set the underlying data object
			Entity=new SampleResultSet();
			this.Init();
		}
		
		#region Columns Struct
		public IList<IColumn> Columns {
			get {
				// Returns the wrapped entity's column list; nothing is copied.
				return Entity.Columns;
			}
		}
		#endregion
		
		public override string ToString() {
			if(Entity!=null)
				return Entity.ToString();
			return base.ToString();
		} 
	
		private SampleResult resultValue = null;
		public SampleResult Result {
			get {
				// The related result is read from Entity only on first access and then cached.
				// Setting IdResult directly afterwards leaves this cached object in place; only
				// the Result setter replaces it.
				if(resultValue==null){
					resultValue=Entity.Result;
				}
				return resultValue;
			}
			set {
				// Clearing the result stores -1 in IdResult, not 0, so it differs from the default
				// of a new instance.
				if(value==null){
					this.IdResult=-1;
					resultValue = null;				
				}else{
					this.IdResult=value.Id;
					resultValue = value;				
				}
			}
		}
		private void UpdateFK() {
		}
		// Id
		
		private long idValue = 0;
		public long Id {
			get {
				return idValue; 
			}
			set {
				// An unchanged value returns early, so bound views get a notice only on a real
				// change.
				if(idValue==value){
					return;
				}
				idValue = value;
				this.OnPropertyChanged("Id");				
			}
		}
		// IdResult
		private long idResultValue = 0;
		public long IdResult {
			get {
				return idResultValue; 
			}
			set {
				if(idResultValue==value){
					return;
				}
				idResultValue = value;
				this.OnPropertyChanged("IdResult");				
			}
		}
		// ResultValue
		private string resultValueValue = "";
		public string ResultValue {
			get {
				return resultValueValue; 
			}
			set {
				// String == compares contents, so an equal string from another source raises no
				// notice.
				if(resultValueValue==value){
					return;
				}
				resultValueValue = value;
				this.OnPropertyChanged("ResultValue");				
			}
		}
		// IsError
		private int isErrorValue = 0;
		public int IsError {
			get {
				return isErrorValue; 
			}
			set {
				if(isErrorValue==value){
					return;
				}
				isErrorValue = value;
				this.OnPropertyChanged("IsError");				
			}
		}
		// ErrorMessage
		private string errorMessageValue = "";
		public string ErrorMessage {
			get {
				return errorMessageValue; 
			}
			set {
				if(errorMessageValue==value){
					return;
				}
				errorMessageValue = value;
				this.OnPropertyChanged("ErrorMessage");				
			}
		}
		// CreatedOn
		private DateTime createdOnValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
		public DateTime CreatedOn {
			get {
				return createdOnValue; 
			}
			set {
				if(createdOnValue==value){
					return;
				}
				createdOnValue = value;
				this.OnPropertyChanged("CreatedOn");				
			}
		}
		// ModifiedOn
		private DateTime modifiedOnValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
		public DateTime ModifiedOn {
			get {
				return modifiedOnValue; 
			}
			set {
				if(modifiedOnValue==value){
					return;
				}
				modifiedOnValue = value;
				this.OnPropertyChanged("ModifiedOn");				
			}
		}
		// CreatedBy
		private string createdByValue = "";
		public string CreatedBy {
			get {
				return createdByValue; 
			}
			set {
				if(createdByValue==value){
					return;
				}
				createdByValue = value;
				this.OnPropertyChanged("CreatedBy");				
			}
		}
		// ModifiedBy
		private string modifiedByValue = "";
		public string ModifiedBy {
			get {
				return modifiedByValue; 
			}
			set {
				if(modifiedByValue==value){
					return;
				}
				modifiedByValue = value;
				this.OnPropertyChanged("ModifiedBy");				
			}
		}
		
	}
}
