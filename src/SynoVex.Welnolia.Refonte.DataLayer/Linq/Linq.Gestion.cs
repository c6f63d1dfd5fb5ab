/*
 * Maps four database tables, Congres.Gestion, Contact.Gestion, Enregistrement.Gestion and
 * Lot.Gestion, to LINQ to SQL entity classes that all share one shape. Each row has an identity
 * key, a key to a parent record, a short key to a BlockGestion row, a DateTime Quand and a key to
 * a Systeme_Utilisateur. Each foreign-key column has a matching association property backed by an
 * EntityRef, and the two stay in step: assigning the entity copies its Id into the key field,
 * while assigning the key directly is refused once the reference holds an entity. Association
 * setters also move this row between the related entities' collections. Every setter that changes
 * a value raises PropertyChanging before the write and PropertyChanged after it, which is what
 * LINQ to SQL change tracking listens to.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Row of Congres.Gestion, tying a Congres_Congres to a Congres_BlockGestion, a user and a
	/// time. The association properties below are the usual way to set its keys.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Congres.Gestion")]
	public class Congres_Gestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged, IEntityGestion
	{
		
		/// <summary>
		/// Primary key, assigned by the database on insert and zero on a new, unsaved object.
		/// </summary>
		private int _Id;
		
		private int _IdCongres;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// Holds the related Congres_BlockGestion; paired with _IdBlockGestion, which the
		/// association setter keeps equal to the entity's Id.
		/// </summary>
		private EntityRef<Congres_BlockGestion> _Congres_BlockGestion;
		
		private EntityRef<Congres_Congres> _Congres_Congres;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Congres_Gestion()
		{
			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false,
			// so the key setters accept raw values until an entity is loaded or assigned.
			this._Congres_BlockGestion = default(EntityRef<Congres_BlockGestion>);
			this._Congres_Congres = default(EntityRef<Congres_Congres>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Because the column is IsDbGenerated with AutoSync.OnInsert, the value produced by the
		/// IDENTITY column is read back into _Id after the row is inserted.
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
				// Assigning the same value raises no events, so change tracking does not see the
				// object as modified.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to the Congres_Congres row; it can also be set through the Congres_Congres
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCongres", DbType="Int NOT NULL")]
		public int IdCongres
		{
			get
			{
				return this._IdCongres;
			}
			set
			{
				if ((this._IdCongres != value))
				{
					// Once the Congres_Congres reference is loaded or assigned, the key can only
					// change through that property. Writing the field alone would leave key and
					// entity pointing at different rows, so the setter throws instead.
					if (this._Congres_Congres.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCongres = value;
					this.SendPropertyChanged("IdCongres");
				}
			}
		}
		
		/// <summary>
		/// SmallInt column, so the BlockGestion Id it mirrors must fit in a short (−32768 to
		/// 32767).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL")]
		public short IdBlockGestion
		{
			get
			{
				return this._IdBlockGestion;
			}
			set
			{
				if ((this._IdBlockGestion != value))
				{
					if (this._Congres_BlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime; a value left at default(DateTime) is earlier than the first date SQL
		/// Server's datetime type accepts, so set it before inserting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to Systeme_Utilisateur, guarded the same way as IdCongres.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		/// <summary>
		/// Association over IdBlockGestion → Congres_BlockGestion.Id. Each side keeps a
		/// Congres_Gestion collection, and this setter updates both sides.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_BlockGestion", Storage="_Congres_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Congres_BlockGestion Congres_BlockGestion
		{
			get
			{
				return this._Congres_BlockGestion.Entity;
			}
			set
			{
				Congres_BlockGestion previousValue = this._Congres_BlockGestion.Entity;
				// The body also runs when the value is unchanged but the reference was never
				// loaded or assigned. For example, assigning null to a fresh object still marks
				// the reference as assigned and sets the key to 0.
				if (((previousValue != value) 
							|| (this._Congres_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Clearing Entity before Remove means that if removal calls back into this
					// setter with null, the re-entrant call finds null already stored and does
					// nothing.
					if ((previousValue != null))
					{
						this._Congres_BlockGestion.Entity = null;
						previousValue.Congres_Gestion.Remove(this);
					}
					// Stores the new entity first, then adds this row to its collection and copies
					// its Id into the key field. For example, a block with Id 3 leaves
					// _IdBlockGestion at 3. The field is written directly because the
					// IdBlockGestion setter would now throw.
					this._Congres_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Congres_Gestion.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// Detaching resets the key to 0; since the column is NOT NULL, a row saved
						// this way refers to BlockGestion Id 0.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Congres_BlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Congres_BlockGestion, over IdCongres → Congres_Congres.Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Congres", Storage="_Congres_Congres", ThisKey="IdCongres", OtherKey="Id", IsForeignKey=true)]
		public Congres_Congres Congres_Congres
		{
			get
			{
				return this._Congres_Congres.Entity;
			}
			set
			{
				Congres_Congres previousValue = this._Congres_Congres.Entity;
				if (((previousValue != value) 
							|| (this._Congres_Congres.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Congres_Congres.Entity = null;
						previousValue.Congres_Gestion.Remove(this);
					}
					this._Congres_Congres.Entity = value;
					if ((value != null))
					{
						value.Congres_Gestion.Add(this);
						// Bypasses the IdCongres setter, which would throw now that the reference
						// holds an entity.
						this._IdCongres = value.Id;
					}
					else
					{
						this._IdCongres = default(int);
					}
					this.SendPropertyChanged("Congres_Congres");
				}
			}
		}
		
		/// <summary>
		/// Same pattern over IdUtilisateur; the user entity keeps its own Congres_Gestion
		/// collection of these rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Congres_Gestion.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Congres_Gestion.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Raised before any mapped property changes, so a listener can capture the original state
		/// of the object.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Passes the shared args with an empty property name, so listeners learn only that
		/// something is about to change, not which property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after the field is written, with the property name, or with the association name
		/// for association setters.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// One instance is shared by all Congres_Gestion objects because the args carry no per-call
		/// data.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

	}
	
	/// <summary>
	/// Row of Contact.Gestion; it follows the same pattern as Congres_Gestion, with Contact_Contact
	/// as the parent record.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Contact.Gestion")]
	public class Contact_Gestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged, IEntityGestion
	{
		
		/// <summary>
		/// Identity primary key, filled from the database after insert.
		/// </summary>
		private int _Id;
		
		private int _IdContact;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// The three EntityRef fields back the association properties, and each one locks its
		/// matching key setter once it holds an entity.
		/// </summary>
		private EntityRef<Contact_BlockGestion> _Contact_BlockGestion;
		
		private EntityRef<Contact_Contact> _Contact_Contact;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Contact_Gestion()
		{
			this._Contact_BlockGestion = default(EntityRef<Contact_BlockGestion>);
			this._Contact_Contact = default(EntityRef<Contact_Contact>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Database-generated identity; do not assign it yourself for a new row.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContact", DbType="Int NOT NULL")]
		public int IdContact
		{
			get
			{
				return this._IdContact;
			}
			set
			{
				if ((this._IdContact != value))
				{
					// Throws once Contact_Contact is loaded or assigned; change the parent through
					// that property instead.
					if (this._Contact_Contact.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdContact = value;
					this.SendPropertyChanged("IdContact");
				}
			}
		}
		
		/// <summary>
		/// SmallInt key, kept equal to Contact_BlockGestion.Id whenever that reference is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL")]
		public short IdBlockGestion
		{
			get
			{
				return this._IdBlockGestion;
			}
			set
			{
				if ((this._IdBlockGestion != value))
				{
					if (this._Contact_BlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Must hold a date SQL Server's datetime can store before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					// Guarded by the user reference in the same way as IdContact.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_BlockGestion", Storage="_Contact_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Contact_BlockGestion Contact_BlockGestion
		{
			get
			{
				return this._Contact_BlockGestion.Entity;
			}
			set
			{
				Contact_BlockGestion previousValue = this._Contact_BlockGestion.Entity;
				// Runs on a real change, or on the first assignment to an unloaded reference, even
				// of null.
				if (((previousValue != value) 
							|| (this._Contact_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing Entity before removal keeps a callback from the other side's
						// collection from doing the work twice.
						this._Contact_BlockGestion.Entity = null;
						previousValue.Contact_Gestion.Remove(this);
					}
					this._Contact_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Contact_Gestion.Add(this);
						// The key field is written directly so it matches the new entity's Id.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Contact_BlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Contact", Storage="_Contact_Contact", ThisKey="IdContact", OtherKey="Id", IsForeignKey=true)]
		public Contact_Contact Contact_Contact
		{
			get
			{
				return this._Contact_Contact.Entity;
			}
			set
			{
				Contact_Contact previousValue = this._Contact_Contact.Entity;
				// Same detach-then-attach sequence for the Contact_Contact parent; null resets
				// IdContact to 0.
				if (((previousValue != value) 
							|| (this._Contact_Contact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact_Contact.Entity = null;
						previousValue.Contact_Gestion.Remove(this);
					}
					this._Contact_Contact.Entity = value;
					if ((value != null))
					{
						value.Contact_Gestion.Add(this);
						this._IdContact = value.Id;
					}
					else
					{
						this._IdContact = default(int);
					}
					this.SendPropertyChanged("Contact_Contact");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// The user side keeps a Contact_Gestion collection, which this setter keeps in
				// step with the reference.
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Contact_Gestion.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Contact_Gestion.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each change with the shared, nameless args.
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

		/// <summary>
		/// A single static instance is shared across all Contact_Gestion objects.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

	}
	
	/// <summary>
	/// Row of Enregistrement.Gestion, shaped like the other Gestion classes, with
	/// Enregistrement_Enregistrement as its parent.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Gestion")]
	public class Enregistrement_Gestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged, IEntityGestion
	{
		
		private int _Id;
		
		private int _IdEnregistrement;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// The EntityRef fields start empty, and their key setters stay writable until each
		/// reference is loaded or assigned.
		/// </summary>
		private EntityRef<Enregistrement_BlockGestion> _Enregistrement_BlockGestion;
		
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Enregistrement_Gestion()
		{
			this._Enregistrement_BlockGestion = default(EntityRef<Enregistrement_BlockGestion>);
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Identity column read back on insert through AutoSync.OnInsert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					// Changing the raw key while the parent entity is held would split key and
					// reference, so the setter throws.
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL")]
		public short IdBlockGestion
		{
			get
			{
				return this._IdBlockGestion;
			}
			set
			{
				if ((this._IdBlockGestion != value))
				{
					// IdBlockGestion is locked the same way by the BlockGestion reference.
					if (this._Enregistrement_BlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL column with no default value set here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_BlockGestion", Storage="_Enregistrement_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_BlockGestion Enregistrement_BlockGestion
		{
			get
			{
				return this._Enregistrement_BlockGestion.Entity;
			}
			set
			{
				Enregistrement_BlockGestion previousValue = this._Enregistrement_BlockGestion.Entity;
				// The reference counts as unassigned until set, so the first assignment always
				// runs the body.
				if (((previousValue != value) 
							|| (this._Enregistrement_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Detaches from the old block's Enregistrement_Gestion collection before
						// attaching to the new one.
						this._Enregistrement_BlockGestion.Entity = null;
						previousValue.Enregistrement_Gestion.Remove(this);
					}
					this._Enregistrement_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Gestion.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Enregistrement_BlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				// The parent association uses the same sequence; for example, assigning an
				// Enregistrement with Id 17 sets IdEnregistrement to 17.
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.Enregistrement_Gestion.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Gestion.Add(this);
						this._IdEnregistrement = value.Id;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// The user association keeps the user's Enregistrement_Gestion collection in step.
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Enregistrement_Gestion.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Gestion.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the change with shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after the change, naming the property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

	}
	
	/// <summary>
	/// Row of Lot.Gestion, the fourth class of the same shape, with Lot_Lot as its parent.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lot.Gestion")]
	public class Lot_Gestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged, IEntityGestion
	{
		
		private int _Id;
		
		private int _IdLot;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// The EntityRef fields pair with _IdBlockGestion, _IdLot and _IdUtilisateur.
		/// </summary>
		private EntityRef<Lot_BlockGestion> _Lot_BlockGestion;
		
		private EntityRef<Lot_Lot> _Lot_Lot;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Lot_Gestion()
		{
			this._Lot_BlockGestion = default(EntityRef<Lot_BlockGestion>);
			this._Lot_Lot = default(EntityRef<Lot_Lot>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Primary key produced by the IDENTITY column.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLot", DbType="Int NOT NULL")]
		public int IdLot
		{
			get
			{
				return this._IdLot;
			}
			set
			{
				if ((this._IdLot != value))
				{
					// IdLot is locked once Lot_Lot holds an entity; reassign the parent through
					// Lot_Lot.
					if (this._Lot_Lot.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLot = value;
					this.SendPropertyChanged("IdLot");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL")]
		public short IdBlockGestion
		{
			get
			{
				return this._IdBlockGestion;
			}
			set
			{
				// Same lock for the block key, tied to Lot_BlockGestion.
				if ((this._IdBlockGestion != value))
				{
					if (this._Lot_BlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				// Only a differing value raises events.
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_BlockGestion", Storage="_Lot_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Lot_BlockGestion Lot_BlockGestion
		{
			get
			{
				return this._Lot_BlockGestion.Entity;
			}
			set
			{
				Lot_BlockGestion previousValue = this._Lot_BlockGestion.Entity;
				// The body runs on a real change or the first assignment, including assigning
				// null.
				if (((previousValue != value) 
							|| (this._Lot_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first makes a re-entrant null assignment from the old block's
						// collection a no-op.
						this._Lot_BlockGestion.Entity = null;
						previousValue.Lot_Gestion.Remove(this);
					}
					this._Lot_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Lot_Gestion.Add(this);
						// Copies the block's short Id so the SmallInt column matches the entity.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Lot_BlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Lot", Storage="_Lot_Lot", ThisKey="IdLot", OtherKey="Id", IsForeignKey=true)]
		public Lot_Lot Lot_Lot
		{
			get
			{
				return this._Lot_Lot.Entity;
			}
			set
			{
				Lot_Lot previousValue = this._Lot_Lot.Entity;
				// Same sequence for Lot_Lot; null resets IdLot to 0.
				if (((previousValue != value) 
							|| (this._Lot_Lot.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lot_Lot.Entity = null;
						previousValue.Lot_Gestion.Remove(this);
					}
					this._Lot_Lot.Entity = value;
					if ((value != null))
					{
						value.Lot_Gestion.Add(this);
						this._IdLot = value.Id;
					}
					else
					{
						this._IdLot = default(int);
					}
					this.SendPropertyChanged("Lot_Lot");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// The user side's Lot_Gestion collection is updated alongside the reference and
				// IdUtilisateur.
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Lot_Gestion.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_Gestion.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the write with the shared args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after the write, naming the property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// A single static instance is shared across all Lot_Gestion objects.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

	}
}
#pragma warning restore 1591
