/*
 * Maps the Systeme.TableCloseUpdate table to an entity with a database-generated int key and a
 * required table name of up to 64 characters. Setters skip unchanged values; otherwise they raise
 * PropertyChanging with a shared empty-named argument, store the value, and raise PropertyChanged
 * with the property name. It has no associations, so no other entity is kept in step.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.TableCloseUpdate")]
	public class Systeme_TableCloseUpdate : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _FullTableName;
		
		public Systeme_TableCloseUpdate()
		{
		}
		
		/// <summary>
		/// The database assigns Id on insert and AutoSync.OnInsert copies it back, so a new
		/// instance keeps its default 0 until the insert returns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FullTableName", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string FullTableName
		{
			get
			{
				return this._FullTableName;
			}
			set
			{
				if ((this._FullTableName != value))
				{
					this.SendPropertyChanging();
					this._FullTableName = value;
					this.SendPropertyChanged("FullTableName");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
