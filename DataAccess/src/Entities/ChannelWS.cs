/*
 * Wraps a Channel record in a change-notifying object. The constructors copy the record's columns
 * into local properties; callers edit those properties; Update writes them back, saves the record
 * and then applies pending edits to its MatrixClauseColumn children. UpdateLite copies the same
 * values back without saving anything. Each setter raises PropertyChanged only when the new value
 * differs from the current one. ReactionMix and MatrixClauseColumns are loaded from the wrapped
 * Channel on first read and kept for later reads.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System;
using SubSonic.Schema;
namespace DataAccess.Entities
{
	public class ChannelWS
	{
		/// <summary>
		/// No handler can be attached while a constructor runs, so the assignments in Init notify
		/// nobody.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private Channel entity;
		public Channel Entity
		{
			get { return entity; }
			private set { entity = value; }
		}
		/// <summary>
		/// Init reads every column from entity, so a null argument throws NullReferenceException
		/// here.
		/// </summary>
		public ChannelWS(Channel entity)
		{
			this.Entity = entity;
			this.Init();
		}

		/// <summary>
		/// Copies each column of the wrapped Channel into the matching property. Apart from the
		/// public setters, this is the only code here that loads those properties, so later direct
		/// changes to Entity are not picked up.
		/// </summary>
		private void Init()
		{
			this.Id = this.Entity.Id;
			this.Name = this.Entity.Name;
			this.IdReactionMix = this.Entity.IdReactionMix;
			this.CalibrationPriority = this.Entity.CalibrationPriority;
			this.IsVKO = this.Entity.IsVKO;
			this.ChannelBinding = this.Entity.ChannelBinding;
			this.CreatedOn = this.Entity.CreatedOn;
			this.ModifiedOn = this.Entity.ModifiedOn;
			this.CreatedBy = this.Entity.CreatedBy;
			this.ModifiedBy = this.Entity.ModifiedBy;
		}
		/// <summary>
		/// Copies all ten properties back onto Entity and saves it. Only then does it delete and
		/// save MatrixClauseColumn children, so child rows are written after the parent's Save
		/// call.
		/// </summary>
		public void Update()
		{

			this.Entity.Id = this.Id;
			this.Entity.Name = this.Name;
			this.Entity.IdReactionMix = this.IdReactionMix;
			this.Entity.CalibrationPriority = this.CalibrationPriority;
			this.Entity.IsVKO = this.IsVKO;
			this.Entity.ChannelBinding = this.ChannelBinding;
			this.Entity.CreatedOn = this.CreatedOn;
			this.Entity.ModifiedOn = this.ModifiedOn;
			this.Entity.CreatedBy = this.CreatedBy;
			this.Entity.ModifiedBy = this.ModifiedBy;
			this.Entity.Save();
			this.UpdateFK();
		}

		/// <summary>
		/// Same copy as Update, but with no Save and no child processing, so persisting the record
		/// is left to the caller.
		/// </summary>
		public void UpdateLite()
		{

			this.Entity.Id = this.Id;
			this.Entity.Name = this.Name;
			this.Entity.IdReactionMix = this.IdReactionMix;
			this.Entity.CalibrationPriority = this.CalibrationPriority;
			this.Entity.IsVKO = this.IsVKO;
			this.Entity.ChannelBinding = this.ChannelBinding;
			this.Entity.CreatedOn = this.CreatedOn;
			this.Entity.ModifiedOn = this.ModifiedOn;
			this.Entity.CreatedBy = this.CreatedBy;
			this.Entity.ModifiedBy = this.ModifiedBy;
		}

		public ChannelWS()
		{
			this.Entity = new Channel();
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

		private ReactionMix reactionMixValue;
		/// <summary>
		/// A read loads Entity.ReactionMix once and keeps it while it is non-null. Assigning null
		/// caches nothing, so a later read goes back to Entity.ReactionMix. Assigning a mix with Id
		/// 7 sets IdReactionMix to 7, raising its event, and caches that object. Assigning null
		/// sets IdReactionMix to -1.
		/// </summary>
		public ReactionMix ReactionMix
		{
			get
			{
				if (this.reactionMixValue == null)
				{
					this.reactionMixValue = this.Entity.ReactionMix;
				}
				return this.reactionMixValue;
			}
			set
			{
				if (value == null)
				{
					this.IdReactionMix = -1;
					this.reactionMixValue = null;
				}
				else
				{
					this.IdReactionMix = value.Id;
					this.reactionMixValue = value;
				}
			}
		}
		private ChangesCollection<MatrixClauseColumn> MatrixClauseColumnsList;
		/// <summary>
		/// Built over Entity.MatrixClauseColumns on first read; its RemovedList and AddedList are
		/// what UpdateFK acts on.
		/// </summary>
		public ICollection<MatrixClauseColumn> MatrixClauseColumns
		{
			get
			{
				if (this.MatrixClauseColumnsList == null)
				{
					this.MatrixClauseColumnsList = new ChangesCollection<MatrixClauseColumn>(this.Entity.MatrixClauseColumns);
				}
				return this.MatrixClauseColumnsList;
			}
		}

		/// <summary>
		/// Does nothing if MatrixClauseColumns was never read. Removed children are deleted first;
		/// then each added child is pointed at this Channel and saved.
		/// </summary>
		private void UpdateFK()
		{
			if (this.MatrixClauseColumnsList != null)
			{
				foreach (MatrixClauseColumn entity in this.MatrixClauseColumnsList.RemovedList)
				{
					entity.Delete();
				}
				foreach (MatrixClauseColumn entity in this.MatrixClauseColumnsList.AddedList)
				{
					entity.Channel = this.Entity;
					entity.Save();
				}
			}
		}

		private long idValue;
		/// <summary>
		/// Every property below follows this pattern: the field changes and PropertyChanged fires
		/// with the property's name only when the value differs. Assigning 5 over 5 is silent.
		/// </summary>
		public long Id
		{
			get { return idValue; }
			set
			{
				if (idValue != value)
				{
					idValue = value; OnPropertyChanged("Id");
				}
			}
		}
		private string nameValue;
		public string Name
		{
			get { return nameValue; }
			set
			{
				if (nameValue != value)
				{
					nameValue = value; OnPropertyChanged("Name");
				}
			}
		}
		private long idReactionMixValue;
		public long IdReactionMix
		{
			get { return idReactionMixValue; }
			set
			{
				if (idReactionMixValue != value)
				{
					idReactionMixValue = value; OnPropertyChanged("IdReactionMix");
				}
			}
		}
		private int calibrationPriorityValue;
		public int CalibrationPriority
		{
			get { return calibrationPriorityValue; }
			set
			{
				if (calibrationPriorityValue != value)
				{
					calibrationPriorityValue = value; OnPropertyChanged("CalibrationPriority");
				}
			}
		}
		private int isVKOValue;
		public int IsVKO
		{
			get { return isVKOValue; }
			set
			{
				if (isVKOValue != value)
				{
					isVKOValue = value; OnPropertyChanged("IsVKO");
				}
			}
		}
		private string channelBindingValue;
		public string ChannelBinding
		{
			get { return channelBindingValue; }
			set
			{
				if (channelBindingValue != value)
				{
					channelBindingValue = value; OnPropertyChanged("ChannelBinding");
				}
			}
		}
		private DateTime createdOnValue;
		public DateTime CreatedOn
		{
			get { return createdOnValue; }
			set
			{
				// DateTime inequality compares ticks only, so a value that differs only in Kind is
				// not treated as a change.
				if (createdOnValue != value)
				{
					createdOnValue = value; OnPropertyChanged("CreatedOn");
				}
			}
		}
		private DateTime modifiedOnValue;
		public DateTime ModifiedOn
		{
			get { return modifiedOnValue; }
			set
			{
				if (modifiedOnValue != value)
				{
					modifiedOnValue = value; OnPropertyChanged("ModifiedOn");
				}
			}
		}
		private string createdByValue;
		public string CreatedBy
		{
			get { return createdByValue; }
			set
			{
				if (createdByValue != value)
				{
					createdByValue = value; OnPropertyChanged("CreatedBy");
				}
			}
		}
		private string modifiedByValue;
		public string ModifiedBy
		{
			get { return modifiedByValue; }
			set
			{
				if (modifiedByValue != value)
				{
					modifiedByValue = value; OnPropertyChanged("ModifiedBy");
				}
			}
		}
	}
}
