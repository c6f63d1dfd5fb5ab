/*
 * Maps the MoyenDeLiaison.TypeAdresse table, a small list with Id, Rang, Code and a French label,
 * plus the set of MoyenDeLiaison_LienAdresseTypeAdresse rows that use each type. Its setters
 * follow the same pattern as the other entities: skip if unchanged, Changing hook,
 * PropertyChanging, store, PropertyChanged, Changed hook. No column sets UpdateCheck and there is
 * no version column, so on update every column is compared against its original value.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MoyenDeLiaison.TypeAdresse")]
	public partial class MoyenDeLiaison_TypeAdresse : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance, so PropertyChanging never names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private short _Rang;
		
		private string _Code;
		
		private string _LibelleFr;
		
		/// <summary>
		/// Rows whose IdTypeAdresse equals this Id, kept consistent through the attach and detach
		/// callbacks below.
		/// </summary>
		private EntitySet<MoyenDeLiaison_LienAdresseTypeAdresse> _MoyenDeLiaison_LienAdresseTypeAdresse;
		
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
		
		public MoyenDeLiaison_TypeAdresse()
		{
			this._MoyenDeLiaison_LienAdresseTypeAdresse = new EntitySet<MoyenDeLiaison_LienAdresseTypeAdresse>(new Action<MoyenDeLiaison_LienAdresseTypeAdresse>(this.attach_MoyenDeLiaison_LienAdresseTypeAdresse), new Action<MoyenDeLiaison_LienAdresseTypeAdresse>(this.detach_MoyenDeLiaison_LienAdresseTypeAdresse));
			// Runs after the set and its callbacks exist, so an implementation may use
			// MoyenDeLiaison_LienAdresseTypeAdresse.
			OnCreated();
		}

		/// <summary>
		/// A smallint identity; AutoSync.OnInsert reads the generated value back after an insert.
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
				// An equal value returns without hooks or events.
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
		
		/// <summary>
		/// NOT NULL, up to 32 characters by the mapping; the setter checks neither.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienAdresseTypeAdresse_TypeAdresse", Storage="_MoyenDeLiaison_LienAdresseTypeAdresse", ThisKey="Id", OtherKey="IdTypeAdresse", DeleteRule="NO ACTION")]
		public EntitySet<MoyenDeLiaison_LienAdresseTypeAdresse> MoyenDeLiaison_LienAdresseTypeAdresse
		{
			get
			{
				return this._MoyenDeLiaison_LienAdresseTypeAdresse;
			}
			set
			{
				// Fills the existing set rather than replacing the field, so the constructor's
				// callbacks survive.
				this._MoyenDeLiaison_LienAdresseTypeAdresse.Assign(value);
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
		/// Invoked when a link row is added; it sets that row's MoyenDeLiaison_TypeAdresse to this
		/// object.
		/// </summary>
		private void attach_MoyenDeLiaison_LienAdresseTypeAdresse(MoyenDeLiaison_LienAdresseTypeAdresse entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_TypeAdresse = this;
		}
		
		/// <summary>
		/// Invoked when a link row is removed; it clears that row's reference.
		/// </summary>
		private void detach_MoyenDeLiaison_LienAdresseTypeAdresse(MoyenDeLiaison_LienAdresseTypeAdresse entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_TypeAdresse = null;
		}
	}
}
#pragma warning restore 1591
