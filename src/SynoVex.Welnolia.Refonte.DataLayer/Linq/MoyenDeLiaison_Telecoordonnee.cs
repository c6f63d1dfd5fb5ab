/*
 * Maps rows of the MoyenDeLiaison.Telecoordonnee table to objects that LINQ to SQL tracks, with
 * one property per column and association properties for the address, service type, telecoordinate
 * type, creating user and updating user, plus the set of link rows that point back at this row.
 * Every column setter runs the same sequence: skip if the value is unchanged, call the partial
 * Changing hook, raise PropertyChanging, store the field, raise PropertyChanged, then call the
 * Changed hook. A DataContext listening to these events learns of each edit before it happens.
 * Each foreign-key column shares state with its association reference. Once that reference is
 * loaded or assigned, the key can only change through the reference, whose setter keeps the key,
 * the reference and the parent's collection in step. Only the Version rowversion takes part in
 * concurrency checks, since every other column is mapped with UpdateCheck.Never.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MoyenDeLiaison.Telecoordonnee")]
	public partial class MoyenDeLiaison_Telecoordonnee : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every object and every property, so the changing event carries
		/// an empty property name. Listeners learn that something is about to change but not which
		/// column; PropertyChanged, by contrast, names it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _IdAdresse;
		
		private byte _Rang;
		
		private System.Nullable<System.DateTime> _DateValiditeDebut;
		
		private System.Nullable<System.DateTime> _DateValiditeFin;
		
		private short _IdTypeTelecoordonnee;
		
		private string _Valeur;
		
		private string _Indicatif;
		
		private short _IdTypeService;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Holds the rowversion bytes read back from the database after each insert or update (see
		/// the Version mapping).
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		private string _Ingres_ml_choraires;
		
		private string _Ingres_ml_ccomment;
		
		private System.Data.Linq.Binary _Pivotal_Adresse_Contact_Id;
		
		/// <summary>
		/// Child link rows whose IdTelecoordonnee equals this Id. The set is created in the
		/// constructor with callbacks that fix each child's back-reference when it is added or
		/// removed.
		/// </summary>
		private EntitySet<Contact_LienTelecoordonnee> _Contact_LienTelecoordonnee;
		
		/// <summary>
		/// EntityRef holds the parent entity once it is loaded or assigned. Its
		/// HasLoadedOrAssignedValue flag is what locks the matching foreign-key column in that
		/// column's setter.
		/// </summary>
		private EntityRef<MoyenDeLiaison_Adresse> _MoyenDeLiaison_Adresse;
		
		private EntityRef<MoyenDeLiaison_TypeService> _MoyenDeLiaison_TypeService;
		
		private EntityRef<MoyenDeLiaison_TypeTelecoordonnee> _MoyenDeLiaison_TypeTelecoordonnee;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// A second reference to the same user type, for the updating user. It pairs with
		/// IdUtilisateurMiseAJour and with the user's Telecoordonnee_Utilisateur_MiseAJour
		/// collection, not the collection used by the creating-user reference.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Hooks for other parts of this partial class. A call to a partial method with no implementing
    /// declaration is removed together with the evaluation of its arguments, so unused hooks cost
    /// nothing. Each Changing hook receives the new value while the field still holds the old one;
    /// each Changed hook runs after the field is written and PropertyChanged has been raised.
    /// </summary>
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdAdresseChanging(System.Nullable<int> value);
    partial void OnIdAdresseChanged();
    partial void OnRangChanging(byte value);
    partial void OnRangChanged();
    partial void OnDateValiditeDebutChanging(System.Nullable<System.DateTime> value);
    partial void OnDateValiditeDebutChanged();
    partial void OnDateValiditeFinChanging(System.Nullable<System.DateTime> value);
    partial void OnDateValiditeFinChanged();
    partial void OnIdTypeTelecoordonneeChanging(short value);
    partial void OnIdTypeTelecoordonneeChanged();
    partial void OnValeurChanging(string value);
    partial void OnValeurChanged();
    partial void OnIndicatifChanging(string value);
    partial void OnIndicatifChanged();
    partial void OnIdTypeServiceChanging(short value);
    partial void OnIdTypeServiceChanged();
    partial void OnQuandCreationChanging(System.DateTime value);
    partial void OnQuandCreationChanged();
    partial void OnIdUtilisateurCreationChanging(int value);
    partial void OnIdUtilisateurCreationChanged();
    partial void OnQuandMiseAJourChanging(System.Nullable<System.DateTime> value);
    partial void OnQuandMiseAJourChanged();
    partial void OnIdUtilisateurMiseAJourChanging(System.Nullable<int> value);
    partial void OnIdUtilisateurMiseAJourChanged();
    partial void OnVersionChanging(System.Data.Linq.Binary value);
    partial void OnVersionChanged();
    partial void OnIngres_ml_chorairesChanging(string value);
    partial void OnIngres_ml_chorairesChanged();
    partial void OnIngres_ml_ccommentChanging(string value);
    partial void OnIngres_ml_ccommentChanged();
    partial void OnPivotal_Adresse_Contact_IdChanging(System.Data.Linq.Binary value);
    partial void OnPivotal_Adresse_Contact_IdChanged();
    #endregion
		
		public MoyenDeLiaison_Telecoordonnee()
		{
			// The callbacks keep a child's MoyenDeLiaison_Telecoordonnee reference pointing at
			// this object whenever the child enters or leaves this set.
			this._Contact_LienTelecoordonnee = new EntitySet<Contact_LienTelecoordonnee>(new Action<Contact_LienTelecoordonnee>(this.attach_Contact_LienTelecoordonnee), new Action<Contact_LienTelecoordonnee>(this.detach_Contact_LienTelecoordonnee));
			// A default EntityRef holds no entity and is neither loaded nor assigned, so the
			// foreign-key setters accept changes until a reference is assigned or loaded.
			this._MoyenDeLiaison_Adresse = default(EntityRef<MoyenDeLiaison_Adresse>);
			this._MoyenDeLiaison_TypeService = default(EntityRef<MoyenDeLiaison_TypeService>);
			this._MoyenDeLiaison_TypeTelecoordonnee = default(EntityRef<MoyenDeLiaison_TypeTelecoordonnee>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// The primary key is an identity generated by the database. AutoSync.OnInsert copies the
		/// generated value back into _Id after an insert, so a new object keeps its default 0 until
		/// the insert is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the value already held does nothing: no hooks run and no events fire,
				// so the change tracker records no edit. For example, setting Id to 7 when it is
				// already 7 returns at once.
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
		
		/// <summary>
		/// Null means no address. This is the key that the MoyenDeLiaison_Adresse association reads
		/// through ThisKey.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAdresse", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdAdresse
		{
			get
			{
				return this._IdAdresse;
			}
			set
			{
				if ((this._IdAdresse != value))
				{
					// Once the address reference is loaded or assigned, changing the raw key would
					// let it disagree with the referenced entity, so the setter throws instead. To
					// change the address, assign MoyenDeLiaison_Adresse, which rewrites this key
					// itself.
					if (this._MoyenDeLiaison_Adresse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAdresseChanging(value);
					this.SendPropertyChanging();
					this._IdAdresse = value;
					this.SendPropertyChanged("IdAdresse");
					this.OnIdAdresseChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as a byte mapped to TinyInt, so values range from 0 to 255; the setter adds no
		/// other check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		/// <summary>
		/// Both validity dates are nullable, and neither setter compares them with the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateValiditeDebut", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateValiditeDebut
		{
			get
			{
				return this._DateValiditeDebut;
			}
			set
			{
				if ((this._DateValiditeDebut != value))
				{
					this.OnDateValiditeDebutChanging(value);
					this.SendPropertyChanging();
					this._DateValiditeDebut = value;
					this.SendPropertyChanged("DateValiditeDebut");
					this.OnDateValiditeDebutChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateValiditeFin", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateValiditeFin
		{
			get
			{
				return this._DateValiditeFin;
			}
			set
			{
				if ((this._DateValiditeFin != value))
				{
					this.OnDateValiditeFinChanging(value);
					this.SendPropertyChanging();
					this._DateValiditeFin = value;
					this.SendPropertyChanged("DateValiditeFin");
					this.OnDateValiditeFinChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable key read by the MoyenDeLiaison_TypeTelecoordonnee association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeTelecoordonnee", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdTypeTelecoordonnee
		{
			get
			{
				return this._IdTypeTelecoordonnee;
			}
			set
			{
				if ((this._IdTypeTelecoordonnee != value))
				{
					// Same lock as for IdAdresse, here tied to the telecoordinate-type reference.
					if (this._MoyenDeLiaison_TypeTelecoordonnee.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeTelecoordonneeChanging(value);
					this.SendPropertyChanging();
					this._IdTypeTelecoordonnee = value;
					this.SendPropertyChanged("IdTypeTelecoordonnee");
					this.OnIdTypeTelecoordonneeChanged();
				}
			}
		}
		
		/// <summary>
		/// The mapping declares NVarChar(128) NOT NULL, but the setter itself checks neither null
		/// nor length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Valeur", DbType="NVarChar(128) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Valeur
		{
			get
			{
				return this._Valeur;
			}
			set
			{
				if ((this._Valeur != value))
				{
					this.OnValeurChanging(value);
					this.SendPropertyChanging();
					this._Valeur = value;
					this.SendPropertyChanged("Valeur");
					this.OnValeurChanged();
				}
			}
		}
		
		/// <summary>
		/// Declared NVarChar(32) NOT NULL; as with Valeur, the setter does not check this.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indicatif", DbType="NVarChar(32) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Indicatif
		{
			get
			{
				return this._Indicatif;
			}
			set
			{
				if ((this._Indicatif != value))
				{
					this.OnIndicatifChanging(value);
					this.SendPropertyChanging();
					this._Indicatif = value;
					this.SendPropertyChanged("Indicatif");
					this.OnIndicatifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeService", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdTypeService
		{
			get
			{
				return this._IdTypeService;
			}
			set
			{
				if ((this._IdTypeService != value))
				{
					// Locked once the service-type reference is loaded or assigned; assign
					// MoyenDeLiaison_TypeService instead.
					if (this._MoyenDeLiaison_TypeService.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeServiceChanging(value);
					this.SendPropertyChanging();
					this._IdTypeService = value;
					this.SendPropertyChanged("IdTypeService");
					this.OnIdTypeServiceChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable creation timestamp; nothing in this class fills it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				if ((this._QuandCreation != value))
				{
					this.OnQuandCreationChanging(value);
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
					this.OnQuandCreationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdUtilisateurCreation
		{
			get
			{
				return this._IdUtilisateurCreation;
			}
			set
			{
				if ((this._IdUtilisateurCreation != value))
				{
					// Locked once the creating-user reference (Systeme_Utilisateur) is loaded or
					// assigned.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurCreationChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
					this.OnIdUtilisateurCreationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandMiseAJour", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandMiseAJour
		{
			get
			{
				return this._QuandMiseAJour;
			}
			set
			{
				if ((this._QuandMiseAJour != value))
				{
					this.OnQuandMiseAJourChanging(value);
					this.SendPropertyChanging();
					this._QuandMiseAJour = value;
					this.SendPropertyChanged("QuandMiseAJour");
					this.OnQuandMiseAJourChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurMiseAJour", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurMiseAJour
		{
			get
			{
				return this._IdUtilisateurMiseAJour;
			}
			set
			{
				if ((this._IdUtilisateurMiseAJour != value))
				{
					// Locked by the second user reference,
					// IdUtilisateurMiseAJourSysteme_Utilisateur, not by Systeme_Utilisateur.
					if (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurMiseAJourChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurMiseAJour = value;
					this.SendPropertyChanged("IdUtilisateurMiseAJour");
					this.OnIdUtilisateurMiseAJourChanged();
				}
			}
		}
		
		/// <summary>
		/// A rowversion that the database generates on every write. IsVersion makes it the
		/// concurrency token, and AutoSync.Always refreshes _Version after every insert and update,
		/// so the next update compares against the current value. Because every other column uses
		/// UpdateCheck.Never, conflicting edits are detected only through this column.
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
				// Binary compares its byte contents, so a new Binary holding the same bytes is not
				// treated as a change.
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
		
		/// <summary>
		/// Optional NVarChar(30) column with no association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ml_choraires", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_ml_choraires
		{
			get
			{
				return this._Ingres_ml_choraires;
			}
			set
			{
				if ((this._Ingres_ml_choraires != value))
				{
					this.OnIngres_ml_chorairesChanging(value);
					this.SendPropertyChanging();
					this._Ingres_ml_choraires = value;
					this.SendPropertyChanged("Ingres_ml_choraires");
					this.OnIngres_ml_chorairesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ml_ccomment", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_ml_ccomment
		{
			get
			{
				return this._Ingres_ml_ccomment;
			}
			set
			{
				if ((this._Ingres_ml_ccomment != value))
				{
					this.OnIngres_ml_ccommentChanging(value);
					this.SendPropertyChanging();
					this._Ingres_ml_ccomment = value;
					this.SendPropertyChanged("Ingres_ml_ccomment");
					this.OnIngres_ml_ccommentChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable 8-byte binary column; it is a plain column with no association behind it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pivotal_Adresse_Contact_Id", DbType="Binary(8)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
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
					this.OnPivotal_Adresse_Contact_IdChanging(value);
					this.SendPropertyChanging();
					this._Pivotal_Adresse_Contact_Id = value;
					this.SendPropertyChanged("Pivotal_Adresse_Contact_Id");
					this.OnPivotal_Adresse_Contact_IdChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-many association from this Id to Contact_LienTelecoordonnee.IdTelecoordonnee. The
		/// DeleteRule value is recorded in the mapping only; nothing here acts on it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienTelecoordonnees_Telecoordonnee", Storage="_Contact_LienTelecoordonnee", ThisKey="Id", OtherKey="IdTelecoordonnee", DeleteRule="NO ACTION")]
		public EntitySet<Contact_LienTelecoordonnee> Contact_LienTelecoordonnee
		{
			get
			{
				return this._Contact_LienTelecoordonnee;
			}
			set
			{
				// Assign fills the existing set with the given items instead of replacing the
				// field, so the callbacks wired in the constructor stay in place.
				this._Contact_LienTelecoordonnee.Assign(value);
			}
		}
		
		/// <summary>
		/// The setter keeps three things in step: the reference, the IdAdresse key, and the
		/// parent's MoyenDeLiaison_Telecoordonnee collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Telecoordonnee_Adresse", Storage="_MoyenDeLiaison_Adresse", ThisKey="IdAdresse", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_Adresse MoyenDeLiaison_Adresse
		{
			get
			{
				return this._MoyenDeLiaison_Adresse.Entity;
			}
			set
			{
				MoyenDeLiaison_Adresse previousValue = this._MoyenDeLiaison_Adresse.Entity;
				// Proceeds when the value differs, or when the reference has never been loaded or
				// assigned. For example, take a new object whose IdAdresse is 5 but whose
				// reference is empty. Setting null passes this test through the second case, marks
				// the reference as assigned, and resets IdAdresse to null.
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_Adresse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If the old parent's collection
						// calls back into this setter with null, previousValue and value are then
						// both null and the reference counts as assigned, so the test above fails
						// and the call ends instead of recursing.
						this._MoyenDeLiaison_Adresse.Entity = null;
						previousValue.MoyenDeLiaison_Telecoordonnee.Remove(this);
					}
					// The reference is set before Add for the same reason: a callback that assigns
					// this same parent again sees no difference and returns.
					this._MoyenDeLiaison_Adresse.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_Telecoordonnee.Add(this);
						// Written to the field directly, because the IdAdresse setter would now
						// throw with the reference assigned. As a result, no IdAdresse hooks or
						// IdAdresse change event fire, only the event for the association.
						this._IdAdresse = value.Id;
					}
					else
					{
						// Clearing the address also resets the key to null.
						this._IdAdresse = default(Nullable<int>);
					}
					this.SendPropertyChanged("MoyenDeLiaison_Adresse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Telecoordonnee_TypeService", Storage="_MoyenDeLiaison_TypeService", ThisKey="IdTypeService", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_TypeService MoyenDeLiaison_TypeService
		{
			get
			{
				return this._MoyenDeLiaison_TypeService.Entity;
			}
			set
			{
				MoyenDeLiaison_TypeService previousValue = this._MoyenDeLiaison_TypeService.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_TypeService.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first matters here. In MoyenDeLiaison_TypeService, the detach
						// callback sets this property to null, which re-enters this setter; it
						// finds null against null on an assigned reference and stops.
						this._MoyenDeLiaison_TypeService.Entity = null;
						previousValue.MoyenDeLiaison_Telecoordonnee.Remove(this);
					}
					this._MoyenDeLiaison_TypeService.Entity = value;
					if ((value != null))
					{
						// Trace: setting t.MoyenDeLiaison_TypeService = s stores s first. Add then
						// calls s's attach callback, which assigns s to t again; previousValue
						// equals value and the reference is assigned, so that inner call does
						// nothing.
						value.MoyenDeLiaison_Telecoordonnee.Add(this);
						this._IdTypeService = value.Id;
					}
					else
					{
						// The key is a non-nullable short, so clearing the reference leaves
						// IdTypeService at 0 rather than null.
						this._IdTypeService = default(short);
					}
					this.SendPropertyChanged("MoyenDeLiaison_TypeService");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as the service type, keyed on IdTypeTelecoordonnee.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Telecoordonnee_TypeTelecoordonnee", Storage="_MoyenDeLiaison_TypeTelecoordonnee", ThisKey="IdTypeTelecoordonnee", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_TypeTelecoordonnee MoyenDeLiaison_TypeTelecoordonnee
		{
			get
			{
				return this._MoyenDeLiaison_TypeTelecoordonnee.Entity;
			}
			set
			{
				MoyenDeLiaison_TypeTelecoordonnee previousValue = this._MoyenDeLiaison_TypeTelecoordonnee.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_TypeTelecoordonnee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MoyenDeLiaison_TypeTelecoordonnee.Entity = null;
						previousValue.MoyenDeLiaison_Telecoordonnee.Remove(this);
					}
					this._MoyenDeLiaison_TypeTelecoordonnee.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_Telecoordonnee.Add(this);
						this._IdTypeTelecoordonnee = value.Id;
					}
					else
					{
						// Clearing leaves IdTypeTelecoordonnee at 0.
						this._IdTypeTelecoordonnee = default(short);
					}
					this.SendPropertyChanged("MoyenDeLiaison_TypeTelecoordonnee");
				}
			}
		}
		
		/// <summary>
		/// Creating-user reference. It uses the user's MoyenDeLiaison_Telecoordonnee collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Telecoordonnee_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.MoyenDeLiaison_Telecoordonnee.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.MoyenDeLiaison_Telecoordonnee.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// Clearing the creating user leaves IdUtilisateurCreation at 0.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Updating-user reference. It uses the user's Telecoordonnee_Utilisateur_MiseAJour
		/// collection, so the two user links do not share a collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Telecoordonnee_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurMiseAJourSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = null;
						previousValue.Telecoordonnee_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Telecoordonnee_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// The updating-user key is nullable, so clearing the reference leaves it
						// null.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write with the shared empty-name arguments; it is virtual, so a
		/// subclass can change how it is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments on each call that carry the property name. Association setters
		/// pass the association's name, not the key column's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the link-row set when a row is added. It raises PropertyChanging on this
		/// object, then points the child at this object.
		/// </summary>
		private void attach_Contact_LienTelecoordonnee(Contact_LienTelecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Telecoordonnee = this;
		}
		
		/// <summary>
		/// Called when a link row is removed from the set; it sets the child's reference back to
		/// null.
		/// </summary>
		private void detach_Contact_LienTelecoordonnee(Contact_LienTelecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_Telecoordonnee = null;
		}
	}
}
#pragma warning restore 1591
