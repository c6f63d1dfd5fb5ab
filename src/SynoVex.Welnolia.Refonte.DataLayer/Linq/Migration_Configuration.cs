/*
 * Maps a migration bookkeeping row holding an integer id, a generation counter and the date of the
 * last migration. Each property compares the new value with the current one. Only when they differ
 * does it raise PropertyChanging, write the field, and raise PropertyChanged with the property's
 * name.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Migration.Configuration")]
	public class Migration_Configuration : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		/// <summary>
		/// Plain integer column with no range or ordering check in its setter; any value, including
		/// a lower one, is accepted.
		/// </summary>
		private int _Generation;
		/// <summary>
		/// Mapped to a SQL DateTime column, which covers the years 1753 to 9999, a narrower range
		/// than System.DateTime.
		/// </summary>
		private System.DateTime _LastMigrationDate;

        public Migration_Configuration()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Generation", DbType="Int NOT NULL")]
		public int Generation
		{
			get
			{
				return this._Generation;
			}
			set
			{
				if ((this._Generation != value))
				{
					this.SendPropertyChanging();
					this._Generation = value;
					this.SendPropertyChanged("Generation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastMigrationDate", DbType="DateTime NOT NULL")]
		public System.DateTime LastMigrationDate
		{
			get
			{
				return this._LastMigrationDate;
			}
			set
			{
				// DateTime inequality compares ticks only, so a value that differs only in Kind
				// counts as equal and raises no notification.
				if ((this._LastMigrationDate != value))
				{
					this.SendPropertyChanging();
					this._LastMigrationDate = value;
					this.SendPropertyChanged("LastMigrationDate");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
				
		/// <summary>
		/// Sends the shared empty-name arguments before any field is written.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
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
