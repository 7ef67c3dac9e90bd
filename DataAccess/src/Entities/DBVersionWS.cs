/*
 * Wraps a DBVersion record with change-notifying Version and Comments properties. The constructors
 * copy the two columns in, Update copies them back and saves, and UpdateLite copies them back
 * without saving.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System;
using SubSonic.Schema;
namespace DataAccess.Entities
{
	public class DBVersionWS
	{
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private DBVersion entity;
		public DBVersion Entity
		{
			get { return entity; }
			private set { entity = value; }
		}
		/// <summary>
		/// A null entity makes Init throw NullReferenceException.
		/// </summary>
		public DBVersionWS(DBVersion entity)
		{
			this.Entity = entity;
			this.Init();
		}

		private void Init()
		{
			this.Version = this.Entity.Version;
			this.Comments = this.Entity.Comments;
		}
		/// <summary>
		/// UpdateFK is empty, so Update differs from UpdateLite only by the Save call.
		/// </summary>
		public void Update()
		{

			this.Entity.Version = this.Version;
			this.Entity.Comments = this.Comments;
			this.Entity.Save();
			this.UpdateFK();
		}

		public void UpdateLite()
		{

			this.Entity.Version = this.Version;
			this.Entity.Comments = this.Comments;
		}

		public DBVersionWS()
		{
			this.Entity = new DBVersion();
			this.Init();
		}
		public IList<IColumn> Columns
		{
			get
			{
				return entity.Columns;
			}
		}
		public override string ToString()
		{
			if (this.Entity != null)
			{
				return this.Entity.ToString();
			}
			return base.ToString();
		}

		private void UpdateFK()
		{
		}

		private string versionValue;
		public string Version
		{
			get { return versionValue; }
			set
			{
				// As with Comments, assigning an equal string, including null over null, raises no
				// event.
				if (versionValue != value)
				{
					versionValue = value; OnPropertyChanged("Version");
				}
			}
		}
		private string commentsValue;
		public string Comments
		{
			get { return commentsValue; }
			set
			{
				if (commentsValue != value)
				{
					commentsValue = value; OnPropertyChanged("Comments");
				}
			}
		}
	}
}
