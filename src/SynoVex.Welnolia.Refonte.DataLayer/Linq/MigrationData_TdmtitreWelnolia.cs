/*
 * Maps one row of a table keyed by Dm_cnonotice that pairs it with an integer IdOeuvre and an
 * optional text ListWelnolia, with change notifications for LINQ to SQL tracking. Setters skip
 * equal values; otherwise they signal the pending change, store the value and signal completion
 * with the property name.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmtitreWelnolia")]
	public class MigrationData_TdmtitreWelnolia : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Dm_cnonotice;
		
		/// <summary>
		/// Int NOT NULL without IsDbGenerated, so the caller supplies the value; a new entity holds
		/// 0 until it is set.
		/// </summary>
		private int _IdOeuvre;
		
		private string _ListWelnolia;
		
		public MigrationData_TdmtitreWelnolia()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		/// <summary>
		/// This is the only nullable column in this type: NVarChar(500) accepts null or up to 500
		/// characters, and the setter compares strings by value, so null and an empty string count
		/// as different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListWelnolia", DbType="NVarChar(500)")]
		public string ListWelnolia
		{
			get
			{
				return this._ListWelnolia;
			}
			set
			{
				if ((this._ListWelnolia != value))
				{
					this.SendPropertyChanging();
					this._ListWelnolia = value;
					this.SendPropertyChanged("ListWelnolia");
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
