/*
 * Maps two LINQ to SQL tables: contact rows in Contact.Contact and a small lookup table,
 * Contact.BlockGestion. Each column setter does nothing if the value is unchanged. Otherwise it
 * raises PropertyChanging, stores the value and then raises PropertyChanged, and these events let
 * a change-tracking DataContext record edits. Foreign-key column setters refuse a new value once
 * the matching reference is loaded or assigned. Reference setters keep both sides in step: they
 * leave the old parent's collection, join the new one and copy the key. Child collections are
 * EntitySets wired to attach and detach callbacks that set or clear each child's back-reference.
 */
using SynoVex.Welnolia.Refonte.Constants.Contact;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Contact.Contact")]
	public class Contact_Contact : EntityBase, IEntityReservoir, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Every PropertyChanging notice carries this one static instance with an empty property
		/// name. Listeners learn only that some property of this entity is about to change, and no
		/// argument object is allocated per set.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);

		private int _Id;

		private byte _IdCivilite;

		private string _Prenom;

		private string _Nom;

		private string _Commentaire;

		private System.DateTime _QuandCreation;

		private int _IdUtilisateurCreation;

		private System.Nullable<System.DateTime> _QuandMiseAJour;

		private System.Nullable<int> _IdUtilisateurMiseAJour;

		private System.Data.Linq.Binary _Pivotal_Contact_Id;


		/// <summary>
		/// The three EntityRef fields hold the parent row behind each foreign-key column. Two of
		/// them point to the same user type, one for the creating user and one for the updating
		/// user.
		/// </summary>
		private EntityRef<Global_Civilite> _Global_Civilite;

		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;

		/// <summary>
		/// The five EntitySet fields hold child rows whose foreign key points at Id. They are
		/// created in the constructor so that each one carries this instance's attach and detach
		/// callbacks.
		/// </summary>
		private EntitySet<Contact_Gestion> _Contact_Gestion;

		private EntitySet<Contact_GestionLock> _Contact_GestionLock;

		private EntitySet<Contact_Lien> _Contact_Lien;

		private EntitySet<Contact_LienContact> _Contact_LienContact;

		private EntitySet<Contact_LienContact> _LienContact_ContactDe;

		public string NoCalipse()
		{
			return Contact.NoCalipse(Id);
		}

		// ReSharper disable once InconsistentNaming
		public string NomCompletWithCivilite(GlobalTableData globalTableData)
		{
			return globalTableData.ConstructPersonName(IdCivilite, Prenom, Nom);
		}

		/// <summary>
		/// Unlike NomCompletWithCivilite, this passes null where that method supplies IdCivilite,
		/// and it needs no GlobalTableData.
		/// </summary>
		public string NomComplet()
		{
			return FrenchCulture.ConstructPersonName(null, Prenom, Nom);
		}

		/// <summary>
		/// Builds a key for sorting by last name. For example, Nom "Martin" and Prenom "Anne" give
		/// "Martin, Anne". An empty Prenom gives just "Martin", and an empty Nom gives " Anne" with
		/// a leading space. Both names are assumed non-null, as the NOT NULL columns require; a
		/// null would throw on Length.
		/// </summary>
		public string NomSort()
		{
			if (Prenom.Length == 0)
			{
				return Nom;
			}
			if (Nom.Length == 0)
			{
				return " " + Prenom;
			}
			return Nom + ", " + Prenom;
		}

		/// <summary>
		/// The references start empty, and each collection gets its own callback pair. Without
		/// these callbacks, adding a child to a set would not point the child back at this contact.
		/// </summary>
		public Contact_Contact()
		{
			_Global_Civilite = default(EntityRef<Global_Civilite>);
			_Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			_IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			_Contact_Gestion = new EntitySet<Contact_Gestion>(attach_Contact_Gestion, detach_Contact_Gestion);
			_Contact_GestionLock = new EntitySet<Contact_GestionLock>(attach_Contact_GestionLock, detach_Contact_GestionLock);
			_Contact_Lien = new EntitySet<Contact_Lien>(attach_Contact_Lien, detach_Contact_Lien);
			_Contact_LienContact = new EntitySet<Contact_LienContact>(attach_Contact_LienContact, detach_Contact_LienContact);
			_LienContact_ContactDe = new EntitySet<Contact_LienContact>(attach_LienContact_ContactDe, detach_LienContact_ContactDe);
		}

		/// <summary>
		/// The database generates the identity value, and AutoSync.OnInsert copies it back into _Id
		/// after the insert. A new contact therefore keeps Id 0 until its changes are submitted.
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				if ((_Id != value))
				{
					SendPropertyChanging();
					_Id = value;
					SendPropertyChanged("Id");
				}
			}
		}

		[Column(Storage="_IdCivilite", DbType="TinyInt NOT NULL")]
		public byte IdCivilite
		{
			get
			{
				return _IdCivilite;
			}
			set
			{
				if ((_IdCivilite != value))
				{
					// Once the Global_Civilite reference has been loaded or assigned, the key can
					// only change through that reference. Changing the raw key here would leave
					// the two out of step, so the setter throws instead.
					if (_Global_Civilite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					_IdCivilite = value;
					SendPropertyChanged("IdCivilite");
				}
			}
		}

		[Column(Storage="_Prenom", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string Prenom
		{
			get
			{
				return _Prenom;
			}
			set
			{
				if ((_Prenom != value))
				{
					SendPropertyChanging();
					_Prenom = value;
					SendPropertyChanged("Prenom");
				}
			}
		}

		[Column(Storage="_Nom", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return _Nom;
			}
			set
			{
				if ((_Nom != value))
				{
					SendPropertyChanging();
					_Nom = value;
					SendPropertyChanged("Nom");
				}
			}
		}

		[Column(Storage="_Commentaire", DbType="NVarChar(1024) NOT NULL", CanBeNull=false)]
		public string Commentaire
		{
			get
			{
				return _Commentaire;
			}
			set
			{
				if ((_Commentaire != value))
				{
					SendPropertyChanging();
					_Commentaire = value;
					SendPropertyChanged("Commentaire");
				}
			}
		}

		[Column(Storage="_QuandCreation", DbType="DateTime NOT NULL")]
		public System.DateTime QuandCreation
		{
			get
			{
				return _QuandCreation;
			}
			set
			{
				if ((_QuandCreation != value))
				{
					SendPropertyChanging();
					_QuandCreation = value;
					SendPropertyChanged("QuandCreation");
				}
			}
		}

		[Column(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL")]
		public int IdUtilisateurCreation
		{
			get
			{
				return _IdUtilisateurCreation;
			}
			set
			{
				if ((_IdUtilisateurCreation != value))
				{
					// Same guard as IdCivilite, tied to the creating-user reference.
					if (_Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					_IdUtilisateurCreation = value;
					SendPropertyChanged("IdUtilisateurCreation");
				}
			}
		}

		[Column(Storage="_QuandMiseAJour", DbType="DateTime")]
		public System.Nullable<System.DateTime> QuandMiseAJour
		{
			get
			{
				return _QuandMiseAJour;
			}
			set
			{
				if ((_QuandMiseAJour != value))
				{
					SendPropertyChanging();
					_QuandMiseAJour = value;
					SendPropertyChanged("QuandMiseAJour");
				}
			}
		}

		[Column(Storage="_IdUtilisateurMiseAJour", DbType="Int")]
		public System.Nullable<int> IdUtilisateurMiseAJour
		{
			get
			{
				return _IdUtilisateurMiseAJour;
			}
			set
			{
				if ((_IdUtilisateurMiseAJour != value))
				{
					// Same guard, tied to the updating-user reference; this key is nullable,
					// matching the nullable column.
					if (_IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					_IdUtilisateurMiseAJour = value;
					SendPropertyChanged("IdUtilisateurMiseAJour");
				}
			}
		}

		/// <summary>
		/// The only nullable column besides the update pair. It holds eight bytes of binary data.
		/// </summary>
		[Column(Storage="_Pivotal_Contact_Id", DbType="Binary(8)", CanBeNull=true)]
		public System.Data.Linq.Binary Pivotal_Contact_Id
		{
			get
			{
				return _Pivotal_Contact_Id;
			}
			set
			{
				if ((_Pivotal_Contact_Id != value))
				{
					SendPropertyChanging();
					_Pivotal_Contact_Id = value;
					SendPropertyChanged("Pivotal_Contact_Id");
				}
			}
		}

		[Association(Name="FK_Contact_Civilite", Storage="_Global_Civilite", ThisKey="IdCivilite", OtherKey="Id", IsForeignKey=true)]
		public Global_Civilite Global_Civilite
		{
			get
			{
				return _Global_Civilite.Entity;
			}
			set
			{
				Global_Civilite previousValue = _Global_Civilite.Entity;
				// The second test lets the first assignment through even when the new entity
				// equals the current one, so that it is recorded as assigned.
				if (((previousValue != value) 
							|| (_Global_Civilite.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row leaves the old parent's
						// collection. If that removal calls back into this setter to clear it, the
						// setter finds null already and stops.
						_Global_Civilite.Entity = null;
						previousValue.Contact_Contact.Remove(this);
					}
					_Global_Civilite.Entity = value;
					if ((value != null))
					{
						// If the parent's add calls back here to set this reference, it finds the
						// value already equal and returns without recursing.
						value.Contact_Contact.Add(this);
						// The setter writes the field directly rather than going through
						// IdCivilite. That setter would throw now that the reference is assigned.
						_IdCivilite = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0, because the TinyInt column
						// cannot hold null.
						_IdCivilite = default(byte);
					}
					SendPropertyChanged("Global_Civilite");
				}
			}
		}

		[Association(Name="FK_Contact_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return _Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = _Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (_Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						_Systeme_Utilisateur.Entity = null;
						// On the user side, the creating-user link lives in the user's
						// Contact_Contact collection. The updating-user link below uses
						// Contact_Utilisateur_MiseAJour, so one user can hold a contact in both
						// collections.
						previousValue.Contact_Contact.Remove(this);
					}
					_Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Contact_Contact.Add(this);
						_IdUtilisateurCreation = value.Id;
					}
					else
					{
						_IdUtilisateurCreation = default(int);
					}
					SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}

		[Association(Name="FK_Contact_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurMiseAJourSysteme_Utilisateur
		{
			get
			{
				return _IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = _IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (_IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						_IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = null;
						previousValue.Contact_Utilisateur_MiseAJour.Remove(this);
					}
					_IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Contact_Utilisateur_MiseAJour.Add(this);
						_IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Because the update column is nullable, clearing this reference sets the
						// key to null rather than 0.
						_IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}

		/// <summary>
		/// The setter calls Assign, which replaces the contents of the existing set instead of
		/// swapping the set object. The attach and detach callbacks from the constructor stay in
		/// place for the items.
		/// </summary>
		[Association(Name="FK_Gestion_Contact", Storage="_Contact_Gestion", ThisKey="Id", OtherKey="IdContact", DeleteRule="NO ACTION")]
		public EntitySet<Contact_Gestion> Contact_Gestion
		{
			get
			{
				return _Contact_Gestion;
			}
			set
			{
				_Contact_Gestion.Assign(value);
			}
		}

		[Association(Name="FK_GestionLock_Contact", Storage="_Contact_GestionLock", ThisKey="Id", OtherKey="IdContact", DeleteRule="NO ACTION")]
		public EntitySet<Contact_GestionLock> Contact_GestionLock
		{
			get
			{
				return _Contact_GestionLock;
			}
			set
			{
				_Contact_GestionLock.Assign(value);
			}
		}

		[Association(Name="FK_Lien_Contact", Storage="_Contact_Lien", ThisKey="Id", OtherKey="IdContact", DeleteRule="NO ACTION")]
		public EntitySet<Contact_Lien> Contact_Lien
		{
			get
			{
				return _Contact_Lien;
			}
			set
			{
				_Contact_Lien.Assign(value);
			}
		}

		/// <summary>
		/// This is the link collection keyed on IdContactA. The next property holds the same child
		/// type keyed on IdContactDe, so a single link row can appear under two different contacts.
		/// </summary>
		[Association(Name="FK_LienContact_ContactA", Storage="_Contact_LienContact", ThisKey="Id", OtherKey="IdContactA", DeleteRule="NO ACTION")]
		public EntitySet<Contact_LienContact> Contact_LienContact
		{
			get
			{
				return _Contact_LienContact;
			}
			set
			{
				_Contact_LienContact.Assign(value);
			}
		}

		[Association(Name="FK_LienContact_ContactDe", Storage="_LienContact_ContactDe", ThisKey="Id", OtherKey="IdContactDe", DeleteRule="NO ACTION")]
		public EntitySet<Contact_LienContact> LienContact_ContactDe
		{
			get
			{
				return _LienContact_ContactDe;
			}
			set
			{
				_LienContact_ContactDe.Assign(value);
			}
		}

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The notice is raised before the field changes, so a tracker can capture the original
		/// value first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing notice, this creates fresh arguments that name the property, since
		/// UI bindings rely on that name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// A child added to Contact_Gestion gets its Contact_Contact reference set to this contact.
		/// That setter in turn copies this contact's Id into the child's key. The parent first
		/// raises its own changing notice.
		/// </summary>
		private void attach_Contact_Gestion(Contact_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contact = this;
		}

		/// <summary>
		/// Removing a child clears its back-reference, which also clears the child's foreign key
		/// through that reference's setter.
		/// </summary>
		private void detach_Contact_Gestion(Contact_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contact = null;
		}

		private void attach_Contact_GestionLock(Contact_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contact = this;
		}

		private void detach_Contact_GestionLock(Contact_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contact = null;
		}

		private void attach_Contact_Lien(Contact_Lien entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contact = this;
		}

		private void detach_Contact_Lien(Contact_Lien entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contact = null;
		}

		/// <summary>
		/// A link added through Contact_LienContact gets this contact as its Contact_Contact, the
		/// side keyed on IdContactA.
		/// </summary>
		private void attach_Contact_LienContact(Contact_LienContact entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contact = this;
		}

		private void detach_Contact_LienContact(Contact_LienContact entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Contact = null;
		}

		/// <summary>
		/// A link added through LienContact_ContactDe gets this contact through
		/// IdContactDeContact_Contact, the other side of the link. Using Contact_Contact here would
		/// attach it to the wrong key.
		/// </summary>
		private void attach_LienContact_ContactDe(Contact_LienContact entity)
		{
			this.SendPropertyChanging();
			entity.IdContactDeContact_Contact = this;
		}

		private void detach_LienContact_ContactDe(Contact_LienContact entity)
		{
			this.SendPropertyChanging();
			entity.IdContactDeContact_Contact = null;
		}
	}


	/// <summary>
	/// The lookup table follows the same notification and collection pattern as the contact class.
	/// Its Id is not generated by the database, so a new row must be given its key explicitly.
	/// </summary>
	[Table(Name="Contact.BlockGestion")]
	public class Contact_BlockGestion : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{

		// ReSharper disable once MemberCanBePrivate.Global
		// ReSharper disable once UnusedMember.Global
		// ReSharper disable InconsistentNaming
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		private short _Id;

		private string _Code;

		private string _LibelleFr;

		private EntitySet<Contact_Gestion> _Contact_Gestion;

		private EntitySet<Contact_GestionLock> _Contact_GestionLock;

		/// <summary>
		/// Const has underlying type short, the same type as Id, so a member converts to an Id
		/// value with a plain cast. For example, (short)Const.ContactLiens is 4.
		/// </summary>
		public enum Const : short
		{
			Signaletique = 1,

			MoyenDeLiaison = 2,

			ContactableLiens = 3,

			ContactLiens = 4,
		}

		public Contact_BlockGestion()
		{
			// The callbacks are the same kind as the contact's, only wrapped in explicit Action
			// delegates.
			_Contact_Gestion = new EntitySet<Contact_Gestion>(new Action<Contact_Gestion>(attach_Contact_Gestion), new Action<Contact_Gestion>(detach_Contact_Gestion));
			_Contact_GestionLock = new EntitySet<Contact_GestionLock>(new Action<Contact_GestionLock>(attach_Contact_GestionLock), new Action<Contact_GestionLock>(detach_Contact_GestionLock));
		}

		/// <summary>
		/// This mapping has no IsDbGenerated or AutoSync flags, so the value set here is the value
		/// that gets inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Id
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
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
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
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}

		/// <summary>
		/// Gestion rows link back here through IdBlockGestion. Adding one through this set points
		/// its Contact_BlockGestion reference at this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_BlockGestion", Storage="_Contact_Gestion", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Contact_Gestion> Contact_Gestion
		{
			get
			{
				return this._Contact_Gestion;
			}
			set
			{
				this._Contact_Gestion.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_BlockGestion", Storage="_Contact_GestionLock", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Contact_GestionLock> Contact_GestionLock
		{
			get
			{
				return this._Contact_GestionLock;
			}
			set
			{
				this._Contact_GestionLock.Assign(value);
			}
		}

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Each Gestion and GestionLock child thus points at both a contact and a block. The
		/// contact's callbacks set one reference and these callbacks set the other.
		/// </summary>
		private void attach_Contact_Gestion(Contact_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Contact_BlockGestion = this;
		}

		private void detach_Contact_Gestion(Contact_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Contact_BlockGestion = null;
		}

		private void attach_Contact_GestionLock(Contact_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Contact_BlockGestion = this;
		}

		/// <summary>
		/// Removing a lock from this set nulls its block reference, following the same ordering as
		/// the other detach callbacks.
		/// </summary>
		private void detach_Contact_GestionLock(Contact_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Contact_BlockGestion = null;
		}
	}
}
