/*
 * Maps one row of the Lot.Lot table to an entity that a LINQ to SQL DataContext can track, query
 * and save. Each scalar column sits behind a property whose setter compares the new value and runs
 * a partial hook. It then raises PropertyChanging, writes the field, and raises PropertyChanged
 * and a second hook; the change tracker learns what to update from that order. Each foreign key
 * appears twice, as a raw key property and as an EntityRef property. The reference setter copies
 * the parent's key into the raw field and keeps the parent's collection in step, while the raw
 * setter refuses changes once the reference is loaded or assigned. Child rows live in EntitySets
 * whose attach and detach callbacks set or clear the child's back reference, so an edit from
 * either side ends in the same keys.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Lot.Lot")]
    public partial class Lot_Lot : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// LINQ to SQL writes this field directly through the Storage mapping when it materialises
        /// a row or copies back the identity. Those writes bypass the Id setter, its hooks and its
        /// events. The same holds for every column field below.
        /// </summary>
        private int _Id;
		
		/// <summary>
		/// TinyInt in the database and byte here, so category keys run from 0 to 255. Because the
		/// key is not nullable, its default 0 is a real key value and not an absent one.
		/// </summary>
		private byte _IdCategorie;
		
		/// <summary>
		/// Ferme reads this key through IdType. A write here, by the IdType setter or by the
		/// Lot_Type setter, can change Ferme without any event being raised for it.
		/// </summary>
		private byte _IdType;
		
		/// <summary>
		/// Null means no carton row is linked. The Lot_Carton setter writes null here when that
		/// reference is cleared.
		/// </summary>
		private System.Nullable<int> _IdCarton;
		
		/// <summary>
		/// Not nullable, so a new lot starts at state 0 until a state is given, either by key or
		/// through Lot_Etat.
		/// </summary>
		private byte _IdEtat;
		
		/// <summary>
		/// Starts at default(DateTime) on a new lot. Nothing in this class assigns it.
		/// </summary>
		private System.DateTime _QuandCreation;
		
		/// <summary>
		/// The only user key that is not nullable. Every other user key below may stay null.
		/// </summary>
		private int _IdUtilisateurCreation;
		
		/// <summary>
		/// Starts null on a new lot, because nothing in this class initialises it.
		/// </summary>
		private string _Commentaire;
		
		/// <summary>
		/// From here to the RED pair, each step is stored as a nullable timestamp followed by a
		/// nullable user key. Nothing in this class keeps a pair together, so either half can be
		/// set or cleared alone.
		/// </summary>
		private System.Nullable<System.DateTime> _QuandNommage;
		
		private System.Nullable<int> _IdUtilisateurNommage;
		
		private System.Nullable<System.DateTime> _QuandValidationCRE;
		
		private System.Nullable<int> _IdUtilisateurValidationCRE;
		
		private System.Nullable<System.DateTime> _QuandValidationCCRE;
		
		private System.Nullable<int> _IdUtilisateurValidationCCRE;
		
		private System.Nullable<System.DateTime> _QuandValidationSCAN;
		
		private System.Nullable<int> _IdUtilisateurValidationSCAN;
		
		private System.Nullable<System.DateTime> _QuandImportImages;
		
		private System.Nullable<int> _IdUtilisateurImportImages;
		
		private System.Nullable<System.DateTime> _QuandImportXML;
		
		private System.Nullable<int> _IdUtilisateurImportXML;
		
		private System.Nullable<System.DateTime> _QuandValidationImport;
		
		/// <summary>
		/// Unlike the other nullable user keys, this one has no EntityRef in this class, so its
		/// setter has no loaded-reference guard.
		/// </summary>
		private System.Nullable<int> _IdUtilisateurValidationImport;
		
		private System.Nullable<System.DateTime> _QuandValidationCOE;
		
		private System.Nullable<int> _IdUtilisateurValidationCOE;
		
		private System.Nullable<System.DateTime> _QuandValidationCRED;
		
		private System.Nullable<int> _IdUtilisateurValidationCRED;
		
		private System.Nullable<System.DateTime> _QuandValidationRED;
		
		private System.Nullable<int> _IdUtilisateurValidationRED;
		
		private System.Nullable<System.DateTime> _DateParutionMin;
		
		private System.Nullable<System.DateTime> _DateParutionMax;
		
		/// <summary>
		/// Planned and actual delivery dates are separate fields. Writing one never touches the
		/// other.
		/// </summary>
		private System.Nullable<System.DateTime> _DateLivraisonPrevue;
		
		private System.Nullable<System.DateTime> _DateLivraison;
		
		/// <summary>
		/// The three pole keys are SmallInt, hence short. Each has its own EntityRef to
		/// Systeme_Pole below, and each key setter checks only its own reference.
		/// </summary>
		private System.Nullable<short> _IdPoleRedacteur;
		
		private System.Nullable<short> _IdPoleScan;
		
		private System.Nullable<short> _IdPoleSaisie;
		
		private System.Nullable<System.DateTime> _DateEmbargo;
		
		/// <summary>
		/// Nullable TinyInt key. It is null when no Lot_Flux row is linked, and clearing Lot_Flux
		/// writes null here.
		/// </summary>
		private System.Nullable<byte> _IdFlux;
		
		/// <summary>
		/// Null, false and true are three distinct values here, and the setter counts a move from
		/// null to false as a change.
		/// </summary>
		private System.Nullable<bool> _ContientTDM;
		
		private System.Nullable<bool> _ContientLivreEnCommunication;
		
		/// <summary>
		/// Null when no Lot_Panier row is linked.
		/// </summary>
		private System.Nullable<int> _IdPanier;
		
		/// <summary>
		/// Starts null on a new lot. Nothing in this class gives it a default.
		/// </summary>
		private string _Emetteur;
		
		/// <summary>
		/// Filled only by the database. It stays null on a new lot until the first insert copies
		/// the rowversion back.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		/// <summary>
		/// The eleven child sets are all created in the constructor, so these fields are not null
		/// once construction has finished.
		/// </summary>
		private EntitySet<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntitySet<FluxAuto_FluxAuto> _FluxAuto_FluxAuto;
		
		private EntitySet<ImportsFichiers_FichierONIX> _ImportsFichiers_FichierONIX;
		
		/// <summary>
		/// This and the next two fields hold the same child type as _ImportsFichiers_FichierONIX.
		/// Each follows a different key column on the file row and has its own attach and detach
		/// pair.
		/// </summary>
		private EntitySet<ImportsFichiers_FichierONIX> _FichierONIX_LotExistantRejet;
		
		private EntitySet<ImportsFichiers_FichierONIX> _FichierONIX_LotNouveau;
		
		private EntitySet<ImportsFichiers_FichierONIX> _FichierONIX_LotNouveauRejet;
		
		private EntitySet<ImportsFichiers_MiniNotice> _ImportsFichiers_MiniNotice;
		
		private EntitySet<ImportsFichiers_ValiseCopiesNumeriques> _ImportsFichiers_ValiseCopiesNumeriques;
		
		private EntitySet<ImportsFichiers_ValiseCouvertures> _ImportsFichiers_ValiseCouvertures;
		
		private EntitySet<ImportsFichiers_ValiseTextes> _ImportsFichiers_ValiseTextes;
		
		private EntitySet<Lot_Gestion> _Lot_Gestion;
		
		/// <summary>
		/// EntityRef is a struct. Its default state is neither loaded nor assigned, and that is the
		/// state the key setters test before they allow a raw key change.
		/// </summary>
		private EntityRef<Lot_Carton> _Lot_Carton;
		
		private EntityRef<Lot_Categorie> _Lot_Categorie;
		
		private EntityRef<Lot_Etat> _Lot_Etat;
		
		private EntityRef<Lot_Flux> _Lot_Flux;
		
		private EntityRef<Lot_Panier> _Lot_Panier;
		
		/// <summary>
		/// Three separate references to Systeme_Pole, one per pole key. Each syncs only its own key
		/// column and uses its own collection on the pole.
		/// </summary>
		private EntityRef<Systeme_Pole> _Systeme_Pole;
		
		private EntityRef<Systeme_Pole> _IdPoleSaisieSysteme_Pole;
		
		private EntityRef<Systeme_Pole> _IdPoleScanSysteme_Pole;
		
		private EntityRef<Lot_Type> _Lot_Type;
		
		/// <summary>
		/// Ten references to Systeme_Utilisateur, one for each user key except
		/// IdUtilisateurValidationImport.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurImportImagesSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurImportXMLSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurNommageSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurValidationCCRESysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurValidationCOESysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurValidationCRESysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurValidationCREDSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurValidationREDSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurValidationSCANSysteme_Utilisateur;

		/// <summary>
		/// Computed only and has no ColumnAttribute, so LINQ to SQL never maps it to a column and
		/// it cannot be used inside a query translated to SQL.
		/// </summary>
		public bool Ferme
		{
			// No setter in this class raises PropertyChanged for Ferme. A binding on Ferme
			// therefore does not refresh when IdEtat or IdType changes, and the value must be read
			// again.
			get
			{
				// Closed means IdEtat is 7 whatever the type, or IdEtat is 4 only when IdType is
				// also 17. For example, state 4 with type 3 is still open. It reads the raw key
				// columns, so it works without loading Lot_Etat or Lot_Type.
				return IdEtat == Constants.Lot.Etat.IdValideRedacteur || (IdEtat == Constants.Lot.Etat.IdValideSCAN && IdType == Constants.Lot.Type.IdLotScanDirect);
			}
		}
		
		#region Extensibility Method Definitions
        /// <summary>
        /// LINQ to SQL calls OnLoaded after it materialises a lot from a query. It calls OnValidate
        /// during SubmitChanges with the pending insert, update or delete. Both do nothing unless
        /// another part of this partial class gives them a body.
        /// </summary>
        partial void OnLoaded();
        partial void OnValidate(System.Data.Linq.ChangeAction action);
        partial void OnCreated();
        /// <summary>
        /// Each column has a pair of hooks. The Changing hook gets the proposed value while the
        /// field still holds the old one, and the Changed hook runs after PropertyChanged. Where no
        /// body exists, C# drops both calls, including the evaluation of their arguments.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdCategorieChanging(byte value);
        partial void OnIdCategorieChanged();
        partial void OnIdTypeChanging(byte value);
        partial void OnIdTypeChanged();
        partial void OnIdCartonChanging(System.Nullable<int> value);
        partial void OnIdCartonChanged();
        partial void OnIdEtatChanging(byte value);
        partial void OnIdEtatChanged();
        partial void OnQuandCreationChanging(System.DateTime value);
        partial void OnQuandCreationChanged();
        partial void OnIdUtilisateurCreationChanging(int value);
        partial void OnIdUtilisateurCreationChanged();
        partial void OnCommentaireChanging(string value);
        partial void OnCommentaireChanged();
        partial void OnQuandNommageChanging(System.Nullable<System.DateTime> value);
        partial void OnQuandNommageChanged();
        partial void OnIdUtilisateurNommageChanging(System.Nullable<int> value);
        partial void OnIdUtilisateurNommageChanged();
        partial void OnQuandValidationCREChanging(System.Nullable<System.DateTime> value);
        partial void OnQuandValidationCREChanged();
        partial void OnIdUtilisateurValidationCREChanging(System.Nullable<int> value);
        partial void OnIdUtilisateurValidationCREChanged();
        partial void OnQuandValidationCCREChanging(System.Nullable<System.DateTime> value);
        partial void OnQuandValidationCCREChanged();
        partial void OnIdUtilisateurValidationCCREChanging(System.Nullable<int> value);
        partial void OnIdUtilisateurValidationCCREChanged();
        partial void OnQuandValidationSCANChanging(System.Nullable<System.DateTime> value);
        partial void OnQuandValidationSCANChanged();
        partial void OnIdUtilisateurValidationSCANChanging(System.Nullable<int> value);
        partial void OnIdUtilisateurValidationSCANChanged();
        partial void OnQuandImportImagesChanging(System.Nullable<System.DateTime> value);
        partial void OnQuandImportImagesChanged();
        partial void OnIdUtilisateurImportImagesChanging(System.Nullable<int> value);
        partial void OnIdUtilisateurImportImagesChanged();
        partial void OnQuandImportXMLChanging(System.Nullable<System.DateTime> value);
        partial void OnQuandImportXMLChanged();
        partial void OnIdUtilisateurImportXMLChanging(System.Nullable<int> value);
        partial void OnIdUtilisateurImportXMLChanged();
        partial void OnQuandValidationImportChanging(System.Nullable<System.DateTime> value);
        partial void OnQuandValidationImportChanged();
        partial void OnIdUtilisateurValidationImportChanging(System.Nullable<int> value);
        partial void OnIdUtilisateurValidationImportChanged();
        partial void OnQuandValidationCOEChanging(System.Nullable<System.DateTime> value);
        partial void OnQuandValidationCOEChanged();
        partial void OnIdUtilisateurValidationCOEChanging(System.Nullable<int> value);
        partial void OnIdUtilisateurValidationCOEChanged();
        partial void OnQuandValidationCREDChanging(System.Nullable<System.DateTime> value);
        partial void OnQuandValidationCREDChanged();
        partial void OnIdUtilisateurValidationCREDChanging(System.Nullable<int> value);
        partial void OnIdUtilisateurValidationCREDChanged();
        partial void OnQuandValidationREDChanging(System.Nullable<System.DateTime> value);
        partial void OnQuandValidationREDChanged();
        partial void OnIdUtilisateurValidationREDChanging(System.Nullable<int> value);
        partial void OnIdUtilisateurValidationREDChanged();
        partial void OnDateParutionMinChanging(System.Nullable<System.DateTime> value);
        partial void OnDateParutionMinChanged();
        partial void OnDateParutionMaxChanging(System.Nullable<System.DateTime> value);
        partial void OnDateParutionMaxChanged();
        partial void OnDateLivraisonPrevueChanging(System.Nullable<System.DateTime> value);
        partial void OnDateLivraisonPrevueChanged();
        partial void OnDateLivraisonChanging(System.Nullable<System.DateTime> value);
        partial void OnDateLivraisonChanged();
        partial void OnIdPoleRedacteurChanging(System.Nullable<short> value);
        partial void OnIdPoleRedacteurChanged();
        partial void OnIdPoleScanChanging(System.Nullable<short> value);
        partial void OnIdPoleScanChanged();
        partial void OnIdPoleSaisieChanging(System.Nullable<short> value);
        partial void OnIdPoleSaisieChanged();
        partial void OnDateEmbargoChanging(System.Nullable<System.DateTime> value);
        partial void OnDateEmbargoChanged();
        partial void OnIdFluxChanging(System.Nullable<byte> value);
        partial void OnIdFluxChanged();
        partial void OnContientTDMChanging(System.Nullable<bool> value);
        partial void OnContientTDMChanged();
        partial void OnContientLivreEnCommunicationChanging(System.Nullable<bool> value);
        partial void OnContientLivreEnCommunicationChanged();
        partial void OnIdPanierChanging(System.Nullable<int> value);
        partial void OnIdPanierChanged();
        partial void OnEmetteurChanging(string value);
        partial void OnEmetteurChanged();
        /// <summary>
        /// The Version hooks fire only for writes through the property. The refresh after a save
        /// goes through the storage field and skips them.
        /// </summary>
        partial void OnVersionChanging(System.Data.Linq.Binary value);
        partial void OnVersionChanged();
        #endregion
		
		/// <summary>
		/// Each child collection gets attach/detach callbacks, so adding or removing a child
		/// through the set also sets or clears the child's back reference. The references start
		/// empty and unloaded, and OnCreated runs last so partial code sees fully built sets.
		/// </summary>
		public Lot_Lot()
		{
			// EntitySet runs the attach callback when a child is added and the detach callback
			// when a child is removed, Assign included.
			this._Enregistrement_Enregistrement = new EntitySet<Enregistrement_Enregistrement>(new Action<Enregistrement_Enregistrement>(this.attach_Enregistrement_Enregistrement), new Action<Enregistrement_Enregistrement>(this.detach_Enregistrement_Enregistrement));
			this._FluxAuto_FluxAuto = new EntitySet<FluxAuto_FluxAuto>(new Action<FluxAuto_FluxAuto>(this.attach_FluxAuto_FluxAuto), new Action<FluxAuto_FluxAuto>(this.detach_FluxAuto_FluxAuto));
			this._ImportsFichiers_FichierONIX = new EntitySet<ImportsFichiers_FichierONIX>(new Action<ImportsFichiers_FichierONIX>(this.attach_ImportsFichiers_FichierONIX), new Action<ImportsFichiers_FichierONIX>(this.detach_ImportsFichiers_FichierONIX));
			// The four FichierONIX sets need separate handlers because each one writes a different
			// back reference on the same file type.
			this._FichierONIX_LotExistantRejet = new EntitySet<ImportsFichiers_FichierONIX>(new Action<ImportsFichiers_FichierONIX>(this.attach_FichierONIX_LotExistantRejet), new Action<ImportsFichiers_FichierONIX>(this.detach_FichierONIX_LotExistantRejet));
			this._FichierONIX_LotNouveau = new EntitySet<ImportsFichiers_FichierONIX>(new Action<ImportsFichiers_FichierONIX>(this.attach_FichierONIX_LotNouveau), new Action<ImportsFichiers_FichierONIX>(this.detach_FichierONIX_LotNouveau));
			this._FichierONIX_LotNouveauRejet = new EntitySet<ImportsFichiers_FichierONIX>(new Action<ImportsFichiers_FichierONIX>(this.attach_FichierONIX_LotNouveauRejet), new Action<ImportsFichiers_FichierONIX>(this.detach_FichierONIX_LotNouveauRejet));
			this._ImportsFichiers_MiniNotice = new EntitySet<ImportsFichiers_MiniNotice>(new Action<ImportsFichiers_MiniNotice>(this.attach_ImportsFichiers_MiniNotice), new Action<ImportsFichiers_MiniNotice>(this.detach_ImportsFichiers_MiniNotice));
			this._ImportsFichiers_ValiseCopiesNumeriques = new EntitySet<ImportsFichiers_ValiseCopiesNumeriques>(new Action<ImportsFichiers_ValiseCopiesNumeriques>(this.attach_ImportsFichiers_ValiseCopiesNumeriques), new Action<ImportsFichiers_ValiseCopiesNumeriques>(this.detach_ImportsFichiers_ValiseCopiesNumeriques));
			this._ImportsFichiers_ValiseCouvertures = new EntitySet<ImportsFichiers_ValiseCouvertures>(new Action<ImportsFichiers_ValiseCouvertures>(this.attach_ImportsFichiers_ValiseCouvertures), new Action<ImportsFichiers_ValiseCouvertures>(this.detach_ImportsFichiers_ValiseCouvertures));
			this._ImportsFichiers_ValiseTextes = new EntitySet<ImportsFichiers_ValiseTextes>(new Action<ImportsFichiers_ValiseTextes>(this.attach_ImportsFichiers_ValiseTextes), new Action<ImportsFichiers_ValiseTextes>(this.detach_ImportsFichiers_ValiseTextes));
			this._Lot_Gestion = new EntitySet<Lot_Gestion>(new Action<Lot_Gestion>(this.attach_Lot_Gestion), new Action<Lot_Gestion>(this.detach_Lot_Gestion));
			// default(EntityRef) leaves the reference neither loaded nor assigned. On a new lot,
			// the raw key setters therefore accept values until the matching reference property is
			// set.
			this._Lot_Carton = default(EntityRef<Lot_Carton>);
			this._Lot_Categorie = default(EntityRef<Lot_Categorie>);
			this._Lot_Etat = default(EntityRef<Lot_Etat>);
			this._Lot_Flux = default(EntityRef<Lot_Flux>);
			this._Lot_Panier = default(EntityRef<Lot_Panier>);
			// The three pole references start unset and independent. Setting one leaves the other
			// two, and their keys, alone.
			this._Systeme_Pole = default(EntityRef<Systeme_Pole>);
			this._IdPoleSaisieSysteme_Pole = default(EntityRef<Systeme_Pole>);
			this._IdPoleScanSysteme_Pole = default(EntityRef<Systeme_Pole>);
			this._Lot_Type = default(EntityRef<Lot_Type>);
			// The user references likewise start unset. Assigning one writes only its own user
			// key.
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurImportImagesSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurImportXMLSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurNommageSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurValidationCCRESysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurValidationCOESysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurValidationCRESysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurValidationCREDSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurValidationREDSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurValidationSCANSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity column filled by the database. AutoSync OnInsert copies the generated value
		/// back after SubmitChanges, so Id is 0 on a new lot until it is inserted.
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
				// Assigning the current value does nothing: no events fire and no hooks run, so
				// the change tracker does not mark the row dirty.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// PropertyChanging must fire before the write. The DataContext change tracker
					// listens to it to keep the original values of a tracked entity, and a write
					// made first would be taken as the original.
					this.SendPropertyChanging();
					this._Id = value;
					// PropertyChanged names the property, unlike PropertyChanging, which carries
					// an empty name. Bindings can therefore refresh just this member.
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				// On a lot loaded by a DataContext with deferred loading, reading Lot_Categorie
				// loads the reference, and from then on this setter throws. Set the key before
				// reading the reference, or assign the reference instead.
				if ((this._IdCategorie != value))
				{
					// Once the Lot_Categorie reference is loaded or assigned, the raw key can no
					// longer be changed. Change the category through the Lot_Categorie property
					// instead, or the key and the entity would disagree. Every foreign-key setter
					// in this class follows the same rule.
					if (this._Lot_Categorie.HasLoadedOrAssignedValue)
					{
						// The throw comes before any hook or event, so a refused change leaves the
						// field and every listener untouched.
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCategorieChanging(value);
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
					this.OnIdCategorieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdType
		{
			get
			{
				return this._IdType;
			}
			set
			{
				if ((this._IdType != value))
				{
					// Changing IdType can turn Ferme on or off, since Ferme reads it, and no event
					// for Ferme follows.
					if (this._Lot_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChanging(value);
					this.SendPropertyChanging();
					this._IdType = value;
					this.SendPropertyChanged("IdType");
					this.OnIdTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCarton", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdCarton
		{
			get
			{
				return this._IdCarton;
			}
			set
			{
				// In the nullable comparison, null equals null and null differs from any value.
				// Clearing a set key to null therefore counts as a change.
				if ((this._IdCarton != value))
				{
					// Even clearing the key to null is refused once Lot_Carton is loaded or
					// assigned. Set Lot_Carton to null instead, which clears the key as well.
					if (this._Lot_Carton.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCartonChanging(value);
					this.SendPropertyChanging();
					this._IdCarton = value;
					this.SendPropertyChanged("IdCarton");
					this.OnIdCartonChanged();
				}
			}
		}
		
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
					// Changing IdEtat alone can flip Ferme. Because of this guard, a lot whose
					// state entity is loaded must change state through Lot_Etat.
					if (this._Lot_Etat.HasLoadedOrAssignedValue)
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
		/// NOT NULL and not database-generated. A new lot left at DateTime.MinValue falls outside
		/// the SQL DateTime range and fails on insert.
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
				// DateTime inequality compares ticks only and ignores Kind. Replacing a local
				// value with a UTC value of the same ticks is therefore not a change and fires
				// nothing.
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
					// The guard checks _Systeme_Utilisateur, the creator reference. Loading any of
					// the other nine user references does not block this key.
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
		/// NOT NULL with CanBeNull false, so a null comment is refused when the row is saved. Use
		/// an empty string instead. Maximum 1000 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(1000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				// String inequality compares content. Assigning an equal string held in another
				// instance fires nothing, while going from null to an empty string is a change.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandNommage", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandNommage
		{
			get
			{
				return this._QuandNommage;
			}
			set
			{
				// Writing this timestamp does not touch IdUtilisateurNommage. The two are set
				// separately.
				if ((this._QuandNommage != value))
				{
					this.OnQuandNommageChanging(value);
					this.SendPropertyChanging();
					this._QuandNommage = value;
					this.SendPropertyChanged("QuandNommage");
					this.OnQuandNommageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurNommage", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurNommage
		{
			get
			{
				return this._IdUtilisateurNommage;
			}
			set
			{
				if ((this._IdUtilisateurNommage != value))
				{
					// Guarded only by _IdUtilisateurNommageSysteme_Utilisateur. Loading the
					// creator or any validation user does not block this key.
					if (this._IdUtilisateurNommageSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurNommageChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurNommage = value;
					this.SendPropertyChanged("IdUtilisateurNommage");
					this.OnIdUtilisateurNommageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationCRE", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationCRE
		{
			get
			{
				return this._QuandValidationCRE;
			}
			set
			{
				// Clearing a stored date to null is a change, because lifted inequality treats
				// null and a value as different.
				if ((this._QuandValidationCRE != value))
				{
					this.OnQuandValidationCREChanging(value);
					this.SendPropertyChanging();
					this._QuandValidationCRE = value;
					this.SendPropertyChanged("QuandValidationCRE");
					this.OnQuandValidationCREChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationCRE", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationCRE
		{
			get
			{
				return this._IdUtilisateurValidationCRE;
			}
			set
			{
				if ((this._IdUtilisateurValidationCRE != value))
				{
					// Each validation user key is guarded by its own reference, so loading the CRE
					// user does not block the CCRE key.
					if (this._IdUtilisateurValidationCRESysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurValidationCREChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurValidationCRE = value;
					this.SendPropertyChanged("IdUtilisateurValidationCRE");
					this.OnIdUtilisateurValidationCREChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationCCRE", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationCCRE
		{
			get
			{
				return this._QuandValidationCCRE;
			}
			set
			{
				// Like the other timestamps, this one has no reference and no guard, so it can be
				// changed at any time, even after its user reference is loaded.
				if ((this._QuandValidationCCRE != value))
				{
					this.OnQuandValidationCCREChanging(value);
					this.SendPropertyChanging();
					this._QuandValidationCCRE = value;
					this.SendPropertyChanged("QuandValidationCCRE");
					this.OnQuandValidationCCREChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationCCRE", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationCCRE
		{
			get
			{
				return this._IdUtilisateurValidationCCRE;
			}
			set
			{
				if ((this._IdUtilisateurValidationCCRE != value))
				{
					// Guarded only by the CCRE user reference.
					if (this._IdUtilisateurValidationCCRESysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurValidationCCREChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurValidationCCRE = value;
					this.SendPropertyChanged("IdUtilisateurValidationCCRE");
					this.OnIdUtilisateurValidationCCREChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationSCAN", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationSCAN
		{
			get
			{
				return this._QuandValidationSCAN;
			}
			set
			{
				// Writing this timestamp changes no state key, so it has no effect on Ferme.
				if ((this._QuandValidationSCAN != value))
				{
					this.OnQuandValidationSCANChanging(value);
					this.SendPropertyChanging();
					this._QuandValidationSCAN = value;
					this.SendPropertyChanged("QuandValidationSCAN");
					this.OnQuandValidationSCANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationSCAN", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationSCAN
		{
			get
			{
				return this._IdUtilisateurValidationSCAN;
			}
			set
			{
				if ((this._IdUtilisateurValidationSCAN != value))
				{
					// Guarded only by the SCAN user reference. The SCAN pole key has its own,
					// separate guard.
					if (this._IdUtilisateurValidationSCANSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurValidationSCANChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurValidationSCAN = value;
					this.SendPropertyChanged("IdUtilisateurValidationSCAN");
					this.OnIdUtilisateurValidationSCANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandImportImages", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandImportImages
		{
			get
			{
				return this._QuandImportImages;
			}
			set
			{
				// Setting the image-import time does not record who imported.
				// IdUtilisateurImportImages must be set on its own.
				if ((this._QuandImportImages != value))
				{
					this.OnQuandImportImagesChanging(value);
					this.SendPropertyChanging();
					this._QuandImportImages = value;
					this.SendPropertyChanged("QuandImportImages");
					this.OnQuandImportImagesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurImportImages", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurImportImages
		{
			get
			{
				return this._IdUtilisateurImportImages;
			}
			set
			{
				if ((this._IdUtilisateurImportImages != value))
				{
					// Guarded only by the image-import user reference.
					if (this._IdUtilisateurImportImagesSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurImportImagesChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurImportImages = value;
					this.SendPropertyChanged("IdUtilisateurImportImages");
					this.OnIdUtilisateurImportImagesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandImportXML", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandImportXML
		{
			get
			{
				return this._QuandImportXML;
			}
			set
			{
				// Setting the XML-import time leaves IdUtilisateurImportXML untouched.
				if ((this._QuandImportXML != value))
				{
					this.OnQuandImportXMLChanging(value);
					this.SendPropertyChanging();
					this._QuandImportXML = value;
					this.SendPropertyChanged("QuandImportXML");
					this.OnQuandImportXMLChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurImportXML", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurImportXML
		{
			get
			{
				return this._IdUtilisateurImportXML;
			}
			set
			{
				if ((this._IdUtilisateurImportXML != value))
				{
					// Guarded only by the XML-import user reference.
					if (this._IdUtilisateurImportXMLSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurImportXMLChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurImportXML = value;
					this.SendPropertyChanged("IdUtilisateurImportXML");
					this.OnIdUtilisateurImportXMLChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationImport", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationImport
		{
			get
			{
				return this._QuandValidationImport;
			}
			set
			{
				// Pairs with IdUtilisateurValidationImport, the one user key in this class without
				// an entity reference.
				if ((this._QuandValidationImport != value))
				{
					this.OnQuandValidationImportChanging(value);
					this.SendPropertyChanging();
					this._QuandValidationImport = value;
					this.SendPropertyChanged("QuandValidationImport");
					this.OnQuandValidationImportChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationImport", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationImport
		{
			get
			{
				return this._IdUtilisateurValidationImport;
			}
			set
			{
				// No guard here. With no EntityRef on this key, the raw value is the only way to
				// set it from this class, and the Changing hook is the only code that runs before
				// the write.
				if ((this._IdUtilisateurValidationImport != value))
				{
					this.OnIdUtilisateurValidationImportChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurValidationImport = value;
					this.SendPropertyChanged("IdUtilisateurValidationImport");
					this.OnIdUtilisateurValidationImportChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationCOE", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationCOE
		{
			get
			{
				return this._QuandValidationCOE;
			}
			set
			{
				// Writing this timestamp leaves IdUtilisateurValidationCOE untouched.
				if ((this._QuandValidationCOE != value))
				{
					this.OnQuandValidationCOEChanging(value);
					this.SendPropertyChanging();
					this._QuandValidationCOE = value;
					this.SendPropertyChanged("QuandValidationCOE");
					this.OnQuandValidationCOEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationCOE", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationCOE
		{
			get
			{
				return this._IdUtilisateurValidationCOE;
			}
			set
			{
				if ((this._IdUtilisateurValidationCOE != value))
				{
					// Guarded only by the COE user reference.
					if (this._IdUtilisateurValidationCOESysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurValidationCOEChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurValidationCOE = value;
					this.SendPropertyChanged("IdUtilisateurValidationCOE");
					this.OnIdUtilisateurValidationCOEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationCRED", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationCRED
		{
			get
			{
				return this._QuandValidationCRED;
			}
			set
			{
				// Writing this timestamp leaves IdUtilisateurValidationCRED untouched.
				if ((this._QuandValidationCRED != value))
				{
					this.OnQuandValidationCREDChanging(value);
					this.SendPropertyChanging();
					this._QuandValidationCRED = value;
					this.SendPropertyChanged("QuandValidationCRED");
					this.OnQuandValidationCREDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationCRED", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationCRED
		{
			get
			{
				return this._IdUtilisateurValidationCRED;
			}
			set
			{
				if ((this._IdUtilisateurValidationCRED != value))
				{
					// Guarded only by the CRED user reference.
					if (this._IdUtilisateurValidationCREDSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurValidationCREDChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurValidationCRED = value;
					this.SendPropertyChanged("IdUtilisateurValidationCRED");
					this.OnIdUtilisateurValidationCREDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationRED", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationRED
		{
			get
			{
				return this._QuandValidationRED;
			}
			set
			{
				// Writing this timestamp does not close the lot. Ferme looks only at IdEtat and
				// IdType.
				if ((this._QuandValidationRED != value))
				{
					this.OnQuandValidationREDChanging(value);
					this.SendPropertyChanging();
					this._QuandValidationRED = value;
					this.SendPropertyChanged("QuandValidationRED");
					this.OnQuandValidationREDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationRED", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationRED
		{
			get
			{
				return this._IdUtilisateurValidationRED;
			}
			set
			{
				if ((this._IdUtilisateurValidationRED != value))
				{
					// Guarded only by the RED user reference.
					if (this._IdUtilisateurValidationREDSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurValidationREDChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurValidationRED = value;
					this.SendPropertyChanged("IdUtilisateurValidationRED");
					this.OnIdUtilisateurValidationREDChanged();
				}
			}
		}
		
		/// <summary>
		/// DateParutionMin and DateParutionMax are independent columns. Nothing here requires the
		/// minimum to be no later than the maximum.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateParutionMin", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateParutionMin
		{
			get
			{
				return this._DateParutionMin;
			}
			set
			{
				// Null and a date differ, so setting the first bound on a lot with none fires
				// events even if DateParutionMax is still null.
				if ((this._DateParutionMin != value))
				{
					this.OnDateParutionMinChanging(value);
					this.SendPropertyChanging();
					this._DateParutionMin = value;
					this.SendPropertyChanged("DateParutionMin");
					this.OnDateParutionMinChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateParutionMax", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateParutionMax
		{
			get
			{
				return this._DateParutionMax;
			}
			set
			{
				// Accepted whatever DateParutionMin holds. A maximum earlier than the minimum
				// passes through unchanged.
				if ((this._DateParutionMax != value))
				{
					this.OnDateParutionMaxChanging(value);
					this.SendPropertyChanging();
					this._DateParutionMax = value;
					this.SendPropertyChanged("DateParutionMax");
					this.OnDateParutionMaxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateLivraisonPrevue", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateLivraisonPrevue
		{
			get
			{
				return this._DateLivraisonPrevue;
			}
			set
			{
				// The planned date is compared in full, time of day included.
				if ((this._DateLivraisonPrevue != value))
				{
					this.OnDateLivraisonPrevueChanging(value);
					this.SendPropertyChanging();
					this._DateLivraisonPrevue = value;
					this.SendPropertyChanged("DateLivraisonPrevue");
					this.OnDateLivraisonPrevueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateLivraison", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateLivraison
		{
			get
			{
				return this._DateLivraison;
			}
			set
			{
				// Writing the actual delivery date leaves DateLivraisonPrevue as it was.
				if ((this._DateLivraison != value))
				{
					this.OnDateLivraisonChanging(value);
					this.SendPropertyChanging();
					this._DateLivraison = value;
					this.SendPropertyChanged("DateLivraison");
					this.OnDateLivraisonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPoleRedacteur", DbType="SmallInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<short> IdPoleRedacteur
		{
			get
			{
				return this._IdPoleRedacteur;
			}
			set
			{
				if ((this._IdPoleRedacteur != value))
				{
					// Guarded by _Systeme_Pole, the generically named reference for the redacteur
					// pole, and not by the scan or entry references.
					if (this._Systeme_Pole.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPoleRedacteurChanging(value);
					this.SendPropertyChanging();
					this._IdPoleRedacteur = value;
					this.SendPropertyChanged("IdPoleRedacteur");
					this.OnIdPoleRedacteurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPoleScan", DbType="SmallInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<short> IdPoleScan
		{
			get
			{
				return this._IdPoleScan;
			}
			set
			{
				if ((this._IdPoleScan != value))
				{
					// Guarded only by _IdPoleScanSysteme_Pole.
					if (this._IdPoleScanSysteme_Pole.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPoleScanChanging(value);
					this.SendPropertyChanging();
					this._IdPoleScan = value;
					this.SendPropertyChanged("IdPoleScan");
					this.OnIdPoleScanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPoleSaisie", DbType="SmallInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<short> IdPoleSaisie
		{
			get
			{
				return this._IdPoleSaisie;
			}
			set
			{
				if ((this._IdPoleSaisie != value))
				{
					// Guarded only by _IdPoleSaisieSysteme_Pole.
					if (this._IdPoleSaisieSysteme_Pole.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPoleSaisieChanging(value);
					this.SendPropertyChanging();
					this._IdPoleSaisie = value;
					this.SendPropertyChanged("IdPoleSaisie");
					this.OnIdPoleSaisieChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped to a SQL Date, so any time of day is dropped when the value is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateEmbargo", DbType="Date", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateEmbargo
		{
			get
			{
				return this._DateEmbargo;
			}
			set
			{
				// The comparison sees the full DateTime. Moving from 10:00 to 15:00 on the same
				// day fires events and marks the lot changed, although the stored Date stays the
				// same.
				if ((this._DateEmbargo != value))
				{
					this.OnDateEmbargoChanging(value);
					this.SendPropertyChanging();
					this._DateEmbargo = value;
					this.SendPropertyChanged("DateEmbargo");
					this.OnDateEmbargoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFlux", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdFlux
		{
			get
			{
				return this._IdFlux;
			}
			set
			{
				if ((this._IdFlux != value))
				{
					// Guarded by _Lot_Flux. Once the flux entity is loaded, the flux must be
					// changed through Lot_Flux.
					if (this._Lot_Flux.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdFluxChanging(value);
					this.SendPropertyChanging();
					this._IdFlux = value;
					this.SendPropertyChanged("IdFlux");
					this.OnIdFluxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContientTDM", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ContientTDM
		{
			get
			{
				return this._ContientTDM;
			}
			set
			{
				// Going from null to false counts as a change and marks the lot dirty, even though
				// neither value is true.
				if ((this._ContientTDM != value))
				{
					this.OnContientTDMChanging(value);
					this.SendPropertyChanging();
					this._ContientTDM = value;
					this.SendPropertyChanged("ContientTDM");
					this.OnContientTDMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContientLivreEnCommunication", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ContientLivreEnCommunication
		{
			get
			{
				return this._ContientLivreEnCommunication;
			}
			set
			{
				// Same three-state comparison as ContientTDM.
				if ((this._ContientLivreEnCommunication != value))
				{
					this.OnContientLivreEnCommunicationChanging(value);
					this.SendPropertyChanging();
					this._ContientLivreEnCommunication = value;
					this.SendPropertyChanged("ContientLivreEnCommunication");
					this.OnContientLivreEnCommunicationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPanier", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdPanier
		{
			get
			{
				return this._IdPanier;
			}
			set
			{
				if ((this._IdPanier != value))
				{
					// Guarded by _Lot_Panier. Clearing through Lot_Panier also writes null here.
					if (this._Lot_Panier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPanierChanging(value);
					this.SendPropertyChanging();
					this._IdPanier = value;
					this.SendPropertyChanged("IdPanier");
					this.OnIdPanierChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL with CanBeNull false, up to 200 characters. A new lot must be given a value
		/// before insertion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Emetteur", DbType="NVarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Emetteur
		{
			get
			{
				return this._Emetteur;
			}
			set
			{
				// Same content comparison as Commentaire. An equal string in another instance
				// fires nothing.
				if ((this._Emetteur != value))
				{
					this.OnEmetteurChanging(value);
					this.SendPropertyChanging();
					this._Emetteur = value;
					this.SendPropertyChanged("Emetteur");
					this.OnEmetteurChanged();
				}
			}
		}
		
		/// <summary>
		/// rowversion column used for optimistic concurrency. Since IsVersion is set and every
		/// other column has UpdateCheck Never, updates and deletes compare only this value, and a
		/// mismatch raises ChangeConflictException. AutoSync Always refreshes it after each insert
		/// and update, so the database value must not be set by hand.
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
				// Binary defines its own equality operators, which compare the bytes. Assigning a
				// copy with the same bytes is therefore no change.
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
		/// DeleteRule NO ACTION: deleting a lot that still has records fails in the database.
		/// Remove or reassign the children first. The same applies to every child set below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_Lot", Storage="_Enregistrement_Enregistrement", ThisKey="Id", OtherKey="IdLot", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Enregistrement> Enregistrement_Enregistrement
		{
			// Returns the same set instance each time. On a lot from a DataContext with deferred
			// loading, enumerating it queries the child rows the first time.
			get
			{
				return this._Enregistrement_Enregistrement;
			}
			set
			{
				// Assign replaces the contents of the set and runs the detach and attach callbacks
				// for the removed and added children.
				this._Enregistrement_Enregistrement.Assign(value);
			}
		}
		
		/// <summary>
		/// FluxAuto rows point back through their IdLot column, like the records above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAuto_Lot", Storage="_FluxAuto_FluxAuto", ThisKey="Id", OtherKey="IdLot", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FluxAuto> FluxAuto_FluxAuto
		{
			get
			{
				return this._FluxAuto_FluxAuto;
			}
			set
			{
				this._FluxAuto_FluxAuto.Assign(value);
			}
		}
		
		/// <summary>
		/// Of the four ONIX file sets, this is the one keyed on IdLotExistant. The others follow
		/// IdLotExistantRejet, IdLotNouveau and IdLotNouveauRejet, so one file can point at up to
		/// four different lots.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_LotExistant", Storage="_ImportsFichiers_FichierONIX", ThisKey="Id", OtherKey="IdLotExistant", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIX> ImportsFichiers_FichierONIX
		{
			get
			{
				return this._ImportsFichiers_FichierONIX;
			}
			set
			{
				this._ImportsFichiers_FichierONIX.Assign(value);
			}
		}
		
		/// <summary>
		/// Files in this set are linked by IdLotExistantRejet. Adding one leaves its IdLotExistant
		/// link alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_LotExistantRejet", Storage="_FichierONIX_LotExistantRejet", ThisKey="Id", OtherKey="IdLotExistantRejet", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIX> FichierONIX_LotExistantRejet
		{
			get
			{
				return this._FichierONIX_LotExistantRejet;
			}
			set
			{
				this._FichierONIX_LotExistantRejet.Assign(value);
			}
		}
		
		/// <summary>
		/// Files in this set are linked by IdLotNouveau.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_LotNouveau", Storage="_FichierONIX_LotNouveau", ThisKey="Id", OtherKey="IdLotNouveau", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIX> FichierONIX_LotNouveau
		{
			get
			{
				return this._FichierONIX_LotNouveau;
			}
			set
			{
				this._FichierONIX_LotNouveau.Assign(value);
			}
		}
		
		/// <summary>
		/// Files in this set are linked by IdLotNouveauRejet.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_LotNouveauRejet", Storage="_FichierONIX_LotNouveauRejet", ThisKey="Id", OtherKey="IdLotNouveauRejet", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIX> FichierONIX_LotNouveauRejet
		{
			get
			{
				return this._FichierONIX_LotNouveauRejet;
			}
			set
			{
				this._FichierONIX_LotNouveauRejet.Assign(value);
			}
		}
		
		/// <summary>
		/// MiniNotice rows point back through IdLot.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNotice_Lot", Storage="_ImportsFichiers_MiniNotice", ThisKey="Id", OtherKey="IdLot", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_MiniNotice> ImportsFichiers_MiniNotice
		{
			get
			{
				return this._ImportsFichiers_MiniNotice;
			}
			set
			{
				this._ImportsFichiers_MiniNotice.Assign(value);
			}
		}
		
		/// <summary>
		/// The three "valise" sets link through IdLotLie, not IdLot.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseCopiesNumeriques_Lot", Storage="_ImportsFichiers_ValiseCopiesNumeriques", ThisKey="Id", OtherKey="IdLotLie", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_ValiseCopiesNumeriques> ImportsFichiers_ValiseCopiesNumeriques
		{
			get
			{
				return this._ImportsFichiers_ValiseCopiesNumeriques;
			}
			set
			{
				this._ImportsFichiers_ValiseCopiesNumeriques.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseCouvertures_Lot", Storage="_ImportsFichiers_ValiseCouvertures", ThisKey="Id", OtherKey="IdLotLie", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_ValiseCouvertures> ImportsFichiers_ValiseCouvertures
		{
			get
			{
				return this._ImportsFichiers_ValiseCouvertures;
			}
			set
			{
				this._ImportsFichiers_ValiseCouvertures.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseTextes_Lot", Storage="_ImportsFichiers_ValiseTextes", ThisKey="Id", OtherKey="IdLotLie", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_ValiseTextes> ImportsFichiers_ValiseTextes
		{
			get
			{
				return this._ImportsFichiers_ValiseTextes;
			}
			set
			{
				this._ImportsFichiers_ValiseTextes.Assign(value);
			}
		}
		
		/// <summary>
		/// Lot_Gestion rows point back through IdLot.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Lot", Storage="_Lot_Gestion", ThisKey="Id", OtherKey="IdLot", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Gestion> Lot_Gestion
		{
			get
			{
				return this._Lot_Gestion;
			}
			set
			{
				this._Lot_Gestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Carton", Storage="_Lot_Carton", ThisKey="IdCarton", OtherKey="Id", IsForeignKey=true)]
		public Lot_Carton Lot_Carton
		{
			// On a tracked lot, reading Entity may query the carton the first time. After that,
			// the reference counts as loaded and the IdCarton setter refuses changes.
			get
			{
				return this._Lot_Carton.Entity;
			}
			set
			{
				// Setting one side of a pair keeps both sides in step. The old parent drops this
				// lot from its Lot_Lot set, the new parent adds it, and the key column is copied
				// from the new parent.
				Lot_Carton previousValue = this._Lot_Carton.Entity;
				// The HasLoadedOrAssignedValue test lets the first assignment run even when the
				// value equals the current, still unloaded, entity (both null). Without it, the
				// key would not be synchronised on that first set.
				if (((previousValue != value) 
							|| (this._Lot_Carton.HasLoadedOrAssignedValue == false)))
				{
					// One PropertyChanging covers the reference and the key together, since the
					// key field is then written without its own notification.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. Remove calls back into this
						// setter through the parent's detach handler, and at that point
						// previousValue is already null, so the nested call does nothing instead
						// of recursing.
						this._Lot_Carton.Entity = null;
						previousValue.Lot_Lot.Remove(this);
					}
					// Entity is set before Add. If the new parent's set calls back into this
					// setter, the reference already equals value and the nested call does nothing.
					this._Lot_Carton.Entity = value;
					if ((value != null))
					{
						// The key takes value.Id as it stands at this moment. This setter does not
						// copy a later change to the parent's Id.
						value.Lot_Lot.Add(this);
						// The key field is written directly, so the IdCarton setter's guard and
						// its OnIdCartonChanging/OnIdCartonChanged hooks are skipped. Only
						// "Lot_Carton" is announced, not "IdCarton".
						this._IdCarton = value.Id;
					}
					else
					{
						// Setting null also clears the key. For this nullable column the key
						// becomes null.
						this._IdCarton = default(Nullable<int>);
					}
					this.SendPropertyChanged("Lot_Carton");
				}
			}
		}
		
		/// <summary>
		/// Unlike the other references, this one matches on the parent's IdCategorie rather than
		/// its Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Categorie", Storage="_Lot_Categorie", ThisKey="IdCategorie", OtherKey="IdCategorie", IsForeignKey=true)]
		public Lot_Categorie Lot_Categorie
		{
			get
			{
				return this._Lot_Categorie.Entity;
			}
			set
			{
				// Follows the same steps as Lot_Carton: read the old parent, detach it, assign the
				// new one, attach, copy the key, then announce.
				Lot_Categorie previousValue = this._Lot_Categorie.Entity;
				if (((previousValue != value) 
							|| (this._Lot_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lot_Categorie.Entity = null;
						previousValue.Lot_Lot.Remove(this);
					}
					this._Lot_Categorie.Entity = value;
					if ((value != null))
					{
						value.Lot_Lot.Add(this);
						// Copies value.IdCategorie, not an Id. A category whose IdCategorie is 5
						// leaves _IdCategorie at 5.
						this._IdCategorie = value.IdCategorie;
					}
					else
					{
						// IdCategorie is NOT NULL, so clearing the reference leaves 0 in the key.
						// Saving then needs a category row with key 0.
						this._IdCategorie = default(byte);
					}
					this.SendPropertyChanged("Lot_Categorie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Etat", Storage="_Lot_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Lot_Etat Lot_Etat
		{
			get
			{
				return this._Lot_Etat.Entity;
			}
			set
			{
				// Reading the old state first completes any pending deferred load, so the state
				// row this lot leaves is known before it is detached.
				Lot_Etat previousValue = this._Lot_Etat.Entity;
				if (((previousValue != value) 
							|| (this._Lot_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lot_Etat.Entity = null;
						previousValue.Lot_Lot.Remove(this);
					}
					this._Lot_Etat.Entity = value;
					if ((value != null))
					{
						value.Lot_Lot.Add(this);
						// This write feeds Ferme directly. Assigning a state entity changes Ferme
						// at once, with no event for it.
						this._IdEtat = value.Id;
					}
					else
					{
						// IdEtat is NOT NULL. A null state leaves 0, which makes Ferme false and
						// needs a state row 0 to save.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Lot_Etat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Flux", Storage="_Lot_Flux", ThisKey="IdFlux", OtherKey="Id", IsForeignKey=true)]
		public Lot_Flux Lot_Flux
		{
			get
			{
				return this._Lot_Flux.Entity;
			}
			set
			{
				Lot_Flux previousValue = this._Lot_Flux.Entity;
				if (((previousValue != value) 
							|| (this._Lot_Flux.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lot_Flux.Entity = null;
						previousValue.Lot_Lot.Remove(this);
					}
					this._Lot_Flux.Entity = value;
					if ((value != null))
					{
						value.Lot_Lot.Add(this);
						// Copies the flux row's Id into the nullable key.
						this._IdFlux = value.Id;
					}
					else
					{
						// Flux is optional, so clearing the reference stores null rather than 0.
						this._IdFlux = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Lot_Flux");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Panier", Storage="_Lot_Panier", ThisKey="IdPanier", OtherKey="Id", IsForeignKey=true)]
		public Lot_Panier Lot_Panier
		{
			get
			{
				return this._Lot_Panier.Entity;
			}
			set
			{
				Lot_Panier previousValue = this._Lot_Panier.Entity;
				if (((previousValue != value) 
							|| (this._Lot_Panier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lot_Panier.Entity = null;
						previousValue.Lot_Lot.Remove(this);
					}
					this._Lot_Panier.Entity = value;
					if ((value != null))
					{
						value.Lot_Lot.Add(this);
						// Copies the panier row's Id into the nullable key.
						this._IdPanier = value.Id;
					}
					else
					{
						// Clearing stores null and leaves the lot with no panier row.
						this._IdPanier = default(Nullable<int>);
					}
					this.SendPropertyChanged("Lot_Panier");
				}
			}
		}
		
		/// <summary>
		/// This reference is the editorial team (IdPoleRedacteur), even though its name is generic.
		/// The scan and entry teams have their own references below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_PoleRedacteur", Storage="_Systeme_Pole", ThisKey="IdPoleRedacteur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Pole Systeme_Pole
		{
			get
			{
				return this._Systeme_Pole.Entity;
			}
			set
			{
				Systeme_Pole previousValue = this._Systeme_Pole.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Pole.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Pole.Entity = null;
						previousValue.Lot_Lot.Remove(this);
					}
					this._Systeme_Pole.Entity = value;
					if ((value != null))
					{
						// The redacteur reference joins the pole's general Lot_Lot set. The scan
						// and entry references use Lot_PoleScan and Lot_PoleSaisie instead.
						value.Lot_Lot.Add(this);
						this._IdPoleRedacteur = value.Id;
					}
					else
					{
						this._IdPoleRedacteur = default(Nullable<short>);
					}
					this.SendPropertyChanged("Systeme_Pole");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_PoleSaisie", Storage="_IdPoleSaisieSysteme_Pole", ThisKey="IdPoleSaisie", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Pole IdPoleSaisieSysteme_Pole
		{
			get
			{
				return this._IdPoleSaisieSysteme_Pole.Entity;
			}
			set
			{
				Systeme_Pole previousValue = this._IdPoleSaisieSysteme_Pole.Entity;
				if (((previousValue != value) 
							|| (this._IdPoleSaisieSysteme_Pole.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdPoleSaisieSysteme_Pole.Entity = null;
						// Scan and entry teams are tracked in distinct collections on Systeme_Pole
						// (Lot_PoleSaisie, Lot_PoleScan), so one team can appear against the same
						// lot in several roles.
						previousValue.Lot_PoleSaisie.Remove(this);
					}
					this._IdPoleSaisieSysteme_Pole.Entity = value;
					if ((value != null))
					{
						value.Lot_PoleSaisie.Add(this);
						// Writes only IdPoleSaisie. The redacteur and scan keys keep their values
						// even when all three point at the same pole.
						this._IdPoleSaisie = value.Id;
					}
					else
					{
						this._IdPoleSaisie = default(Nullable<short>);
					}
					this.SendPropertyChanged("IdPoleSaisieSysteme_Pole");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_PoleScan", Storage="_IdPoleScanSysteme_Pole", ThisKey="IdPoleScan", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Pole IdPoleScanSysteme_Pole
		{
			get
			{
				return this._IdPoleScanSysteme_Pole.Entity;
			}
			set
			{
				Systeme_Pole previousValue = this._IdPoleScanSysteme_Pole.Entity;
				if (((previousValue != value) 
							|| (this._IdPoleScanSysteme_Pole.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdPoleScanSysteme_Pole.Entity = null;
						// Removes this lot from the pole's Lot_PoleScan set only. Its place in the
						// pole's other sets is left as it is.
						previousValue.Lot_PoleScan.Remove(this);
					}
					this._IdPoleScanSysteme_Pole.Entity = value;
					if ((value != null))
					{
						value.Lot_PoleScan.Add(this);
						// Writes only IdPoleScan.
						this._IdPoleScan = value.Id;
					}
					else
					{
						this._IdPoleScan = default(Nullable<short>);
					}
					this.SendPropertyChanged("IdPoleScanSysteme_Pole");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Type", Storage="_Lot_Type", ThisKey="IdType", OtherKey="Id", IsForeignKey=true)]
		public Lot_Type Lot_Type
		{
			get
			{
				return this._Lot_Type.Entity;
			}
			set
			{
				Lot_Type previousValue = this._Lot_Type.Entity;
				if (((previousValue != value) 
							|| (this._Lot_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lot_Type.Entity = null;
						previousValue.Lot_Lot.Remove(this);
					}
					this._Lot_Type.Entity = value;
					if ((value != null))
					{
						value.Lot_Lot.Add(this);
						// Like the state write, this can change Ferme at once.
						this._IdType = value.Id;
					}
					else
					{
						// IdType is NOT NULL. A null type leaves 0.
						this._IdType = default(byte);
					}
					this.SendPropertyChanged("Lot_Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Lot_Lot.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						// The creator reference joins the user's general Lot_Lot set. Every other
						// user role has its own set named after its step.
						value.Lot_Lot.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// IdUtilisateurCreation is NOT NULL. A null creator leaves user id 0.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurImportImages", Storage="_IdUtilisateurImportImagesSysteme_Utilisateur", ThisKey="IdUtilisateurImportImages", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurImportImagesSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurImportImagesSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurImportImagesSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurImportImagesSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurImportImagesSysteme_Utilisateur.Entity = null;
						// The image-import user keeps this lot in Lot_UtilisateurImportImages,
						// separate from the creator set.
						previousValue.Lot_UtilisateurImportImages.Remove(this);
					}
					this._IdUtilisateurImportImagesSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_UtilisateurImportImages.Add(this);
						// Writes only IdUtilisateurImportImages. QuandImportImages stays as it
						// was.
						this._IdUtilisateurImportImages = value.Id;
					}
					else
					{
						this._IdUtilisateurImportImages = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurImportImagesSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurImportXML", Storage="_IdUtilisateurImportXMLSysteme_Utilisateur", ThisKey="IdUtilisateurImportXML", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurImportXMLSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurImportXMLSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurImportXMLSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurImportXMLSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurImportXMLSysteme_Utilisateur.Entity = null;
						// The XML-import user keeps this lot in Lot_UtilisateurImportXML.
						previousValue.Lot_UtilisateurImportXML.Remove(this);
					}
					this._IdUtilisateurImportXMLSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_UtilisateurImportXML.Add(this);
						// Writes only IdUtilisateurImportXML. QuandImportXML stays as it was.
						this._IdUtilisateurImportXML = value.Id;
					}
					else
					{
						this._IdUtilisateurImportXML = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurImportXMLSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurNommage", Storage="_IdUtilisateurNommageSysteme_Utilisateur", ThisKey="IdUtilisateurNommage", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurNommageSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurNommageSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurNommageSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurNommageSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurNommageSysteme_Utilisateur.Entity = null;
						// The naming user keeps this lot in Lot_UtilisateurNommage.
						previousValue.Lot_UtilisateurNommage.Remove(this);
					}
					this._IdUtilisateurNommageSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_UtilisateurNommage.Add(this);
						// Writes only IdUtilisateurNommage. QuandNommage stays as it was.
						this._IdUtilisateurNommage = value.Id;
					}
					else
					{
						this._IdUtilisateurNommage = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurNommageSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationCCRE", Storage="_IdUtilisateurValidationCCRESysteme_Utilisateur", ThisKey="IdUtilisateurValidationCCRE", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurValidationCCRESysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurValidationCCRESysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurValidationCCRESysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurValidationCCRESysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurValidationCCRESysteme_Utilisateur.Entity = null;
						previousValue.Lot_UtilisateurValidationCCRE.Remove(this);
					}
					this._IdUtilisateurValidationCCRESysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_UtilisateurValidationCCRE.Add(this);
						// Writes only IdUtilisateurValidationCCRE. Clearing the reference stores
						// null, not 0, because this key is nullable.
						this._IdUtilisateurValidationCCRE = value.Id;
					}
					else
					{
						this._IdUtilisateurValidationCCRE = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurValidationCCRESysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationCOE", Storage="_IdUtilisateurValidationCOESysteme_Utilisateur", ThisKey="IdUtilisateurValidationCOE", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurValidationCOESysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurValidationCOESysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurValidationCOESysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurValidationCOESysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurValidationCOESysteme_Utilisateur.Entity = null;
						previousValue.Lot_UtilisateurValidationCOE.Remove(this);
					}
					this._IdUtilisateurValidationCOESysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_UtilisateurValidationCOE.Add(this);
						// Writes only IdUtilisateurValidationCOE. QuandValidationCOE stays as it
						// was.
						this._IdUtilisateurValidationCOE = value.Id;
					}
					else
					{
						this._IdUtilisateurValidationCOE = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurValidationCOESysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationCRE", Storage="_IdUtilisateurValidationCRESysteme_Utilisateur", ThisKey="IdUtilisateurValidationCRE", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurValidationCRESysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurValidationCRESysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurValidationCRESysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurValidationCRESysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurValidationCRESysteme_Utilisateur.Entity = null;
						previousValue.Lot_UtilisateurValidationCRE.Remove(this);
					}
					this._IdUtilisateurValidationCRESysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_UtilisateurValidationCRE.Add(this);
						// Writes only IdUtilisateurValidationCRE. This key and
						// IdUtilisateurValidationCCRE are separate, even for the same user.
						this._IdUtilisateurValidationCRE = value.Id;
					}
					else
					{
						this._IdUtilisateurValidationCRE = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurValidationCRESysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationCRED", Storage="_IdUtilisateurValidationCREDSysteme_Utilisateur", ThisKey="IdUtilisateurValidationCRED", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurValidationCREDSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurValidationCREDSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurValidationCREDSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurValidationCREDSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurValidationCREDSysteme_Utilisateur.Entity = null;
						previousValue.Lot_UtilisateurValidationCRED.Remove(this);
					}
					this._IdUtilisateurValidationCREDSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_UtilisateurValidationCRED.Add(this);
						// Writes only IdUtilisateurValidationCRED.
						this._IdUtilisateurValidationCRED = value.Id;
					}
					else
					{
						this._IdUtilisateurValidationCRED = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurValidationCREDSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationRED", Storage="_IdUtilisateurValidationREDSysteme_Utilisateur", ThisKey="IdUtilisateurValidationRED", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurValidationREDSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurValidationREDSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurValidationREDSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurValidationREDSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurValidationREDSysteme_Utilisateur.Entity = null;
						previousValue.Lot_UtilisateurValidationRED.Remove(this);
					}
					this._IdUtilisateurValidationREDSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_UtilisateurValidationRED.Add(this);
						// Writes only IdUtilisateurValidationRED. It does not change IdEtat, so
						// Ferme is unaffected.
						this._IdUtilisateurValidationRED = value.Id;
					}
					else
					{
						this._IdUtilisateurValidationRED = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurValidationREDSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationSCAN", Storage="_IdUtilisateurValidationSCANSysteme_Utilisateur", ThisKey="IdUtilisateurValidationSCAN", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurValidationSCANSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurValidationSCANSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurValidationSCANSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurValidationSCANSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurValidationSCANSysteme_Utilisateur.Entity = null;
						previousValue.Lot_UtilisateurValidationSCAN.Remove(this);
					}
					this._IdUtilisateurValidationSCANSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_UtilisateurValidationSCAN.Add(this);
						// Writes only IdUtilisateurValidationSCAN. The SCAN pole key is set
						// through its own reference.
						this._IdUtilisateurValidationSCAN = value.Id;
					}
					else
					{
						this._IdUtilisateurValidationSCAN = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurValidationSCANSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// A DataContext tracking this lot listens here to learn that the lot is about to change.
		/// The args carry no property name.
		/// </summary>
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised with the property name after each write. Reference setters name the reference,
		/// not the key column they also wrote.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// All changing notifications share one args object with an empty property name, so
		/// listeners learn only that the entity is about to change, not which member.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscriber, as for a lot that is neither attached nor bound, nothing is
			// raised and the call returns.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Each call allocates new args carrying the name, unlike the shared changing args.
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises changing on this lot before the child's reference is set. That setter in turn
		/// updates the child's foreign key.
		/// </summary>
		private void attach_Enregistrement_Enregistrement(Enregistrement_Enregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Lot = this;
		}
		
		/// <summary>
		/// Clearing the child's reference also clears its foreign key. For a NOT NULL key the saved
		/// value becomes the type's default.
		/// </summary>
		private void detach_Enregistrement_Enregistrement(Enregistrement_Enregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Lot = null;
		}
		
		private void attach_FluxAuto_FluxAuto(FluxAuto_FluxAuto entity)
		{
			this.SendPropertyChanging();
			// FluxAuto children are attached through their Lot_Lot reference, which carries their
			// IdLot link.
			entity.Lot_Lot = this;
		}
		
		private void detach_FluxAuto_FluxAuto(FluxAuto_FluxAuto entity)
		{
			this.SendPropertyChanging();
			// Runs when a child leaves the set, whether by Remove or through Assign.
			entity.Lot_Lot = null;
		}
		
		private void attach_ImportsFichiers_FichierONIX(ImportsFichiers_FichierONIX entity)
		{
			this.SendPropertyChanging();
			// For FichierONIX, Lot_Lot is the reference behind IdLotExistant, matching this set's
			// association.
			entity.Lot_Lot = this;
		}
		
		private void detach_ImportsFichiers_FichierONIX(ImportsFichiers_FichierONIX entity)
		{
			this.SendPropertyChanging();
			// Clears only the IdLotExistant link. The file's rejected and new lot links are left
			// as they are.
			entity.Lot_Lot = null;
		}
		
		/// <summary>
		/// Rejected-existing files point back through IdLotExistantRejetLot_Lot, not Lot_Lot. The
		/// two LotNouveau sets below do the same with their own properties.
		/// </summary>
		private void attach_FichierONIX_LotExistantRejet(ImportsFichiers_FichierONIX entity)
		{
			this.SendPropertyChanging();
			entity.IdLotExistantRejetLot_Lot = this;
		}
		
		private void detach_FichierONIX_LotExistantRejet(ImportsFichiers_FichierONIX entity)
		{
			this.SendPropertyChanging();
			// Clears only the rejected-existing link. The file's other lot links are left as they
			// are.
			entity.IdLotExistantRejetLot_Lot = null;
		}
		
		private void attach_FichierONIX_LotNouveau(ImportsFichiers_FichierONIX entity)
		{
			this.SendPropertyChanging();
			// Sets the IdLotNouveau link, independent of any IdLotExistant link the file may
			// already hold.
			entity.IdLotNouveauLot_Lot = this;
		}
		
		private void detach_FichierONIX_LotNouveau(ImportsFichiers_FichierONIX entity)
		{
			this.SendPropertyChanging();
			// Clears only the IdLotNouveau link.
			entity.IdLotNouveauLot_Lot = null;
		}
		
		private void attach_FichierONIX_LotNouveauRejet(ImportsFichiers_FichierONIX entity)
		{
			this.SendPropertyChanging();
			// Sets the IdLotNouveauRejet link, independent of the file's other three lot links.
			entity.IdLotNouveauRejetLot_Lot = this;
		}
		
		private void detach_FichierONIX_LotNouveauRejet(ImportsFichiers_FichierONIX entity)
		{
			this.SendPropertyChanging();
			// Clears only the IdLotNouveauRejet link.
			entity.IdLotNouveauRejetLot_Lot = null;
		}
		
		private void attach_ImportsFichiers_MiniNotice(ImportsFichiers_MiniNotice entity)
		{
			this.SendPropertyChanging();
			// MiniNotice rows use Lot_Lot for their IdLot link.
			entity.Lot_Lot = this;
		}
		
		private void detach_ImportsFichiers_MiniNotice(ImportsFichiers_MiniNotice entity)
		{
			this.SendPropertyChanging();
			// Removing a MiniNotice row from this set clears its link to this lot.
			entity.Lot_Lot = null;
		}
		
		private void attach_ImportsFichiers_ValiseCopiesNumeriques(ImportsFichiers_ValiseCopiesNumeriques entity)
		{
			this.SendPropertyChanging();
			// Valise rows use Lot_Lot for their IdLotLie link. The same holds for the covers and
			// texts handlers below.
			entity.Lot_Lot = this;
		}
		
		private void detach_ImportsFichiers_ValiseCopiesNumeriques(ImportsFichiers_ValiseCopiesNumeriques entity)
		{
			this.SendPropertyChanging();
			// Removing a digital-copy valise row clears its IdLotLie link through its reference.
			entity.Lot_Lot = null;
		}
		
		private void attach_ImportsFichiers_ValiseCouvertures(ImportsFichiers_ValiseCouvertures entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Lot = this;
		}
		
		private void detach_ImportsFichiers_ValiseCouvertures(ImportsFichiers_ValiseCouvertures entity)
		{
			this.SendPropertyChanging();
			// Removing a covers valise row clears its IdLotLie link through its reference.
			entity.Lot_Lot = null;
		}
		
		private void attach_ImportsFichiers_ValiseTextes(ImportsFichiers_ValiseTextes entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Lot = this;
		}
		
		private void detach_ImportsFichiers_ValiseTextes(ImportsFichiers_ValiseTextes entity)
		{
			this.SendPropertyChanging();
			// Removing a texts valise row clears its IdLotLie link through its reference.
			entity.Lot_Lot = null;
		}
		
		private void attach_Lot_Gestion(Lot_Gestion entity)
		{
			this.SendPropertyChanging();
			// Lot_Gestion rows use Lot_Lot for their IdLot link.
			entity.Lot_Lot = this;
		}
		
		private void detach_Lot_Gestion(Lot_Gestion entity)
		{
			this.SendPropertyChanging();
			// Removing a Lot_Gestion row from this set clears its reference, and with it the row's
			// link to this lot.
			entity.Lot_Lot = null;
		}
		
		/// <summary>
		/// Static and shared by every instance. This is safe to share because the args carry only
		/// the empty name.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
	}
}
