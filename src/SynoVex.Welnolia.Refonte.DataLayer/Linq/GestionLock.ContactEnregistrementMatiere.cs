/*
 * Maps four database tables of the same shape to entity classes: each row is keyed by the pair of
 * an owning record id and a small-integer block id, and also holds a date-time and a user id.
 * Every class keeps each of its three foreign keys twice, as a scalar column field and as an
 * EntityRef to the related entity, and its setters keep the two in step. Assigning a related
 * entity copies its Id into the column and moves this row between the related entities' child
 * collections. Changing a key column by hand is refused once the matching reference is loaded or
 * assigned. Warning 1591, about public members without XML documentation, is switched off here and
 * restored at the end.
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
	/// Row of the Contact.GestionLock table, identified by the pair (IdContact, IdBlockGestion);
	/// two rows for the same contact can coexist only if their block ids differ. Each of the three
	/// keys is mirrored by an association property whose setter owns the key field, so callers
	/// should set either the scalar or the association, not both.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Contact.GestionLock")]
	public class Contact_GestionLock : EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance is passed to every PropertyChanging call on every instance, so
		/// the changing event never names which property is about to change; only PropertyChanged
		/// carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Together with _IdBlockGestion this forms the primary key; it is written either through
		/// IdContact or directly by the Contact_Contact setter.
		/// </summary>
		private int _IdContact;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// These references start neither loaded nor assigned, which is what lets the scalar key
		/// setters run; once an entity is loaded or assigned through them, the matching key setter
		/// throws instead.
		/// </summary>
		private EntityRef<Contact_BlockGestion> _Contact_BlockGestion;
		
		private EntityRef<Contact_Contact> _Contact_Contact;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		/// <summary>
		/// Resetting each EntityRef to its default value leaves all three associations unloaded and
		/// unassigned, so a new row begins with its key columns freely settable.
		/// </summary>
		public Contact_GestionLock()
		{
			this._Contact_BlockGestion = default(EntityRef<Contact_BlockGestion>);
			this._Contact_Contact = default(EntityRef<Contact_Contact>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Part of the composite primary key, mapped to a non-null Int column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContact", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					// Once the Contact_Contact reference has been loaded or assigned, the column
					// must follow that entity's Id, so a direct change here would let the scalar
					// and the reference disagree; the change is rejected with
					// ForeignKeyReferenceAlreadyHasValueException instead.
					if (this._Contact_Contact.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing is raised before the field is written and Changed after it, so a
					// listener on PropertyChanging still sees the old value; an equal value skips
					// both events.
					this.SendPropertyChanging();
					this._IdContact = value;
					this.SendPropertyChanged("IdContact");
				}
			}
		}
		
		/// <summary>
		/// Second half of the composite key, typed short to match the SmallInt column; guarded by
		/// the Contact_BlockGestion reference in the same way as IdContact.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
		/// A plain column with no association behind it, so its setter has no foreign-key guard and
		/// only raises the two change events.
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
		/// Not part of the primary key, but still a foreign key guarded by the Systeme_Utilisateur
		/// reference.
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
		/// Links IdBlockGestion to the Id of a Contact_BlockGestion; this setter is what keeps
		/// _IdBlockGestion and the block's Contact_GestionLock collection consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_BlockGestion", Storage="_Contact_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Contact_BlockGestion Contact_BlockGestion
		{
			get
			{
				return this._Contact_BlockGestion.Entity;
			}
			set
			{
				Contact_BlockGestion previousValue = this._Contact_BlockGestion.Entity;
				// The body runs when the entity really changes, or when the reference has never
				// been loaded or assigned; so assigning null to an untouched reference still runs,
				// zeroes IdBlockGestion and marks the reference assigned.
				if (((previousValue != value) 
							|| (this._Contact_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old block's collection is told to
						// remove this row, so that if that removal calls back into this setter
						// with null, the guard sees no change and returns.
						this._Contact_BlockGestion.Entity = null;
						previousValue.Contact_GestionLock.Remove(this);
					}
					this._Contact_BlockGestion.Entity = value;
					if ((value != null))
					{
						// Adding to the new block's collection after the reference already points
						// at it means a callback assigning the same block finds nothing to change.
						// With a block whose Id is 3, the next line stores 3 straight into the
						// field, bypassing the IdBlockGestion setter and its exception.
						value.Contact_GestionLock.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// Detaching the block leaves the key at 0 rather than keeping the old id.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Contact_BlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the contact: assigning a Contact_Contact with Id 42 removes this row
		/// from the old contact's Contact_GestionLock collection, adds it to the new one and sets
		/// _IdContact to 42 with no separate IdContact event; assigning null sets _IdContact to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Contact", Storage="_Contact_Contact", ThisKey="IdContact", OtherKey="Id", IsForeignKey=true)]
		public Contact_Contact Contact_Contact
		{
			get
			{
				return this._Contact_Contact.Entity;
			}
			set
			{
				Contact_Contact previousValue = this._Contact_Contact.Entity;
				if (((previousValue != value) 
							|| (this._Contact_Contact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact_Contact.Entity = null;
						previousValue.Contact_GestionLock.Remove(this);
					}
					this._Contact_Contact.Entity = value;
					if ((value != null))
					{
						value.Contact_GestionLock.Add(this);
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
		
		/// <summary>
		/// The user side keeps a separate collection per lock table, and this class uses
		/// Systeme_Utilisateur.Contact_GestionLock; assigning a user with Id 7 sets _IdUtilisateur
		/// to 7, null sets it to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Contact_GestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Contact_GestionLock.Add(this);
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
		/// Called by every setter just before a field is written; does nothing when no handler is
		/// attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Called by every setter after the field is written, with the property name; unlike the
		/// changing event, new event arguments are created on each call.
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
	/// Row of Enregistrement.GestionLock, keyed by (IdEnregistrement, IdBlockGestion); its members
	/// follow the same rules as Contact_GestionLock, with Enregistrement_Enregistrement and
	/// Enregistrement_BlockGestion as the owning associations.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.GestionLock")]
	public class Enregistrement_GestionLock : EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances of this class, so PropertyChanging never says which property
		/// changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// Start unloaded and unassigned, so the three key setters below may change the columns
		/// until an entity is loaded or assigned here.
		/// </summary>
		private EntityRef<Enregistrement_BlockGestion> _Enregistrement_BlockGestion;
		
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Enregistrement_GestionLock()
		{
			this._Enregistrement_BlockGestion = default(EntityRef<Enregistrement_BlockGestion>);
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// First half of the composite key; a direct change is refused once
		/// Enregistrement_Enregistrement holds a loaded or assigned value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// SmallInt key half, guarded by the Enregistrement_BlockGestion reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
		/// Ordinary non-null DateTime column with no foreign-key guard.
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
		/// Guarded by the Systeme_Utilisateur reference, though not part of the key.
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
		/// On a real change, or on first assignment, this row leaves the old block's
		/// Enregistrement_GestionLock collection, joins the new one, and _IdBlockGestion takes the
		/// new block's Id, or 0 when set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_BlockGestion", Storage="_Enregistrement_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_BlockGestion Enregistrement_BlockGestion
		{
			get
			{
				return this._Enregistrement_BlockGestion.Entity;
			}
			set
			{
				Enregistrement_BlockGestion previousValue = this._Enregistrement_BlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_BlockGestion.Entity = null;
						previousValue.Enregistrement_GestionLock.Remove(this);
					}
					this._Enregistrement_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_GestionLock.Add(this);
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
		
		/// <summary>
		/// Assigning a record with Id 15 sets _IdEnregistrement to 15 directly, so the
		/// IdEnregistrement setter and its exception are never involved; null resets it to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before the removal means a callback that sets
						// this association to null finds it unchanged and stops.
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.Enregistrement_GestionLock.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_GestionLock.Add(this);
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
		
		/// <summary>
		/// Uses the user's Enregistrement_GestionLock collection, separate from the one used by the
		/// contact rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Enregistrement_GestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_GestionLock.Add(this);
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
		/// Fires only when a handler is attached, and always with the shared unnamed arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Fires after the write, carrying the name of the property passed in by the setter.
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
	/// Row of Matiere.AutoriteGestionLock, keyed by (IdAutorite, IdBlockGestion); unlike the two
	/// classes above, its block association points to Matiere_AutoriteBlockGestion, and both owning
	/// entities expose a Matiere_AutoriteGestionLock collection.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.AutoriteGestionLock")]
	public class Matiere_AutoriteGestionLock : EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAutorite;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// Initially unloaded and unassigned; loading or assigning any of these locks the matching
		/// key column against direct changes.
		/// </summary>
		private EntityRef<Matiere_Autorite> _Matiere_Autorite;
		
		private EntityRef<Matiere_AutoriteBlockGestion> _Matiere_AutoriteBlockGestion;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Matiere_AutoriteGestionLock()
		{
			this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
			this._Matiere_AutoriteBlockGestion = default(EntityRef<Matiere_AutoriteBlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Part of the composite key, refused with ForeignKeyReferenceAlreadyHasValueException once
		/// Matiere_Autorite has a loaded or assigned value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAutorite", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAutorite
		{
			get
			{
				return this._IdAutorite;
			}
			set
			{
				if ((this._IdAutorite != value))
				{
					if (this._Matiere_Autorite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAutorite = value;
					this.SendPropertyChanged("IdAutorite");
				}
			}
		}
		
		/// <summary>
		/// SmallInt key half, guarded by Matiere_AutoriteBlockGestion rather than by a reference
		/// named after BlockGestion alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
					if (this._Matiere_AutoriteBlockGestion.HasLoadedOrAssignedValue)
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
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		/// <summary>
		/// Guarded by Systeme_Utilisateur; a new value is refused after a user has been loaded or
		/// assigned.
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
		/// Assigning an authority with Id 9 moves this row into that authority's
		/// Matiere_AutoriteGestionLock collection and writes 9 into _IdAutorite; assigning null
		/// removes it from the old collection and writes 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGestionLock_Autorite", Storage="_Matiere_Autorite", ThisKey="IdAutorite", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Autorite Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite.Entity;
			}
			set
			{
				Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
				// Also runs when the same value is assigned to a reference that has never been
				// loaded or assigned, which marks it assigned and fixes the key from the entity.
				if (((previousValue != value) 
							|| (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Autorite.Entity = null;
						previousValue.Matiere_AutoriteGestionLock.Remove(this);
					}
					this._Matiere_Autorite.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteGestionLock.Add(this);
						this._IdAutorite = value.Id;
					}
					else
					{
						this._IdAutorite = default(int);
					}
					this.SendPropertyChanged("Matiere_Autorite");
				}
			}
		}
		
		/// <summary>
		/// Owns _IdBlockGestion: the key follows the assigned block's Id, or becomes 0 when the
		/// block is removed.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGestionLock_AutoriteBlockGestion", Storage="_Matiere_AutoriteBlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Matiere_AutoriteBlockGestion Matiere_AutoriteBlockGestion
		{
			get
			{
				return this._Matiere_AutoriteBlockGestion.Entity;
			}
			set
			{
				Matiere_AutoriteBlockGestion previousValue = this._Matiere_AutoriteBlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteBlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference first means a callback from the removal that sets
						// it to null finds nothing to change.
						this._Matiere_AutoriteBlockGestion.Entity = null;
						previousValue.Matiere_AutoriteGestionLock.Remove(this);
					}
					this._Matiere_AutoriteBlockGestion.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteGestionLock.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Matiere_AutoriteBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Uses the user's Matiere_AutoriteGestionLock collection, so one user entity tracks its
		/// rows of each lock table separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_AutoriteGestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_AutoriteGestionLock.Add(this);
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
		/// Shared arguments again: handlers learn only that some property of this row is about to
		/// change.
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
	}
	
	/// <summary>
	/// Row of Matiere.ChronologiqueGestionLock, keyed by (IdChronologique, IdBlockGestion);
	/// associations point to Matiere_Chronologique, Matiere_ChronologiqueBlockGestion and
	/// Systeme_Utilisateur, each of which lists this row in its Matiere_ChronologiqueGestionLock
	/// collection.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.ChronologiqueGestionLock")]
	public class Matiere_ChronologiqueGestionLock : EntityBase, IEntityGestionLock, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdChronologique;
		
		private short _IdBlockGestion;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// Default, unassigned references; the key setters work only until an entity is loaded or
		/// assigned into the matching one.
		/// </summary>
		private EntityRef<Matiere_Chronologique> _Matiere_Chronologique;
		
		private EntityRef<Matiere_ChronologiqueBlockGestion> _Matiere_ChronologiqueBlockGestion;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Matiere_ChronologiqueGestionLock()
		{
			this._Matiere_Chronologique = default(EntityRef<Matiere_Chronologique>);
			this._Matiere_ChronologiqueBlockGestion = default(EntityRef<Matiere_ChronologiqueBlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// First half of the composite key, guarded by the Matiere_Chronologique reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdChronologique", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdChronologique
		{
			get
			{
				return this._IdChronologique;
			}
			set
			{
				if ((this._IdChronologique != value))
				{
					if (this._Matiere_Chronologique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdChronologique = value;
					this.SendPropertyChanged("IdChronologique");
				}
			}
		}
		
		/// <summary>
		/// SmallInt key half, guarded by Matiere_ChronologiqueBlockGestion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
					if (this._Matiere_ChronologiqueBlockGestion.HasLoadedOrAssignedValue)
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
		/// Plain DateTime column; changing it raises the two events but touches no association.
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
		/// Guarded by Systeme_Utilisateur in the same way as the key columns.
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
		/// Assigning a chronological entry with Id 21 removes this row from the previous entry's
		/// collection, adds it to the new one and stores 21 in _IdChronologique; null stores 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueGestionLock_Chronologique", Storage="_Matiere_Chronologique", ThisKey="IdChronologique", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Chronologique Matiere_Chronologique
		{
			get
			{
				return this._Matiere_Chronologique.Entity;
			}
			set
			{
				Matiere_Chronologique previousValue = this._Matiere_Chronologique.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_Chronologique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Chronologique.Entity = null;
						previousValue.Matiere_ChronologiqueGestionLock.Remove(this);
					}
					this._Matiere_Chronologique.Entity = value;
					if ((value != null))
					{
						value.Matiere_ChronologiqueGestionLock.Add(this);
						this._IdChronologique = value.Id;
					}
					else
					{
						this._IdChronologique = default(int);
					}
					this.SendPropertyChanged("Matiere_Chronologique");
				}
			}
		}
		
		/// <summary>
		/// The key follows the assigned block's Id, for example 2 for a block whose Id is 2, and
		/// falls back to 0 when set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueGestionLock_ChronologiqueBlockGestion", Storage="_Matiere_ChronologiqueBlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Matiere_ChronologiqueBlockGestion Matiere_ChronologiqueBlockGestion
		{
			get
			{
				return this._Matiere_ChronologiqueBlockGestion.Entity;
			}
			set
			{
				Matiere_ChronologiqueBlockGestion previousValue = this._Matiere_ChronologiqueBlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_ChronologiqueBlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_ChronologiqueBlockGestion.Entity = null;
						previousValue.Matiere_ChronologiqueGestionLock.Remove(this);
					}
					this._Matiere_ChronologiqueBlockGestion.Entity = value;
					if ((value != null))
					{
						value.Matiere_ChronologiqueGestionLock.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Matiere_ChronologiqueBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Adds to and removes from the user's Matiere_ChronologiqueGestionLock collection, and
		/// writes the user's Id, or 0 for null, into _IdUtilisateur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueGestionLock_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_ChronologiqueGestionLock.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_ChronologiqueGestionLock.Add(this);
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
		/// Raised before every real write, with the same unnamed arguments for all properties.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after every real write, with a fresh argument object naming the property.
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
#pragma warning restore 1591
