/*
 * Maps one row of the Oeuvre.Oeuvre table to a LINQ to SQL entity, and turns off warning 1591
 * about missing XML documentation for the class. Scalar properties hold the columns, EntityRef
 * fields hold the parent rows this row points to by key, and EntitySet fields hold the child rows
 * whose key matches this Id. Each changing setter raises PropertyChanging before it writes, which
 * is what the change tracker needs to record original values. Reference setters keep each parent
 * object, its key field and the parent's collection in step, and the private attach/detach
 * callbacks do the same for rows added to or removed from a child set.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.Oeuvre")]
	[global::System.Diagnostics.DebuggerDisplayAttribute("OEU{Id}:{Titre}")]
	public partial class Oeuvre_Oeuvre : EntityBase, IEntityReservoirWithEtatStatut, IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Passes this row's Id to the static NoCalipse helper under the Constants namespace and
		/// returns that string unchanged. Id is only filled in by the database when the row is
		/// inserted, so on a new entity before SubmitChanges the helper receives 0.
		/// </summary>
		public string NoCalipse()
		{
			return SynoVex.Welnolia.Refonte.Constants.Oeuvre.Oeuvre.NoCalipse(this.Id);
		}
		
		/// <summary>
		/// Backing fields named by each ColumnAttribute's Storage. When LINQ to SQL materialises a
		/// row it writes these fields directly, so loading from the database runs none of the
		/// property setters, hooks or change events below.
		/// </summary>
		private int _Id;
		
		private byte _IdType;
		
		/// <summary>
		/// Nullable because the link to a parent Oeuvre_Oeuvre is optional. The
		/// IdOeuvreMaitreOeuvre_Oeuvre setter rewrites it whenever that reference is assigned.
		/// </summary>
		private System.Nullable<int> _IdOeuvreMaitre;
		
		private byte _IdCategorie;
		
		private System.Nullable<System.DateTime> _DatePremierePublication;
		
		private bool _PremierRoman;
		
		private string _Resume;
		
		private System.Xml.Linq.XElement _Titre;
		
		private byte _IdEtat;
		
		private byte _IdStatut;
		
		private short _IdMedia;
		
		private bool _MentionGlobaleOPP;
		
		private System.Xml.Linq.XElement _IdLanguesOriginales;
		
		private System.Xml.Linq.XElement _IdLanguesInitiales;
		
		private string _ISTC;
		
		private bool _HorsSerie;
		
		private bool _UniformeTextuelle;
		
		/// <summary>
		/// Creation stamp. The column is DateTime NOT NULL, so a new entity holds DateTime.MinValue
		/// here until something assigns it; nothing in this class does.
		/// </summary>
		private System.DateTime _QuandCreation;
		
		/// <summary>
		/// Key behind the Systeme_Utilisateur reference; written by that reference's setter as well
		/// as by the IdUtilisateurCreation property.
		/// </summary>
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		/// <summary>
		/// Key behind IdUtilisateurMiseAJourSysteme_Utilisateur. Like _QuandMiseAJour it is
		/// nullable, so both may stay null.
		/// </summary>
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Holds the database-generated rowversion. It is the only column marked IsVersion, and
		/// every column is UpdateCheck.Never, so this value alone decides whether an update or
		/// delete detects a concurrent change.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		/// <summary>
		/// The Migration_ fields map plain nullable columns with no association, guard or extra
		/// logic in this class.
		/// </summary>
		private System.Nullable<int> _Migration_IdMaitre;
		
		private string _Migration_IdObvoLio;
		
		private string _Migration_IdRapprochementObvoLio;
		
		private string _Migration_ListIdRapprochementObvoLio;
		
		/// <summary>
		/// Stored as VarChar(10) strings, separate from the DateTime? column
		/// _DatePremierePublication; nothing here converts between them or checks their format.
		/// </summary>
		private string _Date1erePublication;
		
		private string _DateFinPublication;
		
		/// <summary>
		/// Keys behind Global_Source and Systeme_Fournisseur. Both are TinyInt NOT NULL, so
		/// clearing either reference writes 0 here.
		/// </summary>
		private byte _IdSource;
		
		private byte _IdFournisseur;
		
		/// <summary>
		/// Child collections. Each EntitySet is built in the constructor with this class's attach
		/// and detach callbacks and lists the rows whose OtherKey column, as named in the
		/// AssociationAttribute, equals this Id.
		/// </summary>
		private EntitySet<Enregistrement_RacineEditoriale> _Enregistrement_RacineEditoriale;
		
		private EntitySet<Enregistrement_RedactionTitre> _Enregistrement_RedactionTitre;
		
		private EntitySet<Enregistrement_TitreMentionNumerotation> _Enregistrement_TitreMentionNumerotation;
		
		private EntitySet<Matiere_Oeuvre> _Matiere_Oeuvre;
		
		private EntitySet<Oeuvre_ControleAction> _Oeuvre_ControleAction;
		
		private EntitySet<Oeuvre_Gestion> _Oeuvre_Gestion;
		
		private EntitySet<Oeuvre_GestionLock> _Oeuvre_GestionLock;
		
		private EntitySet<Oeuvre_Historique> _Oeuvre_Historique;
		
		private EntitySet<Oeuvre_LiaisonAuteur> _Oeuvre_LiaisonAuteur;
		
		/// <summary>
		/// Three child types appear in two sets each: Oeuvre_LiaisonComprend,
		/// Oeuvre_LiaisonRegroupe and Oeuvre_LiaisonIdentique. The Oeuvre_ set matches rows whose
		/// IdOeuvre is this Id, and the _OeuvreLie set matches rows whose IdOeuvreLie is this Id.
		/// </summary>
		private EntitySet<Oeuvre_LiaisonComprend> _Oeuvre_LiaisonComprend;
		
		private EntitySet<Oeuvre_LiaisonComprend> _LiaisonComprend_OeuvreLie;
		
		private EntitySet<Oeuvre_LiaisonDewey> _Oeuvre_LiaisonDewey;
		
		private EntitySet<Oeuvre_LiaisonGenre> _Oeuvre_LiaisonGenre;
		
		private EntitySet<Oeuvre_LiaisonGenreOeuvre> _Oeuvre_LiaisonGenreOeuvre;
		
		/// <summary>
		/// An EntityRef rather than a set, because the association from IdOeuvre is marked
		/// IsUnique: at most one Oeuvre_LiaisonIdentique row is expected to point at this Id that
		/// way.
		/// </summary>
		private EntityRef<Oeuvre_LiaisonIdentique> _Oeuvre_LiaisonIdentique;
		
		private EntitySet<Oeuvre_LiaisonIdentique> _LiaisonIdentique_OeuvreLie;
		
		private EntitySet<Oeuvre_LiaisonLexique> _Oeuvre_LiaisonLexique;
		
		private EntitySet<Oeuvre_LiaisonMatiere> _Oeuvre_LiaisonMatiere;
		
		private EntitySet<Oeuvre_LiaisonPublic> _Oeuvre_LiaisonPublic;
		
		private EntitySet<Oeuvre_LiaisonRegroupe> _Oeuvre_LiaisonRegroupe;
		
		private EntitySet<Oeuvre_LiaisonRegroupe> _LiaisonRegroupe_OeuvreLie;
		
		private EntitySet<Oeuvre_LiaisonTheme> _Oeuvre_LiaisonTheme;
		
		/// <summary>
		/// Parent references. Each caches the entity named by one key field of this row; for
		/// example, _Oeuvre_Categorie goes with _IdCategorie. Their HasLoadedOrAssignedValue flag
		/// is what the key setters test before letting the raw key change.
		/// </summary>
		private EntityRef<Oeuvre_Categorie> _Oeuvre_Categorie;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;
		
		private EntityRef<Oeuvre_Media> _Oeuvre_Media;
		
		/// <summary>
		/// Self-reference. This holds the parent Oeuvre_Oeuvre named by _IdOeuvreMaitre, and
		/// _Oeuvre_Oeuvre1 on the next field holds the reverse, the rows whose IdOeuvreMaitre
		/// equals this Id.
		/// </summary>
		private EntityRef<Oeuvre_Oeuvre> _IdOeuvreMaitreOeuvre_Oeuvre;
		
		private EntitySet<Oeuvre_Oeuvre> _Oeuvre_Oeuvre1;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Oeuvre_Type> _Oeuvre_Type;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// A second reference to the same Systeme_Utilisateur type. _Systeme_Utilisateur follows
		/// IdUtilisateurCreation and this field follows IdUtilisateurMiseAJour, and their setters
		/// update different collections on the user side.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;

		private EntitySet<Oeuvre_PrixLitteraireObtenu> _Oeuvre_PrixLitteraireObtenu;
		
		/// <summary>
		/// A single argument object reused for every PropertyChanging raise, so no allocation
		/// happens per change. Its property name is String.Empty, so handlers learn that the entity
		/// is about to change but not which property.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial methods declared without a body. If no other part of the class implements one, C#
    /// drops the declaration and every call to it, so unimplemented hooks cost nothing.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each OnXChanging hook receives the incoming value while the field still holds the old one.
    /// Each OnXChanged hook runs after the field is written and PropertyChanged has been raised.
    /// </summary>
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChanging(byte value);
    partial void OnIdTypeChanged();
    partial void OnIdOeuvreMaitreChanging(System.Nullable<int> value);
    partial void OnIdOeuvreMaitreChanged();
    partial void OnIdCategorieChanging(byte value);
    partial void OnIdCategorieChanged();
    partial void OnDatePremierePublicationChanging(System.Nullable<System.DateTime> value);
    partial void OnDatePremierePublicationChanged();
    partial void OnPremierRomanChanging(bool value);
    partial void OnPremierRomanChanged();
    partial void OnResumeChanging(string value);
    partial void OnResumeChanged();
    partial void OnTitreChanging(System.Xml.Linq.XElement value);
    partial void OnTitreChanged();
    partial void OnIdEtatChanging(byte value);
    partial void OnIdEtatChanged();
    partial void OnIdStatutChanging(byte value);
    partial void OnIdStatutChanged();
    partial void OnIdMediaChanging(short value);
    partial void OnIdMediaChanged();
    partial void OnMentionGlobaleOPPChanging(bool value);
    partial void OnMentionGlobaleOPPChanged();
    partial void OnIdLanguesOriginalesChanging(System.Xml.Linq.XElement value);
    partial void OnIdLanguesOriginalesChanged();
    partial void OnIdLanguesInitialesChanging(System.Xml.Linq.XElement value);
    partial void OnIdLanguesInitialesChanged();
    partial void OnISTCChanging(string value);
    partial void OnISTCChanged();
    partial void OnHorsSerieChanging(bool value);
    partial void OnHorsSerieChanged();
    partial void OnUniformeTextuelleChanging(bool value);
    partial void OnUniformeTextuelleChanged();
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
    partial void OnMigration_IdMaitreChanging(System.Nullable<int> value);
    partial void OnMigration_IdMaitreChanged();
    partial void OnMigration_IdObvoLioChanging(string value);
    partial void OnMigration_IdObvoLioChanged();
    partial void OnMigration_IdRapprochementObvoLioChanging(string value);
    partial void OnMigration_IdRapprochementObvoLioChanged();
    partial void OnMigration_ListIdRapprochementObvoLioChanging(string value);
    partial void OnMigration_ListIdRapprochementObvoLioChanged();
    partial void OnDate1erePublicationChanging(string value);
    partial void OnDate1erePublicationChanged();
    partial void OnDateFinPublicationChanging(string value);
    partial void OnDateFinPublicationChanged();
    partial void OnIdSourceChanging(byte value);
    partial void OnIdSourceChanged();
    partial void OnIdFournisseurChanging(byte value);
    partial void OnIdFournisseurChanged();
    #endregion
		
	    /// <summary>
	    /// Wires every child EntitySet to its attach/detach pair so that adding or removing rows
	    /// keeps both sides linked, and resets every EntityRef. A default EntityRef has no loaded
	    /// or assigned value, so the key setters accept values on a freshly built entity. OnCreated
	    /// runs last, once all collections exist.
	    /// </summary>
	    public Oeuvre_Oeuvre()
		{
			this._Enregistrement_RacineEditoriale = new EntitySet<Enregistrement_RacineEditoriale>(new Action<Enregistrement_RacineEditoriale>(this.attach_Enregistrement_RacineEditoriale), new Action<Enregistrement_RacineEditoriale>(this.detach_Enregistrement_RacineEditoriale));
			this._Enregistrement_RedactionTitre = new EntitySet<Enregistrement_RedactionTitre>(new Action<Enregistrement_RedactionTitre>(this.attach_Enregistrement_RedactionTitre), new Action<Enregistrement_RedactionTitre>(this.detach_Enregistrement_RedactionTitre));
			this._Enregistrement_TitreMentionNumerotation = new EntitySet<Enregistrement_TitreMentionNumerotation>(new Action<Enregistrement_TitreMentionNumerotation>(this.attach_Enregistrement_TitreMentionNumerotation), new Action<Enregistrement_TitreMentionNumerotation>(this.detach_Enregistrement_TitreMentionNumerotation));
			this._Matiere_Oeuvre = new EntitySet<Matiere_Oeuvre>(new Action<Matiere_Oeuvre>(this.attach_Matiere_Oeuvre), new Action<Matiere_Oeuvre>(this.detach_Matiere_Oeuvre));
			this._Oeuvre_ControleAction = new EntitySet<Oeuvre_ControleAction>(new Action<Oeuvre_ControleAction>(this.attach_Oeuvre_ControleAction), new Action<Oeuvre_ControleAction>(this.detach_Oeuvre_ControleAction));
			this._Oeuvre_Gestion = new EntitySet<Oeuvre_Gestion>(new Action<Oeuvre_Gestion>(this.attach_Oeuvre_Gestion), new Action<Oeuvre_Gestion>(this.detach_Oeuvre_Gestion));
			this._Oeuvre_GestionLock = new EntitySet<Oeuvre_GestionLock>(new Action<Oeuvre_GestionLock>(this.attach_Oeuvre_GestionLock), new Action<Oeuvre_GestionLock>(this.detach_Oeuvre_GestionLock));
			this._Oeuvre_Historique = new EntitySet<Oeuvre_Historique>(new Action<Oeuvre_Historique>(this.attach_Oeuvre_Historique), new Action<Oeuvre_Historique>(this.detach_Oeuvre_Historique));
			this._Oeuvre_LiaisonAuteur = new EntitySet<Oeuvre_LiaisonAuteur>(new Action<Oeuvre_LiaisonAuteur>(this.attach_Oeuvre_LiaisonAuteur), new Action<Oeuvre_LiaisonAuteur>(this.detach_Oeuvre_LiaisonAuteur));
			this._Oeuvre_LiaisonComprend = new EntitySet<Oeuvre_LiaisonComprend>(new Action<Oeuvre_LiaisonComprend>(this.attach_Oeuvre_LiaisonComprend), new Action<Oeuvre_LiaisonComprend>(this.detach_Oeuvre_LiaisonComprend));
			this._LiaisonComprend_OeuvreLie = new EntitySet<Oeuvre_LiaisonComprend>(new Action<Oeuvre_LiaisonComprend>(this.attach_LiaisonComprend_OeuvreLie), new Action<Oeuvre_LiaisonComprend>(this.detach_LiaisonComprend_OeuvreLie));
			this._Oeuvre_LiaisonDewey = new EntitySet<Oeuvre_LiaisonDewey>(new Action<Oeuvre_LiaisonDewey>(this.attach_Oeuvre_LiaisonDewey), new Action<Oeuvre_LiaisonDewey>(this.detach_Oeuvre_LiaisonDewey));
			this._Oeuvre_LiaisonGenre = new EntitySet<Oeuvre_LiaisonGenre>(new Action<Oeuvre_LiaisonGenre>(this.attach_Oeuvre_LiaisonGenre), new Action<Oeuvre_LiaisonGenre>(this.detach_Oeuvre_LiaisonGenre));
			this._Oeuvre_LiaisonGenreOeuvre = new EntitySet<Oeuvre_LiaisonGenreOeuvre>(new Action<Oeuvre_LiaisonGenreOeuvre>(this.attach_Oeuvre_LiaisonGenreOeuvre), new Action<Oeuvre_LiaisonGenreOeuvre>(this.detach_Oeuvre_LiaisonGenreOeuvre));
			// The unique Oeuvre_LiaisonIdentique side is an EntityRef, so it takes no callbacks,
			// unlike the _LiaisonIdentique_OeuvreLie set built on the next line.
			this._Oeuvre_LiaisonIdentique = default(EntityRef<Oeuvre_LiaisonIdentique>);
			this._LiaisonIdentique_OeuvreLie = new EntitySet<Oeuvre_LiaisonIdentique>(new Action<Oeuvre_LiaisonIdentique>(this.attach_LiaisonIdentique_OeuvreLie), new Action<Oeuvre_LiaisonIdentique>(this.detach_LiaisonIdentique_OeuvreLie));
			this._Oeuvre_LiaisonLexique = new EntitySet<Oeuvre_LiaisonLexique>(new Action<Oeuvre_LiaisonLexique>(this.attach_Oeuvre_LiaisonLexique), new Action<Oeuvre_LiaisonLexique>(this.detach_Oeuvre_LiaisonLexique));
			this._Oeuvre_LiaisonMatiere = new EntitySet<Oeuvre_LiaisonMatiere>(new Action<Oeuvre_LiaisonMatiere>(this.attach_Oeuvre_LiaisonMatiere), new Action<Oeuvre_LiaisonMatiere>(this.detach_Oeuvre_LiaisonMatiere));
			this._Oeuvre_LiaisonPublic = new EntitySet<Oeuvre_LiaisonPublic>(new Action<Oeuvre_LiaisonPublic>(this.attach_Oeuvre_LiaisonPublic), new Action<Oeuvre_LiaisonPublic>(this.detach_Oeuvre_LiaisonPublic));
			this._Oeuvre_LiaisonRegroupe = new EntitySet<Oeuvre_LiaisonRegroupe>(new Action<Oeuvre_LiaisonRegroupe>(this.attach_Oeuvre_LiaisonRegroupe), new Action<Oeuvre_LiaisonRegroupe>(this.detach_Oeuvre_LiaisonRegroupe));
			this._LiaisonRegroupe_OeuvreLie = new EntitySet<Oeuvre_LiaisonRegroupe>(new Action<Oeuvre_LiaisonRegroupe>(this.attach_LiaisonRegroupe_OeuvreLie), new Action<Oeuvre_LiaisonRegroupe>(this.detach_LiaisonRegroupe_OeuvreLie));
			this._Oeuvre_LiaisonTheme = new EntitySet<Oeuvre_LiaisonTheme>(new Action<Oeuvre_LiaisonTheme>(this.attach_Oeuvre_LiaisonTheme), new Action<Oeuvre_LiaisonTheme>(this.detach_Oeuvre_LiaisonTheme));
			this._Oeuvre_Categorie = default(EntityRef<Oeuvre_Categorie>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			this._Oeuvre_Media = default(EntityRef<Oeuvre_Media>);
			this._IdOeuvreMaitreOeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._Oeuvre_Oeuvre1 = new EntitySet<Oeuvre_Oeuvre>(new Action<Oeuvre_Oeuvre>(this.attach_Oeuvre_Oeuvre1), new Action<Oeuvre_Oeuvre>(this.detach_Oeuvre_Oeuvre1));
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Oeuvre_Type = default(EntityRef<Oeuvre_Type>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Oeuvre_PrixLitteraireObtenu = new EntitySet<Oeuvre_PrixLitteraireObtenu>(new Action<Oeuvre_PrixLitteraireObtenu>(this.attach_Oeuvre_PrixLitteraireObtenu), new Action<Oeuvre_PrixLitteraireObtenu>(this.detach_Oeuvre_PrixLitteraireObtenu));
			OnCreated();
		}
		
		/// <summary>
		/// Identity primary key. The database generates the value, and AutoSync.OnInsert copies it
		/// back into _Id after the insert. Unlike the key properties below, this setter has no
		/// reference guard.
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
				// Assigning the value already held is a no-op: no hooks run, no events are raised,
				// and so no change is recorded. Every scalar setter in this class starts with the
				// same test.
				if ((this._Id != value))
				{
					// The order matters. The Changing hook and PropertyChanging both run before
					// _Id is written, so the hook and the tracker's snapshot see the old value,
					// while PropertyChanged and the Changed hook run after the write.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
				
		/// <summary>
		/// Key to Oeuvre_Type, held as TinyInt NOT NULL. Setting the Oeuvre_Type reference to null
		/// stores 0 here.
		/// </summary>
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
					// Throws once _Oeuvre_Type has been loaded or assigned, even if it was
					// assigned null, because a new raw key would then disagree with the cached
					// object. From that point the type must be changed through the Oeuvre_Type
					// property, which rewrites _IdType itself. On a new entity the reference is
					// empty, so this check passes.
					if (this._Oeuvre_Type.HasLoadedOrAssignedValue)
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
				
		/// <summary>
		/// Nullable key to the parent work. The comparison is lifted: null to null counts as equal
		/// and does nothing, while null to 5 or 5 to null counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvreMaitre", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdOeuvreMaitre
		{
			get
			{
				return this._IdOeuvreMaitre;
			}
			set
			{
				if ((this._IdOeuvreMaitre != value))
				{
					// Same guard, against IdOeuvreMaitreOeuvre_Oeuvre. Once that reference is
					// loaded or assigned, the parent must be changed through it.
					if (this._IdOeuvreMaitreOeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdOeuvreMaitreChanging(value);
					this.SendPropertyChanging();
					this._IdOeuvreMaitre = value;
					this.SendPropertyChanged("IdOeuvreMaitre");
					this.OnIdOeuvreMaitreChanged();
				}
			}
		}
		
		/// <summary>
		/// Key to Oeuvre_Categorie. Its guard works as for IdType, and clearing the reference
		/// stores 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					if (this._Oeuvre_Categorie.HasLoadedOrAssignedValue)
					{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatePremierePublication", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DatePremierePublication
		{
			get
			{
				return this._DatePremierePublication;
			}
			set
			{
				if ((this._DatePremierePublication != value))
				{
					this.OnDatePremierePublicationChanging(value);
					this.SendPropertyChanging();
					this._DatePremierePublication = value;
					this.SendPropertyChanged("DatePremierePublication");
					this.OnDatePremierePublicationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PremierRoman", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PremierRoman
		{
			get
			{
				return this._PremierRoman;
			}
			set
			{
				if ((this._PremierRoman != value))
				{
					this.OnPremierRomanChanging(value);
					this.SendPropertyChanging();
					this._PremierRoman = value;
					this.SendPropertyChanged("PremierRoman");
					this.OnPremierRomanChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX). String != compares contents, so assigning an equal string held in a
		/// different instance raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Resume", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Resume
		{
			get
			{
				return this._Resume;
			}
			set
			{
				if ((this._Resume != value))
				{
					this.OnResumeChanging(value);
					this.SendPropertyChanging();
					this._Resume = value;
					this.SendPropertyChanged("Resume");
					this.OnResumeChanged();
				}
			}
		}
		
		/// <summary>
		/// Xml column; CanBeNull=true lets null map to a database NULL. The class's DebuggerDisplay
		/// shows this element after the Id, as OEU42: followed by the element's XML when Id is 42.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Titre", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Titre
		{
			get
			{
				return this._Titre;
			}
			set
			{
				// XElement does not overload !=, so this compares references. A new element with
				// the same content still counts as a change, while edits made to the current
				// element in place never reach this setter.
				if ((this._Titre != value))
				{
					this.OnTitreChanging(value);
					this.SendPropertyChanging();
					this._Titre = value;
					this.SendPropertyChanged("Titre");
					this.OnTitreChanged();
				}
			}
		}
		
		/// <summary>
		/// Key to Global_Etat, held as TinyInt NOT NULL.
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
					// Guard against a loaded or assigned Global_Etat. After that, the state must
					// be changed through Global_Etat, which writes _IdEtat itself.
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
		/// Key to Global_Statut, held as TinyInt NOT NULL.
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
					// Guard against a loaded or assigned Global_Statut, for the same reason as the
					// other key setters.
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
		/// SmallInt key, hence short. Clearing the Oeuvre_Media reference writes default(short),
		/// which is 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMedia", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdMedia
		{
			get
			{
				return this._IdMedia;
			}
			set
			{
				if ((this._IdMedia != value))
				{
					// Guard against a loaded or assigned Oeuvre_Media.
					if (this._Oeuvre_Media.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdMediaChanging(value);
					this.SendPropertyChanging();
					this._IdMedia = value;
					this.SendPropertyChanged("IdMedia");
					this.OnIdMediaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MentionGlobaleOPP", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool MentionGlobaleOPP
		{
			get
			{
				return this._MentionGlobaleOPP;
			}
			set
			{
				if ((this._MentionGlobaleOPP != value))
				{
					this.OnMentionGlobaleOPPChanging(value);
					this.SendPropertyChanging();
					this._MentionGlobaleOPP = value;
					this.SendPropertyChanged("MentionGlobaleOPP");
					this.OnMentionGlobaleOPPChanged();
				}
			}
		}
		
		/// <summary>
		/// Xml column compared by reference, like Titre.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesOriginales", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesOriginales
		{
			get
			{
				return this._IdLanguesOriginales;
			}
			set
			{
				if ((this._IdLanguesOriginales != value))
				{
					this.OnIdLanguesOriginalesChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesOriginales = value;
					this.SendPropertyChanged("IdLanguesOriginales");
					this.OnIdLanguesOriginalesChanged();
				}
			}
		}
		
		/// <summary>
		/// Xml column compared by reference, like Titre.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesInitiales", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesInitiales
		{
			get
			{
				return this._IdLanguesInitiales;
			}
			set
			{
				if ((this._IdLanguesInitiales != value))
				{
					this.OnIdLanguesInitialesChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesInitiales = value;
					this.SendPropertyChanged("IdLanguesInitiales");
					this.OnIdLanguesInitialesChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped as VarChar(16) NOT NULL with CanBeNull=false. The setter itself accepts null, so
		/// the NOT NULL rule is applied by the mapping and the database at submit time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ISTC", DbType="VarChar(16) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ISTC
		{
			get
			{
				return this._ISTC;
			}
			set
			{
				if ((this._ISTC != value))
				{
					this.OnISTCChanging(value);
					this.SendPropertyChanging();
					this._ISTC = value;
					this.SendPropertyChanged("ISTC");
					this.OnISTCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HorsSerie", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool HorsSerie
		{
			get
			{
				return this._HorsSerie;
			}
			set
			{
				if ((this._HorsSerie != value))
				{
					this.OnHorsSerieChanging(value);
					this.SendPropertyChanging();
					this._HorsSerie = value;
					this.SendPropertyChanged("HorsSerie");
					this.OnHorsSerieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UniformeTextuelle", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UniformeTextuelle
		{
			get
			{
				return this._UniformeTextuelle;
			}
			set
			{
				if ((this._UniformeTextuelle != value))
				{
					this.OnUniformeTextuelleChanging(value);
					this.SendPropertyChanging();
					this._UniformeTextuelle = value;
					this.SendPropertyChanged("UniformeTextuelle");
					this.OnUniformeTextuelleChanged();
				}
			}
		}
		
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

		/// <summary>
		/// Key to the creating user, held as Int NOT NULL.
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
					// Guard against a loaded or assigned Systeme_Utilisateur.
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
		
		/// <summary>
		/// Nullable key to the updating user, held separately from IdUtilisateurCreation.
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
					// Guard against a loaded or assigned
					// IdUtilisateurMiseAJourSysteme_Utilisateur, not against Systeme_Utilisateur.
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
		/// Rowversion column. IsDbGenerated and AutoSync.Always mean the database sets it and LINQ
		/// to SQL reads it back after each insert and update. As the IsVersion column, a stale
		/// value here makes SubmitChanges report a change conflict.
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
				// Binary defines its own != operator that compares byte contents, so reading back
				// an identical version raises no events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdMaitre", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdMaitre
		{
			get
			{
				return this._Migration_IdMaitre;
			}
			set
			{
				if ((this._Migration_IdMaitre != value))
				{
					this.OnMigration_IdMaitreChanging(value);
					this.SendPropertyChanging();
					this._Migration_IdMaitre = value;
					this.SendPropertyChanged("Migration_IdMaitre");
					this.OnMigration_IdMaitreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdObvoLio", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_IdObvoLio
		{
			get
			{
				return this._Migration_IdObvoLio;
			}
			set
			{
				if ((this._Migration_IdObvoLio != value))
				{
					this.OnMigration_IdObvoLioChanging(value);
					this.SendPropertyChanging();
					this._Migration_IdObvoLio = value;
					this.SendPropertyChanged("Migration_IdObvoLio");
					this.OnMigration_IdObvoLioChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(8), so values read back are space-padded to 8 characters, as for Migration_IdObvoLio.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdRapprochementObvoLio", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_IdRapprochementObvoLio
		{
			get
			{
				return this._Migration_IdRapprochementObvoLio;
			}
			set
			{
				if ((this._Migration_IdRapprochementObvoLio != value))
				{
					this.OnMigration_IdRapprochementObvoLioChanging(value);
					this.SendPropertyChanging();
					this._Migration_IdRapprochementObvoLio = value;
					this.SendPropertyChanged("Migration_IdRapprochementObvoLio");
					this.OnMigration_IdRapprochementObvoLioChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(200) string. This class treats it as one value and does not split or parse it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ListIdRapprochementObvoLio", DbType="VarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_ListIdRapprochementObvoLio
		{
			get
			{
				return this._Migration_ListIdRapprochementObvoLio;
			}
			set
			{
				if ((this._Migration_ListIdRapprochementObvoLio != value))
				{
					this.OnMigration_ListIdRapprochementObvoLioChanging(value);
					this.SendPropertyChanging();
					this._Migration_ListIdRapprochementObvoLio = value;
					this.SendPropertyChanged("Migration_ListIdRapprochementObvoLio");
					this.OnMigration_ListIdRapprochementObvoLioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date1erePublication", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string Date1erePublication
		{
			get
			{
				return this._Date1erePublication;
			}
			set
			{
				if ((this._Date1erePublication != value))
				{
					this.OnDate1erePublicationChanging(value);
					this.SendPropertyChanging();
					this._Date1erePublication = value;
					this.SendPropertyChanged("Date1erePublication");
					this.OnDate1erePublicationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFinPublication", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string DateFinPublication
		{
			get
			{
				return this._DateFinPublication;
			}
			set
			{
				if ((this._DateFinPublication != value))
				{
					this.OnDateFinPublicationChanging(value);
					this.SendPropertyChanging();
					this._DateFinPublication = value;
					this.SendPropertyChanged("DateFinPublication");
					this.OnDateFinPublicationChanged();
				}
			}
		}
		
		/// <summary>
		/// Key to Global_Source, held as TinyInt NOT NULL.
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
					// Guard against a loaded or assigned Global_Source.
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
		/// Key to Systeme_Fournisseur, held as TinyInt NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdFournisseur
		{
			get
			{
				return this._IdFournisseur;
			}
			set
			{
				if ((this._IdFournisseur != value))
				{
					// Guard against a loaded or assigned Systeme_Fournisseur.
					if (this._Systeme_Fournisseur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdFournisseurChanging(value);
					this.SendPropertyChanging();
					this._IdFournisseur = value;
					this.SendPropertyChanged("IdFournisseur");
					this.OnIdFournisseurChanged();
				}
			}
		}
		
		/// <summary>
		/// The getter returns the live set. The setter does not replace the field but calls Assign,
		/// which swaps the set's contents for the given rows, so the callbacks wired in the
		/// constructor stay in place. DeleteRule NO ACTION means child rows are not deleted along
		/// with this one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditoriale_Oeuvre", Storage="_Enregistrement_RacineEditoriale", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RacineEditoriale> Enregistrement_RacineEditoriale
		{
			get
			{
				return this._Enregistrement_RacineEditoriale;
			}
			set
			{
				this._Enregistrement_RacineEditoriale.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitre_Oeuvre", Storage="_Enregistrement_RedactionTitre", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionTitre> Enregistrement_RedactionTitre
		{
			get
			{
				return this._Enregistrement_RedactionTitre;
			}
			set
			{
				this._Enregistrement_RedactionTitre.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreMentionNumerotation_Oeuvre", Storage="_Enregistrement_TitreMentionNumerotation", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_TitreMentionNumerotation> Enregistrement_TitreMentionNumerotation
		{
			get
			{
				return this._Enregistrement_TitreMentionNumerotation;
			}
			set
			{
				this._Enregistrement_TitreMentionNumerotation.Assign(value);
			}
		}
		
		/// <summary>
		/// Matched on IdOeuvreLie rather than IdOeuvre, so this set holds the Matiere_Oeuvre rows
		/// linked to this work through that column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Oeuvre", Storage="_Matiere_Oeuvre", ThisKey="Id", OtherKey="IdOeuvreLie", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_Oeuvre> Matiere_Oeuvre
		{
			get
			{
				return this._Matiere_Oeuvre;
			}
			set
			{
				this._Matiere_Oeuvre.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_Oeuvre", Storage="_Oeuvre_ControleAction", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_ControleAction> Oeuvre_ControleAction
		{
			get
			{
				return this._Oeuvre_ControleAction;
			}
			set
			{
				this._Oeuvre_ControleAction.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Oeuvre", Storage="_Oeuvre_Gestion", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_Gestion> Oeuvre_Gestion
		{
			get
			{
				return this._Oeuvre_Gestion;
			}
			set
			{
				this._Oeuvre_Gestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Oeuvre", Storage="_Oeuvre_GestionLock", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_GestionLock> Oeuvre_GestionLock
		{
			get
			{
				return this._Oeuvre_GestionLock;
			}
			set
			{
				this._Oeuvre_GestionLock.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Oeuvre", Storage="_Oeuvre_Historique", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_Historique> Oeuvre_Historique
		{
			get
			{
				return this._Oeuvre_Historique;
			}
			set
			{
				this._Oeuvre_Historique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_Oeuvre", Storage="_Oeuvre_LiaisonAuteur", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonComprend_Oeuvre", Storage="_Oeuvre_LiaisonComprend", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonComprend> Oeuvre_LiaisonComprend
		{
			get
			{
				return this._Oeuvre_LiaisonComprend;
			}
			set
			{
				this._Oeuvre_LiaisonComprend.Assign(value);
			}
		}
		
		/// <summary>
		/// A second Oeuvre_LiaisonComprend set, matched on IdOeuvreLie. Its callbacks set the
		/// child's IdOeuvreLieOeuvre_Oeuvre rather than its Oeuvre_Oeuvre.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonComprend_OeuvreLie", Storage="_LiaisonComprend_OeuvreLie", ThisKey="Id", OtherKey="IdOeuvreLie", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonComprend> LiaisonComprend_OeuvreLie
		{
			get
			{
				return this._LiaisonComprend_OeuvreLie;
			}
			set
			{
				this._LiaisonComprend_OeuvreLie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Oeuvre", Storage="_Oeuvre_LiaisonDewey", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonDewey> Oeuvre_LiaisonDewey
		{
			get
			{
				return this._Oeuvre_LiaisonDewey;
			}
			set
			{
				this._Oeuvre_LiaisonDewey.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Oeuvre", Storage="_Oeuvre_LiaisonGenre", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonGenre> Oeuvre_LiaisonGenre
		{
			get
			{
				return this._Oeuvre_LiaisonGenre;
			}
			set
			{
				this._Oeuvre_LiaisonGenre.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenreOeuvre_Oeuvre", Storage="_Oeuvre_LiaisonGenreOeuvre", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonGenreOeuvre> Oeuvre_LiaisonGenreOeuvre
		{
			get
			{
				return this._Oeuvre_LiaisonGenreOeuvre;
			}
			set
			{
				this._Oeuvre_LiaisonGenreOeuvre.Assign(value);
			}
		}
		
		/// <summary>
		/// Reverse side of a one-to-one link. IsForeignKey=false means this row holds no key for
		/// it, so the setter writes no id field here and only moves the child's Oeuvre_Oeuvre
		/// back-reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonIdentique_Oeuvre", Storage="_Oeuvre_LiaisonIdentique", ThisKey="Id", OtherKey="IdOeuvre", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Oeuvre_LiaisonIdentique Oeuvre_LiaisonIdentique
		{
			get
			{
				return this._Oeuvre_LiaisonIdentique.Entity;
			}
			set
			{
				Oeuvre_LiaisonIdentique previousValue = this._Oeuvre_LiaisonIdentique.Entity;
				// Reading Entity may trigger a deferred load. The block runs when the value
				// differs, or when nothing has yet been loaded or assigned, so assigning null to
				// an empty reference still marks it as assigned.
				if (((previousValue != value) 
							|| (this._Oeuvre_LiaisonIdentique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The cached entity is cleared before the old child's back-reference is
						// nulled. If that child's setter calls back here with null, the test above
						// then sees no change and stops.
						this._Oeuvre_LiaisonIdentique.Entity = null;
						previousValue.Oeuvre_Oeuvre = null;
					}
					this._Oeuvre_LiaisonIdentique.Entity = value;
					if ((value != null))
					{
						// Runs after Entity is set, so a call back into this setter with the same
						// value finds nothing to change.
						value.Oeuvre_Oeuvre = this;
					}
					this.SendPropertyChanged("Oeuvre_LiaisonIdentique");
				}
			}
		}
		
		/// <summary>
		/// Oeuvre_LiaisonIdentique rows that name this work through IdOeuvreLie. Unlike the unique
		/// reference above, there may be several.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonIdentique_OeuvreLie", Storage="_LiaisonIdentique_OeuvreLie", ThisKey="Id", OtherKey="IdOeuvreLie", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonIdentique> LiaisonIdentique_OeuvreLie
		{
			get
			{
				return this._LiaisonIdentique_OeuvreLie;
			}
			set
			{
				this._LiaisonIdentique_OeuvreLie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonLexique_Oeuvre", Storage="_Oeuvre_LiaisonLexique", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonLexique> Oeuvre_LiaisonLexique
		{
			get
			{
				return this._Oeuvre_LiaisonLexique;
			}
			set
			{
				this._Oeuvre_LiaisonLexique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Oeuvre", Storage="_Oeuvre_LiaisonMatiere", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonMatiere> Oeuvre_LiaisonMatiere
		{
			get
			{
				return this._Oeuvre_LiaisonMatiere;
			}
			set
			{
				this._Oeuvre_LiaisonMatiere.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonPublic_Oeuvre", Storage="_Oeuvre_LiaisonPublic", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonPublic> Oeuvre_LiaisonPublic
		{
			get
			{
				return this._Oeuvre_LiaisonPublic;
			}
			set
			{
				this._Oeuvre_LiaisonPublic.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonRegroupe_Oeuvre", Storage="_Oeuvre_LiaisonRegroupe", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonRegroupe> Oeuvre_LiaisonRegroupe
		{
			get
			{
				return this._Oeuvre_LiaisonRegroupe;
			}
			set
			{
				this._Oeuvre_LiaisonRegroupe.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonRegroupe_OeuvreLie", Storage="_LiaisonRegroupe_OeuvreLie", ThisKey="Id", OtherKey="IdOeuvreLie", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonRegroupe> LiaisonRegroupe_OeuvreLie
		{
			get
			{
				return this._LiaisonRegroupe_OeuvreLie;
			}
			set
			{
				this._LiaisonRegroupe_OeuvreLie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Oeuvre", Storage="_Oeuvre_LiaisonTheme", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonTheme> Oeuvre_LiaisonTheme
		{
			get
			{
				return this._Oeuvre_LiaisonTheme;
			}
			set
			{
				this._Oeuvre_LiaisonTheme.Assign(value);
			}
		}
		
		/// <summary>
		/// Owning side of the category link, with ThisKey IdCategorie. Worked case: assigning a
		/// category with Id 3 removes this row from the old category's Oeuvre_Oeuvre, adds it to
		/// the new one's and writes 3 into _IdCategorie directly, bypassing the IdCategorie setter
		/// and its guard. Only "Oeuvre_Categorie" is announced in PropertyChanged, not IdCategorie.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_CategoryOeuvre", Storage="_Oeuvre_Categorie", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Categorie Oeuvre_Categorie
		{
			get
			{
				return this._Oeuvre_Categorie.Entity;
			}
			set
			{
				Oeuvre_Categorie previousValue = this._Oeuvre_Categorie.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, so that if the old category's detach callback
						// assigns null back to this property, the equality test finds no change
						// and does not recurse.
						this._Oeuvre_Categorie.Entity = null;
						previousValue.Oeuvre_Oeuvre.Remove(this);
					}
					// Set before Add, for the same reason, in case the new category's attach
					// callback assigns this category back here.
					this._Oeuvre_Categorie.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Oeuvre.Add(this);
						// The key is copied at the moment of assignment; a later change to the
						// category's Id is not carried here by this class.
						this._IdCategorie = value.Id;
					}
					else
					{
						// Clearing the reference on a NOT NULL TinyInt key leaves 0 rather than
						// null.
						this._IdCategorie = default(byte);
					}
					this.SendPropertyChanged("Oeuvre_Categorie");
				}
			}
		}
		
		/// <summary>
		/// State reference, following the same pattern: IdEtat takes Global_Etat.Id, and null gives
		/// 0. The previous state's Oeuvre_Oeuvre set loses this row and the new one's gains it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Oeuvre_Oeuvre.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Oeuvre.Add(this);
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
		/// Supplier reference, following the same pattern. IdFournisseur takes the supplier's Id,
		/// and null gives 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Fournisseur Systeme_Fournisseur
		{
			get
			{
				return this._Systeme_Fournisseur.Entity;
			}
			set
			{
				Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Fournisseur.Entity = null;
						previousValue.Oeuvre_Oeuvre.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Oeuvre.Add(this);
						this._IdFournisseur = value.Id;
					}
					else
					{
						this._IdFournisseur = default(byte);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}
		
		/// <summary>
		/// Media reference, following the same pattern. The key here is short, so null writes
		/// default(short).
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Media", Storage="_Oeuvre_Media", ThisKey="IdMedia", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Media Oeuvre_Media
		{
			get
			{
				return this._Oeuvre_Media.Entity;
			}
			set
			{
				Oeuvre_Media previousValue = this._Oeuvre_Media.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Media.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Media.Entity = null;
						previousValue.Oeuvre_Oeuvre.Remove(this);
					}
					this._Oeuvre_Media.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Oeuvre.Add(this);
						this._IdMedia = value.Id;
					}
					else
					{
						this._IdMedia = default(short);
					}
					this.SendPropertyChanged("Oeuvre_Media");
				}
			}
		}
		
		/// <summary>
		/// Self-referencing parent. The parent's Oeuvre_Oeuvre1 set is updated, and because the key
		/// is nullable, assigning null leaves _IdOeuvreMaitre null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Oeuvre", Storage="_IdOeuvreMaitreOeuvre_Oeuvre", ThisKey="IdOeuvreMaitre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre IdOeuvreMaitreOeuvre_Oeuvre
		{
			get
			{
				return this._IdOeuvreMaitreOeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._IdOeuvreMaitreOeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._IdOeuvreMaitreOeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdOeuvreMaitreOeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_Oeuvre1.Remove(this);
					}
					this._IdOeuvreMaitreOeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Oeuvre1.Add(this);
						this._IdOeuvreMaitre = value.Id;
					}
					else
					{
						// default(Nullable<int>) is null, so the column is written as NULL.
						this._IdOeuvreMaitre = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdOeuvreMaitreOeuvre_Oeuvre");
				}
			}
		}
		
		/// <summary>
		/// Children of this row through IdOeuvreMaitre. Worked case with parent P, Id 10, and child
		/// C: P.Oeuvre_Oeuvre1.Add(C) calls attach_Oeuvre_Oeuvre1, which assigns
		/// C.IdOeuvreMaitreOeuvre_Oeuvre = P, and that setter stores P and writes 10 into C's
		/// _IdOeuvreMaitre.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Oeuvre", Storage="_Oeuvre_Oeuvre1", ThisKey="Id", OtherKey="IdOeuvreMaitre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_Oeuvre> Oeuvre_Oeuvre1
		{
			get
			{
				return this._Oeuvre_Oeuvre1;
			}
			set
			{
				this._Oeuvre_Oeuvre1.Assign(value);
			}
		}
		
		/// <summary>
		/// Source reference, following the same pattern. IdSource takes Global_Source.Id, and null
		/// gives 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Oeuvre_Oeuvre.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Oeuvre.Add(this);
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
		
		/// <summary>
		/// Status reference, following the same pattern. IdStatut takes Global_Statut.Id, and null
		/// gives 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Oeuvre_Oeuvre.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Oeuvre.Add(this);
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
		/// Type reference, following the same pattern. IdType takes Oeuvre_Type.Id, and null gives
		/// 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_TypeOeuvre", Storage="_Oeuvre_Type", ThisKey="IdType", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Type Oeuvre_Type
		{
			get
			{
				return this._Oeuvre_Type.Entity;
			}
			set
			{
				Oeuvre_Type previousValue = this._Oeuvre_Type.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Type.Entity = null;
						previousValue.Oeuvre_Oeuvre.Remove(this);
					}
					this._Oeuvre_Type.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Oeuvre.Add(this);
						this._IdType = value.Id;
					}
					else
					{
						this._IdType = default(byte);
					}
					this.SendPropertyChanged("Oeuvre_Type");
				}
			}
		}

		/// <summary>
		/// Creating user. On the user side this uses the Oeuvre_Oeuvre collection, while the
		/// updating user below uses Oeuvre_Utilisateur_MiseAJour.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Oeuvre_Oeuvre.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Oeuvre.Add(this);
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
		
		/// <summary>
		/// Updating user, kept apart from the creating user. Its key is nullable, so clearing it
		/// stores null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Oeuvre_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Utilisateur_MiseAJour.Add(this);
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
		/// Literary prize rows linked by IdOeuvre, handled like the other child sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_Oeuvre", Storage="_Oeuvre_PrixLitteraireObtenu", ThisKey="Id", OtherKey="IdOeuvre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_PrixLitteraireObtenu> Oeuvre_PrixLitteraireObtenu
		{
			get
			{
				return this._Oeuvre_PrixLitteraireObtenu;
			}
			set
			{
				this._Oeuvre_PrixLitteraireObtenu.Assign(value);
			}
		}
		
		/// <summary>
		/// Raised before each change. The change tracker listens to this event to copy original
		/// values before the first modification.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so that a subclass can intercept it. Handlers are called only if any are
		/// attached, and they receive the shared empty-name argument object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the Changing side, this builds a new argument object each time so that handlers
		/// get the property name, such as "Version" or "Oeuvre_Categorie".
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a row is added to Enregistrement_RacineEditoriale. PropertyChanging is raised
		/// on this row first, then the child's Oeuvre_Oeuvre back-reference is pointed at this
		/// work.
		/// </summary>
		private void attach_Enregistrement_RacineEditoriale(Enregistrement_RacineEditoriale entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		/// <summary>
		/// Runs when a row is removed from the set, and clears the child's back-reference so it no
		/// longer names this work.
		/// </summary>
		private void detach_Enregistrement_RacineEditoriale(Enregistrement_RacineEditoriale entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		/// <summary>
		/// The attach/detach pairs from here on take the same two steps for their own sets.
		/// </summary>
		private void attach_Enregistrement_RedactionTitre(Enregistrement_RedactionTitre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Enregistrement_RedactionTitre(Enregistrement_RedactionTitre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Enregistrement_TitreMentionNumerotation(Enregistrement_TitreMentionNumerotation entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Enregistrement_TitreMentionNumerotation(Enregistrement_TitreMentionNumerotation entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Matiere_Oeuvre(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Matiere_Oeuvre(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_ControleAction(Oeuvre_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_ControleAction(Oeuvre_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_Gestion(Oeuvre_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_Gestion(Oeuvre_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_GestionLock(Oeuvre_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_GestionLock(Oeuvre_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_Historique(Oeuvre_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_Historique(Oeuvre_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_LiaisonAuteur(Oeuvre_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_LiaisonAuteur(Oeuvre_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_LiaisonComprend(Oeuvre_LiaisonComprend entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_LiaisonComprend(Oeuvre_LiaisonComprend entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		/// <summary>
		/// The callbacks for the IdOeuvreLie-side sets target IdOeuvreLieOeuvre_Oeuvre, so a row
		/// added here is linked as the related work rather than the owning one.
		/// </summary>
		private void attach_LiaisonComprend_OeuvreLie(Oeuvre_LiaisonComprend entity)
		{
			this.SendPropertyChanging();
			entity.IdOeuvreLieOeuvre_Oeuvre = this;
		}
		
		private void detach_LiaisonComprend_OeuvreLie(Oeuvre_LiaisonComprend entity)
		{
			this.SendPropertyChanging();
			entity.IdOeuvreLieOeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_LiaisonDewey(Oeuvre_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_LiaisonDewey(Oeuvre_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_LiaisonGenre(Oeuvre_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_LiaisonGenre(Oeuvre_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_LiaisonGenreOeuvre(Oeuvre_LiaisonGenreOeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_LiaisonGenreOeuvre(Oeuvre_LiaisonGenreOeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		/// <summary>
		/// Same IdOeuvreLie-side handling for Oeuvre_LiaisonIdentique rows.
		/// </summary>
		private void attach_LiaisonIdentique_OeuvreLie(Oeuvre_LiaisonIdentique entity)
		{
			this.SendPropertyChanging();
			entity.IdOeuvreLieOeuvre_Oeuvre = this;
		}
		
		private void detach_LiaisonIdentique_OeuvreLie(Oeuvre_LiaisonIdentique entity)
		{
			this.SendPropertyChanging();
			entity.IdOeuvreLieOeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_LiaisonLexique(Oeuvre_LiaisonLexique entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_LiaisonLexique(Oeuvre_LiaisonLexique entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_LiaisonMatiere(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_LiaisonMatiere(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_LiaisonPublic(Oeuvre_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_LiaisonPublic(Oeuvre_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_LiaisonRegroupe(Oeuvre_LiaisonRegroupe entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_LiaisonRegroupe(Oeuvre_LiaisonRegroupe entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		/// <summary>
		/// Same IdOeuvreLie-side handling for Oeuvre_LiaisonRegroupe rows.
		/// </summary>
		private void attach_LiaisonRegroupe_OeuvreLie(Oeuvre_LiaisonRegroupe entity)
		{
			this.SendPropertyChanging();
			entity.IdOeuvreLieOeuvre_Oeuvre = this;
		}
		
		private void detach_LiaisonRegroupe_OeuvreLie(Oeuvre_LiaisonRegroupe entity)
		{
			this.SendPropertyChanging();
			entity.IdOeuvreLieOeuvre_Oeuvre = null;
		}
		
		private void attach_Oeuvre_LiaisonTheme(Oeuvre_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_LiaisonTheme(Oeuvre_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
		
		/// <summary>
		/// Self-reference callback. Setting the child's IdOeuvreMaitreOeuvre_Oeuvre runs that
		/// setter in this class, which updates the child's _IdOeuvreMaitre.
		/// </summary>
		private void attach_Oeuvre_Oeuvre1(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.IdOeuvreMaitreOeuvre_Oeuvre = this;
		}
		
		/// <summary>
		/// Clearing the child's parent reference sets its _IdOeuvreMaitre to null through the
		/// setter above.
		/// </summary>
		private void detach_Oeuvre_Oeuvre1(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.IdOeuvreMaitreOeuvre_Oeuvre = null;
		}
		
		/// <summary>
		/// The last pair, for literary prizes, which links and unlinks Oeuvre_PrixLitteraireObtenu
		/// rows through their Oeuvre_Oeuvre reference.
		/// </summary>
		private void attach_Oeuvre_PrixLitteraireObtenu(Oeuvre_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = this;
		}
		
		private void detach_Oeuvre_PrixLitteraireObtenu(Oeuvre_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_Oeuvre = null;
		}
	}
}
#pragma warning restore 1591
