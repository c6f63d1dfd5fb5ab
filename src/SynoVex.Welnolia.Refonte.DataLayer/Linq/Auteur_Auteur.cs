/*
 * Maps one row of the Auteur.Auteur table to an object that LINQ to SQL can load, track and save.
 * Each column property keeps its value in a private field. Each setter raises PropertyChanging
 * before a real change and PropertyChanged after it, which is how a change tracker learns what to
 * write back. The category link is a foreign key stored on this row, and the four single-entity
 * links are keyed on the other table. The thirteen collections are EntitySets whose attach and
 * detach callbacks point each child's back reference at this author, or clear it. The raw
 * IdCategorie key can be set directly only while the category reference is untouched; after that
 * it follows the Auteur_Categorie property.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    /// <summary>
    /// The Table attribute binds the class to the Auteur table in the Auteur schema. The two
    /// notification interfaces are the ones LINQ to SQL change tracking listens on.
    /// </summary>
    [Table(Name="Auteur.Auteur")]
    public class Auteur_Auteur : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
		
		/// <summary>
		/// A single shared instance with an empty property name is passed with every
		/// PropertyChanging event, so no argument object is allocated per change. Listeners
		/// therefore cannot tell from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _Id;
		
		private byte _IdCategorie;
		
		private string _NoteBiographique;
		
		private System.Data.Linq.Binary _PhotoBinary;
		
		private string _PhotoMimeType;
		
		private System.Data.Linq.Binary _Version;
		
		private System.Nullable<int> _Migration_IdPersonne;
		
		private System.Nullable<int> _Migration_IdCollectivite;
		
		private System.Nullable<int> _Migration_IdCongres;
		
		private System.Nullable<int> _Migration_IdMention;
		
		private System.Nullable<decimal> _Ingres_au_cnonotice;
		
		/// <summary>
		/// An EntityRef starts empty and unloaded; its HasLoadedOrAssignedValue flag drives the
		/// checks in the IdCategorie setter and the association setters below.
		/// </summary>
		private EntityRef<Auteur_Categorie> _Auteur_Categorie;

		private EntityRef<Auteur_AuteurCollectivite> _Auteur_AuteurCollectivite;

		private EntityRef<Auteur_AuteurCongres> _Auteur_AuteurCongres;
		
		private EntityRef<Auteur_AuteurInconnu> _Auteur_AuteurInconnu;
		
		private EntityRef<Auteur_AuteurPersonne> _Auteur_AuteurPersonne;
		
		/// <summary>
		/// Each EntitySet is created in the constructor with callbacks, so adding or removing a
		/// child also fixes that child's reference back to this author.
		/// </summary>
		private EntitySet<Auteur_ControleAction> _Auteur_ControleAction;
		
		private EntitySet<Auteur_DistinctionObtenue> _Auteur_DistinctionObtenue;
		
		private EntitySet<Auteur_Gestion> _Auteur_Gestion;
		
		private EntitySet<Auteur_GestionLock> _Auteur_GestionLock;
		
		private EntitySet<Auteur_Liaison> _Auteur_Liaison;
		
		/// <summary>
		/// A second collection of the same Auteur_Liaison type, matched on the child's IdAuteurLie
		/// key rather than IdAuteur.
		/// </summary>
		private EntitySet<Auteur_Liaison> _Liaison_AuteurLie;
		
		private EntitySet<Auteur_LiaisonDewey> _Auteur_LiaisonDewey;
		
		private EntitySet<Auteur_LiaisonTheme> _Auteur_LiaisonTheme;
		
		private EntitySet<Auteur_PrixLitteraireObtenu> _Auteur_PrixLitteraireObtenu;
		
		private EntitySet<Enregistrement_RacineEditorialeRevueLiaisonAuteur> _Enregistrement_RacineEditorialeRevueLiaisonAuteur;
		
		private EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> _Enregistrement_RedactionTitreLiaisonAuteur;
		
		private EntitySet<Oeuvre_LiaisonAuteur> _Oeuvre_LiaisonAuteur;

		private EntitySet<Serie_LiaisonAuteur> _Serie_LiaisonAuteur;

		/// <summary>
		/// Leaves the five single-entity references in their default unloaded state and wires every
		/// collection to its own attach and detach pair; a new author therefore starts with empty
		/// collections and nothing loaded.
		/// </summary>
		public Auteur_Auteur()
		{
			this._Auteur_Categorie = default(EntityRef<Auteur_Categorie>);
			this._Auteur_AuteurCollectivite = default(EntityRef<Auteur_AuteurCollectivite>);
			this._Auteur_AuteurCongres = default(EntityRef<Auteur_AuteurCongres>);
			this._Auteur_AuteurInconnu = default(EntityRef<Auteur_AuteurInconnu>);
			this._Auteur_AuteurPersonne = default(EntityRef<Auteur_AuteurPersonne>);
			// The first delegate runs when an item enters the set and the second when it leaves,
			// so the set and the child's back reference cannot drift apart through Add or Remove.
			this._Auteur_ControleAction = new EntitySet<Auteur_ControleAction>(new Action<Auteur_ControleAction>(this.attach_Auteur_ControleAction), new Action<Auteur_ControleAction>(this.detach_Auteur_ControleAction));
			this._Auteur_DistinctionObtenue = new EntitySet<Auteur_DistinctionObtenue>(new Action<Auteur_DistinctionObtenue>(this.attach_Auteur_DistinctionObtenue), new Action<Auteur_DistinctionObtenue>(this.detach_Auteur_DistinctionObtenue));
			this._Auteur_Gestion = new EntitySet<Auteur_Gestion>(new Action<Auteur_Gestion>(this.attach_Auteur_Gestion), new Action<Auteur_Gestion>(this.detach_Auteur_Gestion));
			this._Auteur_GestionLock = new EntitySet<Auteur_GestionLock>(new Action<Auteur_GestionLock>(this.attach_Auteur_GestionLock), new Action<Auteur_GestionLock>(this.detach_Auteur_GestionLock));
			this._Auteur_Liaison = new EntitySet<Auteur_Liaison>(new Action<Auteur_Liaison>(this.attach_Auteur_Liaison), new Action<Auteur_Liaison>(this.detach_Auteur_Liaison));
			this._Liaison_AuteurLie = new EntitySet<Auteur_Liaison>(new Action<Auteur_Liaison>(this.attach_Liaison_AuteurLie), new Action<Auteur_Liaison>(this.detach_Liaison_AuteurLie));
			this._Auteur_LiaisonDewey = new EntitySet<Auteur_LiaisonDewey>(new Action<Auteur_LiaisonDewey>(this.attach_Auteur_LiaisonDewey), new Action<Auteur_LiaisonDewey>(this.detach_Auteur_LiaisonDewey));
			this._Auteur_LiaisonTheme = new EntitySet<Auteur_LiaisonTheme>(new Action<Auteur_LiaisonTheme>(this.attach_Auteur_LiaisonTheme), new Action<Auteur_LiaisonTheme>(this.detach_Auteur_LiaisonTheme));
			this._Auteur_PrixLitteraireObtenu = new EntitySet<Auteur_PrixLitteraireObtenu>(new Action<Auteur_PrixLitteraireObtenu>(this.attach_Auteur_PrixLitteraireObtenu), new Action<Auteur_PrixLitteraireObtenu>(this.detach_Auteur_PrixLitteraireObtenu));
			this._Enregistrement_RacineEditorialeRevueLiaisonAuteur = new EntitySet<Enregistrement_RacineEditorialeRevueLiaisonAuteur>(new Action<Enregistrement_RacineEditorialeRevueLiaisonAuteur>(this.attach_Enregistrement_RacineEditorialeRevueLiaisonAuteur), new Action<Enregistrement_RacineEditorialeRevueLiaisonAuteur>(this.detach_Enregistrement_RacineEditorialeRevueLiaisonAuteur));
			this._Enregistrement_RedactionTitreLiaisonAuteur = new EntitySet<Enregistrement_RedactionTitreLiaisonAuteur>(new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.attach_Enregistrement_RedactionTitreLiaisonAuteur), new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.detach_Enregistrement_RedactionTitreLiaisonAuteur));
			this._Oeuvre_LiaisonAuteur = new EntitySet<Oeuvre_LiaisonAuteur>(new Action<Oeuvre_LiaisonAuteur>(this.attach_Oeuvre_LiaisonAuteur), new Action<Oeuvre_LiaisonAuteur>(this.detach_Oeuvre_LiaisonAuteur));
			this._Serie_LiaisonAuteur = new EntitySet<Serie_LiaisonAuteur>(new Action<Serie_LiaisonAuteur>(this.attach_Serie_LiaisonAuteur), new Action<Serie_LiaisonAuteur>(this.detach_Serie_LiaisonAuteur));
		}
		
		/// <summary>
		/// The database generates the value (IDENTITY) and AutoSync.OnInsert reads it back after
		/// the insert, so a new author reads 0 until its changes are submitted. UpdateCheck.Never
		/// keeps it out of concurrency checks.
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
				// Comparing first means assigning the current value raises no events, so the
				// tracker does not record a change. The same pattern repeats in every scalar
				// setter below.
				if ((this._Id != value))
				{
					// The changing event fires before the field is written, so a tracker can
					// capture the old value while it still exists.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Stored as a TinyInt, so a category key must fit in 0 to 255.
		/// </summary>
		[Column(Storage="_IdCategorie", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				if ((this._IdCategorie != value))
				{
					// Once a category object has been loaded or assigned, the key may only change
					// through Auteur_Categorie. Setting IdCategorie from 2 to 5 at that point
					// throws, because the key would no longer match the referenced category.
					if (this._Auteur_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
				}
			}
		}
		
		/// <summary>
		/// Mapped as NOT NULL with a 4000-character limit; neither rule is enforced here, so a
		/// violation only surfaces when the row is written.
		/// </summary>
		[Column(Storage="_NoteBiographique", DbType="NVarChar(4000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string NoteBiographique
		{
			get
			{
				return this._NoteBiographique;
			}
			set
			{
				// String inequality compares text, so assigning equal text held in a different
				// string instance raises no events.
				if ((this._NoteBiographique != value))
				{
					this.SendPropertyChanging();
					this._NoteBiographique = value;
					this.SendPropertyChanged("NoteBiographique");
				}
			}
		}
		
		/// <summary>
		/// The image bytes may be null, while its MIME type column is NOT NULL, so an author
		/// without a photo still needs some PhotoMimeType value stored.
		/// </summary>
		[Column(Storage="_PhotoBinary", DbType="VarBinary(MAX)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary PhotoBinary
		{
			get
			{
				return this._PhotoBinary;
			}
			set
			{
				if ((this._PhotoBinary != value))
				{
					this.SendPropertyChanging();
					this._PhotoBinary = value;
					this.SendPropertyChanged("PhotoBinary");
				}
			}
		}
		
		[Column(Storage="_PhotoMimeType", DbType="NVarChar(32) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string PhotoMimeType
		{
			get
			{
				return this._PhotoMimeType;
			}
			set
			{
				if ((this._PhotoMimeType != value))
				{
					this.SendPropertyChanging();
					this._PhotoMimeType = value;
					this.SendPropertyChanged("PhotoMimeType");
				}
			}
		}
		
		/// <summary>
		/// A SQL Server rowversion that LINQ to SQL uses as the version column for optimistic
		/// concurrency. Every other column has UpdateCheck.Never, so this is the only value
		/// compared on update. AutoSync.Always refreshes it after each insert and update.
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
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		/// <summary>
		/// Lifted nullable comparison: null to null raises no events, while null to 12 or 12 to
		/// null counts as a change.
		/// </summary>
		[Column(Storage="_Migration_IdPersonne", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdPersonne
		{
			get
			{
				return this._Migration_IdPersonne;
			}
			set
			{
				if ((this._Migration_IdPersonne != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdPersonne = value;
					this.SendPropertyChanged("Migration_IdPersonne");
				}
			}
		}
		
		[Column(Storage="_Migration_IdCollectivite", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdCollectivite
		{
			get
			{
				return this._Migration_IdCollectivite;
			}
			set
			{
				if ((this._Migration_IdCollectivite != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdCollectivite = value;
					this.SendPropertyChanged("Migration_IdCollectivite");
				}
			}
		}
		
		[Column(Storage="_Migration_IdCongres", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdCongres
		{
			get
			{
				return this._Migration_IdCongres;
			}
			set
			{
				if ((this._Migration_IdCongres != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdCongres = value;
					this.SendPropertyChanged("Migration_IdCongres");
				}
			}
		}
		
		[Column(Storage="_Migration_IdMention", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdMention
		{
			get
			{
				return this._Migration_IdMention;
			}
			set
			{
				if ((this._Migration_IdMention != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdMention = value;
					this.SendPropertyChanged("Migration_IdMention");
				}
			}
		}
		
		/// <summary>
		/// The column holds whole numbers of up to ten digits, so a fractional decimal assigned
		/// here is not preserved as given when stored.
		/// </summary>
		[Column(Storage="_Ingres_au_cnonotice", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Ingres_au_cnonotice
		{
			get
			{
				return this._Ingres_au_cnonotice;
			}
			set
			{
				if ((this._Ingres_au_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Ingres_au_cnonotice = value;
					this.SendPropertyChanged("Ingres_au_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// This side owns the key: ThisKey IdCategorie points at the category's Id, so the setter
		/// must keep _IdCategorie equal to the referenced category's Id.
		/// </summary>
		[Association(Name="FK_Auteur_Categorie", Storage="_Auteur_Categorie", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Categorie Auteur_Categorie
		{
			get
			{
				return this._Auteur_Categorie.Entity;
			}
			set
			{
				Auteur_Categorie previousValue = this._Auteur_Categorie.Entity;
				// The second condition makes the first assignment run even when the value equals
				// the current one. Assigning null to a fresh author still marks the reference as
				// assigned, which then locks IdCategorie against direct edits.
				if (((previousValue != value) 
							|| (this._Auteur_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the author leaves the old category's
						// collection. Any call back into this setter with null during the removal
						// then finds previousValue already equal to value with the reference
						// marked assigned, and does nothing.
						this._Auteur_Categorie.Entity = null;
						previousValue.Auteur_Auteur.Remove(this);
					}
					this._Auteur_Categorie.Entity = value;
					if ((value != null))
					{
						// Adding to the new category's collection can also call back into this
						// setter with the same value. That call stops at the equality check
						// because the entity was stored just above.
						value.Auteur_Auteur.Add(this);
						// The field is written directly, not through IdCategorie, so its own check
						// and events are skipped. Assigning a category whose Id is 3 leaves
						// IdCategorie at 3, with only an Auteur_Categorie change event raised.
						this._IdCategorie = value.Id;
					}
					else
					{
						// Clearing the category resets the key to 0. This is only a placeholder,
						// because the column is NOT NULL and needs a real category before saving.
						this._IdCategorie = default(byte);
					}
					this.SendPropertyChanged("Auteur_Categorie");
				}
			}
		}
		
		/// <summary>
		/// A one-to-one link keyed on the other table: its IdAuteur holds this author's Id, and
		/// IsForeignKey=false means no key field on this class changes here.
		/// </summary>
		[Association(Name="FK_AuteurCollectivite_Auteur", Storage="_Auteur_AuteurCollectivite", ThisKey="Id", OtherKey="IdAuteur", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Auteur_AuteurCollectivite Auteur_AuteurCollectivite
		{
			get
			{
				return this._Auteur_AuteurCollectivite.Entity;
			}
			set
			{
				Auteur_AuteurCollectivite previousValue = this._Auteur_AuteurCollectivite.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_AuteurCollectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The stored reference is emptied before the old partner's back reference
						// is nulled, so a callback from that partner finds nothing left to undo.
						this._Auteur_AuteurCollectivite.Entity = null;
						previousValue.Auteur_Auteur = null;
					}
					this._Auteur_AuteurCollectivite.Entity = value;
					if ((value != null))
					{
						// Setting the partner's Auteur_Auteur property gives it this author and,
						// through its own setter, its IdAuteur; this class only holds the object.
						value.Auteur_Auteur = this;
					}
					this.SendPropertyChanged("Auteur_AuteurCollectivite");
				}
			}
		}
		
		[Association(Name="FK_AuteurCongres_Auteur", Storage="_Auteur_AuteurCongres", ThisKey="Id", OtherKey="IdAuteur", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Auteur_AuteurCongres Auteur_AuteurCongres
		{
			get
			{
				return this._Auteur_AuteurCongres.Entity;
			}
			set
			{
				Auteur_AuteurCongres previousValue = this._Auteur_AuteurCongres.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_AuteurCongres.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_AuteurCongres.Entity = null;
						previousValue.Auteur_Auteur = null;
					}
					this._Auteur_AuteurCongres.Entity = value;
					if ((value != null))
					{
						value.Auteur_Auteur = this;
					}
					this.SendPropertyChanged("Auteur_AuteurCongres");
				}
			}
		}
		
		[Association(Name="FK_AuteurInconnu_Auteur", Storage="_Auteur_AuteurInconnu", ThisKey="Id", OtherKey="IdAuteur", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Auteur_AuteurInconnu Auteur_AuteurInconnu
		{
			get
			{
				return this._Auteur_AuteurInconnu.Entity;
			}
			set
			{
				Auteur_AuteurInconnu previousValue = this._Auteur_AuteurInconnu.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_AuteurInconnu.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_AuteurInconnu.Entity = null;
						previousValue.Auteur_Auteur = null;
					}
					this._Auteur_AuteurInconnu.Entity = value;
					if ((value != null))
					{
						value.Auteur_Auteur = this;
					}
					this.SendPropertyChanged("Auteur_AuteurInconnu");
				}
			}
		}
		
		[Association(Name="FK_AuteurPersonne_Auteur", Storage="_Auteur_AuteurPersonne", ThisKey="Id", OtherKey="IdAuteur", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Auteur_AuteurPersonne Auteur_AuteurPersonne
		{
			get
			{
				return this._Auteur_AuteurPersonne.Entity;
			}
			set
			{
				Auteur_AuteurPersonne previousValue = this._Auteur_AuteurPersonne.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_AuteurPersonne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_AuteurPersonne.Entity = null;
						previousValue.Auteur_Auteur = null;
					}
					this._Auteur_AuteurPersonne.Entity = value;
					if ((value != null))
					{
						value.Auteur_Auteur = this;
					}
					this.SendPropertyChanged("Auteur_AuteurPersonne");
				}
			}
		}
		
		/// <summary>
		/// A one-to-many link: every Auteur_ControleAction whose IdAuteur equals this Id belongs
		/// here. The getter always returns the same EntitySet instance made in the constructor.
		/// </summary>
		[Association(Name="FK_ControleAction_Auteur", Storage="_Auteur_ControleAction", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_ControleAction> Auteur_ControleAction
		{
			get
			{
				return this._Auteur_ControleAction;
			}
			set
			{
				// Assign replaces the set's contents instead of swapping the instance. Items that
				// leave go through the detach callback and items that arrive through the attach
				// callback, so their back references follow.
				this._Auteur_ControleAction.Assign(value);
			}
		}
		
		[Association(Name="FK_DistinctionObtenue_Auteur", Storage="_Auteur_DistinctionObtenue", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_DistinctionObtenue> Auteur_DistinctionObtenue
		{
			get
			{
				return this._Auteur_DistinctionObtenue;
			}
			set
			{
				this._Auteur_DistinctionObtenue.Assign(value);
			}
		}
		
		[Association(Name="FK_Gestion_Auteur", Storage="_Auteur_Gestion", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_Gestion> Auteur_Gestion
		{
			get
			{
				return this._Auteur_Gestion;
			}
			set
			{
				this._Auteur_Gestion.Assign(value);
			}
		}
		
		[Association(Name="FK_GestionLock_Auteur", Storage="_Auteur_GestionLock", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_GestionLock> Auteur_GestionLock
		{
			get
			{
				return this._Auteur_GestionLock;
			}
			set
			{
				this._Auteur_GestionLock.Assign(value);
			}
		}
		
		[Association(Name="FK_Liaison_Auteur", Storage="_Auteur_Liaison", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_Liaison> Auteur_Liaison
		{
			get
			{
				return this._Auteur_Liaison;
			}
			set
			{
				this._Auteur_Liaison.Assign(value);
			}
		}
		
		/// <summary>
		/// Matched on IdAuteurLie, so one Auteur_Liaison row can sit in one author's Auteur_Liaison
		/// set and in another author's Liaison_AuteurLie set at the same time.
		/// </summary>
		[Association(Name="FK_Liaison_AuteurLie", Storage="_Liaison_AuteurLie", ThisKey="Id", OtherKey="IdAuteurLie", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_Liaison> Liaison_AuteurLie
		{
			get
			{
				return this._Liaison_AuteurLie;
			}
			set
			{
				this._Liaison_AuteurLie.Assign(value);
			}
		}
		
		[Association(Name="FK_LiaisonDewey_Auteur", Storage="_Auteur_LiaisonDewey", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_LiaisonDewey> Auteur_LiaisonDewey
		{
			get
			{
				return this._Auteur_LiaisonDewey;
			}
			set
			{
				this._Auteur_LiaisonDewey.Assign(value);
			}
		}
		
		[Association(Name="FK_LiaisonTheme_Auteur", Storage="_Auteur_LiaisonTheme", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_LiaisonTheme> Auteur_LiaisonTheme
		{
			get
			{
				return this._Auteur_LiaisonTheme;
			}
			set
			{
				this._Auteur_LiaisonTheme.Assign(value);
			}
		}
		
		[Association(Name="FK_PrixLitteraireObtenu_Auteur", Storage="_Auteur_PrixLitteraireObtenu", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_PrixLitteraireObtenu> Auteur_PrixLitteraireObtenu
		{
			get
			{
				return this._Auteur_PrixLitteraireObtenu;
			}
			set
			{
				this._Auteur_PrixLitteraireObtenu.Assign(value);
			}
		}
		
		[Association(Name="FK_RacineEditorialeRevueLiaisonAuteur_Auteur", Storage="_Enregistrement_RacineEditorialeRevueLiaisonAuteur", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RacineEditorialeRevueLiaisonAuteur> Enregistrement_RacineEditorialeRevueLiaisonAuteur
		{
			get
			{
				return this._Enregistrement_RacineEditorialeRevueLiaisonAuteur;
			}
			set
			{
				this._Enregistrement_RacineEditorialeRevueLiaisonAuteur.Assign(value);
			}
		}
		
		[Association(Name="FK_RedactionTitreLiaisonAuteur_Auteur", Storage="_Enregistrement_RedactionTitreLiaisonAuteur", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> Enregistrement_RedactionTitreLiaisonAuteur
		{
			get
			{
				return this._Enregistrement_RedactionTitreLiaisonAuteur;
			}
			set
			{
				this._Enregistrement_RedactionTitreLiaisonAuteur.Assign(value);
			}
		}
		
		[Association(Name="FK_LiaisonAuteur_Auteur", Storage="_Oeuvre_LiaisonAuteur", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonAuteur> Oeuvre_LiaisonAuteur
		{
			get
			{
				return this._Oeuvre_LiaisonAuteur;
			}
			set
			{
				this._Oeuvre_LiaisonAuteur.Assign(value);
			}
		}
		
		[Association(Name="FK_LiaisonAuteur_Auteur", Storage="_Serie_LiaisonAuteur", ThisKey="Id", OtherKey="IdAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Serie_LiaisonAuteur> Serie_LiaisonAuteur
		{
			get
			{
				return this._Serie_LiaisonAuteur;
			}
			set
			{
				this._Serie_LiaisonAuteur.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised with the shared empty-named arguments from every scalar setter, association
		/// setter and collection callback. It is virtual, so a derived class can change how
		/// notification happens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is built for each call because, unlike the changing event, this
		/// one names the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when an item is added. This author is reported as changing
		/// first, then the child's Auteur_Auteur is pointed here, which sets the child's own key to
		/// this Id.
		/// </summary>
		private void attach_Auteur_ControleAction(Auteur_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		/// <summary>
		/// Called by the EntitySet when an item is removed. Nulling the child's reference leaves it
		/// without an author, and that must be resolved before saving if its key column is
		/// required.
		/// </summary>
		private void detach_Auteur_ControleAction(Auteur_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		private void attach_Auteur_DistinctionObtenue(Auteur_DistinctionObtenue entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		private void detach_Auteur_DistinctionObtenue(Auteur_DistinctionObtenue entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		private void attach_Auteur_Gestion(Auteur_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		private void detach_Auteur_Gestion(Auteur_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		private void attach_Auteur_GestionLock(Auteur_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		private void detach_Auteur_GestionLock(Auteur_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		private void attach_Auteur_Liaison(Auteur_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		private void detach_Auteur_Liaison(Auteur_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		/// <summary>
		/// Unlike the other callbacks, this pair sets IdAuteurLieAuteur_Auteur, so adding to
		/// Liaison_AuteurLie changes the linked-author side of the row and leaves its main author
		/// untouched.
		/// </summary>
		private void attach_Liaison_AuteurLie(Auteur_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.IdAuteurLieAuteur_Auteur = this;
		}
		
		/// <summary>
		/// Removal clears only the linked-author reference, so the row stays in its main author's
		/// Auteur_Liaison collection.
		/// </summary>
		private void detach_Liaison_AuteurLie(Auteur_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.IdAuteurLieAuteur_Auteur = null;
		}
		
		private void attach_Auteur_LiaisonDewey(Auteur_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		private void detach_Auteur_LiaisonDewey(Auteur_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		private void attach_Auteur_LiaisonTheme(Auteur_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		private void detach_Auteur_LiaisonTheme(Auteur_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		private void attach_Auteur_PrixLitteraireObtenu(Auteur_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		private void detach_Auteur_PrixLitteraireObtenu(Auteur_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		private void attach_Enregistrement_RacineEditorialeRevueLiaisonAuteur(Enregistrement_RacineEditorialeRevueLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		private void detach_Enregistrement_RacineEditorialeRevueLiaisonAuteur(Enregistrement_RacineEditorialeRevueLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		private void attach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		private void detach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		private void attach_Oeuvre_LiaisonAuteur(Oeuvre_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		private void detach_Oeuvre_LiaisonAuteur(Oeuvre_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
		
		/// <summary>
		/// Same attach pattern as the others: adding a Serie_LiaisonAuteur to this author's
		/// collection points its Auteur_Auteur here.
		/// </summary>
		private void attach_Serie_LiaisonAuteur(Serie_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = this;
		}
		
		/// <summary>
		/// Removing it from the collection nulls that reference in the same way.
		/// </summary>
		private void detach_Serie_LiaisonAuteur(Serie_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Auteur = null;
		}
	}
}
