/*
 * Maps the Congres.Fiche table to a LINQ to SQL entity. Its key IdCongres is also the foreign key
 * to Congres_Congres, which holds a single Congres_Fiche reference rather than a set, so the link
 * is one-to-one. Each foreign-key column has an EntityRef-backed association property. Setting the
 * association writes the key field and updates the other side's collection or reference. Setting
 * the key directly throws once that association has been loaded or assigned. Every column uses
 * UpdateCheck.Never and Version is a rowversion marked IsVersion, so conflict detection on update
 * relies on Version alone.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Congres.Fiche")]
	public partial class Congres_Fiche : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across all instances: every PropertyChanging event carries this same empty-name
		/// argument.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdCongres;
		
		private System.Nullable<byte> _IdGenre;
		
		private System.Nullable<int> _IdNationalite;
		
		/// <summary>
		/// Non-nullable, unlike IdNationalite. ContainsData treats 0 as unset, and clearing
		/// IdNationalite2Global_Localite writes 0.
		/// </summary>
		private int _IdNationalite2;

		private string _NoteNationalite;

		/// <summary>
		/// Dates are kept as strings of at most 10 characters, not as DateTime, so the column type
		/// does not enforce any format.
		/// </summary>
		private string _DateDebut;
		
		private string _DateFin;

		/// <summary>
		/// XML column. The setter compares XElement references, so editing the same element in
		/// place raises no change events.
		/// </summary>
		private XElement _IdLanguesEcriture;

		private XElement _IdLanguesTraduction;

		private System.Nullable<int> _IdCollectivite;
		
		private string _Commentaire;
		
		private string _Source;
		
		private string _Adresse;
		
		private Binary _Version;
		
		private string _Ingres_au_cformebib;
		
		private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntityRef<Congres_Congres> _Congres_Congres;
		
		private EntityRef<Congres_Genre> _Congres_Genre;
		
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<Global_Localite> _IdNationalite2Global_Localite;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdCongresChanging(int value);
    partial void OnIdCongresChanged();
    partial void OnIdGenreChanging(System.Nullable<byte> value);
    partial void OnIdGenreChanged();
    partial void OnIdNationaliteChanging(System.Nullable<int> value);
    partial void OnIdNationaliteChanged();
    partial void OnIdNationalite2Changing(int value);
    partial void OnIdNationalite2Changed();
    partial void OnNoteNationaliteChanging(string value);
    partial void OnNoteNationaliteChanged();
    partial void OnDateDebutChanging(string value);
    partial void OnDateDebutChanged();
    partial void OnDateFinChanging(string value);
    partial void OnDateFinChanged();
    partial void OnIdLanguesEcritureChanging(XElement value);
    partial void OnIdLanguesEcritureChanged();
    partial void OnIdLanguesTraductionChanging(XElement value);
    partial void OnIdLanguesTraductionChanged();
    partial void OnIdCollectiviteChanging(System.Nullable<int> value);
    partial void OnIdCollectiviteChanged();
    partial void OnCommentaireChanging(string value);
    partial void OnCommentaireChanged();
    partial void OnSourceChanging(string value);
    partial void OnSourceChanged();
    partial void OnAdresseChanging(string value);
    partial void OnAdresseChanged();
    partial void OnVersionChanging(Binary value);
    partial void OnVersionChanged();
    partial void OnIngres_au_cformebibChanging(string value);
    partial void OnIngres_au_cformebibChanged();
    #endregion

    #region ContainsData

    /// <summary>
    /// True when any field other than the key, organising body, version or Ingres_au_cformebib is
    /// set. NoteNationalite, Commentaire, Adresse and Source count as empty when null or empty;
    /// all four map to NOT NULL columns, so rows loaded from the database carry at least an empty string.
    /// </summary>
    public bool ContainsData
    {
      get
      {
        if (this.IdGenre.HasValue)
          return true;
        if (this.IdNationalite.HasValue)
          return true;
        // Because the column is non-nullable, 0 is the only value that counts as empty here.
        if (this.IdNationalite2 != 0)
          return true;
        if (!string.IsNullOrEmpty(this.NoteNationalite))
          return true;
        // The dates and the two XML fields are tested for null only. For example, DateDebut set to
        // "" returns true here, whereas Commentaire set to "" does not.
        if (this.DateDebut != null)
          return true;
        if (this.DateFin != null)
          return true;
        if (this.IdLanguesEcriture != null)
          return true;
        if (this.IdLanguesTraduction != null)
          return true;
        if (!string.IsNullOrEmpty(this.Commentaire))
          return true;
        if (!string.IsNullOrEmpty(this.Adresse))
          return true;
        if (!string.IsNullOrEmpty(this.Source))
          return true;
        return false;
      }
    }
    #endregion

		#region Constructeur

		/// <summary>
		/// Each EntityRef starts from its default value, holding no entity. OnCreated runs last, so
		/// a partial-class hook sees all five references already initialised.
		/// </summary>
		public Congres_Fiche() {
			this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
			this._Congres_Congres = default(EntityRef<Congres_Congres>);
			this._Congres_Genre = default(EntityRef<Congres_Genre>);
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._IdNationalite2Global_Localite = default(EntityRef<Global_Localite>);
			OnCreated();
		}
		#endregion

		/// <summary>
		/// Primary key and also the foreign key to Congres_Congres. The Congres_Congres setter
		/// writes _IdCongres directly, which bypasses this check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCongres", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdCongres {
			get {
				return this._IdCongres;
			}
			set {
				if ((this._IdCongres != value)) {
					// Once the congress reference is loaded or assigned, changing the key here
					// throws ForeignKeyReferenceAlreadyHasValueException. Change it through
					// Congres_Congres instead, so the key and the reference cannot disagree.
					if (this._Congres_Congres.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCongresChanging(value);
					this.SendPropertyChanging();
					this._IdCongres = value;
					this.SendPropertyChanged("IdCongres");
					this.OnIdCongresChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenre", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdGenre {
			get {
				return this._IdGenre;
			}
			set {
				// This is a lifted Nullable comparison: null versus 5 counts as a change, while
				// null versus null counts as no change.
				if ((this._IdGenre != value)) {
					if (this._Congres_Genre.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdGenreChanging(value);
					this.SendPropertyChanging();
					this._IdGenre = value;
					this.SendPropertyChanged("IdGenre");
					this.OnIdGenreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNationalite", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdNationalite {
			get {
				return this._IdNationalite;
			}
			set {
				if ((this._IdNationalite != value)) {
					if (this._Global_Localite.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdNationaliteChanging(value);
					this.SendPropertyChanging();
					this._IdNationalite = value;
					this.SendPropertyChanged("IdNationalite");
					this.OnIdNationaliteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNationalite2", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdNationalite2 {
			get {
				return this._IdNationalite2;
			}
			set {
				if ((this._IdNationalite2 != value)) {
					if (this._IdNationalite2Global_Localite.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdNationalite2Changing(value);
					this.SendPropertyChanging();
					this._IdNationalite2 = value;
					this.SendPropertyChanged("IdNationalite2");
					this.OnIdNationalite2Changed();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL with CanBeNull=false: new instances start with a null string and must be given
		/// at least an empty string before the row is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoteNationalite", DbType="NVarChar(1000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string NoteNationalite {
			get {
				return this._NoteNationalite;
			}
			set {
				if ((this._NoteNationalite != value)) {
					this.OnNoteNationaliteChanging(value);
					this.SendPropertyChanging();
					this._NoteNationalite = value;
					this.SendPropertyChanged("NoteNationalite");
					this.OnNoteNationaliteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string DateDebut {
			get {
				return this._DateDebut;
			}
			set {
				if ((this._DateDebut != value)) {
					this.OnDateDebutChanging(value);
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
					this.OnDateDebutChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string DateFin {
			get {
				return this._DateFin;
			}
			set {
				if ((this._DateFin != value)) {
					this.OnDateFinChanging(value);
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
					this.OnDateFinChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesEcriture", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement IdLanguesEcriture {
			get {
				return this._IdLanguesEcriture;
			}
			set {
				// Reference comparison: assigning a different but equal XElement still counts as a
				// change and raises both events.
				if ((this._IdLanguesEcriture != value)) {
					this.OnIdLanguesEcritureChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesEcriture = value;
					this.SendPropertyChanged("IdLanguesEcriture");
					this.OnIdLanguesEcritureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesTraduction", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement IdLanguesTraduction {
			get {
				return this._IdLanguesTraduction;
			}
			set {
				if ((this._IdLanguesTraduction != value)) {
					this.OnIdLanguesTraductionChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesTraduction = value;
					this.SendPropertyChanged("IdLanguesTraduction");
					this.OnIdLanguesTraductionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdCollectivite {
			get {
				return this._IdCollectivite;
			}
			set {
				if ((this._IdCollectivite != value)) {
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCollectiviteChanging(value);
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
					this.OnIdCollectiviteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(2000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Commentaire {
			get {
				return this._Commentaire;
			}
			set {
				if ((this._Commentaire != value)) {
					this.OnCommentaireChanging(value);
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
					this.OnCommentaireChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="NVarChar(2000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Source {
			get {
				return this._Source;
			}
			set {
				if ((this._Source != value)) {
					this.OnSourceChanging(value);
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
					this.OnSourceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adresse", DbType="NVarChar(500) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Adresse {
			get {
				return this._Adresse;
			}
			set {
				if ((this._Adresse != value)) {
					this.OnAdresseChanging(value);
					this.SendPropertyChanging();
					this._Adresse = value;
					this.SendPropertyChanged("Adresse");
					this.OnAdresseChanged();
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.Always makes LINQ to SQL read the new rowversion back after
		/// each insert and update. IsVersion makes it the token for the concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary Version {
			get {
				return this._Version;
			}
			set {
				if ((this._Version != value)) {
					this.OnVersionChanging(value);
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
					this.OnVersionChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable column, and it is not counted by ContainsData.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_au_cformebib", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_au_cformebib {
			get {
				return this._Ingres_au_cformebib;
			}
			set {
				if ((this._Ingres_au_cformebib != value)) {
					this.OnIngres_au_cformebibChanging(value);
					this.SendPropertyChanging();
					this._Ingres_au_cformebib = value;
					this.SendPropertyChanged("Ingres_au_cformebib");
					this.OnIngres_au_cformebibChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite {
			get {
				return this._Collectivite_Collectivite.Entity;
			}
			set {
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				// The body also runs when the same value is assigned before the reference has been
				// loaded or assigned. Assigning null to a fresh instance therefore still marks the
				// reference as assigned, which then locks the IdCollectivite setter.
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						// The reference is cleared before the fiche is removed from the old
						// parent's set. If that removal calls back into this setter with null,
						// previousValue and value already match and the nested call does nothing.
						this._Collectivite_Collectivite.Entity = null;
						previousValue.Congres_Fiche.Remove(this);
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null)) {
						value.Congres_Fiche.Add(this);
						// Writes the field, not the IdCollectivite property, because the property
						// would throw now that the reference is assigned. No IdCollectivite change
						// event is raised, only the association's event below.
						this._IdCollectivite = value.Id;
					}
					else {
						// Clearing the association also clears the key to null. For example,
						// setting Collectivite_Collectivite = null leaves IdCollectivite with no
						// value.
						this._IdCollectivite = default(Nullable<int>);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Congres", Storage="_Congres_Congres", ThisKey="IdCongres", OtherKey="Id", IsForeignKey=true)]
		public Congres_Congres Congres_Congres {
			get {
				return this._Congres_Congres.Entity;
			}
			set {
				Congres_Congres previousValue = this._Congres_Congres.Entity;
				if (((previousValue != value) 
							|| (this._Congres_Congres.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Congres_Congres.Entity = null;
						// The old congress holds a single reference to its fiche, so it is nulled
						// rather than removed from a set.
						previousValue.Congres_Fiche = null;
					}
					this._Congres_Congres.Entity = value;
					if ((value != null)) {
						value.Congres_Fiche = this;
						this._IdCongres = value.Id;
					}
					else {
						// Clearing the congress writes 0 into the primary key field itself.
						this._IdCongres = default(int);
					}
					this.SendPropertyChanged("Congres_Congres");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Genre", Storage="_Congres_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
		public Congres_Genre Congres_Genre {
			get {
				return this._Congres_Genre.Entity;
			}
			set {
				Congres_Genre previousValue = this._Congres_Genre.Entity;
				if (((previousValue != value) 
							|| (this._Congres_Genre.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Congres_Genre.Entity = null;
						previousValue.Congres_Fiche.Remove(this);
					}
					this._Congres_Genre.Entity = value;
					if ((value != null)) {
						value.Congres_Fiche.Add(this);
						// For example, assigning a Congres_Genre whose Id is 3 sets IdGenre to 3
						// and adds this fiche to that genre's Congres_Fiche set.
						this._IdGenre = value.Id;
					}
					else {
						this._IdGenre = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Congres_Genre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Nationalite", Storage="_Global_Localite", ThisKey="IdNationalite", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite {
			get {
				return this._Global_Localite.Entity;
			}
			set {
				Global_Localite previousValue = this._Global_Localite.Entity;
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Global_Localite.Entity = null;
						previousValue.Congres_Fiche.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null)) {
						value.Congres_Fiche.Add(this);
						this._IdNationalite = value.Id;
					}
					else {
						this._IdNationalite = default(Nullable<int>);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Nationalite2", Storage="_IdNationalite2Global_Localite", ThisKey="IdNationalite2", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite IdNationalite2Global_Localite {
			get {
				return this._IdNationalite2Global_Localite.Entity;
			}
			set {
				Global_Localite previousValue = this._IdNationalite2Global_Localite.Entity;
				if (((previousValue != value) 
							|| (this._IdNationalite2Global_Localite.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._IdNationalite2Global_Localite.Entity = null;
						// The second nationality uses the Fiche_Nationalite21 collection, separate
						// from the Congres_Fiche collection used by Global_Localite. One locality
						// can therefore be both nationalities without the two lists mixing.
						previousValue.Fiche_Nationalite21.Remove(this);
					}
					this._IdNationalite2Global_Localite.Entity = value;
					if ((value != null)) {
						value.Fiche_Nationalite21.Add(this);
						this._IdNationalite2 = value.Id;
					}
					else {
						// The key becomes 0, not null, because the column is non-nullable.
						// ContainsData then counts it as unset.
						this._IdNationalite2 = default(int);
					}
					this.SendPropertyChanged("IdNationalite2Global_Localite");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Association setters and column setters both call this before changing a field, so
		/// change-tracking listeners see the old state first.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new argument is built for each call. Association setters pass the association's name,
		/// not the name of the key field they also change.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
  }
}
