/*
 * Maps one row of Societe.LibelleActeurJuridique for LINQ to SQL. The row holds references to a
 * Societe_AppellationActeurJuridique, a Global_Localite and a Societe_TypeLibelle row. Every
 * column uses UpdateCheck.Never, and Version is the database row version, so conflicts on update
 * and delete are detected through Version alone. Each scalar setter returns early on an equal
 * value, and otherwise runs its Changing hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged and runs its Changed hook. Each reference setter writes its key field directly
 * and moves this row from the old parent's collection to the new one, so the key, the reference
 * and the collections stay consistent.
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
	[Table(Name="Societe.LibelleActeurJuridique")]
	public partial class Societe_LibelleActeurJuridique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance serves every property of every entity. Handlers should not read a property
		/// name from it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdAppellationActeurJuridique;

		private byte _IdTypeLibelle;

		private string _FormeLongue;

		private int _IdLocalitePays;

		/// <summary>
		/// The database maintains this value. It is the only value compared when checking for
		/// concurrent changes.
		/// </summary>
		private System.Data.Linq.Binary _Version;

		/// <summary>
		/// While any of these three references is loaded or assigned, its matching key property
		/// refuses direct changes.
		/// </summary>
		private EntityRef<Societe_AppellationActeurJuridique> _Societe_AppellationActeurJuridique;

		private EntityRef<Global_Localite> _Global_Localite;

		private EntityRef<Societe_TypeLibelle> _Societe_TypeLibelle;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdAppellationActeurJuridiqueChanging(int value);
    partial void OnIdAppellationActeurJuridiqueChanged();
    partial void OnIdTypeLibelleChanging(byte value);
    partial void OnIdTypeLibelleChanged();
    partial void OnFormeLongueChanging(string value);
    partial void OnFormeLongueChanged();
    partial void OnIdLocalitePaysChanging(int value);
    partial void OnIdLocalitePaysChanged();
    partial void OnVersionChanging(System.Data.Linq.Binary value);
    partial void OnVersionChanged();
    #endregion

		/// <summary>
		/// The references start unloaded. OnCreated runs last, after the fields are set.
		/// </summary>
		public Societe_LibelleActeurJuridique()
		{
			this._Societe_AppellationActeurJuridique = default(EntityRef<Societe_AppellationActeurJuridique>);
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._Societe_TypeLibelle = default(EntityRef<Societe_TypeLibelle>);
			OnCreated();
		}

		/// <summary>
		/// This is an identity key. The value generated on insert is copied back by
		/// AutoSync.OnInsert, so a new entity reads 0 until it has been submitted.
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
				// An equal value returns at once, with no hooks and no events.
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
		
		[Column(Storage="_IdAppellationActeurJuridique", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdAppellationActeurJuridique
		{
			get
			{
				return this._IdAppellationActeurJuridique;
			}
			set
			{
				if ((this._IdAppellationActeurJuridique != value))
				{
					// Once the appellation reference has a value, this key has to change through
					// Societe_AppellationActeurJuridique. Changing only the number would make the
					// two disagree, so the library exception is thrown instead.
					if (this._Societe_AppellationActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAppellationActeurJuridiqueChanging(value);
					this.SendPropertyChanging();
					this._IdAppellationActeurJuridique = value;
					this.SendPropertyChanged("IdAppellationActeurJuridique");
					this.OnIdAppellationActeurJuridiqueChanged();
				}
			}
		}
		
		[Column(Storage="_IdTypeLibelle", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdTypeLibelle
		{
			get
			{
				return this._IdTypeLibelle;
			}
			set
			{
				if ((this._IdTypeLibelle != value))
				{
					// The same rule applies to the label type: after Societe_TypeLibelle is loaded
					// or assigned, this byte key can change only through it.
					if (this._Societe_TypeLibelle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeLibelleChanging(value);
					this.SendPropertyChanging();
					this._IdTypeLibelle = value;
					this.SendPropertyChanged("IdTypeLibelle");
					this.OnIdTypeLibelleChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the only column here without CanBeNull=false and with a nullable DbType, so null
		/// is a valid value.
		/// </summary>
		[Column(Storage="_FormeLongue", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string FormeLongue
		{
			get
			{
				return this._FormeLongue;
			}
			set
			{
				if ((this._FormeLongue != value))
				{
					this.OnFormeLongueChanging(value);
					this.SendPropertyChanging();
					this._FormeLongue = value;
					this.SendPropertyChanged("FormeLongue");
					this.OnFormeLongueChanged();
				}
			}
		}
		
		[Column(Storage="_IdLocalitePays", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdLocalitePays
		{
			get
			{
				return this._IdLocalitePays;
			}
			set
			{
				if ((this._IdLocalitePays != value))
				{
					// After Global_Localite is loaded or assigned, this key can change only
					// through that reference.
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLocalitePaysChanging(value);
					this.SendPropertyChanging();
					this._IdLocalitePays = value;
					this.SendPropertyChanged("IdLocalitePays");
					this.OnIdLocalitePaysChanged();
				}
			}
		}
		
		/// <summary>
		/// IsVersion marks this as the concurrency token. AutoSync.Always reloads it after each
		/// insert and update, so later submits compare against the current value.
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
		
		[Association(Name="FK_LibelleActeurJuridique_AppellationActeurJuridique", Storage="_Societe_AppellationActeurJuridique", ThisKey="IdAppellationActeurJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_AppellationActeurJuridique Societe_AppellationActeurJuridique
		{
			get
			{
				return this._Societe_AppellationActeurJuridique.Entity;
			}
			set
			{
				Societe_AppellationActeurJuridique previousValue = this._Societe_AppellationActeurJuridique.Entity;
				// The body also runs when the reference was never loaded or assigned. Assigning
				// null to an untouched reference therefore still marks it as assigned and sets the
				// key to 0.
				if (((previousValue != value) 
							|| (this._Societe_AppellationActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection. If that removal sets this property back to null,
						// the guard finds no change and the setter does not recurse.
						this._Societe_AppellationActeurJuridique.Entity = null;
						previousValue.Societe_LibelleActeurJuridique.Remove(this);
					}
					// The new value is stored before the Add below, for the same reason.
					this._Societe_AppellationActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_LibelleActeurJuridique.Add(this);
						// The key field is written directly, because the
						// IdAppellationActeurJuridique setter would throw now that the reference
						// holds a value. No key hooks or key PropertyChanged are raised. For
						// example, an appellation with Id 58 sets the key to 58.
						this._IdAppellationActeurJuridique = value.Id;
					}
					else
					{
						// Clearing the appellation sets the key to 0.
						this._IdAppellationActeurJuridique = default(int);
					}
					this.SendPropertyChanged("Societe_AppellationActeurJuridique");
				}
			}
		}
		
		[Association(Name="FK_LibelleActeurJuridique_Localite", Storage="_Global_Localite", ThisKey="IdLocalitePays", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				// This follows the same steps for the locality. A locality with Id 75 sets
				// _IdLocalitePays to 75, and null sets it to 0.
				Global_Localite previousValue = this._Global_Localite.Entity;
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Localite.Entity = null;
						previousValue.Societe_LibelleActeurJuridique.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Societe_LibelleActeurJuridique.Add(this);
						this._IdLocalitePays = value.Id;
					}
					else
					{
						this._IdLocalitePays = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[Association(Name="FK_LibelleActeurJuridique_TypeLibelle", Storage="_Societe_TypeLibelle", ThisKey="IdTypeLibelle", OtherKey="Id", IsForeignKey=true)]
		public Societe_TypeLibelle Societe_TypeLibelle
		{
			get
			{
				return this._Societe_TypeLibelle.Entity;
			}
			set
			{
				// This follows the same steps for the label type. A type with Id 2 sets the byte
				// key to 2, and null sets it to 0.
				Societe_TypeLibelle previousValue = this._Societe_TypeLibelle.Entity;
				if (((previousValue != value) 
							|| (this._Societe_TypeLibelle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_TypeLibelle.Entity = null;
						previousValue.Societe_LibelleActeurJuridique.Remove(this);
					}
					this._Societe_TypeLibelle.Entity = value;
					if ((value != null))
					{
						value.Societe_LibelleActeurJuridique.Add(this);
						this._IdTypeLibelle = value.Id;
					}
					else
					{
						this._IdTypeLibelle = default(byte);
					}
					this.SendPropertyChanged("Societe_TypeLibelle");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field changes, so listeners can still read the old values.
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
