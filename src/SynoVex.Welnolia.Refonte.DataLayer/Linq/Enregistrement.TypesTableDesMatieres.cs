/*
 * Maps six tables of the Enregistrement schema onto LINQ to SQL entity classes: one row linking an
 * EAN record to a table-of-contents blob, and five tables keyed by a TinyInt Id that other rows
 * reference. Each scalar setter ignores a write of the value already held. Otherwise it raises
 * PropertyChanging before the write, using one shared args instance, and PropertyChanged with the
 * property name after it; this is what lets a DataContext capture original values for change
 * tracking. Foreign-key associations keep the object reference and the raw key column in step.
 * Child collections are EntitySets whose attach and detach callbacks set or clear each child's
 * back-reference.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Row of Enregistrement.TableDesMatieres with an identity key, a start date and two required
	/// foreign keys. IdEAN points to Enregistrement_EAN and IdTableDesMatieres to
	/// Blob_TableDesMatieres, and each key is exposed both as a raw int and as an entity reference.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.TableDesMatieres")]
	public class Enregistrement_TableDesMatieres : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single instance is reused for every PropertyChanging notification of this class, so
		/// writes allocate no event args; it names no particular property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdEAN;

		private System.DateTime _DateDebut;

		private int _IdTableDesMatieres;

		/// <summary>
		/// Starts empty and not loaded. Once the EAN is fetched through the association or
		/// assigned, HasLoadedOrAssignedValue turns true and IdEAN can no longer be set directly.
		/// </summary>
		private EntityRef<Enregistrement_EAN> _Enregistrement_EAN;

		/// <summary>
		/// Works the same way for the blob reference; once it is loaded or assigned, it locks
		/// IdTableDesMatieres against direct writes.
		/// </summary>
		private EntityRef<Blob_TableDesMatieres> _Blob_TableDesMatieres;

		public Enregistrement_TableDesMatieres()
		{
			// Resetting both references to their default leaves them unloaded, so the first read
			// of each association can still resolve it from the key.
			this._Enregistrement_EAN = default(EntityRef<Enregistrement_EAN>);
			this._Blob_TableDesMatieres = default(EntityRef<Blob_TableDesMatieres>);
		}

		/// <summary>
		/// Identity column: the server assigns the value and AutoSync.OnInsert copies it back into
		/// _Id when the insert is submitted, so a new instance reads 0 until then unless set.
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
				// Writing the value already held raises no events, so the entity is not marked as
				// modified.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Raw foreign key to Enregistrement_EAN.Id. It can be set directly only while the EAN
		/// reference is neither loaded nor assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEAN", DbType="Int NOT NULL")]
		public int IdEAN
		{
			get
			{
				return this._IdEAN;
			}
			set
			{
				if ((this._IdEAN != value))
				{
					// Once the reference is loaded or assigned, the key must change through
					// Enregistrement_EAN so that key and reference cannot disagree. The check
					// comes before any event, so a rejected write leaves no notification behind.
					if (this._Enregistrement_EAN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEAN = value;
					this.SendPropertyChanged("IdEAN");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="DateTime NOT NULL")]
		public System.DateTime DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				// DateTime inequality compares ticks only, so a value that differs only in Kind
				// counts as unchanged and is not stored.
				if ((this._DateDebut != value))
				{
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTableDesMatieres", DbType="Int NOT NULL")]
		public int IdTableDesMatieres
		{
			get
			{
				return this._IdTableDesMatieres;
			}
			set
			{
				if ((this._IdTableDesMatieres != value))
				{
					// Same guard as IdEAN: after Blob_TableDesMatieres is loaded or assigned, the
					// key may only change through that property.
					if (this._Blob_TableDesMatieres.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTableDesMatieres = value;
					this.SendPropertyChanged("IdTableDesMatieres");
				}
			}
		}

		/// <summary>
		/// Foreign-key side of the link to Enregistrement_EAN. Setting it keeps three things in
		/// step: this reference, the parent's Enregistrement_TableDesMatieres collection and the
		/// _IdEAN key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TableDesMatieres_EAN", Storage="_Enregistrement_EAN", ThisKey="IdEAN", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_EAN Enregistrement_EAN
		{
			get
			{
				return this._Enregistrement_EAN.Entity;
			}
			set
			{
				Enregistrement_EAN previousValue = this._Enregistrement_EAN.Entity;
				// The body runs when the target differs or when the reference was never loaded or
				// assigned. The second case lets even a first assignment of null go through,
				// marking the reference as assigned and setting the key to 0.
				if (((previousValue != value) 
							|| (this._Enregistrement_EAN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Storage is cleared before the old parent's collection is updated, so
						// this row no longer reports the old parent while that Remove runs.
						this._Enregistrement_EAN.Entity = null;
						previousValue.Enregistrement_TableDesMatieres.Remove(this);
					}
					this._Enregistrement_EAN.Entity = value;
					if ((value != null))
					{
						// The new parent lists this row, and its Id is copied straight into the
						// field, bypassing the IdEAN setter and its exception. For example,
						// assigning an EAN whose Id is 42 leaves _IdEAN at 42.
						value.Enregistrement_TableDesMatieres.Add(this);
						this._IdEAN = value.Id;
					}
					else
					{
						// With no parent the key falls back to default(int), which is 0.
						this._IdEAN = default(int);
					}
					this.SendPropertyChanged("Enregistrement_EAN");
				}
			}
		}

		/// <summary>
		/// Same pattern as Enregistrement_EAN, for the blob row whose Id is kept in
		/// IdTableDesMatieres. The blob lists this row in its own Enregistrement_TableDesMatieres
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TableDesMatieres_TableDesMatieres", Storage="_Blob_TableDesMatieres", ThisKey="IdTableDesMatieres", OtherKey="Id", IsForeignKey=true)]
		public Blob_TableDesMatieres Blob_TableDesMatieres
		{
			get
			{
				return this._Blob_TableDesMatieres.Entity;
			}
			set
			{
				Blob_TableDesMatieres previousValue = this._Blob_TableDesMatieres.Entity;
				if (((previousValue != value) 
							|| (this._Blob_TableDesMatieres.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_TableDesMatieres.Entity = null;
						previousValue.Enregistrement_TableDesMatieres.Remove(this);
					}
					this._Blob_TableDesMatieres.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_TableDesMatieres.Add(this);
						this._IdTableDesMatieres = value.Id;
					}
					else
					{
						this._IdTableDesMatieres = default(int);
					}
					this.SendPropertyChanged("Blob_TableDesMatieres");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every write so a listener can record original values first. It runs only
		/// when at least one handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the write with the changed property's name; each call builds a new args
		/// object.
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
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Row of Enregistrement.Type keyed by a TinyInt Id, with an optional label. It is the parent
	/// side of three relations: a unique CalculUO row, plus collections of Enregistrement and
	/// HistoriqueUO rows, each carrying this Id in IdTypeEnregistrement.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Type")]
	public class Enregistrement_Type : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// The key is set by the caller, not generated by the database, and as a TinyInt it can
		/// only hold 0 to 255.
		/// </summary>
		private byte _Id;

		private string _LibelleType;
		/// <summary>
		/// One-to-one link: the CalculUO row holds the key, so this side keeps only the reference.
		/// </summary>
		private EntityRef<Enregistrement_CalculUO> _Enregistrement_CalculUO;

		private EntitySet<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;

		private EntitySet<Enregistrement_HistoriqueUO> _Enregistrement_HistoriqueUO;

		public Enregistrement_Type()
		{
			this._Enregistrement_CalculUO = default(EntityRef<Enregistrement_CalculUO>);
			// Each collection is given callbacks that the EntitySet runs on Add and Remove. Adding
			// a record here therefore also points that record's Enregistrement_Type at this
			// instance.
			this._Enregistrement_Enregistrement = new EntitySet<Enregistrement_Enregistrement>(new Action<Enregistrement_Enregistrement>(this.attach_Enregistrement_Enregistrement), new Action<Enregistrement_Enregistrement>(this.detach_Enregistrement_Enregistrement));
			this._Enregistrement_HistoriqueUO = new EntitySet<Enregistrement_HistoriqueUO>(new Action<Enregistrement_HistoriqueUO>(this.attach_Enregistrement_HistoriqueUO), new Action<Enregistrement_HistoriqueUO>(this.detach_Enregistrement_HistoriqueUO));
		}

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

		/// <summary>
		/// The only column of this class without NOT NULL, so null is a valid label.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleType", DbType="NVarChar(150)")]
		public string LibelleType
		{
			get
			{
				return this._LibelleType;
			}
			set
			{
				if ((this._LibelleType != value))
				{
					this.SendPropertyChanging();
					this._LibelleType = value;
					this.SendPropertyChanged("LibelleType");
				}
			}
		}

		/// <summary>
		/// Non-foreign-key side of a unique association. This class stores no key for it and
		/// instead sets the CalculUO row's Enregistrement_Type, leaving that row's
		/// IdTypeEnregistrement to follow.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CalculUO_Type", Storage="_Enregistrement_CalculUO", ThisKey="Id", OtherKey="IdTypeEnregistrement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Enregistrement_CalculUO Enregistrement_CalculUO
		{
			get
			{
				return this._Enregistrement_CalculUO.Entity;
			}
			set
			{
				Enregistrement_CalculUO previousValue = this._Enregistrement_CalculUO.Entity;
				// As in the foreign-key setters, a first assignment still runs even when the value
				// equals the current unloaded one.
				if (((previousValue != value) 
							|| (this._Enregistrement_CalculUO.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Storage is cleared first, then the old row is detached by nulling its
						// back-reference, so the two sides never point at different partners once
						// the setter completes.
						this._Enregistrement_CalculUO.Entity = null;
						previousValue.Enregistrement_Type = null;
					}
					this._Enregistrement_CalculUO.Entity = value;
					if ((value != null))
					{
						// Linking the new row from its side keeps the one-to-one relation
						// symmetric.
						value.Enregistrement_Type = this;
					}
					this.SendPropertyChanged("Enregistrement_CalculUO");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_TypeEnregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="Id", OtherKey="IdTypeEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Enregistrement> Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement;
			}
			set
			{
				// Assign copies the given entities into the existing EntitySet instead of
				// replacing the field, so the set keeps the attach and detach callbacks wired in
				// the constructor.
				this._Enregistrement_Enregistrement.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueUO_IdTypeEnregistrement", Storage="_Enregistrement_HistoriqueUO", ThisKey="Id", OtherKey="IdTypeEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_HistoriqueUO> Enregistrement_HistoriqueUO
		{
			get
			{
				return this._Enregistrement_HistoriqueUO;
			}
			set
			{
				// Replaces the HistoriqueUO contents in the same way as the collection above.
				this._Enregistrement_HistoriqueUO.Assign(value);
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
		/// Run by the EntitySet when a record is added. It raises PropertyChanging on this parent,
		/// then points the child's Enregistrement_Type here.
		/// </summary>
		private void attach_Enregistrement_Enregistrement(Enregistrement_Enregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Type = this;
		}

		/// <summary>
		/// Run when a record is removed; nulling the child's reference lets that child's own setter
		/// drop its link to this type.
		/// </summary>
		private void detach_Enregistrement_Enregistrement(Enregistrement_Enregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Type = null;
		}

		/// <summary>
		/// Run when a HistoriqueUO row is added; it links the row back to this type in the same
		/// way.
		/// </summary>
		private void attach_Enregistrement_HistoriqueUO(Enregistrement_HistoriqueUO entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Type = this;
		}

		/// <summary>
		/// Run when a HistoriqueUO row is removed; it clears that row's link to this type.
		/// </summary>
		private void detach_Enregistrement_HistoriqueUO(Enregistrement_HistoriqueUO entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Type = null;
		}
	}
}
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Row of Enregistrement.TypeElement keyed by a TinyInt Id, with an internal code, a French
	/// label and a rank. Its ElementContenu collection holds the rows whose IdTypeElement equals
	/// Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.TypeElement")]
	public class Enregistrement_TypeElement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private byte _Id;

		private string _CodeInterne;

		private string _LibelleFr;

		/// <summary>
		/// Stored as TinyInt, so ranks run from 0 to 255.
		/// </summary>
		private byte _Rang;

		private EntitySet<Enregistrement_ElementContenu> _Enregistrement_ElementContenu;

		public Enregistrement_TypeElement()
		{
			// The callbacks keep each ElementContenu's Enregistrement_TypeElement pointing at the
			// collection that holds it.
			this._Enregistrement_ElementContenu = new EntitySet<Enregistrement_ElementContenu>(new Action<Enregistrement_ElementContenu>(this.attach_Enregistrement_ElementContenu), new Action<Enregistrement_ElementContenu>(this.detach_Enregistrement_ElementContenu));
		}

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

		/// <summary>
		/// CanBeNull=false maps a NOT NULL column. The setter accepts any string, and the
		/// 32-character limit applies only in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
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

		/// <summary>
		/// Child rows joined on their IdTypeElement; DeleteRule NO ACTION means deleting this type
		/// does not cascade to them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ElementContenu_TypeElement", Storage="_Enregistrement_ElementContenu", ThisKey="Id", OtherKey="IdTypeElement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_ElementContenu> Enregistrement_ElementContenu
		{
			get
			{
				return this._Enregistrement_ElementContenu;
			}
			set
			{
				this._Enregistrement_ElementContenu.Assign(value);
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
		/// Raises PropertyChanging on this parent before linking the added child back to it.
		/// </summary>
		private void attach_Enregistrement_ElementContenu(Enregistrement_ElementContenu entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_TypeElement = this;
		}

		/// <summary>
		/// Clears the removed child's back-reference to this type.
		/// </summary>
		private void detach_Enregistrement_ElementContenu(Enregistrement_ElementContenu entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_TypeElement = null;
		}
	}
}
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Row of Enregistrement.TypeEvenement: a TinyInt key, several codes and labels, a novelty flag
	/// with its priority, and a rank. It is both the parent of Evenement rows and the child of a
	/// required Enregistrement_ClasseEvenement, referenced through IdClasseEvenement.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.TypeEvenement")]
	public class Enregistrement_TypeEvenement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private byte _Id;

		private string _CodeInterne;

		private byte _Rang;

		/// <summary>
		/// Bit column read as bool; PrioriteNouveaute beside it is an independent TinyInt and is
		/// not tied to this flag by any code here.
		/// </summary>
		private bool _Nouveaute;

		private byte _PrioriteNouveaute;

		private string _CodeCalipse;

		private string _Libelle;

		private string _LibelleAbrege;

		private string _MentionEdition;

		private byte _IdClasseEvenement;
		/// <summary>
		/// Evenement rows whose IdTypeEvenement equals this Id.
		/// </summary>
		private EntitySet<Enregistrement_Evenement> _Enregistrement_Evenement;

		/// <summary>
		/// Parent class reference; while it is loaded or assigned, IdClasseEvenement rejects direct
		/// writes.
		/// </summary>
		private EntityRef<Enregistrement_ClasseEvenement> _Enregistrement_ClasseEvenement;

		public Enregistrement_TypeEvenement()
		{
			// The EntitySet gets its callbacks here, and the parent reference starts unloaded.
			this._Enregistrement_Evenement = new EntitySet<Enregistrement_Evenement>(new Action<Enregistrement_Evenement>(this.attach_Enregistrement_Evenement), new Action<Enregistrement_Evenement>(this.detach_Enregistrement_Evenement));
			this._Enregistrement_ClasseEvenement = default(EntityRef<Enregistrement_ClasseEvenement>);
		}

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

		/// <summary>
		/// NVarChar(8) NOT NULL. Like every string setter here, it compares by value, so writing
		/// equal text raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nouveaute", DbType="Bit NOT NULL")]
		public bool Nouveaute
		{
			get
			{
				return this._Nouveaute;
			}
			set
			{
				if ((this._Nouveaute != value))
				{
					this.SendPropertyChanging();
					this._Nouveaute = value;
					this.SendPropertyChanged("Nouveaute");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrioriteNouveaute", DbType="TinyInt NOT NULL")]
		public byte PrioriteNouveaute
		{
			get
			{
				return this._PrioriteNouveaute;
			}
			set
			{
				if ((this._PrioriteNouveaute != value))
				{
					this.SendPropertyChanging();
					this._PrioriteNouveaute = value;
					this.SendPropertyChanged("PrioriteNouveaute");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeCalipse", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
		public string CodeCalipse
		{
			get
			{
				return this._CodeCalipse;
			}
			set
			{
				if ((this._CodeCalipse != value))
				{
					this.SendPropertyChanging();
					this._CodeCalipse = value;
					this.SendPropertyChanged("CodeCalipse");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleAbrege", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
		public string LibelleAbrege
		{
			get
			{
				return this._LibelleAbrege;
			}
			set
			{
				if ((this._LibelleAbrege != value))
				{
					this.SendPropertyChanging();
					this._LibelleAbrege = value;
					this.SendPropertyChanged("LibelleAbrege");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MentionEdition", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string MentionEdition
		{
			get
			{
				return this._MentionEdition;
			}
			set
			{
				if ((this._MentionEdition != value))
				{
					this.SendPropertyChanging();
					this._MentionEdition = value;
					this.SendPropertyChanged("MentionEdition");
				}
			}
		}

		/// <summary>
		/// Byte key of the parent class, range 0 to 255, mirroring
		/// Enregistrement_ClasseEvenement.Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdClasseEvenement", DbType="TinyInt NOT NULL")]
		public byte IdClasseEvenement
		{
			get
			{
				return this._IdClasseEvenement;
			}
			set
			{
				if ((this._IdClasseEvenement != value))
				{
					// Once the class reference is loaded or assigned, the key may only change
					// through Enregistrement_ClasseEvenement.
					if (this._Enregistrement_ClasseEvenement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdClasseEvenement = value;
					this.SendPropertyChanged("IdClasseEvenement");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Evenement_TypeEvenement", Storage="_Enregistrement_Evenement", ThisKey="Id", OtherKey="IdTypeEvenement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Evenement> Enregistrement_Evenement
		{
			get
			{
				return this._Enregistrement_Evenement;
			}
			set
			{
				this._Enregistrement_Evenement.Assign(value);
			}
		}

		/// <summary>
		/// Foreign-key side of the link to the event class. Setting it updates the parent's
		/// Enregistrement_TypeEvenement collection and copies the parent's Id into
		/// _IdClasseEvenement.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TypeEvenement_ClasseEvenement", Storage="_Enregistrement_ClasseEvenement", ThisKey="IdClasseEvenement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_ClasseEvenement Enregistrement_ClasseEvenement
		{
			get
			{
				return this._Enregistrement_ClasseEvenement.Entity;
			}
			set
			{
				Enregistrement_ClasseEvenement previousValue = this._Enregistrement_ClasseEvenement.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_ClasseEvenement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old reference is cleared before the old class's collection drops
						// this row.
						this._Enregistrement_ClasseEvenement.Entity = null;
						previousValue.Enregistrement_TypeEvenement.Remove(this);
					}
					this._Enregistrement_ClasseEvenement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_TypeEvenement.Add(this);
						// For example, a class with Id 3 sets _IdClasseEvenement to 3 without
						// passing through the guarded IdClasseEvenement setter.
						this._IdClasseEvenement = value.Id;
					}
					else
					{
						// Without a parent the key resets to default(byte), which is 0.
						this._IdClasseEvenement = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_ClasseEvenement");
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
		/// <summary>
		/// Run when an Evenement is added to the collection; it points that Evenement's
		/// Enregistrement_TypeEvenement at this type.
		/// </summary>
		private void attach_Enregistrement_Evenement(Enregistrement_Evenement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_TypeEvenement = this;
		}
		
		/// <summary>
		/// Run when an Evenement is removed; it clears that Evenement's back-reference.
		/// </summary>
		private void detach_Enregistrement_Evenement(Enregistrement_Evenement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_TypeEvenement = null;
		}
	}
}
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Row of Enregistrement.TypeFichier keyed by a TinyInt Id, with an internal code and a label.
	/// Its IndexFichiers collection holds the rows whose IdTypeFichier equals Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.TypeFichier")]
	public class Enregistrement_TypeFichier : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;

		private EntitySet<Enregistrement_IndexFichiers> _Enregistrement_IndexFichiers;

		public Enregistrement_TypeFichier()
		{
			// Attach and detach callbacks keep each IndexFichiers row's Enregistrement_TypeFichier
			// in step with membership in this set.
			this._Enregistrement_IndexFichiers = new EntitySet<Enregistrement_IndexFichiers>(new Action<Enregistrement_IndexFichiers>(this.attach_Enregistrement_IndexFichiers), new Action<Enregistrement_IndexFichiers>(this.detach_Enregistrement_IndexFichiers));
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(64) NOT NULL; the length is not checked by the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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

		/// <summary>
		/// Children joined on IdTypeFichier; assigning through the setter fills the existing set
		/// rather than replacing it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexFichiers_TypeFichier", Storage="_Enregistrement_IndexFichiers", ThisKey="Id", OtherKey="IdTypeFichier", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_IndexFichiers> Enregistrement_IndexFichiers
		{
			get
			{
				return this._Enregistrement_IndexFichiers;
			}
			set
			{
				this._Enregistrement_IndexFichiers.Assign(value);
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
		/// Raises PropertyChanging on this parent, then links the added IndexFichiers row back to
		/// it.
		/// </summary>
		private void attach_Enregistrement_IndexFichiers(Enregistrement_IndexFichiers entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_TypeFichier = this;
		}

		/// <summary>
		/// Clears the removed IndexFichiers row's link to this type.
		/// </summary>
		private void detach_Enregistrement_IndexFichiers(Enregistrement_IndexFichiers entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_TypeFichier = null;
		}
	}
}
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Row of Enregistrement.TypeNote keyed by a TinyInt Id, with a code, a French label, an
	/// internal code and a rank. Its Note collection holds the rows whose IdTypeNote equals Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.TypeNote")]
	public class Enregistrement_TypeNote : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private string _CodeInterne;
		
		private byte _Rang;

		private EntitySet<Enregistrement_Note> _Enregistrement_Note;

		public Enregistrement_TypeNote()
		{
			// The callbacks keep each Note's Enregistrement_TypeNote consistent with this
			// collection.
			this._Enregistrement_Note = new EntitySet<Enregistrement_Note>(new Action<Enregistrement_Note>(this.attach_Enregistrement_Note), new Action<Enregistrement_Note>(this.detach_Enregistrement_Note));
		}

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
		
		/// <summary>
		/// VarChar rather than NVarChar, so the column holds at most 3 non-Unicode characters,
		/// while CodeInterne below is NVarChar(3).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(3) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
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

		/// <summary>
		/// Notes joined on IdTypeNote; deleting this type does not cascade to them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Note_TypeNote", Storage="_Enregistrement_Note", ThisKey="Id", OtherKey="IdTypeNote", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Note> Enregistrement_Note
		{
			get
			{
				return this._Enregistrement_Note;
			}
			set
			{
				this._Enregistrement_Note.Assign(value);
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
		/// Raises PropertyChanging on this parent, then points the added Note's
		/// Enregistrement_TypeNote here.
		/// </summary>
		private void attach_Enregistrement_Note(Enregistrement_Note entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_TypeNote = this;
		}

		/// <summary>
		/// Clears the removed Note's back-reference to this type.
		/// </summary>
		private void detach_Enregistrement_Note(Enregistrement_Note entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_TypeNote = null;
		}
	}
}
