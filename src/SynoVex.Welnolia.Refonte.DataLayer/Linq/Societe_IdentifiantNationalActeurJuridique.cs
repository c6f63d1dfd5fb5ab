/*
 * Maps one row of Societe.IdentifiantNationalActeurJuridique for LINQ to SQL. The row holds
 * references to its Societe_ActeurJuridique and Societe_TypeIdentifiantNational parents and has no
 * child collections. Every column is marked UpdateCheck.Never and Version is the row-version
 * column, so the concurrency check on update and delete compares only Version and not each
 * original value. Scalar setters follow the order skip-if-equal, Changing hook, PropertyChanging,
 * store, PropertyChanged, Changed hook. The two reference setters write the matching key field and
 * move this row between the parents' collections.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Societe.IdentifiantNationalActeurJuridique")]
	public partial class Societe_IdentifiantNationalActeurJuridique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every property and every entity. Handlers get no property name
		/// from it that they should rely on.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdActeurJuridique;

		private short _Rang;

		private short _IdTypeIdentifiantNational;

		private string _Identifiant;

		/// <summary>
		/// The database maintains this value. It is the token that LINQ to SQL compares to detect
		/// that someone else changed the row.
		/// </summary>
		private System.Data.Linq.Binary _Version;

		/// <summary>
		/// While this holds a loaded or assigned value, IdActeurJuridique cannot be set directly.
		/// </summary>
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;

		private EntityRef<Societe_TypeIdentifiantNational> _Societe_TypeIdentifiantNational;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdActeurJuridiqueChanging(int value);
    partial void OnIdActeurJuridiqueChanged();
    partial void OnRangChanging(short value);
    partial void OnRangChanged();
    partial void OnIdTypeIdentifiantNationalChanging(short value);
    partial void OnIdTypeIdentifiantNationalChanged();
    partial void OnIdentifiantChanging(string value);
    partial void OnIdentifiantChanged();
    partial void OnVersionChanging(System.Data.Linq.Binary value);
    partial void OnVersionChanged();
    #endregion

		public Societe_IdentifiantNationalActeurJuridique()
		{
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._Societe_TypeIdentifiantNational = default(EntityRef<Societe_TypeIdentifiantNational>);
			OnCreated();
		}

		/// <summary>
		/// This is an identity key. AutoSync.OnInsert copies the value the database generates back
		/// into _Id after the insert, so a new entity reads 0 until it has been submitted.
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// An unchanged value returns at once, with no hooks and no notifications.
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
		
		[Column(Storage="_IdActeurJuridique", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdActeurJuridique
		{
			get
			{
				return this._IdActeurJuridique;
			}
			set
			{
				if ((this._IdActeurJuridique != value))
				{
					// Once the parent reference has a value, the key has to change through
					// Societe_ActeurJuridique. Otherwise the key and the reference would disagree,
					// so the library exception is thrown instead.
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdActeurJuridiqueChanging(value);
					this.SendPropertyChanging();
					this._IdActeurJuridique = value;
					this.SendPropertyChanged("IdActeurJuridique");
					this.OnIdActeurJuridiqueChanged();
				}
			}
		}
		
		[Column(Storage="_Rang", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		[Column(Storage="_IdTypeIdentifiantNational", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdTypeIdentifiantNational
		{
			get
			{
				return this._IdTypeIdentifiantNational;
			}
			set
			{
				if ((this._IdTypeIdentifiantNational != value))
				{
					// The same rule applies to the type reference: after the reference is loaded
					// or assigned, only Societe_TypeIdentifiantNational may change this key.
					if (this._Societe_TypeIdentifiantNational.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeIdentifiantNationalChanging(value);
					this.SendPropertyChanging();
					this._IdTypeIdentifiantNational = value;
					this.SendPropertyChanged("IdTypeIdentifiantNational");
					this.OnIdTypeIdentifiantNationalChanged();
				}
			}
		}
		
		[Column(Storage="_Identifiant", DbType="NVarChar(128) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Identifiant
		{
			get
			{
				return this._Identifiant;
			}
			set
			{
				if ((this._Identifiant != value))
				{
					this.OnIdentifiantChanging(value);
					this.SendPropertyChanging();
					this._Identifiant = value;
					this.SendPropertyChanged("Identifiant");
					this.OnIdentifiantChanged();
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes this the concurrency column. AutoSync.Always reloads it after every
		/// insert and update, so the next submit sends the value the database holds now.
		/// </summary>
		[Column(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.OnVersionChanging(value);
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
					this.OnVersionChanged();
				}
			}
		}
		
		[Association(Name="FK_IdentifiantNationalActeurJuridique_ActeurJuridique", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				// The body also runs when the reference was never loaded or assigned. Assigning
				// null to an untouched reference therefore still marks it as assigned and sets the
				// key to 0.
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection. If that removal assigns this property null, the
						// guard above finds nothing to change and the setter does not recurse.
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Societe_IdentifiantNationalActeurJuridique.Remove(this);
					}
					// The new value is stored before the Add below, for the same reason.
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_IdentifiantNationalActeurJuridique.Add(this);
						// The key field is written directly, because the IdActeurJuridique setter
						// would throw now that the reference holds a value. No key hooks or key
						// PropertyChanged are raised. For example, a parent with Id 1200 sets the
						// key to 1200.
						this._IdActeurJuridique = value.Id;
					}
					else
					{
						// Clearing the parent sets the key to 0.
						this._IdActeurJuridique = default(int);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		[Association(Name="FK_IdentifiantNationalActeurJuridique_TypeIdentifiantNational", Storage="_Societe_TypeIdentifiantNational", ThisKey="IdTypeIdentifiantNational", OtherKey="Id", IsForeignKey=true)]
		public Societe_TypeIdentifiantNational Societe_TypeIdentifiantNational
		{
			get
			{
				return this._Societe_TypeIdentifiantNational.Entity;
			}
			set
			{
				// This follows the same steps for the type reference. A type with Id 4 sets
				// _IdTypeIdentifiantNational to 4, and null sets it to 0.
				Societe_TypeIdentifiantNational previousValue = this._Societe_TypeIdentifiantNational.Entity;
				if (((previousValue != value) 
							|| (this._Societe_TypeIdentifiantNational.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_TypeIdentifiantNational.Entity = null;
						previousValue.Societe_IdentifiantNationalActeurJuridique.Remove(this);
					}
					this._Societe_TypeIdentifiantNational.Entity = value;
					if ((value != null))
					{
						value.Societe_IdentifiantNationalActeurJuridique.Add(this);
						this._IdTypeIdentifiantNational = value.Id;
					}
					else
					{
						this._IdTypeIdentifiantNational = default(short);
					}
					this.SendPropertyChanged("Societe_TypeIdentifiantNational");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field changes, so the change tracker can still read the old values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the store, with the property's name. A new args object is built on each
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
