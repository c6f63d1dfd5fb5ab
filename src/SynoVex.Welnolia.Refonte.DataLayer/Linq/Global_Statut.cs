/*
 * Maps one row of the Global.Statut table to an object for LINQ to SQL, with four scalar columns
 * and one child collection for each table whose IdStatut column refers to this row's Id. Each
 * scalar setter raises PropertyChanging before storing and PropertyChanged after, and only when
 * the value really differs, so a tracking DataContext knows when to keep the original values. Each
 * collection is an EntitySet built in the constructor and wired to a private attach/detach pair
 * that keeps the child's Global_Statut reference in step with membership.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The table name contains a dot, so the mapped name is passed through exactly as written;
	/// renaming the class does not change which table is read or written.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.Statut")]
	public class Global_Statut : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Backing field for the primary key; LINQ to SQL fills it directly through the Storage
		/// mapping when it loads a row, so loading does not go through the setter or raise change
		/// events.
		/// </summary>
		private byte _Id;
		
		/// <summary>
		/// Backing field for CodeInterne; like the other backing fields, it is written directly by
		/// LINQ to SQL on load and by the setter otherwise.
		/// </summary>
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		/// <summary>
		/// Byte-typed like Id, so its range is 0 to 255, matching the TinyInt column.
		/// </summary>
		private byte _Rang;
		
		/// <summary>
		/// Each EntitySet field below holds the rows of one child table that reference this status;
		/// they are assigned only in the constructor, so the instance (and its attach/detach
		/// wiring) never changes afterwards.
		/// </summary>
		private EntitySet<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntitySet<Collectivite_Historique> _Collectivite_Historique;
		
		private EntitySet<Congres_Congres> _Congres_Congres;
		
		private EntitySet<Congres_Historique> _Congres_Historique;
		
		private EntitySet<Contact_Lien> _Contact_Lien;
		
		private EntitySet<Matiere_Chronologique> _Matiere_Chronologique;
		
		private EntitySet<Matiere_ChronologiqueHistorique> _Matiere_ChronologiqueHistorique;
		
		private EntitySet<Matiere_GenreForme> _Matiere_GenreForme;
		
		private EntitySet<Matiere_GenreFormeHistorique> _Matiere_GenreFormeHistorique;
		
		private EntitySet<Matiere_Geographique> _Matiere_Geographique;
		
		private EntitySet<Matiere_GeographiqueHistorique> _Matiere_GeographiqueHistorique;
		
		private EntitySet<Matiere_NomCommun> _Matiere_NomCommun;
		
		private EntitySet<Matiere_NomCommunHistorique> _Matiere_NomCommunHistorique;
		
		private EntitySet<Matiere_Oeuvre> _Matiere_Oeuvre;
		
		private EntitySet<Matiere_OeuvreHistorique> _Matiere_OeuvreHistorique;
		
		private EntitySet<Matiere_Serie> _Matiere_Serie;
		
		private EntitySet<Matiere_SerieHistorique> _Matiere_SerieHistorique;
		
		private EntitySet<Oeuvre_Historique> _Oeuvre_Historique;
		
		private EntitySet<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		private EntitySet<Personne_Historique> _Personne_Historique;
		
		private EntitySet<Personne_Personne> _Personne_Personne;
		
		private EntitySet<Serie_Historique> _Serie_Historique;
		
		private EntitySet<Serie_Serie> _Serie_Serie;
		
		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntitySet<Societe_HistoriqueActeurJuridique> _Societe_HistoriqueActeurJuridique;
		
		private EntitySet<Societe_HistoriqueMarque> _Societe_HistoriqueMarque;
		
		private EntitySet<Societe_Marque> _Societe_Marque;
		
    /// <summary>
    /// Creates every child collection up front so no association getter can return null, and hands
    /// each set the attach and detach methods it must call when an item is added or removed.
    /// </summary>
    public Global_Statut()
    {
			// The first delegate runs when an entity enters the set, the second when it leaves;
			// both belong to the same child type, so pairing a set with another type's callbacks
			// would not compile.
			this._Collectivite_Collectivite = new EntitySet<Collectivite_Collectivite>(new Action<Collectivite_Collectivite>(this.attach_Collectivite_Collectivite), new Action<Collectivite_Collectivite>(this.detach_Collectivite_Collectivite));
			this._Collectivite_Historique = new EntitySet<Collectivite_Historique>(new Action<Collectivite_Historique>(this.attach_Collectivite_Historique), new Action<Collectivite_Historique>(this.detach_Collectivite_Historique));
			this._Congres_Congres = new EntitySet<Congres_Congres>(new Action<Congres_Congres>(this.attach_Congres_Congres), new Action<Congres_Congres>(this.detach_Congres_Congres));
			this._Congres_Historique = new EntitySet<Congres_Historique>(new Action<Congres_Historique>(this.attach_Congres_Historique), new Action<Congres_Historique>(this.detach_Congres_Historique));
			this._Contact_Lien = new EntitySet<Contact_Lien>(new Action<Contact_Lien>(this.attach_Contact_Lien), new Action<Contact_Lien>(this.detach_Contact_Lien));
			this._Matiere_Chronologique = new EntitySet<Matiere_Chronologique>(new Action<Matiere_Chronologique>(this.attach_Matiere_Chronologique), new Action<Matiere_Chronologique>(this.detach_Matiere_Chronologique));
			this._Matiere_ChronologiqueHistorique = new EntitySet<Matiere_ChronologiqueHistorique>(new Action<Matiere_ChronologiqueHistorique>(this.attach_Matiere_ChronologiqueHistorique), new Action<Matiere_ChronologiqueHistorique>(this.detach_Matiere_ChronologiqueHistorique));
			this._Matiere_GenreForme = new EntitySet<Matiere_GenreForme>(new Action<Matiere_GenreForme>(this.attach_Matiere_GenreForme), new Action<Matiere_GenreForme>(this.detach_Matiere_GenreForme));
			this._Matiere_GenreFormeHistorique = new EntitySet<Matiere_GenreFormeHistorique>(new Action<Matiere_GenreFormeHistorique>(this.attach_Matiere_GenreFormeHistorique), new Action<Matiere_GenreFormeHistorique>(this.detach_Matiere_GenreFormeHistorique));
			this._Matiere_Geographique = new EntitySet<Matiere_Geographique>(new Action<Matiere_Geographique>(this.attach_Matiere_Geographique), new Action<Matiere_Geographique>(this.detach_Matiere_Geographique));
			this._Matiere_GeographiqueHistorique = new EntitySet<Matiere_GeographiqueHistorique>(new Action<Matiere_GeographiqueHistorique>(this.attach_Matiere_GeographiqueHistorique), new Action<Matiere_GeographiqueHistorique>(this.detach_Matiere_GeographiqueHistorique));
			this._Matiere_NomCommun = new EntitySet<Matiere_NomCommun>(new Action<Matiere_NomCommun>(this.attach_Matiere_NomCommun), new Action<Matiere_NomCommun>(this.detach_Matiere_NomCommun));
			this._Matiere_NomCommunHistorique = new EntitySet<Matiere_NomCommunHistorique>(new Action<Matiere_NomCommunHistorique>(this.attach_Matiere_NomCommunHistorique), new Action<Matiere_NomCommunHistorique>(this.detach_Matiere_NomCommunHistorique));
			this._Matiere_Oeuvre = new EntitySet<Matiere_Oeuvre>(new Action<Matiere_Oeuvre>(this.attach_Matiere_Oeuvre), new Action<Matiere_Oeuvre>(this.detach_Matiere_Oeuvre));
			this._Matiere_OeuvreHistorique = new EntitySet<Matiere_OeuvreHistorique>(new Action<Matiere_OeuvreHistorique>(this.attach_Matiere_OeuvreHistorique), new Action<Matiere_OeuvreHistorique>(this.detach_Matiere_OeuvreHistorique));
			this._Matiere_Serie = new EntitySet<Matiere_Serie>(new Action<Matiere_Serie>(this.attach_Matiere_Serie), new Action<Matiere_Serie>(this.detach_Matiere_Serie));
			this._Matiere_SerieHistorique = new EntitySet<Matiere_SerieHistorique>(new Action<Matiere_SerieHistorique>(this.attach_Matiere_SerieHistorique), new Action<Matiere_SerieHistorique>(this.detach_Matiere_SerieHistorique));
			this._Oeuvre_Historique = new EntitySet<Oeuvre_Historique>(new Action<Oeuvre_Historique>(this.attach_Oeuvre_Historique), new Action<Oeuvre_Historique>(this.detach_Oeuvre_Historique));
			this._Oeuvre_Oeuvre = new EntitySet<Oeuvre_Oeuvre>(new Action<Oeuvre_Oeuvre>(this.attach_Oeuvre_Oeuvre), new Action<Oeuvre_Oeuvre>(this.detach_Oeuvre_Oeuvre));
			this._Personne_Historique = new EntitySet<Personne_Historique>(new Action<Personne_Historique>(this.attach_Personne_Historique), new Action<Personne_Historique>(this.detach_Personne_Historique));
			this._Personne_Personne = new EntitySet<Personne_Personne>(new Action<Personne_Personne>(this.attach_Personne_Personne), new Action<Personne_Personne>(this.detach_Personne_Personne));
			this._Serie_Historique = new EntitySet<Serie_Historique>(new Action<Serie_Historique>(this.attach_Serie_Historique), new Action<Serie_Historique>(this.detach_Serie_Historique));
			this._Serie_Serie = new EntitySet<Serie_Serie>(new Action<Serie_Serie>(this.attach_Serie_Serie), new Action<Serie_Serie>(this.detach_Serie_Serie));
			this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
			this._Societe_HistoriqueActeurJuridique = new EntitySet<Societe_HistoriqueActeurJuridique>(new Action<Societe_HistoriqueActeurJuridique>(this.attach_Societe_HistoriqueActeurJuridique), new Action<Societe_HistoriqueActeurJuridique>(this.detach_Societe_HistoriqueActeurJuridique));
			this._Societe_HistoriqueMarque = new EntitySet<Societe_HistoriqueMarque>(new Action<Societe_HistoriqueMarque>(this.attach_Societe_HistoriqueMarque), new Action<Societe_HistoriqueMarque>(this.detach_Societe_HistoriqueMarque));
			// Adding a new association means adding a field, a line here, a property and an
			// attach/detach pair together; a set not created here would leave its getter returning
			// null.
			this._Societe_Marque = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Societe_Marque), new Action<Societe_Marque>(this.detach_Societe_Marque));
    }
    
    /// <summary>
    /// Id is the key but is not marked as generated by the database, so a new status must be given
    /// its Id before it is inserted; the setter itself places no limit on changing it later.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
    public byte Id
    {
      get
      {
        return this._Id;
      }
      set
      {
        // Comparing first means reassigning the same value raises no events, so the DataContext
        // does not see a change that did not happen.
        if ((this._Id != value))
        {
          // PropertyChanging must come before the field is overwritten so a listener such as the
          // DataContext can still read the old value; swapping these two steps would lose the
          // original.
          this.SendPropertyChanging();
          this._Id = value;
          // The name passed here must match the property name exactly, because listeners use it to
          // decide which bound value to refresh.
          this.SendPropertyChanged("Id");
        }
      }
    }
    
    /// <summary>
    /// Declared NOT NULL with CanBeNull=false, so null is not expected here; the setter does not
    /// check for null or for the 32-character length, so neither is enforced before the database
    /// sees the value.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
    public string CodeInterne
    {
      get
      {
        return this._CodeInterne;
      }
      set
      {
        // For strings this operator compares contents, not references, so setting an equal but
        // separate string instance raises no events.
        if ((this._CodeInterne != value))
        {
          this.SendPropertyChanging();
          this._CodeInterne = value;
          this.SendPropertyChanged("CodeInterne");
        }
      }
    }
    
    /// <summary>
    /// Same pattern as CodeInterne but limited to 20 characters in the database; the setter does
    /// not trim or check length.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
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
    /// Plain byte column with no key or association role; it follows the same change-notification
    /// pattern as the other scalars.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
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
          this.SendPropertyChanging();
          this._Rang = value;
          this.SendPropertyChanged("Rang");
        }
      }
    }
    
    /// <summary>
    /// ThisKey and OtherKey say that a child belongs here when its IdStatut equals this Id; a query
    /// through this property loads the matching child rows. The NO ACTION rule declares that
    /// deleting a status is not cascaded to these children.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Statut", Storage="_Collectivite_Collectivite", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Collectivite_Collectivite> Collectivite_Collectivite
    {
      get
      {
        return this._Collectivite_Collectivite;
      }
      set
      {
        // Assign replaces the contents of the existing set instead of the set itself; every added
        // item goes through attach_Collectivite_Collectivite and every removed item through the
        // detach method, so the children's back-references are updated.
        this._Collectivite_Collectivite.Assign(value);
      }
    }
    
    /// <summary>
    /// The association name FK_Historique_Statut is reused by several properties in this class,
    /// each pointing at a different child type, so the name alone does not identify which
    /// relationship is meant.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Statut", Storage="_Collectivite_Historique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Collectivite_Historique> Collectivite_Historique
    {
      get
      {
        return this._Collectivite_Historique;
      }
      set
      {
        this._Collectivite_Historique.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Statut", Storage="_Congres_Congres", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Congres_Congres> Congres_Congres
    {
      get
      {
        return this._Congres_Congres;
      }
      set
      {
        this._Congres_Congres.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Statut", Storage="_Congres_Historique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Congres_Historique> Congres_Historique
    {
      get
      {
        return this._Congres_Historique;
      }
      set
      {
        this._Congres_Historique.Assign(value);
      }
    }
    
    /// <summary>
    /// Same key pairing as the other associations: Contact_Lien rows belong here when their
    /// IdStatut equals this Id.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Statut", Storage="_Contact_Lien", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Contact_Lien> Contact_Lien
    {
      get
      {
        return this._Contact_Lien;
      }
      set
      {
        this._Contact_Lien.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Chronologique_Statut", Storage="_Matiere_Chronologique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_Chronologique> Matiere_Chronologique
    {
      get
      {
        return this._Matiere_Chronologique;
      }
      set
      {
        this._Matiere_Chronologique.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueHistorique_Statut", Storage="_Matiere_ChronologiqueHistorique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_ChronologiqueHistorique> Matiere_ChronologiqueHistorique
    {
      get
      {
        return this._Matiere_ChronologiqueHistorique;
      }
      set
      {
        this._Matiere_ChronologiqueHistorique.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreForme_Statut", Storage="_Matiere_GenreForme", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_GenreForme> Matiere_GenreForme
    {
      get
      {
        return this._Matiere_GenreForme;
      }
      set
      {
        this._Matiere_GenreForme.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeHistorique_Statut", Storage="_Matiere_GenreFormeHistorique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_GenreFormeHistorique> Matiere_GenreFormeHistorique
    {
      get
      {
        return this._Matiere_GenreFormeHistorique;
      }
      set
      {
        this._Matiere_GenreFormeHistorique.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Geographique_Statut", Storage="_Matiere_Geographique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_Geographique> Matiere_Geographique
    {
      get
      {
        return this._Matiere_Geographique;
      }
      set
      {
        this._Matiere_Geographique.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueHistorique_Statut", Storage="_Matiere_GeographiqueHistorique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_GeographiqueHistorique> Matiere_GeographiqueHistorique
    {
      get
      {
        return this._Matiere_GeographiqueHistorique;
      }
      set
      {
        this._Matiere_GeographiqueHistorique.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommun_Statut", Storage="_Matiere_NomCommun", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_NomCommun> Matiere_NomCommun
    {
      get
      {
        return this._Matiere_NomCommun;
      }
      set
      {
        this._Matiere_NomCommun.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunHistorique_Statut", Storage="_Matiere_NomCommunHistorique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_NomCommunHistorique> Matiere_NomCommunHistorique
    {
      get
      {
        return this._Matiere_NomCommunHistorique;
      }
      set
      {
        this._Matiere_NomCommunHistorique.Assign(value);
      }
    }
    
    /// <summary>
    /// FK_Oeuvre_Statut is also the name used for Oeuvre_Oeuvre below; the two associations differ
    /// only in child type and storage field.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Statut", Storage="_Matiere_Oeuvre", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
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
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreHistorique_Statut", Storage="_Matiere_OeuvreHistorique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_OeuvreHistorique> Matiere_OeuvreHistorique
    {
      get
      {
        return this._Matiere_OeuvreHistorique;
      }
      set
      {
        this._Matiere_OeuvreHistorique.Assign(value);
      }
    }
    
    /// <summary>
    /// FK_Serie_Statut is also used by Serie_Serie below, again told apart only by child type and
    /// storage field.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Statut", Storage="_Matiere_Serie", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_Serie> Matiere_Serie
    {
      get
      {
        return this._Matiere_Serie;
      }
      set
      {
        this._Matiere_Serie.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieHistorique_Statut", Storage="_Matiere_SerieHistorique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Matiere_SerieHistorique> Matiere_SerieHistorique
    {
      get
      {
        return this._Matiere_SerieHistorique;
      }
      set
      {
        this._Matiere_SerieHistorique.Assign(value);
      }
    }
    
    /// <summary>
    /// Another FK_Historique_Statut association; its behaviour is identical to the one on
    /// Collectivite_Historique except for the child type.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Statut", Storage="_Oeuvre_Historique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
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
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Statut", Storage="_Oeuvre_Oeuvre", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Oeuvre_Oeuvre> Oeuvre_Oeuvre
    {
      get
      {
        return this._Oeuvre_Oeuvre;
      }
      set
      {
        this._Oeuvre_Oeuvre.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Statut", Storage="_Personne_Historique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Personne_Historique> Personne_Historique
    {
      get
      {
        return this._Personne_Historique;
      }
      set
      {
        this._Personne_Historique.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_Statut", Storage="_Personne_Personne", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Personne_Personne> Personne_Personne
    {
      get
      {
        return this._Personne_Personne;
      }
      set
      {
        this._Personne_Personne.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Statut", Storage="_Serie_Historique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Serie_Historique> Serie_Historique
    {
      get
      {
        return this._Serie_Historique;
      }
      set
      {
        this._Serie_Historique.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Statut", Storage="_Serie_Serie", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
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
    /// The Societe associations follow the same pattern: IdStatut on the child refers to this Id
    /// and deletes are not cascaded.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Statut", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Societe_ActeurJuridique> Societe_ActeurJuridique
    {
      get
      {
        return this._Societe_ActeurJuridique;
      }
      set
      {
        this._Societe_ActeurJuridique.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueActeurJuridique_Statut", Storage="_Societe_HistoriqueActeurJuridique", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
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
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueMarque_Statut", Storage="_Societe_HistoriqueMarque", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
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
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Statut", Storage="_Societe_Marque", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
    public EntitySet<Societe_Marque> Societe_Marque
    {
      get
      {
        return this._Societe_Marque;
      }
      set
      {
        // Last association; like the others, a null or replacement sequence passed here goes
        // straight to EntitySet.Assign with no checks in this class.
        this._Societe_Marque.Assign(value);
      }
    }
    
    /// <summary>
    /// Raised by SendPropertyChanging before any scalar field or child collection changes; this is
    /// the interface LINQ to SQL listens to for change tracking.
    /// </summary>
    public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
    
    /// <summary>
    /// Raised after a scalar field changes; the attach and detach methods do not raise it.
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// Raises PropertyChanging with one shared argument object that carries no property name, so a
    /// listener learns that something is about to change but not what.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
			// With no subscriber the event is null and the method does nothing, so an object
			// outside any DataContext can be edited without side effects.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
    }
    
    /// <summary>
    /// Unlike the changing event, this one builds fresh arguments each time so listeners receive
    /// the name of the property that changed.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName)
    {
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
    }
    
		/// <summary>
		/// Runs when a Collectivite_Collectivite is added to this status's set, whether by Add, by
		/// Assign or by the loader; it keeps the child's side of the link pointing here.
		/// </summary>
		private void attach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			// Raising PropertyChanging on this status before touching the child lets the change
			// tracker record this object's state before its collection contents change.
			this.SendPropertyChanging();
			// Setting the child's reference closes the loop so both ends agree; what the child's
			// setter does in turn (for example with its IdStatut) is decided by the child class.
			entity.Global_Statut = this;
		}
		
		/// <summary>
		/// Runs when a child leaves the set; it announces the change on this status and then clears
		/// the child's back-reference.
		/// </summary>
		private void detach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			// After this the child no longer refers to any status; whether that is valid for the
			// child's IdStatut column is left to the child and the database.
			entity.Global_Statut = null;
		}
		
		/// <summary>
		/// Same attach pattern for Collectivite_Historique: announce the change here, then point
		/// the child at this status.
		/// </summary>
		private void attach_Collectivite_Historique(Collectivite_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Collectivite_Historique(Collectivite_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Congres_Congres(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Congres_Congres(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Congres_Historique(Congres_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Congres_Historique(Congres_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Contact_Lien(Contact_Lien entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Contact_Lien(Contact_Lien entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		/// <summary>
		/// Matiere_Chronologique attach: every attach method in this class follows the same two
		/// steps in the same order.
		/// </summary>
		private void attach_Matiere_Chronologique(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_Chronologique(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Matiere_ChronologiqueHistorique(Matiere_ChronologiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_ChronologiqueHistorique(Matiere_ChronologiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Matiere_GenreForme(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_GenreForme(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Matiere_GenreFormeHistorique(Matiere_GenreFormeHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_GenreFormeHistorique(Matiere_GenreFormeHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Matiere_Geographique(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_Geographique(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Matiere_GeographiqueHistorique(Matiere_GeographiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_GeographiqueHistorique(Matiere_GeographiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Matiere_NomCommun(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_NomCommun(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Matiere_NomCommunHistorique(Matiere_NomCommunHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_NomCommunHistorique(Matiere_NomCommunHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		/// <summary>
		/// Matiere_Oeuvre attach; note that Oeuvre_Oeuvre has its own separate set and callbacks
		/// even though both associations share a name.
		/// </summary>
		private void attach_Matiere_Oeuvre(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_Oeuvre(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Matiere_OeuvreHistorique(Matiere_OeuvreHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_OeuvreHistorique(Matiere_OeuvreHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Matiere_Serie(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_Serie(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Matiere_SerieHistorique(Matiere_SerieHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Matiere_SerieHistorique(Matiere_SerieHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		/// <summary>
		/// Oeuvre_Historique attach, wired only to the _Oeuvre_Historique set in the constructor.
		/// </summary>
		private void attach_Oeuvre_Historique(Oeuvre_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Oeuvre_Historique(Oeuvre_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Personne_Historique(Personne_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Personne_Historique(Personne_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Serie_Historique(Serie_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Serie_Historique(Serie_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		/// <summary>
		/// Societe_ActeurJuridique attach; the Societe children follow the same back-reference rule
		/// as all the others.
		/// </summary>
		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Societe_HistoriqueActeurJuridique(Societe_HistoriqueActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Societe_HistoriqueActeurJuridique(Societe_HistoriqueActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		private void attach_Societe_HistoriqueMarque(Societe_HistoriqueMarque entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		private void detach_Societe_HistoriqueMarque(Societe_HistoriqueMarque entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		/// <summary>
		/// Last attach method, called by the _Societe_Marque set whenever a brand row is added to
		/// it.
		/// </summary>
		private void attach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = this;
		}
		
		/// <summary>
		/// Last detach method; like every detach here it raises PropertyChanging on this status and
		/// then sets the child's Global_Statut to null.
		/// </summary>
		private void detach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Global_Statut = null;
		}
		
		/// <summary>
		/// Created once and shared by every instance and every call to SendPropertyChanging, so
		/// raising the changing event allocates nothing; listeners must not rely on it to name a
		/// property.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
