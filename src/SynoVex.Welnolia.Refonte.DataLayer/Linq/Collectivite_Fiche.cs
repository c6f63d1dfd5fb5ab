/*
 * Maps one row of the Collectivite.Fiche table with LINQ to SQL. It holds the descriptive data
 * attached to a Collectivite_Collectivite, and ContainsData tells whether any of that data is
 * filled in. Each scalar key has a matching association property. The two are kept consistent: the
 * association setter writes the key field directly, while the key setter refuses to run once the
 * association has been loaded or assigned. Every setter raises PropertyChanging before it stores
 * the new value and PropertyChanged after, so a DataContext can track the change.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Collectivite.Fiche")]
	public class Collectivite_Fiche : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is passed to every PropertyChanging notification, so a property set
		/// does not allocate a new argument object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdCollectivite;
		
		private System.Nullable<byte> _IdGenre;

		private System.Nullable<int> _IdNationalite;
		
		private int _IdNationalite2;
		
		private string _NoteNationalite;
		
		private string _DateDebut;
		
		private string _DateFin;
		
		private System.Xml.Linq.XElement _IdLanguesEcriture;
		
		private System.Xml.Linq.XElement _IdLanguesTraduction;
		
		private string _Commentaire;
		
		private string _Source;
		
		private string _Adresse;
		
		private System.Data.Linq.Binary _Version;
		
		private string _Ingres_au_cformebib;
		
		/// <summary>
		/// EntityRef holds the related entity lazily; HasLoadedOrAssignedValue on these references
		/// drives both the key setters and the association setters below.
		/// </summary>
		private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntityRef<Collectivite_Genre> _Collectivite_Genre;
		
		private EntityRef<Global_Localite> _Global_Localite;

		/// <summary>
		/// This is a second reference to Global_Localite, joined through IdNationalite2 rather than
		/// IdNationalite, and reached from the other side through Fiche_Nationalite2.
		/// </summary>
		private EntityRef<Global_Localite> _IdNationalite2Global_Localite;

        /// <summary>
        /// indique si on a des informations sous la fiche
        /// </summary>
        public Boolean ContainsData
        {
            // Returns true as soon as any optional field carries a value. IdCollectivite, Version
            // and Ingres_au_cformebib are not checked, so a fiche that only has its key and
            // version reports false.
            get
            {
                if (IdGenre.HasValue) { return true; }
                if (IdNationalite.HasValue) { return true; }
                // IdNationalite2 is a non-nullable int, so 0 (the value left after clearing
                // IdNationalite2Global_Localite) is treated as "not set".
                if (IdNationalite2 != 0) { return true; }
                // NoteNationalite, Commentaire, Source and Adresse are mapped NOT NULL, but an
                // entity built in memory without setting them holds null, which counts as no data.
                if (!String.IsNullOrEmpty(NoteNationalite)) { return true; }
                // The dates are checked only against null. An empty DateDebut "" therefore counts
                // as data, whereas an empty Commentaire "" does not.
                if (DateDebut != null) { return true; }
                if (DateFin != null) { return true; }
                // For the XML columns, any element counts as data, even one with no children.
                if (IdLanguesEcriture != null) { return true; }
                if (IdLanguesTraduction != null) { return true; }
                if (!String.IsNullOrEmpty(Commentaire)) { return true; }
                if (!String.IsNullOrEmpty(Source)) { return true; }
                if (!String.IsNullOrEmpty(Adresse)) { return true; }
                return false;
            }
        }

		/// <summary>
		/// The EntityRef fields start unloaded and unassigned, so the key setters may still be used
		/// until an association is read or set.
		/// </summary>
		public Collectivite_Fiche()
		{
			this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
			this._Collectivite_Genre = default(EntityRef<Collectivite_Genre>);
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._IdNationalite2Global_Localite = default(EntityRef<Global_Localite>);
		}
		
		/// <summary>
		/// The primary key is also the foreign key to Collectivite_Collectivite, so each
		/// collectivite has at most one fiche row. Because UpdateCheck is Never, this column plays
		/// no part in conflict detection; Version does that job.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				if ((this._IdCollectivite != value))
				{
					// Once the related entity has been loaded or assigned, changing the raw key
					// would leave the key and the reference out of step. To retarget, set the
					// association property instead.
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing must fire before the field is written, so a change tracker can
					// capture the original value first.
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenre", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdGenre
		{
			get
			{
				return this._IdGenre;
			}
			set
			{
				if ((this._IdGenre != value))
				{
					if (this._Collectivite_Genre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGenre = value;
					this.SendPropertyChanged("IdGenre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNationalite", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdNationalite
		{
			get
			{
				return this._IdNationalite;
			}
			set
			{
				if ((this._IdNationalite != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNationalite = value;
					this.SendPropertyChanged("IdNationalite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNationalite2", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdNationalite2
		{
			get
			{
				return this._IdNationalite2;
			}
			set
			{
				if ((this._IdNationalite2 != value))
				{
					// Same guard as the other keys, here against the second nationality reference.
					if (this._IdNationalite2Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNationalite2 = value;
					this.SendPropertyChanged("IdNationalite2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoteNationalite", DbType="NVarChar(1000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string NoteNationalite
		{
			get
			{
				return this._NoteNationalite;
			}
			set
			{
				if ((this._NoteNationalite != value))
				{
					this.SendPropertyChanging();
					this._NoteNationalite = value;
					this.SendPropertyChanged("NoteNationalite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string DateFin
		{
			get
			{
				return this._DateFin;
			}
			set
			{
				if ((this._DateFin != value))
				{
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesEcriture", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesEcriture
		{
			get
			{
				return this._IdLanguesEcriture;
			}
			set
			{
				if ((this._IdLanguesEcriture != value))
				{
					this.SendPropertyChanging();
					this._IdLanguesEcriture = value;
					this.SendPropertyChanged("IdLanguesEcriture");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesTraduction", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesTraduction
		{
			get
			{
				return this._IdLanguesTraduction;
			}
			set
			{
				if ((this._IdLanguesTraduction != value))
				{
					this.SendPropertyChanging();
					this._IdLanguesTraduction = value;
					this.SendPropertyChanged("IdLanguesTraduction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(2000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				if ((this._Commentaire != value))
				{
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="NVarChar(2000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adresse", DbType="NVarChar(500) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Adresse
		{
			get
			{
				return this._Adresse;
			}
			set
			{
				if ((this._Adresse != value))
				{
					this.SendPropertyChanging();
					this._Adresse = value;
					this.SendPropertyChanged("Adresse");
				}
			}
		}
		
		/// <summary>
		/// This is a database rowversion. IsVersion makes LINQ to SQL use it alone for optimistic
		/// concurrency, and AutoSync Always reads it back after every insert and update; callers
		/// normally never set it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_au_cformebib", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_au_cformebib
		{
			get
			{
				return this._Ingres_au_cformebib;
			}
			set
			{
				if ((this._Ingres_au_cformebib != value))
				{
					this.SendPropertyChanging();
					this._Ingres_au_cformebib = value;
					this.SendPropertyChanged("Ingres_au_cformebib");
				}
			}
		}
		
		/// <summary>
		/// This side of a one-to-one link. The collectivite points back through a single
		/// Collectivite_Fiche reference, not a collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
                Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				// The update also runs when the same value is assigned for the first time
				// (HasLoadedOrAssignedValue false). Assigning null on a fresh entity therefore
				// still marks the reference as assigned and fires notifications.
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Detaches from the old collectivite before attaching to the new one, so the
					// old object does not keep pointing at this fiche.
					if ((previousValue != null))
					{
						this._Collectivite_Collectivite.Entity = null;
						previousValue.Collectivite_Fiche = null;
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						// Sets the back reference and then copies the key into the field directly.
						// This bypasses the IdCollectivite setter, which would throw because the
						// reference now has an assigned value.
						value.Collectivite_Fiche = this;
						this._IdCollectivite = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0, which is not a valid primary
						// key value once saved.
						this._IdCollectivite = default(int);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one: a genre owns a collection of fiches. Example: moving from genre Id 3 to Id
		/// 5 removes this fiche from the first genre's collection, adds it to the second's and sets
		/// _IdGenre to 5.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Genre", Storage="_Collectivite_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Genre Collectivite_Genre
		{
			get
			{
				return this._Collectivite_Genre.Entity;
			}
			set
			{
                Collectivite_Genre previousValue = this._Collectivite_Genre.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_Genre.Entity = null;
						previousValue.Collectivite_Fiche.Remove(this);
					}
					this._Collectivite_Genre.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Fiche.Add(this);
						this._IdGenre = value.Id;
					}
					else
					{
						// The genre key is nullable, so clearing the reference stores null and
						// ContainsData no longer sees a genre.
						this._IdGenre = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Collectivite_Genre");
				}
			}
		}
		
		/// <summary>
		/// The main nationality. Its inverse collection on Global_Localite is Collectivite_Fiche,
		/// while the second nationality uses Fiche_Nationalite2. Mixing the two would put the fiche
		/// in the wrong list.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Nationalite", Storage="_Global_Localite", ThisKey="IdNationalite", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
                Global_Localite previousValue = this._Global_Localite.Entity;
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Localite.Entity = null;
						previousValue.Collectivite_Fiche.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Fiche.Add(this);
						this._IdNationalite = value.Id;
					}
					else
					{
						this._IdNationalite = default(Nullable<int>);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Nationalite2", Storage="_IdNationalite2Global_Localite", ThisKey="IdNationalite2", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite IdNationalite2Global_Localite
		{
			get
			{
				return this._IdNationalite2Global_Localite.Entity;
			}
			set
			{
                Global_Localite previousValue = this._IdNationalite2Global_Localite.Entity;
				if (((previousValue != value) 
							|| (this._IdNationalite2Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdNationalite2Global_Localite.Entity = null;
						// Both nationality references may point at the same Global_Localite. The
						// fiche is then in both of its collections, and each setter only touches
						// its own.
						previousValue.Fiche_Nationalite2.Remove(this);
					}
					this._IdNationalite2Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Fiche_Nationalite2.Add(this);
						this._IdNationalite2 = value.Id;
					}
					else
					{
						// IdNationalite2 is non-nullable, so clearing stores 0 instead of null.
						this._IdNationalite2 = default(int);
					}
					this.SendPropertyChanged("IdNationalite2Global_Localite");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Receives no property name, unlike SendPropertyChanged. It is virtual so a subclass can
		/// change how notifications are raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each setter passes the property name as a literal, so renaming a property means updating
		/// that string too.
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
