/*
 * Maps the MoyenDeLiaison.TypeService table (Id, Rang, Code, French label) and holds the
 * telecoordinate rows whose IdTypeService points to each service type. Adding a row to or removing
 * it from MoyenDeLiaison_Telecoordonnee triggers the attach and detach callbacks. These set the
 * row's MoyenDeLiaison_TypeService property, whose setter then updates the row's IdTypeService.
 * Every column uses the default update check, so all columns are compared on update.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MoyenDeLiaison.TypeService")]
	public partial class MoyenDeLiaison_TypeService : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments; the changing event never says which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private short _Rang;
		
		private string _Code;
		
		private string _LibelleFr;
		
		/// <summary>
		/// Telecoordinate rows whose IdTypeService equals this Id.
		/// </summary>
		private EntitySet<MoyenDeLiaison_Telecoordonnee> _MoyenDeLiaison_Telecoordonnee;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(short value);
    partial void OnIdChanged();
    partial void OnRangChanging(short value);
    partial void OnRangChanged();
    partial void OnCodeChanging(string value);
    partial void OnCodeChanged();
    partial void OnLibelleFrChanging(string value);
    partial void OnLibelleFrChanged();
    #endregion
		
		public MoyenDeLiaison_TypeService()
		{
			this._MoyenDeLiaison_Telecoordonnee = new EntitySet<MoyenDeLiaison_Telecoordonnee>(new Action<MoyenDeLiaison_Telecoordonnee>(this.attach_MoyenDeLiaison_Telecoordonnee), new Action<MoyenDeLiaison_Telecoordonnee>(this.detach_MoyenDeLiaison_Telecoordonnee));
			// The hook runs once the set and its callbacks are in place.
			OnCreated();
		}

		/// <summary>
		/// A smallint identity generated by the database and read back after insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public short Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Setting the current value is a no-op.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.OnLibelleFrChanging(value);
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
					this.OnLibelleFrChanged();
				}
			}
		}
		
		/// <summary>
		/// Pairs with the FK_Telecoordonnee_TypeService reference on the telecoordinate side, keyed
		/// by its IdTypeService.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Telecoordonnee_TypeService", Storage="_MoyenDeLiaison_Telecoordonnee", ThisKey="Id", OtherKey="IdTypeService", DeleteRule="NO ACTION")]
		public EntitySet<MoyenDeLiaison_Telecoordonnee> MoyenDeLiaison_Telecoordonnee
		{
			get
			{
				return this._MoyenDeLiaison_Telecoordonnee;
			}
			set
			{
				// Assign keeps the same EntitySet object, so the attach and detach callbacks
				// remain wired.
				this._MoyenDeLiaison_Telecoordonnee.Assign(value);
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
		
		/// <summary>
		/// Adding row t to this set calls this method, which sets t.MoyenDeLiaison_TypeService to
		/// this object. t's setter stores the reference and copies Id into t.IdTypeService; if t
		/// already points here, it returns without changes.
		/// </summary>
		private void attach_MoyenDeLiaison_Telecoordonnee(MoyenDeLiaison_Telecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_TypeService = this;
		}
		
		/// <summary>
		/// Removing row t sets its reference to null, which leaves t.IdTypeService at 0 because
		/// that key is not nullable.
		/// </summary>
		private void detach_MoyenDeLiaison_Telecoordonnee(MoyenDeLiaison_Telecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_TypeService = null;
		}
	}
}
#pragma warning restore 1591
