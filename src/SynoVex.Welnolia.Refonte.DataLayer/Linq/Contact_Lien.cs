/*
 * Maps one row of the Contact.Lien table for LINQ to SQL. Each column is a property over a private
 * field. Each foreign key has both a scalar key property and a parent reference held in an
 * EntityRef, and each child table is an EntitySet. Every setter raises PropertyChanging before it
 * writes and PropertyChanged after. Parent setters add this row to the parent's child collection
 * and copy the parent's Id into the key field. The attach/detach callbacks point added children
 * back at this row, so both sides of each relation stay in step.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Contact.Lien")]
	public class Contact_Lien : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, so no PropertyChanging event from this
		/// class names the property being changed, and no args object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdContact;
		
		private System.Nullable<int> _IdContactable;
		
		private string _Contactable;
		
		private short _RangContact;
		
		private System.Nullable<int> _IdAdresse;
		
		private short _IdFonction;
		
		private byte _IdStatut;
		
		private System.Nullable<System.DateTime> _ActifDebut;
		
		private System.Nullable<System.DateTime> _ActifFin;
		
		private System.Nullable<System.DateTime> _AbsentDebut;
		
		private System.Nullable<System.DateTime> _AbsentFin;
		
		private string _Commentaire;
		
		private System.Data.Linq.Binary _Pivotal_Adresse_Contact_Id;
		
		/// <summary>
		/// Parent references start empty; HasLoadedOrAssignedValue stays false until the reference
		/// is loaded or assigned, and the scalar key setters below check that flag before allowing
		/// a direct key change.
		/// </summary>
		private EntityRef<MoyenDeLiaison_Adresse> _MoyenDeLiaison_Adresse;
		
		private EntityRef<Contact_Contact> _Contact_Contact;
		
		private EntityRef<Contact_Contactable> _Contact_Contactable;
		
		private EntityRef<Contact_Fonction> _Contact_Fonction;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		/// <summary>
		/// Child collections; items added or removed in memory go through the attach/detach
		/// callbacks wired in the constructor.
		/// </summary>
		private EntitySet<Contact_LienRole> _Contact_LienRole;
		
		private EntitySet<Contact_LienTelecoordonnee> _Contact_LienTelecoordonnee;
		
		private EntitySet<Societe_Marque> _Societe_Marque;
		
    #region Constructeurs du mapping de l'entité

		public Contact_Lien()
		{
			this._MoyenDeLiaison_Adresse = default(EntityRef<MoyenDeLiaison_Adresse>);
			this._Contact_Contact = default(EntityRef<Contact_Contact>);
			this._Contact_Contactable = default(EntityRef<Contact_Contactable>);
			this._Contact_Fonction = default(EntityRef<Contact_Fonction>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			// Each set is given the callbacks it runs on Add and Remove, so adding a
			// Contact_LienRole here sets that child's Contact_Lien to this row and removing it
			// clears that reference.
			this._Contact_LienRole = new EntitySet<Contact_LienRole>(new Action<Contact_LienRole>(this.attach_Contact_LienRole), new Action<Contact_LienRole>(this.detach_Contact_LienRole));
			this._Contact_LienTelecoordonnee = new EntitySet<Contact_LienTelecoordonnee>(new Action<Contact_LienTelecoordonnee>(this.attach_Contact_LienTelecoordonnee), new Action<Contact_LienTelecoordonnee>(this.detach_Contact_LienTelecoordonnee));
			this._Societe_Marque = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Societe_Marque), new Action<Societe_Marque>(this.detach_Societe_Marque));
		}

    #endregion

    #region Propriétés de l'entité de mapping

		/// <summary>
		/// Identity primary key: the database assigns it on insert and AutoSync.OnInsert reads it
		/// back into _Id, so a new instance holds 0 until it has been submitted.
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
				// The equality test means writing the current value again raises no events and
				// marks nothing as changed.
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
					// Once the Contact_Contact reference is loaded or assigned, the key can only
					// change through that reference; writing the scalar directly throws, so the
					// key and the referenced row cannot disagree.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContactable", DbType="Int")]
		public System.Nullable<int> IdContactable
		{
			get
			{
				return this._IdContactable;
			}
			set
			{
				// Nullable key: null means no Contact_Contactable is linked, and the same guard
				// against a set reference applies.
				if ((this._IdContactable != value))
				{
					if (this._Contact_Contactable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdContactable = value;
					this.SendPropertyChanged("IdContactable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Contactable", DbType="NVarChar(256)")]
		public string Contactable
		{
			get
			{
				return this._Contactable;
			}
			set
			{
				if ((this._Contactable != value))
				{
					this.SendPropertyChanging();
					this._Contactable = value;
					this.SendPropertyChanged("Contactable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangContact", DbType="SmallInt NOT NULL")]
		public short RangContact
		{
			get
			{
				return this._RangContact;
			}
			set
			{
				if ((this._RangContact != value))
				{
					this.SendPropertyChanging();
					this._RangContact = value;
					this.SendPropertyChanged("RangContact");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAdresse", DbType="Int")]
		public System.Nullable<int> IdAdresse
		{
			get
			{
				return this._IdAdresse;
			}
			set
			{
				// The lifted comparison treats null and a number as different, so changing from
				// null to 5 runs the guard and notifications.
				if ((this._IdAdresse != value))
				{
					if (this._MoyenDeLiaison_Adresse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAdresse = value;
					this.SendPropertyChanged("IdAdresse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFonction", DbType="SmallInt NOT NULL")]
		public short IdFonction
		{
			get
			{
				return this._IdFonction;
			}
			set
			{
				if ((this._IdFonction != value))
				{
					if (this._Contact_Fonction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFonction = value;
					this.SendPropertyChanged("IdFonction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatut", DbType="TinyInt NOT NULL")]
		public byte IdStatut
		{
			get
			{
				return this._IdStatut;
			}
			set
			{
				if ((this._IdStatut != value))
				{
					if (this._Global_Statut.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActifDebut", DbType="DateTime")]
		public System.Nullable<System.DateTime> ActifDebut
		{
			get
			{
				return this._ActifDebut;
			}
			set
			{
				if ((this._ActifDebut != value))
				{
					this.SendPropertyChanging();
					this._ActifDebut = value;
					this.SendPropertyChanged("ActifDebut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActifFin", DbType="DateTime")]
		public System.Nullable<System.DateTime> ActifFin
		{
			get
			{
				return this._ActifFin;
			}
			set
			{
				if ((this._ActifFin != value))
				{
					this.SendPropertyChanging();
					this._ActifFin = value;
					this.SendPropertyChanged("ActifFin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbsentDebut", DbType="DateTime")]
		public System.Nullable<System.DateTime> AbsentDebut
		{
			get
			{
				return this._AbsentDebut;
			}
			set
			{
				if ((this._AbsentDebut != value))
				{
					this.SendPropertyChanging();
					this._AbsentDebut = value;
					this.SendPropertyChanged("AbsentDebut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbsentFin", DbType="DateTime")]
		public System.Nullable<System.DateTime> AbsentFin
		{
			get
			{
				return this._AbsentFin;
			}
			set
			{
				if ((this._AbsentFin != value))
				{
					this.SendPropertyChanging();
					this._AbsentFin = value;
					this.SendPropertyChanged("AbsentFin");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column is non-nullable; the setter itself performs
		/// no null check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(1024) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// Eight-byte binary column; Binary is a reference type, so a null here stands for a NULL
		/// column value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pivotal_Adresse_Contact_Id", DbType="Binary(8)", CanBeNull=true)]
		public System.Data.Linq.Binary Pivotal_Adresse_Contact_Id
		{
			get
			{
				return this._Pivotal_Adresse_Contact_Id;
			}
			set
			{
				if ((this._Pivotal_Adresse_Contact_Id != value))
				{
					this.SendPropertyChanging();
					this._Pivotal_Adresse_Contact_Id = value;
					this.SendPropertyChanged("Pivotal_Adresse_Contact_Id");
				}
			}
		}
		
    #endregion

    #region Parents de l'entité de mapping

		/// <summary>
		/// The block runs when the target changes or when the reference was never loaded or
		/// assigned, so even a first assignment of null marks the reference as assigned and resets
		/// the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Adresse", Storage="_MoyenDeLiaison_Adresse", ThisKey="IdAdresse", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_Adresse MoyenDeLiaison_Adresse
		{
			get
			{
				return this._MoyenDeLiaison_Adresse.Entity;
			}
			set
			{
				MoyenDeLiaison_Adresse previousValue = this._MoyenDeLiaison_Adresse.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_Adresse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection: if that removal calls back into this setter with
						// null, previousValue and value are then both null and the reference
						// counts as assigned, so the nested call does nothing instead of
						// recursing.
						this._MoyenDeLiaison_Adresse.Entity = null;
						previousValue.Contact_Lien.Remove(this);
					}
					this._MoyenDeLiaison_Adresse.Entity = value;
					if ((value != null))
					{
						// This row joins the new parent's collection only after the reference
						// holds the new parent, so a callback setting this property to the same
						// parent finds nothing to change.
						value.Contact_Lien.Add(this);
						// The key field is written directly, bypassing the IdAdresse setter, which
						// would throw now that the reference holds a value; a parent with Id 42
						// leaves _IdAdresse at 42.
						this._IdAdresse = value.Id;
					}
					else
					{
						// Clearing the parent sets the nullable key to null; listeners are told
						// only about MoyenDeLiaison_Adresse, not IdAdresse.
						this._IdAdresse = default(Nullable<int>);
					}
					this.SendPropertyChanged("MoyenDeLiaison_Adresse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Contact", Storage="_Contact_Contact", ThisKey="IdContact", OtherKey="Id", IsForeignKey=true)]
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
						// Same clear-then-remove order as the address reference, keeping a
						// callback from the old contact's collection from re-entering this setter.
						previousValue.Contact_Lien.Remove(this);
					}
					this._Contact_Contact.Entity = value;
					if ((value != null))
					{
						value.Contact_Lien.Add(this);
						this._IdContact = value.Id;
					}
					else
					{
						// IdContact is not nullable, so clearing the contact leaves the key at 0
						// rather than null.
						this._IdContact = default(int);
					}
					this.SendPropertyChanged("Contact_Contact");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Contactable", Storage="_Contact_Contactable", ThisKey="IdContactable", OtherKey="Id", IsForeignKey=true)]
		public Contact_Contactable Contact_Contactable
		{
			get
			{
				return this._Contact_Contactable.Entity;
			}
			set
			{
				Contact_Contactable previousValue = this._Contact_Contactable.Entity;
				if (((previousValue != value) 
							|| (this._Contact_Contactable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact_Contactable.Entity = null;
						previousValue.Contact_Lien.Remove(this);
					}
					this._Contact_Contactable.Entity = value;
					if ((value != null))
					{
						value.Contact_Lien.Add(this);
						this._IdContactable = value.Id;
					}
					else
					{
						// Nullable key, so clearing the reference yields null here rather than 0.
						this._IdContactable = default(Nullable<int>);
					}
					this.SendPropertyChanged("Contact_Contactable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Fonction", Storage="_Contact_Fonction", ThisKey="IdFonction", OtherKey="Id", IsForeignKey=true)]
		public Contact_Fonction Contact_Fonction
		{
			get
			{
				return this._Contact_Fonction.Entity;
			}
			set
			{
				Contact_Fonction previousValue = this._Contact_Fonction.Entity;
				if (((previousValue != value) 
							|| (this._Contact_Fonction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact_Fonction.Entity = null;
						previousValue.Contact_Lien.Remove(this);
					}
					this._Contact_Fonction.Entity = value;
					if ((value != null))
					{
						value.Contact_Lien.Add(this);
						this._IdFonction = value.Id;
					}
					else
					{
						// The short key falls back to 0 when the function is cleared.
						this._IdFonction = default(short);
					}
					this.SendPropertyChanged("Contact_Fonction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
		public Global_Statut Global_Statut
		{
			get
			{
				return this._Global_Statut.Entity;
			}
			set
			{
				Global_Statut previousValue = this._Global_Statut.Entity;
				if (((previousValue != value) 
							|| (this._Global_Statut.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Statut.Entity = null;
						previousValue.Contact_Lien.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Contact_Lien.Add(this);
						this._IdStatut = value.Id;
					}
					else
					{
						// The byte key falls back to 0 when the status is cleared.
						this._IdStatut = default(byte);
					}
					this.SendPropertyChanged("Global_Statut");
				}
			}
		}
		
    #endregion

    #region Enfant de l'entité de mapping

		/// <summary>
		/// Holds the Contact_LienRole rows whose IdLien equals this row's Id; DeleteRule records
		/// the database rule for the constraint, here NO ACTION.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienRole_Lien", Storage="_Contact_LienRole", ThisKey="Id", OtherKey="IdLien", DeleteRule="NO ACTION")]
		public EntitySet<Contact_LienRole> Contact_LienRole
		{
			get
			{
				return this._Contact_LienRole;
			}
			set
			{
				// Assign replaces the set's contents with the given items, so the detach and
				// attach callbacks run for the items leaving and joining.
				this._Contact_LienRole.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienTelecoordonnee_Lien", Storage="_Contact_LienTelecoordonnee", ThisKey="Id", OtherKey="IdLien", DeleteRule="NO ACTION")]
		public EntitySet<Contact_LienTelecoordonnee> Contact_LienTelecoordonnee
		{
			get
			{
				return this._Contact_LienTelecoordonnee;
			}
			set
			{
				this._Contact_LienTelecoordonnee.Assign(value);
			}
		}
		
		/// <summary>
		/// Societe_Marque rows point here through IdLienContactDLH; the recorded SET NULL rule
		/// means a database delete of this row nulls that column in those rows instead of being
		/// refused.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Lien_ContactDLH", Storage="_Societe_Marque", ThisKey="Id", OtherKey="IdLienContactDLH", DeleteRule="SET NULL")]
		public EntitySet<Societe_Marque> Societe_Marque
		{
			get
			{
				return this._Societe_Marque;
			}
			set
			{
				this._Societe_Marque.Assign(value);
			}
		}
		
    #endregion 

    #region évènements propriété changée

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// LINQ to SQL subscribes to PropertyChanging to capture the row's original values before
		/// its first edit, so every setter raises this before writing its field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is built per call because, unlike the shared changing args, it carries
		/// the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

    #endregion 

    #region Méthodes des enfants de l'entité de mapping

		/// <summary>
		/// Runs when an item is added to Contact_LienRole: raises PropertyChanging on this row,
		/// then sets the child's parent reference, whose setter copies this row's Id into the
		/// child's IdLien.
		/// </summary>
		private void attach_Contact_LienRole(Contact_LienRole entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Lien = this;
		}
		
		/// <summary>
		/// Runs on removal; clearing the child's Contact_Lien also resets its IdLien to 0.
		/// </summary>
		private void detach_Contact_LienRole(Contact_LienRole entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Lien = null;
		}
		
		/// <summary>
		/// Same attach pattern for telecoordinate links; the child's setter takes its IdLien from
		/// this row's Id.
		/// </summary>
		private void attach_Contact_LienTelecoordonnee(Contact_LienTelecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Lien = this;
		}
		
		private void detach_Contact_LienTelecoordonnee(Contact_LienTelecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Lien = null;
		}
		
		/// <summary>
		/// Attaches a Societe_Marque, whose own Contact_Lien setter is expected to fill its
		/// IdLienContactDLH from this row's Id.
		/// </summary>
		private void attach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Lien = this;
		}
		
		/// <summary>
		/// Detaching clears the Societe_Marque's reference to this row.
		/// </summary>
		private void detach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Lien = null;
		}

    #endregion
	}
}
#pragma warning restore 1591
