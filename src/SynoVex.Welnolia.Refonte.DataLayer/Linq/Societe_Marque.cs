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
	/// The table name given here is what LINQ to SQL puts in the SQL it generates. Each column and
	/// association property below binds to its private field through its Storage name, so renaming
	/// a field means updating the matching Storage string too.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.Marque")]
	public class Societe_Marque : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged, IEntityReservoirWithEtatStatut, IEntityReservoir
	{
		
		/// <summary>
		/// One shared, allocation-free argument object that every PropertyChanging raise reuses.
		/// Its property name is empty, so listeners learn that something on this object is about to
		/// change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary-key backing field. On a new object it stays 0 until an insert makes the database
		/// generate the identity value and LINQ to SQL copies it back here.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// Raw key of the owning Societe_ActeurJuridique. Societe_ActeurJuridique writes this field
		/// directly so that the id and the reference never disagree.
		/// </summary>
		private int _IdActeurJuridiqueProprietaire;
		
		/// <summary>
		/// Holds null when no Societe_DepartementEditorial is linked. Kept in step with
		/// _Societe_DepartementEditorial.
		/// </summary>
		private System.Nullable<int> _IdDepartementEditorial;
		
		/// <summary>
		/// A byte because the column is TinyInt, so it can only hold 0 to 255. It mirrors the key
		/// of _Societe_MarqueHomonyme.
		/// </summary>
		private System.Nullable<byte> _IdMarqueHomonyme;
		
		private System.Nullable<int> _IdAdressable;
		
		private System.Nullable<int> _IdCommercialisable;
		
		private System.Nullable<int> _IdContactable;
		
		/// <summary>
		/// NOT NULL string columns like this one start as null on a freshly constructed object, so
		/// a caller must set them before the row is inserted.
		/// </summary>
		private string _Commentaire;
		
		private string _CommentaireEditorial;
		
		private string _CnufEditeur;
		
		private string _NoBtlf;
		
		private bool _AnnonceurLH;
		
		private bool _Predictible;
		
		/// <summary>
		/// A plain Bit column. Nothing in this class computes or updates it.
		/// </summary>
		private bool _RecenseWelnoliaCalculated;
		
		private bool _PerimetreWelnolia;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Together with _IdStatut, this is a TinyInt key required by the
		/// IEntityReservoirWithEtatStatut contract. Each is also mirrored by an EntityRef.
		/// </summary>
		private byte _IdEtat;
		
		private byte _IdStatut;
		
		private string _FormeLongueVelralor;
		
		private string _FormeNormeeVelralor;
		
		private System.Nullable<int> _IdLienContactDLH;
		
		private string _LieuDePublication;
		
		private System.Nullable<int> _IdUtilisateurSuiviPar;
		
		/// <summary>
		/// Row-version bytes that the database generates. LINQ to SQL compares this value to detect
		/// concurrent edits and refreshes it after writes.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		/// <summary>
		/// This column and _Ingres_ed_nagintern are plain nullable values. No association in this
		/// class uses them.
		/// </summary>
		private System.Nullable<int> _Ingres_so_irefsocie;
		
		private System.Nullable<byte> _Ingres_ed_nagintern;
		
		private bool _CoordonneesPersonnelles;
		
		private string _NoBtlf_New;
		
		/// <summary>
		/// Every EntitySet field is built in the constructor with attach and detach callbacks.
		/// Leaving one of these as null would break both its property getter and its Assign call.
		/// </summary>
		private EntitySet<ObvoLio_SerieLiaisonMarque> _ObvoLio_SerieLiaisonMarque;
		
		private EntitySet<Enregistrement_LiaisonMarque> _Enregistrement_LiaisonMarque;

		private EntitySet<Enregistrement_RacineEditorialeMarque> _Enregistrement_RacineEditorialeMarque;
		
		private EntitySet<Enregistrement_Redaction> _Enregistrement_Redaction;
		
		private EntitySet<FluxAuto_MarquesGestion> _FluxAuto_MarquesGestion;
		
		private EntitySet<LivresHebdo_CampagneDossier> _LivresHebdo_CampagneDossier;
		
		private EntitySet<Serie_LiaisonMarque> _Serie_LiaisonMarque;
		
		private EntitySet<Societe_AppellationMarque> _Societe_AppellationMarque;
		
		private EntitySet<Societe_GestionLockMarque> _Societe_GestionLockMarque;
		
		private EntitySet<Societe_GestionMarque> _Societe_GestionMarque;
		
		private EntitySet<Societe_HistoriqueMarque> _Societe_HistoriqueMarque;
		
		private EntitySet<Societe_LienMarqueSegmentISBN> _Societe_LienMarqueSegmentISBN;
		
		/// <summary>
		/// EntityRef fields are structs. Left at their default value, they hold no entity and
		/// report HasLoadedOrAssignedValue as false until a load or an assignment happens.
		/// </summary>
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<MoyenDeLiaison_Adressable> _MoyenDeLiaison_Adressable;
		
		private EntityRef<Commercialisation_Commercialisable> _Commercialisation_Commercialisable;
		
		private EntityRef<Contact_Contactable> _Contact_Contactable;
		
		private EntityRef<Societe_DepartementEditorial> _Societe_DepartementEditorial;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Contact_Lien> _Contact_Lien;
		
		private EntityRef<Societe_MarqueHomonyme> _Societe_MarqueHomonyme;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		/// <summary>
		/// Three separate references point to Systeme_Utilisateur: creator, last updater and
		/// follower. Each one is paired with its own key column and its own inverse collection on
		/// the user.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurSuiviParSysteme_Utilisateur;
		
		private EntitySet<Societe_RachatMarque> _Societe_RachatMarque;
		
		private EntitySet<Societe_SegmentationProduitMarque> _Societe_SegmentationProduitMarque;

		private EntitySet<Societe_SpecialiteMarque> _Societe_SpecialiteMarque;
		
		/// <summary>
		/// Gives each one-to-many collection a pair of callbacks. When code adds a child to a set,
		/// attach sets that child's Societe_Marque to this object, and when it removes a child,
		/// detach clears it.
		/// </summary>
		public Societe_Marque()
		{
			this._ObvoLio_SerieLiaisonMarque = new EntitySet<ObvoLio_SerieLiaisonMarque>(new Action<ObvoLio_SerieLiaisonMarque>(this.attach_ObvoLio_SerieLiaisonMarque), new Action<ObvoLio_SerieLiaisonMarque>(this.detach_ObvoLio_SerieLiaisonMarque));
			this._Enregistrement_LiaisonMarque = new EntitySet<Enregistrement_LiaisonMarque>(new Action<Enregistrement_LiaisonMarque>(this.attach_Enregistrement_LiaisonMarque), new Action<Enregistrement_LiaisonMarque>(this.detach_Enregistrement_LiaisonMarque));
			this._Enregistrement_RacineEditorialeMarque = new EntitySet<Enregistrement_RacineEditorialeMarque>(new Action<Enregistrement_RacineEditorialeMarque>(this.attach_Enregistrement_RacineEditorialeMarque), new Action<Enregistrement_RacineEditorialeMarque>(this.detach_Enregistrement_RacineEditorialeMarque));
			this._Enregistrement_Redaction = new EntitySet<Enregistrement_Redaction>(new Action<Enregistrement_Redaction>(this.attach_Enregistrement_Redaction), new Action<Enregistrement_Redaction>(this.detach_Enregistrement_Redaction));
			this._FluxAuto_MarquesGestion = new EntitySet<FluxAuto_MarquesGestion>(new Action<FluxAuto_MarquesGestion>(this.attach_FluxAuto_MarquesGestion), new Action<FluxAuto_MarquesGestion>(this.detach_FluxAuto_MarquesGestion));
			this._LivresHebdo_CampagneDossier = new EntitySet<LivresHebdo_CampagneDossier>(new Action<LivresHebdo_CampagneDossier>(this.attach_LivresHebdo_CampagneDossier), new Action<LivresHebdo_CampagneDossier>(this.detach_LivresHebdo_CampagneDossier));
			this._Serie_LiaisonMarque = new EntitySet<Serie_LiaisonMarque>(new Action<Serie_LiaisonMarque>(this.attach_Serie_LiaisonMarque), new Action<Serie_LiaisonMarque>(this.detach_Serie_LiaisonMarque));
			this._Societe_AppellationMarque = new EntitySet<Societe_AppellationMarque>(new Action<Societe_AppellationMarque>(this.attach_Societe_AppellationMarque), new Action<Societe_AppellationMarque>(this.detach_Societe_AppellationMarque));
			this._Societe_GestionLockMarque = new EntitySet<Societe_GestionLockMarque>(new Action<Societe_GestionLockMarque>(this.attach_Societe_GestionLockMarque), new Action<Societe_GestionLockMarque>(this.detach_Societe_GestionLockMarque));
			this._Societe_GestionMarque = new EntitySet<Societe_GestionMarque>(new Action<Societe_GestionMarque>(this.attach_Societe_GestionMarque), new Action<Societe_GestionMarque>(this.detach_Societe_GestionMarque));
			this._Societe_HistoriqueMarque = new EntitySet<Societe_HistoriqueMarque>(new Action<Societe_HistoriqueMarque>(this.attach_Societe_HistoriqueMarque), new Action<Societe_HistoriqueMarque>(this.detach_Societe_HistoriqueMarque));
			this._Societe_LienMarqueSegmentISBN = new EntitySet<Societe_LienMarqueSegmentISBN>(new Action<Societe_LienMarqueSegmentISBN>(this.attach_Societe_LienMarqueSegmentISBN), new Action<Societe_LienMarqueSegmentISBN>(this.detach_Societe_LienMarqueSegmentISBN));
			// Resetting the references to their default state means none counts as loaded or
			// assigned. The foreign-key id setters therefore accept new ids on a freshly created
			// object.
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._MoyenDeLiaison_Adressable = default(EntityRef<MoyenDeLiaison_Adressable>);
			this._Commercialisation_Commercialisable = default(EntityRef<Commercialisation_Commercialisable>);
			this._Contact_Contactable = default(EntityRef<Contact_Contactable>);
			this._Societe_DepartementEditorial = default(EntityRef<Societe_DepartementEditorial>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Contact_Lien = default(EntityRef<Contact_Lien>);
			this._Societe_MarqueHomonyme = default(EntityRef<Societe_MarqueHomonyme>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurSuiviParSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			// The last three sets are created after the references, but they are wired exactly
			// like the first twelve.
			this._Societe_RachatMarque = new EntitySet<Societe_RachatMarque>(new Action<Societe_RachatMarque>(this.attach_Societe_RachatMarque), new Action<Societe_RachatMarque>(this.detach_Societe_RachatMarque));
			this._Societe_SegmentationProduitMarque = new EntitySet<Societe_SegmentationProduitMarque>(new Action<Societe_SegmentationProduitMarque>(this.attach_Societe_SegmentationProduitMarque), new Action<Societe_SegmentationProduitMarque>(this.detach_Societe_SegmentationProduitMarque));
			this._Societe_SpecialiteMarque = new EntitySet<Societe_SpecialiteMarque>(new Action<Societe_SpecialiteMarque>(this.attach_Societe_SpecialiteMarque), new Action<Societe_SpecialiteMarque>(this.detach_Societe_SpecialiteMarque));
		}
		
		/// <summary>
		/// The identity key is generated by the database, and AutoSync.OnInsert copies it back
		/// after insert. UpdateCheck.Never leaves it out of concurrency checks, a job the Version
		/// column does instead.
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
				// The setter raises events only when the value really differs. Reassigning the
				// same value therefore does not mark the object as changed.
				if ((this._Id != value))
				{
					// PropertyChanging must fire before the field is written, so a listener can
					// record the original state. Firing it after the write would hand that
					// listener the new value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// A non-nullable key, so a new object carries 0 here until an owner is assigned, either
		/// through this property or through the Societe_ActeurJuridique reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridiqueProprietaire", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdActeurJuridiqueProprietaire
		{
			get
			{
				return this._IdActeurJuridiqueProprietaire;
			}
			set
			{
				if ((this._IdActeurJuridiqueProprietaire != value))
				{
					// Once the owner reference has been loaded or assigned, a new raw id would
					// contradict it, so LINQ to SQL's exception stops the change. For example, if
					// the loaded owner has Id 5, setting this property to 7 throws; assigning an
					// owner entity whose Id is 7 to Societe_ActeurJuridique succeeds and writes 7
					// here.
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActeurJuridiqueProprietaire = value;
					this.SendPropertyChanged("IdActeurJuridiqueProprietaire");
				}
			}
		}
		
		/// <summary>
		/// The != test is lifted over Nullable&lt;int&gt;: null versus 3 counts as a change, and
		/// null versus null does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDepartementEditorial", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdDepartementEditorial
		{
			get
			{
				return this._IdDepartementEditorial;
			}
			set
			{
				if ((this._IdDepartementEditorial != value))
				{
					// The guard works as it does for the owner key. Once the department has been
					// loaded or assigned, change the link through Societe_DepartementEditorial.
					if (this._Societe_DepartementEditorial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDepartementEditorial = value;
					this.SendPropertyChanged("IdDepartementEditorial");
				}
			}
		}
		
		/// <summary>
		/// A value outside 0 to 255 cannot reach this setter, because the property type is byte?.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarqueHomonyme", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdMarqueHomonyme
		{
			get
			{
				return this._IdMarqueHomonyme;
			}
			set
			{
				if ((this._IdMarqueHomonyme != value))
				{
					// The guard checks the Societe_MarqueHomonyme reference, the one that writes
					// this key.
					if (this._Societe_MarqueHomonyme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMarqueHomonyme = value;
					this.SendPropertyChanged("IdMarqueHomonyme");
				}
			}
		}
		
		/// <summary>
		/// A nullable key, kept consistent with MoyenDeLiaison_Adressable by the same rule that
		/// throws once that reference is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAdressable", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdAdressable
		{
			get
			{
				return this._IdAdressable;
			}
			set
			{
				if ((this._IdAdressable != value))
				{
					if (this._MoyenDeLiaison_Adressable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAdressable = value;
					this.SendPropertyChanged("IdAdressable");
				}
			}
		}
		
		/// <summary>
		/// Follows the same pattern, guarded by the Commercialisation_Commercialisable reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCommercialisable", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdCommercialisable
		{
			get
			{
				return this._IdCommercialisable;
			}
			set
			{
				if ((this._IdCommercialisable != value))
				{
					if (this._Commercialisation_Commercialisable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCommercialisable = value;
					this.SendPropertyChanged("IdCommercialisable");
				}
			}
		}
		
		/// <summary>
		/// Follows the same pattern, guarded by the Contact_Contactable reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContactable", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdContactable
		{
			get
			{
				return this._IdContactable;
			}
			set
			{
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
		
		/// <summary>
		/// The 1024-character limit and the NOT NULL rule come from the column mapping. The setter
		/// itself only compares values and notifies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(1024) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				// String != compares contents, so assigning a different string instance with the
				// same text raises no events.
				if ((this._Commentaire != value))
				{
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentaireEditorial", DbType="NVarChar(1024) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string CommentaireEditorial
		{
			get
			{
				return this._CommentaireEditorial;
			}
			set
			{
				if ((this._CommentaireEditorial != value))
				{
					this.SendPropertyChanging();
					this._CommentaireEditorial = value;
					this.SendPropertyChanged("CommentaireEditorial");
				}
			}
		}
		
		/// <summary>
		/// This column is mapped to at most 13 characters and must not be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CnufEditeur", DbType="NVarChar(13) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string CnufEditeur
		{
			get
			{
				return this._CnufEditeur;
			}
			set
			{
				if ((this._CnufEditeur != value))
				{
					this.SendPropertyChanging();
					this._CnufEditeur = value;
					this.SendPropertyChanged("CnufEditeur");
				}
			}
		}
		
		/// <summary>
		/// VarChar, unlike the NVarChar columns, maps to a non-Unicode type. Null is allowed here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoBtlf", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string NoBtlf
		{
			get
			{
				return this._NoBtlf;
			}
			set
			{
				if ((this._NoBtlf != value))
				{
					this.SendPropertyChanging();
					this._NoBtlf = value;
					this.SendPropertyChanged("NoBtlf");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool. A new object starts with false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AnnonceurLH", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AnnonceurLH
		{
			get
			{
				return this._AnnonceurLH;
			}
			set
			{
				if ((this._AnnonceurLH != value))
				{
					this.SendPropertyChanging();
					this._AnnonceurLH = value;
					this.SendPropertyChanged("AnnonceurLH");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Predictible", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Predictible
		{
			get
			{
				return this._Predictible;
			}
			set
			{
				if ((this._Predictible != value))
				{
					this.SendPropertyChanging();
					this._Predictible = value;
					this.SendPropertyChanged("Predictible");
				}
			}
		}
		
		/// <summary>
		/// A stored bit that this setter treats like any other column. No calculation happens in
		/// this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecenseWelnoliaCalculated", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RecenseWelnoliaCalculated
		{
			get
			{
				return this._RecenseWelnoliaCalculated;
			}
			set
			{
				if ((this._RecenseWelnoliaCalculated != value))
				{
					this.SendPropertyChanging();
					this._RecenseWelnoliaCalculated = value;
					this.SendPropertyChanged("RecenseWelnoliaCalculated");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PerimetreWelnolia", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PerimetreWelnolia
		{
			get
			{
				return this._PerimetreWelnolia;
			}
			set
			{
				if ((this._PerimetreWelnolia != value))
				{
					this.SendPropertyChanging();
					this._PerimetreWelnolia = value;
					this.SendPropertyChanged("PerimetreWelnolia");
				}
			}
		}
		
		/// <summary>
		/// A non-nullable DateTime starts at DateTime.MinValue on a new object unless a caller sets
		/// it.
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
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
				}
			}
		}
		
		/// <summary>
		/// The creator key. It is locked once the Systeme_Utilisateur reference, the creation link,
		/// has a value.
		/// </summary>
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
					// The guard uses _Systeme_Utilisateur, the reference tied to this key by
					// FK_Marque_Utilisateur_Creation.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
				}
			}
		}
		
		/// <summary>
		/// Null means no update time has been recorded. The setter does not set this value when
		/// other properties change.
		/// </summary>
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
					this.SendPropertyChanging();
					this._QuandMiseAJour = value;
					this.SendPropertyChanged("QuandMiseAJour");
				}
			}
		}
		
		/// <summary>
		/// The updater key, guarded by the separate IdUtilisateurMiseAJourSysteme_Utilisateur
		/// reference.
		/// </summary>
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
					if (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurMiseAJour = value;
					this.SendPropertyChanged("IdUtilisateurMiseAJour");
				}
			}
		}
		
		/// <summary>
		/// The state key. Global_Etat copies its parent's byte Id into the field behind this
		/// property, which is why this setter throws once that reference is present.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		/// <summary>
		/// The status key, guarded by Global_Statut in the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatut", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// This column and the next are NOT NULL strings with a 256-character limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormeLongueVelralor", DbType="NVarChar(256) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string FormeLongueVelralor
		{
			get
			{
				return this._FormeLongueVelralor;
			}
			set
			{
				if ((this._FormeLongueVelralor != value))
				{
					this.SendPropertyChanging();
					this._FormeLongueVelralor = value;
					this.SendPropertyChanged("FormeLongueVelralor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormeNormeeVelralor", DbType="NVarChar(256) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string FormeNormeeVelralor
		{
			get
			{
				return this._FormeNormeeVelralor;
			}
			set
			{
				if ((this._FormeNormeeVelralor != value))
				{
					this.SendPropertyChanging();
					this._FormeNormeeVelralor = value;
					this.SendPropertyChanged("FormeNormeeVelralor");
				}
			}
		}
		
		/// <summary>
		/// A nullable key whose association is FK_Marque_Lien_ContactDLH, kept in step through
		/// Contact_Lien.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLienContactDLH", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdLienContactDLH
		{
			get
			{
				return this._IdLienContactDLH;
			}
			set
			{
				if ((this._IdLienContactDLH != value))
				{
					if (this._Contact_Lien.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLienContactDLH = value;
					this.SendPropertyChanged("IdLienContactDLH");
				}
			}
		}
		
		/// <summary>
		/// A NOT NULL string mapped to 64 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LieuDePublication", DbType="NVarChar(64) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string LieuDePublication
		{
			get
			{
				return this._LieuDePublication;
			}
			set
			{
				if ((this._LieuDePublication != value))
				{
					this.SendPropertyChanging();
					this._LieuDePublication = value;
					this.SendPropertyChanged("LieuDePublication");
				}
			}
		}
		
		/// <summary>
		/// The follower key. It is guarded by the third Systeme_Utilisateur reference, not by the
		/// creator's.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurSuiviPar", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurSuiviPar
		{
			get
			{
				return this._IdUtilisateurSuiviPar;
			}
			set
			{
				if ((this._IdUtilisateurSuiviPar != value))
				{
					if (this._IdUtilisateurSuiviParSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurSuiviPar = value;
					this.SendPropertyChanged("IdUtilisateurSuiviPar");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes this the concurrency token, so a write whose stored version differs from
		/// the one read fails. AutoSync.Always reloads it after inserts and updates. Callers do not
		/// normally set it.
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
		
		/// <summary>
		/// A plain scalar column that no association in this class uses. Its setter only compares
		/// and notifies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_irefsocie", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Ingres_so_irefsocie
		{
			get
			{
				return this._Ingres_so_irefsocie;
			}
			set
			{
				if ((this._Ingres_so_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._Ingres_so_irefsocie = value;
					this.SendPropertyChanged("Ingres_so_irefsocie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ed_nagintern", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> Ingres_ed_nagintern
		{
			get
			{
				return this._Ingres_ed_nagintern;
			}
			set
			{
				if ((this._Ingres_ed_nagintern != value))
				{
					this.SendPropertyChanging();
					this._Ingres_ed_nagintern = value;
					this.SendPropertyChanged("Ingres_ed_nagintern");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL, so it starts as false on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoordonneesPersonnelles", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CoordonneesPersonnelles
		{
			get
			{
				return this._CoordonneesPersonnelles;
			}
			set
			{
				if ((this._CoordonneesPersonnelles != value))
				{
					this.SendPropertyChanging();
					this._CoordonneesPersonnelles = value;
					this.SendPropertyChanged("CoordonneesPersonnelles");
				}
			}
		}
		
		/// <summary>
		/// A second VarChar(50) column next to NoBtlf. The two are independent, and neither setter
		/// touches the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoBtlf_New", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string NoBtlf_New
		{
			get
			{
				return this._NoBtlf_New;
			}
			set
			{
				if ((this._NoBtlf_New != value))
				{
					this.SendPropertyChanging();
					this._NoBtlf_New = value;
					this.SendPropertyChanged("NoBtlf_New");
				}
			}
		}
		
		/// <summary>
		/// ThisKey Id and OtherKey IdMarque mean the set holds every child row whose IdMarque
		/// equals this Id. Assign replaces the set's contents with the given items, so items that
		/// leave go through the detach callback and new ones through attach.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieLiaisonMarque_Marque", Storage="_ObvoLio_SerieLiaisonMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_SerieLiaisonMarque> ObvoLio_SerieLiaisonMarque
		{
			get
			{
				return this._ObvoLio_SerieLiaisonMarque;
			}
			set
			{
				this._ObvoLio_SerieLiaisonMarque.Assign(value);
			}
		}
		
		/// <summary>
		/// Uses the same key pair, Id to IdMarque, as the set above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMarque_Marque", Storage="_Enregistrement_LiaisonMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonMarque> Enregistrement_LiaisonMarque
		{
			get
			{
				return this._Enregistrement_LiaisonMarque;
			}
			set
			{
				this._Enregistrement_LiaisonMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditorialeMarque_Marque", Storage="_Enregistrement_RacineEditorialeMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RacineEditorialeMarque> Enregistrement_RacineEditorialeMarque
		{
			get
			{
				return this._Enregistrement_RacineEditorialeMarque;
			}
			set
			{
				this._Enregistrement_RacineEditorialeMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Marque", Storage="_Enregistrement_Redaction", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Redaction> Enregistrement_Redaction
		{
			get
			{
				return this._Enregistrement_Redaction;
			}
			set
			{
				this._Enregistrement_Redaction.Assign(value);
			}
		}
		
		/// <summary>
		/// This association joins on the child's MarqueId rather than IdMarque. The key name here
		/// must match the child's property, or queries on this set will fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MarquesGestion_Marque", Storage="_FluxAuto_MarquesGestion", ThisKey="Id", OtherKey="MarqueId", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_MarquesGestion> FluxAuto_MarquesGestion
		{
			get
			{
				return this._FluxAuto_MarquesGestion;
			}
			set
			{
				this._FluxAuto_MarquesGestion.Assign(value);
			}
		}
		
		/// <summary>
		/// The only association in this class whose DeleteRule is CASCADE. Every other child set
		/// uses NO ACTION.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CampagneDossier_Marque", Storage="_LivresHebdo_CampagneDossier", ThisKey="Id", OtherKey="IdMarque", DeleteRule="CASCADE")]
		public EntitySet<LivresHebdo_CampagneDossier> LivresHebdo_CampagneDossier
		{
			get
			{
				return this._LivresHebdo_CampagneDossier;
			}
			set
			{
				this._LivresHebdo_CampagneDossier.Assign(value);
			}
		}
		
		/// <summary>
		/// Shares the association name FK_LiaisonMarque_Marque with Enregistrement_LiaisonMarque,
		/// but it has its own storage field and child type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMarque_Marque", Storage="_Serie_LiaisonMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Serie_LiaisonMarque> Serie_LiaisonMarque
		{
			get
			{
				return this._Serie_LiaisonMarque;
			}
			set
			{
				this._Serie_LiaisonMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AppellationMarque_Marque", Storage="_Societe_AppellationMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Societe_AppellationMarque> Societe_AppellationMarque
		{
			get
			{
				return this._Societe_AppellationMarque;
			}
			set
			{
				this._Societe_AppellationMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockMarque_Marque", Storage="_Societe_GestionLockMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionLockMarque> Societe_GestionLockMarque
		{
			get
			{
				return this._Societe_GestionLockMarque;
			}
			set
			{
				this._Societe_GestionLockMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionMarque_Marque", Storage="_Societe_GestionMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionMarque> Societe_GestionMarque
		{
			get
			{
				return this._Societe_GestionMarque;
			}
			set
			{
				this._Societe_GestionMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueMarque_Marque", Storage="_Societe_HistoriqueMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Societe_HistoriqueMarque> Societe_HistoriqueMarque
		{
			get
			{
				return this._Societe_HistoriqueMarque;
			}
			set
			{
				this._Societe_HistoriqueMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienMarqueSegmentISBN_Marque", Storage="_Societe_LienMarqueSegmentISBN", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LienMarqueSegmentISBN> Societe_LienMarqueSegmentISBN
		{
			get
			{
				return this._Societe_LienMarqueSegmentISBN;
			}
			set
			{
				this._Societe_LienMarqueSegmentISBN.Assign(value);
			}
		}
		
		/// <summary>
		/// The setter runs when the new value differs from the old one, or when nothing has been
		/// loaded or assigned yet. Assigning null to a fresh object therefore still marks the
		/// reference as assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_ActeurJuridiqueProprietaire", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridiqueProprietaire", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The field is cleared before this object is removed from the old owner's
					// collection. If that removal calls back into this setter, the callback finds
					// the reference already null and does nothing further.
					if ((previousValue != null))
					{
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Societe_Marque.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						// Joining the new owner's Societe_Marque collection keeps the parent side
						// in step with this reference.
						value.Societe_Marque.Add(this);
						// The key field is written directly, because going through
						// IdActeurJuridiqueProprietaire would now throw when it sees the assigned
						// reference. For example, an owner with Id 12 leaves the key at 12.
						this._IdActeurJuridiqueProprietaire = value.Id;
					}
					else
					{
						// The key is non-nullable, so clearing the owner leaves 0 rather than
						// null.
						this._IdActeurJuridiqueProprietaire = default(int);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		/// <summary>
		/// Works like the owner reference, except that the key is nullable, so clearing the link
		/// sets IdAdressable to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Adressable", Storage="_MoyenDeLiaison_Adressable", ThisKey="IdAdressable", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_Adressable MoyenDeLiaison_Adressable
		{
			get
			{
				return this._MoyenDeLiaison_Adressable.Entity;
			}
			set
			{
				MoyenDeLiaison_Adressable previousValue = this._MoyenDeLiaison_Adressable.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_Adressable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MoyenDeLiaison_Adressable.Entity = null;
						previousValue.Societe_Marque.Remove(this);
					}
					this._MoyenDeLiaison_Adressable.Entity = value;
					if ((value != null))
					{
						value.Societe_Marque.Add(this);
						this._IdAdressable = value.Id;
					}
					else
					{
						this._IdAdressable = default(Nullable<int>);
					}
					this.SendPropertyChanged("MoyenDeLiaison_Adressable");
				}
			}
		}
		
		/// <summary>
		/// Works the same way, joining and leaving the Societe_Marque collection of the
		/// Commercialisation_Commercialisable object.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Commercialisable", Storage="_Commercialisation_Commercialisable", ThisKey="IdCommercialisable", OtherKey="Id", IsForeignKey=true)]
		public Commercialisation_Commercialisable Commercialisation_Commercialisable
		{
			get
			{
				return this._Commercialisation_Commercialisable.Entity;
			}
			set
			{
				Commercialisation_Commercialisable previousValue = this._Commercialisation_Commercialisable.Entity;
				if (((previousValue != value) 
							|| (this._Commercialisation_Commercialisable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Commercialisation_Commercialisable.Entity = null;
						previousValue.Societe_Marque.Remove(this);
					}
					this._Commercialisation_Commercialisable.Entity = value;
					if ((value != null))
					{
						value.Societe_Marque.Add(this);
						this._IdCommercialisable = value.Id;
					}
					else
					{
						this._IdCommercialisable = default(Nullable<int>);
					}
					this.SendPropertyChanged("Commercialisation_Commercialisable");
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps for Contact_Contactable and its IdContactable key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Contactable", Storage="_Contact_Contactable", ThisKey="IdContactable", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_Marque.Remove(this);
					}
					this._Contact_Contactable.Entity = value;
					if ((value != null))
					{
						value.Societe_Marque.Add(this);
						this._IdContactable = value.Id;
					}
					else
					{
						this._IdContactable = default(Nullable<int>);
					}
					this.SendPropertyChanged("Contact_Contactable");
				}
			}
		}
		
		/// <summary>
		/// Assigning a department records its Id in the nullable IdDepartementEditorial, and
		/// assigning null clears it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_DepartementEditorial", Storage="_Societe_DepartementEditorial", ThisKey="IdDepartementEditorial", OtherKey="Id", IsForeignKey=true)]
		public Societe_DepartementEditorial Societe_DepartementEditorial
		{
			get
			{
				return this._Societe_DepartementEditorial.Entity;
			}
			set
			{
				Societe_DepartementEditorial previousValue = this._Societe_DepartementEditorial.Entity;
				if (((previousValue != value) 
							|| (this._Societe_DepartementEditorial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_DepartementEditorial.Entity = null;
						previousValue.Societe_Marque.Remove(this);
					}
					this._Societe_DepartementEditorial.Entity = value;
					if ((value != null))
					{
						value.Societe_Marque.Add(this);
						this._IdDepartementEditorial = value.Id;
					}
					else
					{
						this._IdDepartementEditorial = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_DepartementEditorial");
				}
			}
		}
		
		/// <summary>
		/// The state reference is required by the column, yet assigning null is accepted here and
		/// writes 0 to IdEtat.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				Global_Etat previousValue = this._Global_Etat.Entity;
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Etat.Entity = null;
						previousValue.Societe_Marque.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Societe_Marque.Add(this);
						// The byte Id of Global_Etat is copied as is. For a state with Id 3,
						// IdEtat becomes 3.
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		/// <summary>
		/// The association name links this reference to the IdLienContactDLH column, even though
		/// the property is just Contact_Lien.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Lien_ContactDLH", Storage="_Contact_Lien", ThisKey="IdLienContactDLH", OtherKey="Id", IsForeignKey=true)]
		public Contact_Lien Contact_Lien
		{
			get
			{
				return this._Contact_Lien.Entity;
			}
			set
			{
				Contact_Lien previousValue = this._Contact_Lien.Entity;
				if (((previousValue != value) 
							|| (this._Contact_Lien.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact_Lien.Entity = null;
						previousValue.Societe_Marque.Remove(this);
					}
					this._Contact_Lien.Entity = value;
					if ((value != null))
					{
						value.Societe_Marque.Add(this);
						this._IdLienContactDLH = value.Id;
					}
					else
					{
						this._IdLienContactDLH = default(Nullable<int>);
					}
					this.SendPropertyChanged("Contact_Lien");
				}
			}
		}
		
		/// <summary>
		/// The homonym key is a nullable byte, so clearing this reference sets IdMarqueHomonyme to
		/// null, not 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_MarqueHomonyme", Storage="_Societe_MarqueHomonyme", ThisKey="IdMarqueHomonyme", OtherKey="Id", IsForeignKey=true)]
		public Societe_MarqueHomonyme Societe_MarqueHomonyme
		{
			get
			{
				return this._Societe_MarqueHomonyme.Entity;
			}
			set
			{
				Societe_MarqueHomonyme previousValue = this._Societe_MarqueHomonyme.Entity;
				if (((previousValue != value) 
							|| (this._Societe_MarqueHomonyme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_MarqueHomonyme.Entity = null;
						previousValue.Societe_Marque.Remove(this);
					}
					this._Societe_MarqueHomonyme.Entity = value;
					if ((value != null))
					{
						value.Societe_Marque.Add(this);
						this._IdMarqueHomonyme = value.Id;
					}
					else
					{
						this._IdMarqueHomonyme = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Societe_MarqueHomonyme");
				}
			}
		}
		
		/// <summary>
		/// Works like Global_Etat. Assigning null writes 0 to the non-nullable IdStatut.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_Marque.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Societe_Marque.Add(this);
						this._IdStatut = value.Id;
					}
					else
					{
						this._IdStatut = default(byte);
					}
					this.SendPropertyChanged("Global_Statut");
				}
			}
		}
		
		/// <summary>
		/// The creator link uses the user's Societe_Marque collection as its inverse. The other two
		/// user links use differently named collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_Marque.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_Marque.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// Clearing the creator leaves IdUtilisateurCreation at 0, because the
						// column is non-nullable.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// The updater link keeps its inverse in the user's Marque_Utilisateur_MiseAJour
		/// collection. Adding to Societe_Marque instead would mix creators and updaters on that
		/// user.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Marque_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Marque_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// The follower link keeps its inverse in Marque_Utilisateur_SuiviPar, so one user can be
		/// creator, updater and follower of the same Marque through three separate collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Utilisateur_SuiviPar", Storage="_IdUtilisateurSuiviParSysteme_Utilisateur", ThisKey="IdUtilisateurSuiviPar", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurSuiviParSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurSuiviParSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurSuiviParSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurSuiviParSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurSuiviParSysteme_Utilisateur.Entity = null;
						previousValue.Marque_Utilisateur_SuiviPar.Remove(this);
					}
					this._IdUtilisateurSuiviParSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Marque_Utilisateur_SuiviPar.Add(this);
						this._IdUtilisateurSuiviPar = value.Id;
					}
					else
					{
						// Removing the follower sets the nullable key to null.
						this._IdUtilisateurSuiviPar = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurSuiviParSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Back to the child sets. This one and the two below join the child's IdMarque to this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RachatMarque_Marque", Storage="_Societe_RachatMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Societe_RachatMarque> Societe_RachatMarque
		{
			get
			{
				return this._Societe_RachatMarque;
			}
			set
			{
				this._Societe_RachatMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SegmentationProduitMarque_Marque", Storage="_Societe_SegmentationProduitMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Societe_SegmentationProduitMarque> Societe_SegmentationProduitMarque
		{
			get
			{
				return this._Societe_SegmentationProduitMarque;
			}
			set
			{
				this._Societe_SegmentationProduitMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SpecialiteMarque_Marque", Storage="_Societe_SpecialiteMarque", ThisKey="Id", OtherKey="IdMarque", DeleteRule="NO ACTION")]
		public EntitySet<Societe_SpecialiteMarque> Societe_SpecialiteMarque
		{
			get
			{
				return this._Societe_SpecialiteMarque;
			}
			set
			{
				this._Societe_SpecialiteMarque.Assign(value);
			}
		}
		
		/// <summary>
		/// Raised before any column or reference change. The arguments always carry an empty
		/// property name.
		/// </summary>
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change, carrying the name of the property that changed.
		/// </summary>
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before writing, with the shared empty-name arguments. If nobody
		/// has subscribed, the call does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates a new PropertyChangedEventArgs on every call, and only when a handler exists.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet calls this when a child is added. Raising PropertyChanging first records
		/// this Marque as changing, and setting the child's Societe_Marque runs that child's
		/// reference setter, which updates the child's key.
		/// </summary>
		private void attach_ObvoLio_SerieLiaisonMarque(ObvoLio_SerieLiaisonMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		/// <summary>
		/// The EntitySet calls this when a child is removed. Setting the child's Societe_Marque to
		/// null detaches it from this Marque through the child's own setter.
		/// </summary>
		private void detach_ObvoLio_SerieLiaisonMarque(ObvoLio_SerieLiaisonMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		/// <summary>
		/// Same attach behaviour for Enregistrement_LiaisonMarque children.
		/// </summary>
		private void attach_Enregistrement_LiaisonMarque(Enregistrement_LiaisonMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_Enregistrement_LiaisonMarque(Enregistrement_LiaisonMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		private void attach_Enregistrement_RacineEditorialeMarque(Enregistrement_RacineEditorialeMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_Enregistrement_RacineEditorialeMarque(Enregistrement_RacineEditorialeMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		private void attach_Enregistrement_Redaction(Enregistrement_Redaction entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_Enregistrement_Redaction(Enregistrement_Redaction entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		/// <summary>
		/// FluxAuto_MarquesGestion children are also linked through their Societe_Marque property,
		/// even though their key is named MarqueId.
		/// </summary>
		private void attach_FluxAuto_MarquesGestion(FluxAuto_MarquesGestion entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_FluxAuto_MarquesGestion(FluxAuto_MarquesGestion entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		/// <summary>
		/// Attaching a campaign folder gives it this Marque as its parent, the relationship whose
		/// DeleteRule is CASCADE.
		/// </summary>
		private void attach_LivresHebdo_CampagneDossier(LivresHebdo_CampagneDossier entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_LivresHebdo_CampagneDossier(LivresHebdo_CampagneDossier entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		/// <summary>
		/// Serie_LiaisonMarque children get the same back-reference update as the other liaison
		/// type.
		/// </summary>
		private void attach_Serie_LiaisonMarque(Serie_LiaisonMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_Serie_LiaisonMarque(Serie_LiaisonMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		private void attach_Societe_AppellationMarque(Societe_AppellationMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_Societe_AppellationMarque(Societe_AppellationMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		private void attach_Societe_GestionLockMarque(Societe_GestionLockMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		/// <summary>
		/// Removing a lock entry clears its back reference the same way.
		/// </summary>
		private void detach_Societe_GestionLockMarque(Societe_GestionLockMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		private void attach_Societe_GestionMarque(Societe_GestionMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_Societe_GestionMarque(Societe_GestionMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		private void attach_Societe_HistoriqueMarque(Societe_HistoriqueMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		/// <summary>
		/// Detaching a history entry clears its Societe_Marque.
		/// </summary>
		private void detach_Societe_HistoriqueMarque(Societe_HistoriqueMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		private void attach_Societe_LienMarqueSegmentISBN(Societe_LienMarqueSegmentISBN entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_Societe_LienMarqueSegmentISBN(Societe_LienMarqueSegmentISBN entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		/// <summary>
		/// The last three callback pairs serve the sets created at the end of the constructor.
		/// </summary>
		private void attach_Societe_RachatMarque(Societe_RachatMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_Societe_RachatMarque(Societe_RachatMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		private void attach_Societe_SegmentationProduitMarque(Societe_SegmentationProduitMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		private void detach_Societe_SegmentationProduitMarque(Societe_SegmentationProduitMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		
		private void attach_Societe_SpecialiteMarque(Societe_SpecialiteMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = this;
		}
		
		/// <summary>
		/// Clears the back reference of a Societe_SpecialiteMarque taken out of the set.
		/// </summary>
		private void detach_Societe_SpecialiteMarque(Societe_SpecialiteMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Marque = null;
		}
		/// <summary>
		/// Passes the current Id to the NoCalipse helper under Constants.Societe.Marque. On an
		/// object that has not been inserted yet, Id is still 0 when it is passed.
		/// </summary>
		public string NoCalipse()
		{
			return SynoVex.Welnolia.Refonte.Constants.Societe.Marque.NoCalipse(Id);
		}
	}
}
#pragma warning restore 1591
