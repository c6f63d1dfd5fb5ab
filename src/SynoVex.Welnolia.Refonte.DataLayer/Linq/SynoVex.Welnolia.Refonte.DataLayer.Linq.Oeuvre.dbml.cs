/*
 * Maps three tables to LINQ to SQL entity classes: awards linked to a work, work types, and
 * language types for works. Each scalar property compares the new value with the stored one, then
 * raises PropertyChanging, writes the field and raises PropertyChanged, so the change tracker sees
 * every real edit. Foreign keys have two views: a scalar key column and a navigation property
 * backed by EntityRef. The navigation setter keeps the key and the parent's child collection in
 * step. Oeuvre_Type holds EntitySet collections whose attach and detach callbacks set the child's
 * back-reference, so adding to or removing from a collection also updates the child.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// An award obtained by a work. It has four foreign keys (country, work, prize, prize code),
	/// and each key also has an EntityRef navigation property. Only the prize key is nullable; the
	/// other three fall back to their type's default when the reference is cleared.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.PrixLitteraireObtenu")]
	public class Oeuvre_PrixLitteraireObtenu : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is reused for every PropertyChanging event in this class, so no
		/// event-args object is allocated on each change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdOeuvre;
		
		private System.Nullable<short> _IdPrixLitteraire;
		
		private byte _IdPrixLitteraireCode;
		
		private string _Nom;
		
		private string _DateAttribution;
		
		private int _IdPays;
		
		/// <summary>
		/// Each EntityRef holds the loaded or assigned parent entity; HasLoadedOrAssignedValue
		/// tells the key setters whether the scalar key may still be edited directly.
		/// </summary>
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		private EntityRef<Global_PrixLitteraire> _Global_PrixLitteraire;
		
		private EntityRef<Global_PrixLitteraireCode> _Global_PrixLitteraireCode;

		public Oeuvre_PrixLitteraireObtenu()
		{
			// The default EntityRef has nothing loaded or assigned, so the scalar key setters are
			// allowed until a navigation property is set or loaded.
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._Global_PrixLitteraire = default(EntityRef<Global_PrixLitteraire>);
			this._Global_PrixLitteraireCode = default(EntityRef<Global_PrixLitteraireCode>);
		}
		
		/// <summary>
		/// The database generates the identity, and AutoSync.OnInsert reads the new value back into
		/// this field after the insert, so callers leave it unset on new rows.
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
					// Once the Oeuvre_Oeuvre reference is loaded or assigned, the key can only
					// change through that navigation property; changing the scalar directly
					// throws, so the key and the reference never disagree.
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPrixLitteraire", DbType="SmallInt")]
		public System.Nullable<short> IdPrixLitteraire
		{
			get
			{
				return this._IdPrixLitteraire;
			}
			set
			{
				// The lifted != on Nullable<short> treats null and a value as different, so a
				// change from null to 5 or from 5 to null passes the check and raises the events.
				if ((this._IdPrixLitteraire != value))
				{
					if (this._Global_PrixLitteraire.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPrixLitteraire = value;
					this.SendPropertyChanged("IdPrixLitteraire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPrixLitteraireCode", DbType="TinyInt NOT NULL")]
		public byte IdPrixLitteraireCode
		{
			get
			{
				return this._IdPrixLitteraireCode;
			}
			set
			{
				if ((this._IdPrixLitteraireCode != value))
				{
					// Same rule as the other keys: after Global_PrixLitteraireCode is loaded or
					// assigned, set the navigation property instead of this byte.
					if (this._Global_PrixLitteraireCode.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPrixLitteraireCode = value;
					this.SendPropertyChanged("IdPrixLitteraireCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return this._Nom;
			}
			set
			{
				if ((this._Nom != value))
				{
					this.SendPropertyChanging();
					this._Nom = value;
					this.SendPropertyChanged("Nom");
				}
			}
		}
		
		/// <summary>
		/// Kept as a string of at most 10 characters rather than a date type, so no date parsing or
		/// validation happens here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateAttribution", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string DateAttribution
		{
			get
			{
				return this._DateAttribution;
			}
			set
			{
				if ((this._DateAttribution != value))
				{
					this.SendPropertyChanging();
					this._DateAttribution = value;
					this.SendPropertyChanged("DateAttribution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPays", DbType="Int NOT NULL")]
		public int IdPays
		{
			get
			{
				return this._IdPays;
			}
			set
			{
				if ((this._IdPays != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPays = value;
					this.SendPropertyChanged("IdPays");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_Localite", Storage="_Global_Localite", ThisKey="IdPays", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				Global_Localite previousValue = this._Global_Localite.Entity;
				// The second test lets even an assignment of null go through while the reference
				// is still unloaded, so that assignment marks the reference as assigned and resets
				// the key.
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old reference is cleared before the old parent's collection is updated.
					// If Remove calls back into this setter with null, it finds the previous value
					// already null and the reference marked assigned, and returns without doing
					// anything.
					if ((previousValue != null))
					{
						this._Global_Localite.Entity = null;
						previousValue.Oeuvre_PrixLitteraireObtenu.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_PrixLitteraireObtenu.Add(this);
						// The key is copied from the new parent's Id; assigning a locality whose
						// Id is 33 leaves IdPays at 33 without calling the IdPays setter, which
						// would throw now that the reference is assigned.
						this._IdPays = value.Id;
					}
					else
					{
						// Clearing the reference sets IdPays to 0. The column is NOT NULL, so it
						// holds 0 until another locality is assigned.
						this._IdPays = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_PrixLitteraireObtenu.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_PrixLitteraireObtenu.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_PrixLitteraire", Storage="_Global_PrixLitteraire", ThisKey="IdPrixLitteraire", OtherKey="Id", IsForeignKey=true)]
		public Global_PrixLitteraire Global_PrixLitteraire
		{
			get
			{
				return this._Global_PrixLitteraire.Entity;
			}
			set
			{
				Global_PrixLitteraire previousValue = this._Global_PrixLitteraire.Entity;
				if (((previousValue != value) 
							|| (this._Global_PrixLitteraire.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_PrixLitteraire.Entity = null;
						previousValue.Oeuvre_PrixLitteraireObtenu.Remove(this);
					}
					this._Global_PrixLitteraire.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_PrixLitteraireObtenu.Add(this);
						this._IdPrixLitteraire = value.Id;
					}
					else
					{
						// This key is nullable, so clearing the prize sets IdPrixLitteraire to
						// null instead of 0, which the SmallInt column allows.
						this._IdPrixLitteraire = default(Nullable<short>);
					}
					this.SendPropertyChanged("Global_PrixLitteraire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_PrixLitteraireCode", Storage="_Global_PrixLitteraireCode", ThisKey="IdPrixLitteraireCode", OtherKey="Id", IsForeignKey=true)]
		public Global_PrixLitteraireCode Global_PrixLitteraireCode
		{
			get
			{
				return this._Global_PrixLitteraireCode.Entity;
			}
			set
			{
				Global_PrixLitteraireCode previousValue = this._Global_PrixLitteraireCode.Entity;
				if (((previousValue != value) 
							|| (this._Global_PrixLitteraireCode.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_PrixLitteraireCode.Entity = null;
						previousValue.Oeuvre_PrixLitteraireObtenu.Remove(this);
					}
					this._Global_PrixLitteraireCode.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_PrixLitteraireObtenu.Add(this);
						this._IdPrixLitteraireCode = value.Id;
					}
					else
					{
						this._IdPrixLitteraireCode = default(byte);
					}
					this.SendPropertyChanged("Global_PrixLitteraireCode");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a field is written, while the old value can still be read. Each setter in
		/// this class calls it ahead of the assignment.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the write with the property name, so listeners can refresh just that
		/// property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// A work type, keyed by a TinyInt. It owns two child collections, genres and works, both
	/// joined on their IdType column; deleting a type does not cascade to them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.Type")]
	public class Oeuvre_Type : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		
		private int _Rang;
		
		private string _Code;
		
		private EntitySet<Oeuvre_Genre> _Oeuvre_Genre;
		
		private EntitySet<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		public Oeuvre_Type()
		{
			// The two callbacks passed to each EntitySet run when an entity is added or removed,
			// so the child's Oeuvre_Type reference, and through its setter its IdType key, follow
			// the collection.
			this._Oeuvre_Genre = new EntitySet<Oeuvre_Genre>(new Action<Oeuvre_Genre>(this.attach_Oeuvre_Genre), new Action<Oeuvre_Genre>(this.detach_Oeuvre_Genre));
			this._Oeuvre_Oeuvre = new EntitySet<Oeuvre_Oeuvre>(new Action<Oeuvre_Oeuvre>(this.attach_Oeuvre_Oeuvre), new Action<Oeuvre_Oeuvre>(this.detach_Oeuvre_Oeuvre));
		}
		
		/// <summary>
		/// Not generated by the database, so the caller must choose a TinyInt (0 to 255) that is
		/// not already used before inserting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int NOT NULL")]
		public int Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(1) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Genre_Type", Storage="_Oeuvre_Genre", ThisKey="Id", OtherKey="IdType", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_Genre> Oeuvre_Genre
		{
			get
			{
				return this._Oeuvre_Genre;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence rather than swapping
				// the collection object, so the attach and detach callbacks still run for each
				// entity.
				this._Oeuvre_Genre.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_TypeOeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="Id", OtherKey="IdType", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_Oeuvre> Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre;
			}
			set
			{
				this._Oeuvre_Oeuvre.Assign(value);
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
		/// PropertyChanging fires on the type before the child is linked, and setting the child's
		/// Oeuvre_Type then updates its key through the child's own navigation setter.
		/// </summary>
		private void attach_Oeuvre_Genre(Oeuvre_Genre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Type = this;
		}
		
		/// <summary>
		/// Detaching sets the child's Oeuvre_Type to null, which in that setter resets the child's
		/// IdType as well.
		/// </summary>
		private void detach_Oeuvre_Genre(Oeuvre_Genre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Type = null;
		}
		
		private void attach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Type = this;
		}
		
		private void detach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Type = null;
		}
	}
	
	/// <summary>
	/// A language type for works: a one-character key with a label and a sort rank. It has no
	/// associations, so none of its setters can throw a foreign-key exception.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.TypeLangue")]
	public class Oeuvre_TypeLangue : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _IdTypeLangueOeuvre;

		private string _Libelle;

		private int _Rang;

		public Oeuvre_TypeLangue()
		{
		}
		
		/// <summary>
		/// The primary key is a single NChar character supplied by the caller, so nothing fills it
		/// in on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeLangueOeuvre", DbType="NChar(1) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdTypeLangueOeuvre
		{
			get
			{
				return this._IdTypeLangueOeuvre;
			}
			set
			{
				if ((this._IdTypeLangueOeuvre != value))
				{
					this.SendPropertyChanging();
					this._IdTypeLangueOeuvre = value;
					this.SendPropertyChanged("IdTypeLangueOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int NOT NULL")]
		public int Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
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
#pragma warning restore 1591
