/*
 * Maps the Migration.Job table for LINQ to SQL, one row per job keyed by Name. Each row carries
 * two required flags, Complete and Faulty, two optional integer durations and an optional LastRun
 * time. Setters raise PropertyChanging before and PropertyChanged after storing a changed value,
 * so a tracking DataContext records the original row first.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Migration.Job")]
	public class Migration_Job : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Name;
		
		private bool _Complete;
		
		private System.Nullable<int> _ReverseDuration;
		
		private System.Nullable<int> _RunDuration;
		
		private System.Nullable<System.DateTime> _LastRun;
		
		private bool _Faulty;
		
		public Migration_Job()
		{
		}
		
		/// <summary>
		/// As the key, Name cannot be changed on a tracked job and then saved, because LINQ to SQL
		/// rejects a changed identity member. Renaming needs a delete and a new insert. Names are
		/// capped at 50 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a non-nullable bool, so a new job starts with Complete and Faulty
		/// both false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Complete", DbType="Bit NOT NULL")]
		public bool Complete
		{
			get
			{
				return this._Complete;
			}
			set
			{
				if ((this._Complete != value))
				{
					this.SendPropertyChanging();
					this._Complete = value;
					this.SendPropertyChanged("Complete");
				}
			}
		}
		
		/// <summary>
		/// Null and 0 are distinct values here, so setting 0 on a null duration raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReverseDuration", DbType="Int")]
		public System.Nullable<int> ReverseDuration
		{
			get
			{
				return this._ReverseDuration;
			}
			set
			{
				if ((this._ReverseDuration != value))
				{
					this.SendPropertyChanging();
					this._ReverseDuration = value;
					this.SendPropertyChanged("ReverseDuration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunDuration", DbType="Int")]
		public System.Nullable<int> RunDuration
		{
			get
			{
				return this._RunDuration;
			}
			set
			{
				if ((this._RunDuration != value))
				{
					this.SendPropertyChanging();
					this._RunDuration = value;
					this.SendPropertyChanged("RunDuration");
				}
			}
		}
		
		/// <summary>
		/// SQL Server datetime covers a narrower range than System.DateTime and rounds to about 3
		/// ms. DateTime.MinValue cannot be saved, and a value read back may differ slightly from
		/// the one assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastRun", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastRun
		{
			get
			{
				return this._LastRun;
			}
			set
			{
				if ((this._LastRun != value))
				{
					this.SendPropertyChanging();
					this._LastRun = value;
					this.SendPropertyChanged("LastRun");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Faulty", DbType="Bit NOT NULL")]
		public bool Faulty
		{
			get
			{
				return this._Faulty;
			}
			set
			{
				if ((this._Faulty != value))
				{
					this.SendPropertyChanging();
					this._Faulty = value;
					this.SendPropertyChanged("Faulty");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// This reuses the shared empty-named arguments, so handlers cannot tell which of
				// the six properties is about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
