/*
 * Maps one row of the Societe.ActeurJuridique table, a legal entity, to a LINQ to SQL entity that
 * a DataContext can query, track and save. Each scalar column property writes its backing field
 * only when the new value differs. It raises PropertyChanging before the write and PropertyChanged
 * after it, with partial hooks around both. Foreign-key scalars refuse direct writes once their
 * matching reference is loaded or assigned, so each many-to-one link is changed through its
 * navigation property, which moves the reference, the key and the target's inverse collection
 * together. One-to-many links are EntitySets whose attach and detach callbacks rewrite the
 * back-reference of each item added or removed. Each write path shown, the collection callbacks
 * included, calls SendPropertyChanging first, so change tracking sees the entity before it is
 * modified.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using SynoVex.Welnolia.Refonte.Constants;
	using SynoVex.Welnolia.Refonte.Constants.Societe;

	/// <summary>
	/// Personne morale : Société, Institution / Organisme,  Collectivité publique (DOM, TOM, DROM)
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.ActeurJuridique")]
	public partial class Societe_ActeurJuridique : EntityBase, IEntityReservoirWithEtatStatut, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared, immutable argument with an empty property name is reused for every
		/// PropertyChanging event. The empty name means that listeners cannot tell which member is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for Id. It is the ThisKey of every collection association in this class
		/// and of the unique department link, and it is the only value NoCalipse passes on.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// Backing field for the category key. It is a byte because the column is TinyInt, so
		/// values run from 0 to 255. The Societe_CategorieJuridique setter writes this field
		/// directly, which bypasses the guarded property and its partial hooks.
		/// </summary>
		private byte _IdCategorieJuridique;
		
		/// <summary>
		/// Nullable backing field for the legal form key. The column is SmallInt, so a present
		/// value lies between -32768 and 32767.
		/// </summary>
		private System.Nullable<short> _IdFormeJuridique;
		
		/// <summary>
		/// Holds the start date as raw text. Nothing in this class checks its format or the
		/// 10-character limit of the column.
		/// </summary>
		private string _DateDebut;
		
		/// <summary>
		/// Stored the same way as _DateDebut. Nothing here checks that the end text comes after the
		/// start text.
		/// </summary>
		private string _DateFin;
		
		/// <summary>
		/// Nationality key, a non-nullable int. A new instance holds 0 until a value or the
		/// Global_Localite reference is set.
		/// </summary>
		private int _IdLocaliteNationalite;
		
		/// <summary>
		/// Nullable key of the address link. Null means no linked MoyenDeLiaison_Adressable row.
		/// </summary>
		private System.Nullable<int> _IdAdressable;
		
		/// <summary>
		/// Nullable key of the link to Commercialisation_Commercialisable. Null when there is no
		/// such link.
		/// </summary>
		private System.Nullable<int> _IdCommercialisable;
		
		/// <summary>
		/// Nullable key of the link to Contact_Contactable. Null when there is no such link.
		/// </summary>
		private System.Nullable<int> _IdContactable;
		
		/// <summary>
		/// Main activity key, a short because the column is SmallInt NOT NULL. It cannot be null,
		/// so an unset or cleared link leaves 0.
		/// </summary>
		private short _IdActivitePrincipale;
		
		/// <summary>
		/// Publishing activity key, with the same type and rules as _IdActivitePrincipale but bound
		/// to the Societe_ActiviteEdition reference.
		/// </summary>
		private short _IdActiviteEdition;
		
		/// <summary>
		/// General comment text. Its column is NOT NULL, yet the field starts as null on a new
		/// instance until something assigns it.
		/// </summary>
		private string _Commentaire;
		
		/// <summary>
		/// Editorial comment text, with the same column limits as _Commentaire.
		/// </summary>
		private string _CommentaireEditorial;
		
		/// <summary>
		/// Nullable VarChar(50) text with no association. Only its own property setter writes it.
		/// </summary>
		private string _NoBtlf;
		
		/// <summary>
		/// Byte key tied to Societe_TypeAnnonceurLH. It is written either through its guarded
		/// property or by that reference's setter.
		/// </summary>
		private byte _IdTypeAnnonceurLHCalculated;
		
		/// <summary>
		/// Bit NOT NULL flag. It is false on a new instance until set.
		/// </summary>
		private bool _Predictible;
		
		/// <summary>
		/// Another Bit NOT NULL flag, stored and notified like any other column. Nothing in this
		/// class computes its value.
		/// </summary>
		private bool _RecenseWelnoliaCalculated;
		
		/// <summary>
		/// Bit NOT NULL flag with no association, false by default.
		/// </summary>
		private bool _PerimetreWelnolia;
		
		/// <summary>
		/// Nullable text column of at most 5 characters. The length is not checked here.
		/// </summary>
		private string _CodeAPE;
		
		/// <summary>
		/// Creation timestamp. Because the field is a non-nullable DateTime, it holds
		/// DateTime.MinValue on a new instance until assigned.
		/// </summary>
		private System.DateTime _QuandCreation;
		
		/// <summary>
		/// Key of the creating user, bound to the Systeme_Utilisateur reference.
		/// </summary>
		private int _IdUtilisateurCreation;
		
		/// <summary>
		/// Nullable timestamp of the last update. It is null on a new instance.
		/// </summary>
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		/// <summary>
		/// Nullable key of the updating user, bound to the separate
		/// IdUtilisateurMiseAJourSysteme_Utilisateur reference rather than to _Systeme_Utilisateur.
		/// </summary>
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Byte key of the Global_Etat link, in the range 0 to 255.
		/// </summary>
		private byte _IdEtat;
		
		/// <summary>
		/// Byte key of the Global_Statut link, in the range 0 to 255.
		/// </summary>
		private byte _IdStatut;
		
		/// <summary>
		/// Byte key of the Global_Source link, in the range 0 to 255.
		/// </summary>
		private byte _IdSource;
		
		/// <summary>
		/// Row version bytes. The field is null on a new instance until the first insert reads the
		/// database value back into it.
		/// </summary>
		private global::System.Data.Linq.Binary _Version;
		
		/// <summary>
		/// Nullable int column with no association and no guard. It is read and written only as a
		/// plain value.
		/// </summary>
		private System.Nullable<int> _Ingres_so_irefsocie;
		
		/// <summary>
		/// This and the next two fields are short text columns (3, 3 and 1 characters) with no
		/// association. Nothing here checks their length.
		/// </summary>
		private string _Ingres_so_cnational;
		
		private string _Ingres_so_ctypactiv;
		
		private string _Ingres_so_cstatsoci;
		
		/// <summary>
		/// Second nullable VarChar(50) column beside _NoBtlf. The two are stored separately, and
		/// nothing in this class keeps them in step.
		/// </summary>
		private string _NoBtlf_New;
		
		/// <summary>
		/// Attribution rows that point here through IdActeurJuridiqueDemandeur. The set is created
		/// in the constructor; the property setter does not replace it but calls Assign on it.
		/// </summary>
		private EntitySet<Velralor_AttributionSegmentISBN> _Velralor_AttributionSegmentISBN;
		
		/// <summary>
		/// Second collection of the same item type, for rows whose IdActeurJuridiqueDestinataire
		/// points here.
		/// </summary>
		private EntitySet<Velralor_AttributionSegmentISBN> _AttributionSegmentISBN_ActeurJuridique_Destinataire;
		
		/// <summary>
		/// Records that name this entity as content origin.
		/// </summary>
		private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		/// <summary>
		/// Records that name this entity as owner. A record that names this entity in both roles
		/// appears in both sets.
		/// </summary>
		private EntitySet<Enregistrement_Fiche> _Fiche_ActeurJuridique_Proprietaire;
		
		/// <summary>
		/// Series rows whose IdActeurJuridiqueProprietaire points here.
		/// </summary>
		private EntitySet<Serie_Serie> _Serie_Serie;
		
		/// <summary>
		/// EntityRef is a struct stored by value. The setters below therefore change it through the
		/// field itself; copying it into a local and changing that would change only the copy.
		/// </summary>
		private EntityRef<Societe_ActiviteEdition> _Societe_ActiviteEdition;
		
		private EntityRef<Societe_ActivitePrincipale> _Societe_ActivitePrincipale;
		
		private EntityRef<MoyenDeLiaison_Adressable> _MoyenDeLiaison_Adressable;
		
		private EntityRef<Societe_CategorieJuridique> _Societe_CategorieJuridique;
		
		private EntityRef<Commercialisation_Commercialisable> _Commercialisation_Commercialisable;
		
		private EntityRef<Contact_Contactable> _Contact_Contactable;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Societe_FormeJuridique> _Societe_FormeJuridique;
		
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Societe_TypeAnnonceurLH> _Societe_TypeAnnonceurLH;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Second reference to the same user type, for the update user. It is kept apart from
		/// _Systeme_Utilisateur, which holds the creation user.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntitySet<Societe_AppellationActeurJuridique> _Societe_AppellationActeurJuridique;
		
		private EntitySet<Societe_ContratAuteur> _Societe_ContratAuteur;
		
		/// <summary>
		/// Single-valued reference for the unique department link. Unlike the other EntityRef
		/// fields, its key is on the other row, so no scalar field here backs it.
		/// </summary>
		private EntityRef<Societe_DepartementCommercial> _Societe_DepartementCommercial;
		
		private EntitySet<Societe_DepartementEditorial> _Societe_DepartementEditorial;
		
		private EntitySet<Societe_GestionActeurJuridique> _Societe_GestionActeurJuridique;
		
		private EntitySet<Societe_GestionLockActeurJuridique> _Societe_GestionLockActeurJuridique;
		
		private EntitySet<Societe_HistoriqueActeurJuridique> _Societe_HistoriqueActeurJuridique;
		
		private EntitySet<Societe_IdentifiantNationalActeurJuridique> _Societe_IdentifiantNationalActeurJuridique;
		
		private EntitySet<Societe_LienRelationnel> _Societe_LienRelationnel;
		
		private EntitySet<Societe_LienRelationnel> _LienRelationnel_ActeurJuridique_Parent;
		
		private EntitySet<Societe_Marque> _Societe_Marque;
		
		private EntitySet<Societe_RachatMarque> _Societe_RachatMarque;
		
		private EntitySet<Societe_RachatMarque> _RachatMarque_ActeurJuridique_Src;
		
		private EntitySet<Societe_SegmentationProduit> _Societe_SegmentationProduit;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Every column names a Storage field, so rows loaded from the database and AutoSync
		/// write-backs go to the fields directly. These hooks and the change events therefore fire
		/// only for writes made through the properties. The hooks have no body here, and any hook
		/// that no part of this partial class implements is dropped together with its calls.
		/// </summary>
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		/// <summary>
		/// Each pair brackets one column write. Changing receives the incoming value while the
		/// field still holds the old one; Changed receives nothing and must read the property to
		/// see the new value.
		/// </summary>
		partial void OnIdCategorieJuridiqueChanging(byte value);
		partial void OnIdCategorieJuridiqueChanged();
		partial void OnIdFormeJuridiqueChanging(System.Nullable<short> value);
		partial void OnIdFormeJuridiqueChanged();
		partial void OnDateDebutChanging(string value);
		partial void OnDateDebutChanged();
		partial void OnDateFinChanging(string value);
		partial void OnDateFinChanged();
		partial void OnIdLocaliteNationaliteChanging(int value);
		partial void OnIdLocaliteNationaliteChanged();
		partial void OnIdAdressableChanging(System.Nullable<int> value);
		partial void OnIdAdressableChanged();
		partial void OnIdCommercialisableChanging(System.Nullable<int> value);
		partial void OnIdCommercialisableChanged();
		partial void OnIdContactableChanging(System.Nullable<int> value);
		partial void OnIdContactableChanged();
		partial void OnIdActivitePrincipaleChanging(short value);
		partial void OnIdActivitePrincipaleChanged();
		partial void OnIdActiviteEditionChanging(short value);
		partial void OnIdActiviteEditionChanged();
		partial void OnCommentaireChanging(string value);
		partial void OnCommentaireChanged();
		partial void OnCommentaireEditorialChanging(string value);
		partial void OnCommentaireEditorialChanged();
		partial void OnNoBtlfChanging(string value);
		partial void OnNoBtlfChanged();
		partial void OnIdTypeAnnonceurLHCalculatedChanging(byte value);
		partial void OnIdTypeAnnonceurLHCalculatedChanged();
		partial void OnPredictibleChanging(bool value);
		partial void OnPredictibleChanged();
		partial void OnRecenseWelnoliaCalculatedChanging(bool value);
		partial void OnRecenseWelnoliaCalculatedChanged();
		partial void OnPerimetreWelnoliaChanging(bool value);
		partial void OnPerimetreWelnoliaChanged();
		partial void OnCodeAPEChanging(string value);
		partial void OnCodeAPEChanged();
		partial void OnQuandCreationChanging(System.DateTime value);
		partial void OnQuandCreationChanged();
		partial void OnIdUtilisateurCreationChanging(int value);
		partial void OnIdUtilisateurCreationChanged();
		partial void OnQuandMiseAJourChanging(System.Nullable<System.DateTime> value);
		partial void OnQuandMiseAJourChanged();
		partial void OnIdUtilisateurMiseAJourChanging(System.Nullable<int> value);
		partial void OnIdUtilisateurMiseAJourChanged();
		partial void OnIdEtatChanging(byte value);
		partial void OnIdEtatChanged();
		partial void OnIdStatutChanging(byte value);
		partial void OnIdStatutChanged();
		partial void OnIdSourceChanging(byte value);
		partial void OnIdSourceChanged();
		/// <summary>
		/// OnVersionChanging runs only for an explicit write to Version. The rowversion that the
		/// database returns after an insert or update goes to the storage field and calls no hook.
		/// </summary>
		partial void OnVersionChanging(global::System.Data.Linq.Binary value);
		partial void OnVersionChanged();
		partial void OnIngres_so_irefsocieChanging(System.Nullable<int> value);
		partial void OnIngres_so_irefsocieChanged();
		partial void OnIngres_so_cnationalChanging(string value);
		partial void OnIngres_so_cnationalChanged();
		partial void OnIngres_so_ctypactivChanging(string value);
		partial void OnIngres_so_ctypactivChanged();
		partial void OnIngres_so_cstatsociChanging(string value);
		partial void OnIngres_so_cstatsociChanged();
		partial void OnNoBtlf_NewChanging(string value);
		partial void OnNoBtlf_NewChanged();
		#endregion
		
		/// <summary>
		/// Each collection gets attach and detach callbacks, so that adding an item to or removing
		/// it from the set also rewrites that item's back-reference. The single-valued references
		/// start out empty and unloaded. Their HasLoadedOrAssignedValue is false until they are
		/// first loaded or set.
		/// </summary>
		public Societe_ActeurJuridique()
		{
			// The first action runs when an item is added and the second when one is removed. Both
			// are private methods of this instance, so the back-reference set on each item names
			// this instance.
			this._Velralor_AttributionSegmentISBN = new EntitySet<Velralor_AttributionSegmentISBN>(new Action<Velralor_AttributionSegmentISBN>(this.attach_Velralor_AttributionSegmentISBN), new Action<Velralor_AttributionSegmentISBN>(this.detach_Velralor_AttributionSegmentISBN));
			// Same item type as the previous set but with different callbacks. Adding an
			// attribution here sets its Destinataire reference, while adding it to the previous
			// set sets its Societe_ActeurJuridique reference.
			this._AttributionSegmentISBN_ActeurJuridique_Destinataire = new EntitySet<Velralor_AttributionSegmentISBN>(new Action<Velralor_AttributionSegmentISBN>(this.attach_AttributionSegmentISBN_ActeurJuridique_Destinataire), new Action<Velralor_AttributionSegmentISBN>(this.detach_AttributionSegmentISBN_ActeurJuridique_Destinataire));
			this._Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
			// Same pairing for records: the owner callbacks are used here and the content-origin
			// callbacks on the set above.
			this._Fiche_ActeurJuridique_Proprietaire = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Fiche_ActeurJuridique_Proprietaire), new Action<Enregistrement_Fiche>(this.detach_Fiche_ActeurJuridique_Proprietaire));
			this._Serie_Serie = new EntitySet<Serie_Serie>(new Action<Serie_Serie>(this.attach_Serie_Serie), new Action<Serie_Serie>(this.detach_Serie_Serie));
			this._Societe_ActiviteEdition = default(EntityRef<Societe_ActiviteEdition>);
			this._Societe_ActivitePrincipale = default(EntityRef<Societe_ActivitePrincipale>);
			this._MoyenDeLiaison_Adressable = default(EntityRef<MoyenDeLiaison_Adressable>);
			this._Societe_CategorieJuridique = default(EntityRef<Societe_CategorieJuridique>);
			this._Commercialisation_Commercialisable = default(EntityRef<Commercialisation_Commercialisable>);
			this._Contact_Contactable = default(EntityRef<Contact_Contactable>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Societe_FormeJuridique = default(EntityRef<Societe_FormeJuridique>);
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Societe_TypeAnnonceurLH = default(EntityRef<Societe_TypeAnnonceurLH>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Societe_AppellationActeurJuridique = new EntitySet<Societe_AppellationActeurJuridique>(new Action<Societe_AppellationActeurJuridique>(this.attach_Societe_AppellationActeurJuridique), new Action<Societe_AppellationActeurJuridique>(this.detach_Societe_AppellationActeurJuridique));
			this._Societe_ContratAuteur = new EntitySet<Societe_ContratAuteur>(new Action<Societe_ContratAuteur>(this.attach_Societe_ContratAuteur), new Action<Societe_ContratAuteur>(this.detach_Societe_ContratAuteur));
			this._Societe_DepartementCommercial = default(EntityRef<Societe_DepartementCommercial>);
			this._Societe_DepartementEditorial = new EntitySet<Societe_DepartementEditorial>(new Action<Societe_DepartementEditorial>(this.attach_Societe_DepartementEditorial), new Action<Societe_DepartementEditorial>(this.detach_Societe_DepartementEditorial));
			this._Societe_GestionActeurJuridique = new EntitySet<Societe_GestionActeurJuridique>(new Action<Societe_GestionActeurJuridique>(this.attach_Societe_GestionActeurJuridique), new Action<Societe_GestionActeurJuridique>(this.detach_Societe_GestionActeurJuridique));
			this._Societe_GestionLockActeurJuridique = new EntitySet<Societe_GestionLockActeurJuridique>(new Action<Societe_GestionLockActeurJuridique>(this.attach_Societe_GestionLockActeurJuridique), new Action<Societe_GestionLockActeurJuridique>(this.detach_Societe_GestionLockActeurJuridique));
			this._Societe_HistoriqueActeurJuridique = new EntitySet<Societe_HistoriqueActeurJuridique>(new Action<Societe_HistoriqueActeurJuridique>(this.attach_Societe_HistoriqueActeurJuridique), new Action<Societe_HistoriqueActeurJuridique>(this.detach_Societe_HistoriqueActeurJuridique));
			this._Societe_IdentifiantNationalActeurJuridique = new EntitySet<Societe_IdentifiantNationalActeurJuridique>(new Action<Societe_IdentifiantNationalActeurJuridique>(this.attach_Societe_IdentifiantNationalActeurJuridique), new Action<Societe_IdentifiantNationalActeurJuridique>(this.detach_Societe_IdentifiantNationalActeurJuridique));
			this._Societe_LienRelationnel = new EntitySet<Societe_LienRelationnel>(new Action<Societe_LienRelationnel>(this.attach_Societe_LienRelationnel), new Action<Societe_LienRelationnel>(this.detach_Societe_LienRelationnel));
			// Parent-role set. Its callbacks touch only
			// IdActeurJuridiqueParentSociete_ActeurJuridique, so a link added here keeps whatever
			// child reference it already had.
			this._LienRelationnel_ActeurJuridique_Parent = new EntitySet<Societe_LienRelationnel>(new Action<Societe_LienRelationnel>(this.attach_LienRelationnel_ActeurJuridique_Parent), new Action<Societe_LienRelationnel>(this.detach_LienRelationnel_ActeurJuridique_Parent));
			this._Societe_Marque = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Societe_Marque), new Action<Societe_Marque>(this.detach_Societe_Marque));
			this._Societe_RachatMarque = new EntitySet<Societe_RachatMarque>(new Action<Societe_RachatMarque>(this.attach_Societe_RachatMarque), new Action<Societe_RachatMarque>(this.detach_Societe_RachatMarque));
			// Source-role set for buyouts, wired to the Src callbacks, while _Societe_RachatMarque
			// above uses the destination ones.
			this._RachatMarque_ActeurJuridique_Src = new EntitySet<Societe_RachatMarque>(new Action<Societe_RachatMarque>(this.attach_RachatMarque_ActeurJuridique_Src), new Action<Societe_RachatMarque>(this.detach_RachatMarque_ActeurJuridique_Src));
			this._Societe_SegmentationProduit = new EntitySet<Societe_SegmentationProduit>(new Action<Societe_SegmentationProduit>(this.attach_Societe_SegmentationProduit), new Action<Societe_SegmentationProduit>(this.detach_Societe_SegmentationProduit));
		}
		
		/// <summary>
		/// Identity key generated by the database and read back after insert only
		/// (AutoSync.OnInsert). Until SubmitChanges runs, a new instance holds 0 here.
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
				// Assigning an equal value raises no events and calls no partial hooks. It is
				// therefore not tracked as a change.
				if ((this._Id != value))
				{
					// The partial hook runs before the changing event and before the write, so it
					// sees the old value still in the field.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					// OnIdChanged runs last, after PropertyChanged listeners have seen the new
					// value, so it reads the final state.
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL maps to a byte, so the key stays within 0 to 255 and cannot be null.
		/// ThisKey of the Societe_CategorieJuridique association names this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorieJuridique", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdCategorieJuridique
		{
			get
			{
				return this._IdCategorieJuridique;
			}
			set
			{
				// Example: while the reference has never been touched, setting 3 and then 5 writes
				// both values. After Societe_CategorieJuridique has been set once, even to null,
				// setting 5 throws.
				if ((this._IdCategorieJuridique != value))
				{
					// Setting the key while the matching Societe_CategorieJuridique reference is
					// loaded or assigned throws, so the key and the reference cannot drift apart.
					// Once the reference is in play, change it through the
					// Societe_CategorieJuridique property, which rewrites this key itself.
					if (this._Societe_CategorieJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCategorieJuridiqueChanging(value);
					this.SendPropertyChanging();
					this._IdCategorieJuridique = value;
					this.SendPropertyChanged("IdCategorieJuridique");
					this.OnIdCategorieJuridiqueChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional legal form. Null here is valid, unlike the category, activity and nationality
		/// keys.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFormeJuridique", DbType="SmallInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<short> IdFormeJuridique
		{
			get
			{
				return this._IdFormeJuridique;
			}
			set
			{
				// The comparison of nullable shorts is lifted. Null against null counts as equal
				// and skips the write, while null against 4 counts as a change.
				if ((this._IdFormeJuridique != value))
				{
					// Same guard as the category key. Once Societe_FormeJuridique has been loaded
					// or set, even to null, this key changes only through that reference.
					if (this._Societe_FormeJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdFormeJuridiqueChanging(value);
					this.SendPropertyChanging();
					this._IdFormeJuridique = value;
					this.SendPropertyChanged("IdFormeJuridique");
					this.OnIdFormeJuridiqueChanged();
				}
			}
		}
		
		/// <summary>
		/// The date is stored as text of at most 10 characters, not as a DateTime. Any ordering or
		/// comparison on it is a string comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="VarChar(10) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				// String inequality compares contents, so assigning an equal but distinct string
				// raises nothing. Null and the empty string count as different.
				if ((this._DateDebut != value))
				{
					this.OnDateDebutChanging(value);
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
					this.OnDateDebutChanged();
				}
			}
		}
		
		/// <summary>
		/// Same storage as DateDebut. NOT NULL with CanBeNull=false, so the column does not take
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="VarChar(10) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DateFin
		{
			get
			{
				return this._DateFin;
			}
			set
			{
				// Replacing null with an empty string passes this test and is tracked as a change,
				// because the two are not equal.
				if ((this._DateFin != value))
				{
					this.OnDateFinChanging(value);
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
					this.OnDateFinChanged();
				}
			}
		}
		
		/// <summary>
		/// Nationality key. This scalar, and not Global_Localite, is the column written to the
		/// database. It follows the same reference-already-set rule as the other keys.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLocaliteNationalite", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdLocaliteNationalite
		{
			get
			{
				return this._IdLocaliteNationalite;
			}
			set
			{
				// Example: a loaded entity with key 33 whose Global_Localite reference has not yet
				// been loaded accepts 34 here. Once Global_Localite has been loaded, the same
				// write throws.
				if ((this._IdLocaliteNationalite != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLocaliteNationaliteChanging(value);
					this.SendPropertyChanging();
					this._IdLocaliteNationalite = value;
					this.SendPropertyChanged("IdLocaliteNationalite");
					this.OnIdLocaliteNationaliteChanged();
				}
			}
		}
		
		/// <summary>
		/// Int without NOT NULL, so the key may be null; null means there is no address link.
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
					// Guard bound to the address reference: after MoyenDeLiaison_Adressable has
					// been loaded or set, change the address through it instead.
					if (this._MoyenDeLiaison_Adressable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAdressableChanging(value);
					this.SendPropertyChanging();
					this._IdAdressable = value;
					this.SendPropertyChanged("IdAdressable");
					this.OnIdAdressableChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable like IdAdressable. It is set to null when the
		/// Commercialisation_Commercialisable reference is cleared.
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
					this.OnIdCommercialisableChanging(value);
					this.SendPropertyChanging();
					this._IdCommercialisable = value;
					this.SendPropertyChanged("IdCommercialisable");
					this.OnIdCommercialisableChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable contact key. It is set to null when the Contact_Contactable reference is
		/// cleared.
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
					this.OnIdContactableChanging(value);
					this.SendPropertyChanging();
					this._IdContactable = value;
					this.SendPropertyChanged("IdContactable");
					this.OnIdContactableChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt NOT NULL maps to a short, so the key cannot be null and a cleared reference
		/// leaves 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActivitePrincipale", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdActivitePrincipale
		{
			get
			{
				return this._IdActivitePrincipale;
			}
			set
			{
				if ((this._IdActivitePrincipale != value))
				{
					// The check reads the Societe_ActivitePrincipale reference, which the
					// association binds to this key through ThisKey.
					if (this._Societe_ActivitePrincipale.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdActivitePrincipaleChanging(value);
					this.SendPropertyChanging();
					this._IdActivitePrincipale = value;
					this.SendPropertyChanged("IdActivitePrincipale");
					this.OnIdActivitePrincipaleChanged();
				}
			}
		}
		
		/// <summary>
		/// Same type and rules as IdActivitePrincipale, bound to the Societe_ActiviteEdition
		/// reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActiviteEdition", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdActiviteEdition
		{
			get
			{
				return this._IdActiviteEdition;
			}
			set
			{
				if ((this._IdActiviteEdition != value))
				{
					// Once the edition reference is loaded or assigned, direct writes here throw
					// even when the new value would match that reference's Id.
					if (this._Societe_ActiviteEdition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdActiviteEditionChanging(value);
					this.SendPropertyChanging();
					this._IdActiviteEdition = value;
					this.SendPropertyChanged("IdActiviteEdition");
					this.OnIdActiviteEditionChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL, up to 1024 characters. The column does not take null, so store an empty string
		/// instead.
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
				// Null passes this test like any other value. The NOT NULL rule belongs to the
				// column, and nothing here enforces it.
				if ((this._Commentaire != value))
				{
					this.OnCommentaireChanging(value);
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
					this.OnCommentaireChanged();
				}
			}
		}
		
		/// <summary>
		/// Same limits as Commentaire. The setter checks neither null nor the 1024-character
		/// length.
		/// </summary>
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
					this.OnCommentaireEditorialChanging(value);
					this.SendPropertyChanging();
					this._CommentaireEditorial = value;
					this.SendPropertyChanged("CommentaireEditorial");
					this.OnCommentaireEditorialChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar rather than NVarChar, so the column stores non-Unicode text. The setter accepts
		/// any string.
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
					this.OnNoBtlfChanging(value);
					this.SendPropertyChanging();
					this._NoBtlf = value;
					this.SendPropertyChanged("NoBtlf");
					this.OnNoBtlfChanged();
				}
			}
		}
		
		/// <summary>
		/// Its key is tied to Societe_TypeAnnonceurLH. Like the other foreign keys, it cannot be
		/// written directly once that reference is loaded or assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeAnnonceurLHCalculated", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdTypeAnnonceurLHCalculated
		{
			get
			{
				return this._IdTypeAnnonceurLHCalculated;
			}
			set
			{
				if ((this._IdTypeAnnonceurLHCalculated != value))
				{
					// Guarded like every other key in this class that has a matching reference.
					if (this._Societe_TypeAnnonceurLH.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeAnnonceurLHCalculatedChanging(value);
					this.SendPropertyChanging();
					this._IdTypeAnnonceurLHCalculated = value;
					this.SendPropertyChanged("IdTypeAnnonceurLHCalculated");
					this.OnIdTypeAnnonceurLHCalculatedChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to bool. A new instance holds false, and that is the value stored on
		/// insert if the flag is never set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Predictible", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Predictible
		{
			get
			{
				return this._Predictible;
			}
			set
			{
				// For a bool, only a true/false flip passes this test. Setting false on a new
				// instance raises nothing and is not tracked.
				if ((this._Predictible != value))
				{
					this.OnPredictibleChanging(value);
					this.SendPropertyChanging();
					this._Predictible = value;
					this.SendPropertyChanged("Predictible");
					this.OnPredictibleChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as a plain bit, like Predictible. This class has no code that derives it.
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
					this.OnRecenseWelnoliaCalculatedChanging(value);
					this.SendPropertyChanging();
					this._RecenseWelnoliaCalculated = value;
					this.SendPropertyChanged("RecenseWelnoliaCalculated");
					this.OnRecenseWelnoliaCalculatedChanged();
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
					this.OnPerimetreWelnoliaChanging(value);
					this.SendPropertyChanging();
					this._PerimetreWelnolia = value;
					this.SendPropertyChanged("PerimetreWelnolia");
					this.OnPerimetreWelnoliaChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(5) and nullable. The setter checks neither length nor content.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeAPE", DbType="NVarChar(5)", UpdateCheck=UpdateCheck.Never)]
		public string CodeAPE
		{
			get
			{
				return this._CodeAPE;
			}
			set
			{
				if ((this._CodeAPE != value))
				{
					this.OnCodeAPEChanging(value);
					this.SendPropertyChanging();
					this._CodeAPE = value;
					this.SendPropertyChanged("CodeAPE");
					this.OnCodeAPEChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL with a non-nullable field, so an unset creation time is
		/// DateTime.MinValue rather than null.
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
				// DateTime equality compares ticks only. Assigning the same instant with a
				// different Kind raises no event and is not tracked.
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
		
		/// <summary>
		/// Bound to the Systeme_Utilisateur reference (the creation link). Clearing that reference
		/// writes 0 here.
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
					// Bound to the creation-user reference. Setting or loading Systeme_Utilisateur
					// locks this key.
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
		
		/// <summary>
		/// Nullable DateTime. Null when no update time has been set.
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
				// Lifted comparison: going from null to a date counts as a change, while null to
				// null does not.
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
					// This guard checks the update-user reference, not _Systeme_Utilisateur, so
					// setting the creation user does not lock this key.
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
		/// TinyInt key of Global_Etat, in the range 0 to 255.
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
					this.OnIdEtatChanging(value);
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
					this.OnIdEtatChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt key of Global_Statut, guarded by that reference in the same way.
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
					this.OnIdStatutChanging(value);
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
					this.OnIdStatutChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt key of Global_Source, guarded by that reference in the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSource", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdSource
		{
			get
			{
				return this._IdSource;
			}
			set
			{
				if ((this._IdSource != value))
				{
					if (this._Global_Source.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSourceChanging(value);
					this.SendPropertyChanging();
					this._IdSource = value;
					this.SendPropertyChanged("IdSource");
					this.OnIdSourceChanged();
				}
			}
		}
		
		/// <summary>
		/// Row version used by LINQ to SQL for optimistic concurrency. Every other column has
		/// UpdateCheck.Never, so this value alone decides whether an update or delete hits a change
		/// conflict. It is re-read after every insert and update (AutoSync.Always), so never set it
		/// by hand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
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
		/// Nullable Int with no association and no guard, so any value, null included, is written
		/// straight through.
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
					this.OnIngres_so_irefsocieChanging(value);
					this.SendPropertyChanging();
					this._Ingres_so_irefsocie = value;
					this.SendPropertyChanged("Ingres_so_irefsocie");
					this.OnIngres_so_irefsocieChanged();
				}
			}
		}
		
		/// <summary>
		/// Three-character text. Nothing here trims or checks it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_cnational", DbType="NVarChar(3)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_so_cnational
		{
			get
			{
				return this._Ingres_so_cnational;
			}
			set
			{
				if ((this._Ingres_so_cnational != value))
				{
					this.OnIngres_so_cnationalChanging(value);
					this.SendPropertyChanging();
					this._Ingres_so_cnational = value;
					this.SendPropertyChanged("Ingres_so_cnational");
					this.OnIngres_so_cnationalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_ctypactiv", DbType="NVarChar(3)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_so_ctypactiv
		{
			get
			{
				return this._Ingres_so_ctypactiv;
			}
			set
			{
				if ((this._Ingres_so_ctypactiv != value))
				{
					this.OnIngres_so_ctypactivChanging(value);
					this.SendPropertyChanging();
					this._Ingres_so_ctypactiv = value;
					this.SendPropertyChanged("Ingres_so_ctypactiv");
					this.OnIngres_so_ctypactivChanged();
				}
			}
		}
		
		/// <summary>
		/// One-character text column, nullable and unchecked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_cstatsoci", DbType="NVarChar(1)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_so_cstatsoci
		{
			get
			{
				return this._Ingres_so_cstatsoci;
			}
			set
			{
				if ((this._Ingres_so_cstatsoci != value))
				{
					this.OnIngres_so_cstatsociChanging(value);
					this.SendPropertyChanging();
					this._Ingres_so_cstatsoci = value;
					this.SendPropertyChanged("Ingres_so_cstatsoci");
					this.OnIngres_so_cstatsociChanged();
				}
			}
		}
		
		/// <summary>
		/// Same type and length as NoBtlf. Writing one never touches the other.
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
					this.OnNoBtlf_NewChanging(value);
					this.SendPropertyChanging();
					this._NoBtlf_New = value;
					this.SendPropertyChanged("NoBtlf_New");
					this.OnNoBtlf_NewChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteRule "NO ACTION": rows that still point at this entity are not cascaded when it is
		/// deleted. The delete fails while any such row remains.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AttributionSegmentISBN_ActeurJuridique_Demandeur", Storage="_Velralor_AttributionSegmentISBN", ThisKey="Id", OtherKey="IdActeurJuridiqueDemandeur", DeleteRule="NO ACTION")]
		public EntitySet<Velralor_AttributionSegmentISBN> Velralor_AttributionSegmentISBN
		{
			// Returns the live set. Enumerating it may load the related rows on first use when
			// this entity is attached to a DataContext with deferred loading.
			get
			{
				return this._Velralor_AttributionSegmentISBN;
			}
			set
			{
				// Assign replaces the whole contents of the set. Each removed item and each added
				// item goes through the detach and attach callbacks, so their foreign keys are
				// rewritten.
				this._Velralor_AttributionSegmentISBN.Assign(value);
			}
		}
		
		/// <summary>
		/// Second association to the same table as Velralor_AttributionSegmentISBN, keyed on
		/// IdActeurJuridiqueDestinataire instead of the requesting party.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AttributionSegmentISBN_ActeurJuridique_Destinataire", Storage="_AttributionSegmentISBN_ActeurJuridique_Destinataire", ThisKey="Id", OtherKey="IdActeurJuridiqueDestinataire", DeleteRule="NO ACTION")]
		public EntitySet<Velralor_AttributionSegmentISBN> AttributionSegmentISBN_ActeurJuridique_Destinataire
		{
			get
			{
				return this._AttributionSegmentISBN_ActeurJuridique_Destinataire;
			}
			set
			{
				// Assign on this set runs the Destinataire callbacks, so the items passed in are
				// re-pointed through their Destinataire reference.
				this._AttributionSegmentISBN_ActeurJuridique_Destinataire.Assign(value);
			}
		}
		
		/// <summary>
		/// Records whose content originates from this entity. Owned records are in
		/// Fiche_ActeurJuridique_Proprietaire.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_ActeurJuridique_OrigineContenu", Storage="_Enregistrement_Fiche", ThisKey="Id", OtherKey="IdActeurJuridiqueOrigineContenu", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche;
			}
			set
			{
				// The content-origin callbacks run for each item removed or added here.
				this._Enregistrement_Fiche.Assign(value);
			}
		}
		
		/// <summary>
		/// Owner link to the same record type, keyed on IdActeurJuridiqueProprietaire.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_ActeurJuridique_Proprietaire", Storage="_Fiche_ActeurJuridique_Proprietaire", ThisKey="Id", OtherKey="IdActeurJuridiqueProprietaire", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> Fiche_ActeurJuridique_Proprietaire
		{
			get
			{
				return this._Fiche_ActeurJuridique_Proprietaire;
			}
			set
			{
				this._Fiche_ActeurJuridique_Proprietaire.Assign(value);
			}
		}
		
		/// <summary>
		/// Series rows keyed on their own IdActeurJuridiqueProprietaire column. This association is
		/// separate from the record owner link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_ActeurJuridique", Storage="_Serie_Serie", ThisKey="Id", OtherKey="IdActeurJuridiqueProprietaire", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Serie> Serie_Serie
		{
			get
			{
				return this._Serie_Serie;
			}
			set
			{
				this._Serie_Serie.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey=true means this row holds the key, IdActiviteEdition, and the target's Id
		/// is the other end.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_ActiviteEdition", Storage="_Societe_ActiviteEdition", ThisKey="IdActiviteEdition", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActiviteEdition Societe_ActiviteEdition
		{
			get
			{
				// Reading Entity may load the target on first access. That also makes
				// HasLoadedOrAssignedValue true, which from then on blocks direct writes to
				// IdActiviteEdition.
				return this._Societe_ActiviteEdition.Entity;
			}
			set
			{
				// The old target is read first so that it can be detached once the swap starts.
				Societe_ActiviteEdition previousValue = this._Societe_ActiviteEdition.Entity;
				if (((previousValue != value) 
							|| (this._Societe_ActiviteEdition.HasLoadedOrAssignedValue == false)))
				{
					// A single Changing event covers the whole swap and is raised before the
					// reference, the key or either collection moves.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_ActiviteEdition.Entity = null;
						// Runs on the old target's inverse EntitySet. This entity's reference is
						// already null, so a call back into this setter with null finds previous
						// equal to value and does nothing.
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					// The new target is stored before Add, so a call back into this setter with
					// the same target finds previousValue equal to value and skips.
					this._Societe_ActiviteEdition.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// Copied to the field, not the property, so neither the foreign-key guard
						// nor OnIdActiviteEditionChanging or OnIdActiviteEditionChanged runs, and
						// no PropertyChanged is raised for IdActiviteEdition.
						this._IdActiviteEdition = value.Id;
					}
					else
					{
						// The column is SmallInt NOT NULL, so clearing this link leaves 0 as the
						// key, not null.
						this._IdActiviteEdition = default(short);
					}
					// Only the navigation name is announced. A listener watching IdActiviteEdition
					// sees no event for this key change.
					this.SendPropertyChanged("Societe_ActiviteEdition");
				}
			}
		}
		
		/// <summary>
		/// The key is IdActivitePrincipale, SmallInt NOT NULL, held on this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_ActivitePrincipale", Storage="_Societe_ActivitePrincipale", ThisKey="IdActivitePrincipale", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActivitePrincipale Societe_ActivitePrincipale
		{
			get
			{
				return this._Societe_ActivitePrincipale.Entity;
			}
			set
			{
				Societe_ActivitePrincipale previousValue = this._Societe_ActivitePrincipale.Entity;
				// Example: on a new entity, setting null still runs the body because
				// HasLoadedOrAssignedValue is false. The key becomes 0, and later direct writes to
				// IdActivitePrincipale throw.
				if (((previousValue != value) 
							|| (this._Societe_ActivitePrincipale.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_ActivitePrincipale.Entity = null;
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Societe_ActivitePrincipale.Entity = value;
					if ((value != null))
					{
						// The new target's inverse collection is updated before the key is copied.
						// The key then takes the target's Id, which is 0 if that target has not
						// been saved yet.
						value.Societe_ActeurJuridique.Add(this);
						this._IdActivitePrincipale = value.Id;
					}
					else
					{
						// As with the edition link, clearing leaves 0 in a SmallInt NOT NULL key.
						this._IdActivitePrincipale = default(short);
					}
					this.SendPropertyChanged("Societe_ActivitePrincipale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Adressable", Storage="_MoyenDeLiaison_Adressable", ThisKey="IdAdressable", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._MoyenDeLiaison_Adressable.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// The target's Id converts implicitly to int?, so a target with Id 12
						// stores 12. Only the null branch below stores null.
						this._IdAdressable = value.Id;
					}
					else
					{
						// The key is nullable, so clearing the address link stores null.
						this._IdAdressable = default(Nullable<int>);
					}
					this.SendPropertyChanged("MoyenDeLiaison_Adressable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_CategorieJuridique", Storage="_Societe_CategorieJuridique", ThisKey="IdCategorieJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_CategorieJuridique Societe_CategorieJuridique
		{
			get
			{
				return this._Societe_CategorieJuridique.Entity;
			}
			// Navigation setter for a many-to-one link. It keeps three things in step: this
			// reference, the scalar key IdCategorieJuridique, and the inverse collection on the
			// old and new target.
			set
			{
				Societe_CategorieJuridique previousValue = this._Societe_CategorieJuridique.Entity;
				// The second test forces the first assignment through even when the value equals
				// the current one (for example null on a new entity). This marks the reference as
				// assigned, so later writes to the scalar key are refused.
				if (((previousValue != value) 
							|| (this._Societe_CategorieJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove is called on the old target. The
						// removal calls back into this setter through the EntitySet detach action,
						// and the cleared reference stops that call from looping.
						this._Societe_CategorieJuridique.Entity = null;
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Societe_CategorieJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// Example: assigning a category whose Id is 4 writes 4 to the key field
						// without calling OnIdCategorieJuridiqueChanging, so those hooks see only
						// direct writes to the key.
						this._IdCategorieJuridique = value.Id;
					}
					else
					{
						// Clearing the link writes 0, not a missing value, because the column is
						// TinyInt NOT NULL. A later save then sends 0 as the category key.
						this._IdCategorieJuridique = default(byte);
					}
					this.SendPropertyChanged("Societe_CategorieJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Commercialisable", Storage="_Commercialisation_Commercialisable", ThisKey="IdCommercialisable", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Commercialisation_Commercialisable.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// A target with Id 7 stores 7. The nullable key returns to null only
						// through the else branch.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Contactable", Storage="_Contact_Contactable", ThisKey="IdContactable", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Contact_Contactable.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// Copies the contact's Id. As in the other reference setters,
						// PropertyChanged is raised only for Contact_Contactable.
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
		/// The byte key IdEtat is on this row; Global_Etat supplies the Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// The target Id is assigned to a byte field with no cast, so
						// Global_Etat.Id is itself a byte.
						this._IdEtat = value.Id;
					}
					else
					{
						// Clearing stores 0, because the byte key cannot be null.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_FormeJuridique", Storage="_Societe_FormeJuridique", ThisKey="IdFormeJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_FormeJuridique Societe_FormeJuridique
		{
			get
			{
				return this._Societe_FormeJuridique.Entity;
			}
			set
			{
				Societe_FormeJuridique previousValue = this._Societe_FormeJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Societe_FormeJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_FormeJuridique.Entity = null;
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Societe_FormeJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// The target's Id goes into a nullable short field. The else branch is the
						// only path in this setter that stores null.
						this._IdFormeJuridique = value.Id;
					}
					else
					{
						// The legal form is optional: clearing the link stores null.
						this._IdFormeJuridique = default(Nullable<short>);
					}
					this.SendPropertyChanged("Societe_FormeJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Localite", Storage="_Global_Localite", ThisKey="IdLocaliteNationalite", OtherKey="Id", IsForeignKey=true)]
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
					// One Changing event covers the nationality swap, before the reference or the
					// key moves.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Localite.Entity = null;
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// The nationality key is copied as an int from the target's Id.
						this._IdLocaliteNationalite = value.Id;
					}
					else
					{
						// Nationality is required (Int NOT NULL): clearing the link stores 0.
						this._IdLocaliteNationalite = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
		public Global_Source Global_Source
		{
			get
			{
				return this._Global_Source.Entity;
			}
			set
			{
				Global_Source previousValue = this._Global_Source.Entity;
				if (((previousValue != value) 
							|| (this._Global_Source.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Source.Entity = null;
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// The byte key is copied from the source target, with no hook and no guard
						// in between.
						this._IdSource = value.Id;
					}
					else
					{
						this._IdSource = default(byte);
					}
					this.SendPropertyChanged("Global_Source");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						this._IdStatut = value.Id;
					}
					else
					{
						// Clearing the status link leaves 0, because the byte key cannot be null.
						this._IdStatut = default(byte);
					}
					this.SendPropertyChanged("Global_Statut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_TypeAnnonceurLH", Storage="_Societe_TypeAnnonceurLH", ThisKey="IdTypeAnnonceurLHCalculated", OtherKey="Id", IsForeignKey=true)]
		public Societe_TypeAnnonceurLH Societe_TypeAnnonceurLH
		{
			get
			{
				return this._Societe_TypeAnnonceurLH.Entity;
			}
			set
			{
				Societe_TypeAnnonceurLH previousValue = this._Societe_TypeAnnonceurLH.Entity;
				if (((previousValue != value) 
							|| (this._Societe_TypeAnnonceurLH.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_TypeAnnonceurLH.Entity = null;
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Societe_TypeAnnonceurLH.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// The key field is a byte and is assigned with no cast, so
						// Societe_TypeAnnonceurLH.Id is a byte as well.
						this._IdTypeAnnonceurLHCalculated = value.Id;
					}
					else
					{
						this._IdTypeAnnonceurLHCalculated = default(byte);
					}
					this.SendPropertyChanged("Societe_TypeAnnonceurLH");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_ActeurJuridique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_ActeurJuridique.Add(this);
						// Creation-user link: this entity is added to the user's
						// Societe_ActeurJuridique collection, and the user's Id becomes
						// IdUtilisateurCreation.
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						// Cleared before Remove, so a call back into this setter with null finds
						// nothing to change.
						this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = null;
						// The update-user link uses a different inverse collection from the
						// creation-user link (ActeurJuridique_Utilisateur_MiseAJour rather than
						// Societe_ActeurJuridique). Keep the two apart, or one user's collections
						// will mix creators with updaters.
						previousValue.ActeurJuridique_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.ActeurJuridique_Utilisateur_MiseAJour.Add(this);
						// This branch is the only path in this setter that gives the update-user
						// key a non-null value.
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// This key is nullable, so clearing the link stores null, unlike
						// IdUtilisateurCreation, which falls back to 0.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Appellation rows keyed on their IdActeurJuridique column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AppellationActeurJuridique_ActeurJuridique", Storage="_Societe_AppellationActeurJuridique", ThisKey="Id", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_AppellationActeurJuridique> Societe_AppellationActeurJuridique
		{
			get
			{
				return this._Societe_AppellationActeurJuridique;
			}
			set
			{
				this._Societe_AppellationActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ContratAuteur_ActeurJuridique", Storage="_Societe_ContratAuteur", ThisKey="Id", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ContratAuteur> Societe_ContratAuteur
		{
			get
			{
				return this._Societe_ContratAuteur;
			}
			set
			{
				this._Societe_ContratAuteur.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-one link whose key is held on the Societe_DepartementCommercial side
		/// (IsForeignKey=false). That is why this setter copies no scalar key into this entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_ActeurJuridique", Storage="_Societe_DepartementCommercial", ThisKey="Id", OtherKey="IdActeurJuridique", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Societe_DepartementCommercial Societe_DepartementCommercial
		{
			get
			{
				// Reading may load the department row on first access, like the other references.
				return this._Societe_DepartementCommercial.Entity;
			}
			set
			{
				// The same previous-versus-new test as the many-to-one setters, so the first
				// assignment on a new entity always runs.
				Societe_DepartementCommercial previousValue = this._Societe_DepartementCommercial.Entity;
				if (((previousValue != value) 
							|| (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_DepartementCommercial.Entity = null;
						// The old department's back-reference is set to null rather than removed
						// from a collection, because the link is unique. The local reference is
						// cleared first, which keeps the inverse setter from re-entering this one.
						previousValue.Societe_ActeurJuridique = null;
					}
					// Stored before the department is told, so a call back here with the same
					// department finds nothing to change.
					this._Societe_DepartementCommercial.Entity = value;
					if ((value != null))
					{
						// Assigning this entity on the department side sets that row's
						// IdActeurJuridique to the key of this entity.
						value.Societe_ActeurJuridique = this;
					}
					// No scalar key changes on this row, so this event is the only notification
					// this entity raises for the link.
					this.SendPropertyChanged("Societe_DepartementCommercial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementEditorial_ActeurJuridique", Storage="_Societe_DepartementEditorial", ThisKey="Id", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_DepartementEditorial> Societe_DepartementEditorial
		{
			get
			{
				return this._Societe_DepartementEditorial;
			}
			set
			{
				this._Societe_DepartementEditorial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionActeurJuridique_ActeurJuridique", Storage="_Societe_GestionActeurJuridique", ThisKey="Id", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionActeurJuridique> Societe_GestionActeurJuridique
		{
			get
			{
				return this._Societe_GestionActeurJuridique;
			}
			set
			{
				this._Societe_GestionActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockActeurJuridique_ActeurJuridique", Storage="_Societe_GestionLockActeurJuridique", ThisKey="Id", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionLockActeurJuridique> Societe_GestionLockActeurJuridique
		{
			get
			{
				return this._Societe_GestionLockActeurJuridique;
			}
			set
			{
				this._Societe_GestionLockActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueActeurJuridique_ActeurJuridique", Storage="_Societe_HistoriqueActeurJuridique", ThisKey="Id", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_HistoriqueActeurJuridique> Societe_HistoriqueActeurJuridique
		{
			get
			{
				return this._Societe_HistoriqueActeurJuridique;
			}
			set
			{
				this._Societe_HistoriqueActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IdentifiantNationalActeurJuridique_ActeurJuridique", Storage="_Societe_IdentifiantNationalActeurJuridique", ThisKey="Id", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_IdentifiantNationalActeurJuridique> Societe_IdentifiantNationalActeurJuridique
		{
			get
			{
				return this._Societe_IdentifiantNationalActeurJuridique;
			}
			set
			{
				this._Societe_IdentifiantNationalActeurJuridique.Assign(value);
			}
		}
		
		/// <summary>
		/// Links in which this entity is the child. Links in which it is the parent are in
		/// LienRelationnel_ActeurJuridique_Parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienRelationnel_ActeurJuridique_Enfant", Storage="_Societe_LienRelationnel", ThisKey="Id", OtherKey="IdActeurJuridiqueEnfant", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LienRelationnel> Societe_LienRelationnel
		{
			get
			{
				return this._Societe_LienRelationnel;
			}
			set
			{
				this._Societe_LienRelationnel.Assign(value);
			}
		}
		
		/// <summary>
		/// Parent role, keyed on IdActeurJuridiqueParent of the same link table as
		/// Societe_LienRelationnel.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienRelationnel_ActeurJuridique_Parent", Storage="_LienRelationnel_ActeurJuridique_Parent", ThisKey="Id", OtherKey="IdActeurJuridiqueParent", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LienRelationnel> LienRelationnel_ActeurJuridique_Parent
		{
			get
			{
				return this._LienRelationnel_ActeurJuridique_Parent;
			}
			set
			{
				this._LienRelationnel_ActeurJuridique_Parent.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_ActeurJuridiqueProprietaire", Storage="_Societe_Marque", ThisKey="Id", OtherKey="IdActeurJuridiqueProprietaire", DeleteRule="NO ACTION")]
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
		
		/// <summary>
		/// Buyouts in which this entity is the destination. Buyouts in which it is the source are
		/// in RachatMarque_ActeurJuridique_Src.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RachatMarque_ActeurJuridique_Dst", Storage="_Societe_RachatMarque", ThisKey="Id", OtherKey="IdActeurJuridiqueDst", DeleteRule="NO ACTION")]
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
		
		/// <summary>
		/// Source role on the buyout table, keyed on IdActeurJuridiqueSrc.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RachatMarque_ActeurJuridique_Src", Storage="_RachatMarque_ActeurJuridique_Src", ThisKey="Id", OtherKey="IdActeurJuridiqueSrc", DeleteRule="NO ACTION")]
		public EntitySet<Societe_RachatMarque> RachatMarque_ActeurJuridique_Src
		{
			get
			{
				return this._RachatMarque_ActeurJuridique_Src;
			}
			set
			{
				this._RachatMarque_ActeurJuridique_Src.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SegmentationProduit_ActeurJuridique", Storage="_Societe_SegmentationProduit", ThisKey="Id", OtherKey="IdActeurJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_SegmentationProduit> Societe_SegmentationProduit
		{
			get
			{
				return this._Societe_SegmentationProduit;
			}
			set
			{
				this._Societe_SegmentationProduit.Assign(value);
			}
		}
		
		/// <summary>
		/// The DataContext subscribes to this event to start change tracking on the first
		/// modification.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each write with the member's name. The reference setters raise it with the
		/// navigation name only, never with the key name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before any field is written, so that change tracking can snapshot the original
		/// values. Raising it after the write would lose the original value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			
			// The handler is tested for null before it is raised, because an entity created
			// outside a DataContext may have no subscribers.
			if ((this.PropertyChanging != null))
			{
				// No allocation per call: each Changing event raised by this class passes the one
				// static argument.
				this.PropertyChanging(this, Societe_ActeurJuridique.emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this one allocates a new argument on each call, because it
		/// carries the actual property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the EntitySet when an item is added. Setting the item's reference also sets
		/// its foreign key, IdActeurJuridiqueDemandeur, to this Id.
		/// </summary>
		private void attach_Velralor_AttributionSegmentISBN(Velralor_AttributionSegmentISBN entity)
		{
			// Raised on this entity before the item changes, because the collection that this
			// entity owns is about to gain a member.
			this.SendPropertyChanging();
			// This callback only points the item here. Any further bookkeeping, such as its key,
			// is done by the item's own setter.
			entity.Societe_ActeurJuridique = this;
		}

		/// <summary>
		/// Called by the EntitySet when an item is removed. This clears the item's reference, and
		/// with it the item's key.
		/// </summary>
		private void detach_Velralor_AttributionSegmentISBN(Velralor_AttributionSegmentISBN entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		/// <summary>
		/// This set and Velralor_AttributionSegmentISBN hold the same entity type through different
		/// keys. This callback must set the Destinataire reference and not Societe_ActeurJuridique,
		/// or the item would be moved to the other role.
		/// </summary>
		private void attach_AttributionSegmentISBN_ActeurJuridique_Destinataire(Velralor_AttributionSegmentISBN entity)
		{
			this.SendPropertyChanging();
			entity.IdActeurJuridiqueDestinataireSociete_ActeurJuridique = this;
		}

		private void detach_AttributionSegmentISBN_ActeurJuridique_Destinataire(Velralor_AttributionSegmentISBN entity)
		{
			this.SendPropertyChanging();
			// Clears only the Destinataire role. The item's requesting-party reference is left as
			// it was.
			entity.IdActeurJuridiqueDestinataireSociete_ActeurJuridique = null;
		}

		private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			// Content-origin role, held in the record's plain Societe_ActeurJuridique reference.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		/// <summary>
		/// Fiche items appear both as content origin and as owner. This callback must target the
		/// owner reference (IdActeurJuridiqueProprietaire).
		/// </summary>
		private void attach_Fiche_ActeurJuridique_Proprietaire(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdActeurJuridiqueProprietaireSociete_ActeurJuridique = this;
		}

		private void detach_Fiche_ActeurJuridique_Proprietaire(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			// Clears the owner role only. A record that still names this entity as content origin
			// keeps that link.
			entity.IdActeurJuridiqueProprietaireSociete_ActeurJuridique = null;
		}

		private void attach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			// Series items have a single role in this class, so the plain reference is set.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		private void attach_Societe_AppellationActeurJuridique(Societe_AppellationActeurJuridique entity)
		{
			this.SendPropertyChanging();
			// Appellation items point back through their Societe_ActeurJuridique reference.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_AppellationActeurJuridique(Societe_AppellationActeurJuridique entity)
		{
			this.SendPropertyChanging();
			// Removing an appellation from the set clears its back-reference, leaving it
			// unattached to any entity.
			entity.Societe_ActeurJuridique = null;
		}

		private void attach_Societe_ContratAuteur(Societe_ContratAuteur entity)
		{
			this.SendPropertyChanging();
			// Author contracts point back through their Societe_ActeurJuridique reference.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_ContratAuteur(Societe_ContratAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		private void attach_Societe_DepartementEditorial(Societe_DepartementEditorial entity)
		{
			this.SendPropertyChanging();
			// Editorial departments point back through their Societe_ActeurJuridique reference.
			// This is a collection, unlike the unique commercial department.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_DepartementEditorial(Societe_DepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		private void attach_Societe_GestionActeurJuridique(Societe_GestionActeurJuridique entity)
		{
			this.SendPropertyChanging();
			// Management rows point back through their Societe_ActeurJuridique reference.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_GestionActeurJuridique(Societe_GestionActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		private void attach_Societe_GestionLockActeurJuridique(Societe_GestionLockActeurJuridique entity)
		{
			this.SendPropertyChanging();
			// Lock rows point back through their Societe_ActeurJuridique reference.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_GestionLockActeurJuridique(Societe_GestionLockActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		private void attach_Societe_HistoriqueActeurJuridique(Societe_HistoriqueActeurJuridique entity)
		{
			this.SendPropertyChanging();
			// History rows point back through their Societe_ActeurJuridique reference.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_HistoriqueActeurJuridique(Societe_HistoriqueActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		private void attach_Societe_IdentifiantNationalActeurJuridique(Societe_IdentifiantNationalActeurJuridique entity)
		{
			this.SendPropertyChanging();
			// National identifier rows point back through their Societe_ActeurJuridique reference.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_IdentifiantNationalActeurJuridique(Societe_IdentifiantNationalActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		/// <summary>
		/// Child role of a relational link. Its counterpart with this entity as parent is handled
		/// by attach_LienRelationnel_ActeurJuridique_Parent.
		/// </summary>
		private void attach_Societe_LienRelationnel(Societe_LienRelationnel entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_LienRelationnel(Societe_LienRelationnel entity)
		{
			this.SendPropertyChanging();
			// Clears the child role only. A link that also names this entity as parent keeps that
			// side.
			entity.Societe_ActeurJuridique = null;
		}

		/// <summary>
		/// Relational links are held twice, once with this entity as child and once as parent. This
		/// callback sets the parent reference only.
		/// </summary>
		private void attach_LienRelationnel_ActeurJuridique_Parent(Societe_LienRelationnel entity)
		{
			this.SendPropertyChanging();
			entity.IdActeurJuridiqueParentSociete_ActeurJuridique = this;
		}

		private void detach_LienRelationnel_ActeurJuridique_Parent(Societe_LienRelationnel entity)
		{
			this.SendPropertyChanging();
			// Clears the parent role only. The child reference of the link is untouched.
			entity.IdActeurJuridiqueParentSociete_ActeurJuridique = null;
		}

		private void attach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			// Brands owned by this entity point back through their Societe_ActeurJuridique
			// reference.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		/// <summary>
		/// Destination role of a buyout. Its counterpart with this entity as source is handled by
		/// attach_RachatMarque_ActeurJuridique_Src.
		/// </summary>
		private void attach_Societe_RachatMarque(Societe_RachatMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_RachatMarque(Societe_RachatMarque entity)
		{
			this.SendPropertyChanging();
			// Clears the destination role. The item's source reference is left as it was.
			entity.Societe_ActeurJuridique = null;
		}

		/// <summary>
		/// Brand buyouts are held once as destination and once as source. This callback sets the
		/// source reference only.
		/// </summary>
		private void attach_RachatMarque_ActeurJuridique_Src(Societe_RachatMarque entity)
		{
			this.SendPropertyChanging();
			entity.IdActeurJuridiqueSrcSociete_ActeurJuridique = this;
		}

		private void detach_RachatMarque_ActeurJuridique_Src(Societe_RachatMarque entity)
		{
			this.SendPropertyChanging();
			// Clears the source role only. The destination reference of the buyout is untouched.
			entity.IdActeurJuridiqueSrcSociete_ActeurJuridique = null;
		}

		private void attach_Societe_SegmentationProduit(Societe_SegmentationProduit entity)
		{
			this.SendPropertyChanging();
			// Segmentation items have a single role in this class, so the plain reference is set.
			entity.Societe_ActeurJuridique = this;
		}

		private void detach_Societe_SegmentationProduit(Societe_SegmentationProduit entity)
		{
			this.SendPropertyChanging();
			entity.Societe_ActeurJuridique = null;
		}

		/// <summary>
		/// Derives the catalogue number from Id alone. For a new, unsaved entity Id is still 0, so
		/// call this only after the insert has been submitted.
		/// </summary>
		public string NoCalipse()
		{
			// Passes only Id. No other field of this instance is read.
			return ActeurJuridique.NoCalipse(this.Id);
		}
	}
}
#pragma warning restore 1591
