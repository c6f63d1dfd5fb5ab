/*
 * Maps one row of "Personne.Fiche", keyed by IdPersonne and linked one-to-one with
 * Personne_Personne, as a LINQ to SQL entity that raises change notifications. Each foreign-key
 * column has a matching EntityRef, with one exception: IdProfession has none. Once that EntityRef
 * is loaded or assigned, the scalar key setter throws, so the key must then change through the
 * reference property. That property writes the backing field directly and moves this fiche between
 * the old and new parent's collections. Every column opts out of update checks except through the
 * rowversion Version. ContainsData reports whether any descriptive field is filled in.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [Table(Name = "Personne.Fiche")]
    public class Personne_Fiche : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared args with an empty property name, used for every PropertyChanging notification of
        /// this entity.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Backing fields for the mapped columns; the association setters write the key fields
        /// directly, bypassing the public setters and their guards.
        /// </summary>
        private int _IdPersonne;
        private byte? _IdSexe;
        private int? _IdNationalite;
        private int _IdNationalite2;
        private int _IdPaysNaissance;
        private string _NoteNationalite;
        private string _DateNaissance;
        private string _DateMort;
        private short _IdProfession;
        private string _NoteProfession;
        private XElement _IdLanguesEcriture;
        private XElement _IdLanguesTraduction;
        private string _Commentaire;
        private byte? _IdEpoque;
        private byte? _IdPeriodeHistorique;
        private string _Source;
        private Binary _Version;
        private string _Ingres_au_cformebib;
        private string _Ingres_au_cactiprin;
        /// <summary>
        /// Related-entity references; three of them point at Global_Localite, each through its own
        /// key column and its own association name.
        /// </summary>
        private EntityRef<Personne_Epoque> _Personne_Epoque;
        private EntityRef<Global_Localite> _Global_Localite;
        private EntityRef<Global_Localite> _IdNationalite2Global_Localite;
        private EntityRef<Global_Localite> _IdPaysNaissanceGlobal_Localite;
        private EntityRef<Personne_PeriodeHistorique> _Personne_PeriodeHistorique;
        private EntityRef<Personne_Personne> _Personne_Personne;
        private EntityRef<Global_Sexe> _Global_Sexe;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        public bool ContainsData
        {
            get
            {
                // A fiche counts as empty only when every descriptive field holds its "unset"
                // value: null for nullable keys, dates and XML, 0 for the NOT NULL integer keys,
                // and a null or zero-length string for the NOT NULL text columns. IdPersonne, Version and
                // the two Ingres_au_ columns are left out, so a fiche carrying only those reports
                // no data.
                return this.IdSexe != null ||
                       this.IdNationalite != null ||
                       this.IdNationalite2 != 0 ||
                       !String.IsNullOrEmpty(this.NoteNationalite) ||
                       this.IdPaysNaissance != 0 ||
                       this.DateNaissance != null ||
                       this.DateMort != null ||
                       this.IdProfession != 0 ||
                       !String.IsNullOrEmpty(this.NoteProfession) ||
                       this.IdLanguesEcriture != null ||
                       this.IdLanguesTraduction != null ||
                       !String.IsNullOrEmpty(this.Commentaire) ||
                       this.IdEpoque != null ||
                       this.IdPeriodeHistorique != null ||
                       !String.IsNullOrEmpty(this.Source);
            }
        }

        public Personne_Fiche()
        {
            // default(EntityRef<T>) is an empty reference with nothing loaded or assigned, so
            // HasLoadedOrAssignedValue is false and the scalar key setters may run until a related
            // entity is loaded or assigned.
            this._Personne_Epoque = default(EntityRef<Personne_Epoque>);
            this._Global_Localite = default(EntityRef<Global_Localite>);
            this._IdNationalite2Global_Localite = default(EntityRef<Global_Localite>);
            this._IdPaysNaissanceGlobal_Localite = default(EntityRef<Global_Localite>);
            this._Personne_PeriodeHistorique = default(EntityRef<Personne_PeriodeHistorique>);
            this._Personne_Personne = default(EntityRef<Personne_Personne>);
            this._Global_Sexe = default(EntityRef<Global_Sexe>);
        }

        /// <summary>
        /// Primary key and also the foreign key to Personne_Personne; UpdateCheck.Never leaves it
        /// out of the optimistic-concurrency comparison.
        /// </summary>
        [Column(Storage = "_IdPersonne", DbType = "Int NOT NULL", IsPrimaryKey = true, UpdateCheck = UpdateCheck.Never)]
        public int IdPersonne
        {
            get { return this._IdPersonne; }
            set
            {
                if (this._IdPersonne != value)
                {
                    // Once the related person is loaded or assigned, changing only the raw key
                    // would leave it disagreeing with that entity, so the setter throws
                    // ForeignKeyReferenceAlreadyHasValueException; assign Personne_Personne
                    // instead.
                    if (this._Personne_Personne.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdPersonne = value;
                    this.SendPropertyChanged("IdPersonne");
                }
            }
        }

        [Column(Storage = "_IdSexe", DbType = "TinyInt", UpdateCheck = UpdateCheck.Never)]
        public byte? IdSexe
        {
            get { return this._IdSexe; }
            set
            {
                // Nullable byte comparison treats null and 0 as different, so going from null to 0
                // counts as a change and raises both events.
                if (this._IdSexe != value)
                {
                    if (this._Global_Sexe.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdSexe = value;
                    this.SendPropertyChanged("IdSexe");
                }
            }
        }

        [Column(Storage = "_IdNationalite", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? IdNationalite
        {
            get { return this._IdNationalite; }
            set
            {
                if (this._IdNationalite != value)
                {
                    if (this._Global_Localite.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdNationalite = value;
                    this.SendPropertyChanged("IdNationalite");
                }
            }
        }

        /// <summary>
        /// NOT NULL column, so unlike IdNationalite it cannot be null; clearing its reference
        /// writes 0, and ContainsData treats 0 as no data.
        /// </summary>
        [Column(Storage = "_IdNationalite2", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int IdNationalite2
        {
            get { return this._IdNationalite2; }
            set
            {
                if (this._IdNationalite2 != value)
                {
                    if (this._IdNationalite2Global_Localite.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdNationalite2 = value;
                    this.SendPropertyChanged("IdNationalite2");
                }
            }
        }

        /// <summary>
        /// Same pattern as IdNationalite2: NOT NULL int guarded by its own Global_Localite
        /// reference.
        /// </summary>
        [Column(Storage = "_IdPaysNaissance", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int IdPaysNaissance
        {
            get { return this._IdPaysNaissance; }
            set
            {
                if (this._IdPaysNaissance != value)
                {
                    if (this._IdPaysNaissanceGlobal_Localite.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdPaysNaissance = value;
                    this.SendPropertyChanged("IdPaysNaissance");
                }
            }
        }

        /// <summary>
        /// Mapped as NOT NULL with CanBeNull false, yet a new instance leaves it null in memory;
        /// ContainsData treats null and "" alike as empty.
        /// </summary>
        [Column(Storage = "_NoteNationalite", DbType = "NVarChar(1000) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public string NoteNationalite
        {
            get { return this._NoteNationalite; }
            set
            {
                if (this._NoteNationalite != value)
                {
                    this.SendPropertyChanging();
                    this._NoteNationalite = value;
                    this.SendPropertyChanged("NoteNationalite");
                }
            }
        }

        /// <summary>
        /// The date is kept as text of at most ten characters in the column; nothing here parses or
        /// checks its format.
        /// </summary>
        [Column(Storage = "_DateNaissance", DbType = "VarChar(10)", UpdateCheck = UpdateCheck.Never)]
        public string DateNaissance
        {
            get { return this._DateNaissance; }
            set
            {
                if (this._DateNaissance != value)
                {
                    this.SendPropertyChanging();
                    this._DateNaissance = value;
                    this.SendPropertyChanged("DateNaissance");
                }
            }
        }

        [Column(Storage = "_DateMort", DbType = "VarChar(10)", UpdateCheck = UpdateCheck.Never)]
        public string DateMort
        {
            get { return this._DateMort; }
            set
            {
                if (this._DateMort != value)
                {
                    this.SendPropertyChanging();
                    this._DateMort = value;
                    this.SendPropertyChanged("DateMort");
                }
            }
        }

        /// <summary>
        /// No association reference backs this key, so its setter has no guard and can always be
        /// changed directly.
        /// </summary>
        [Column(Storage = "_IdProfession", DbType = "SmallInt NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public short IdProfession
        {
            get { return this._IdProfession; }
            set
            {
                if (this._IdProfession != value)
                {
                    this.SendPropertyChanging();
                    this._IdProfession = value;
                    this.SendPropertyChanged("IdProfession");
                }
            }
        }

        [Column(Storage = "_NoteProfession", DbType = "NVarChar(1000) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public string NoteProfession
        {
            get { return this._NoteProfession; }
            set
            {
                if (this._NoteProfession != value)
                {
                    this.SendPropertyChanging();
                    this._NoteProfession = value;
                    this.SendPropertyChanged("NoteProfession");
                }
            }
        }

        [Column(Storage = "_IdLanguesEcriture", DbType = "Xml", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
        public XElement IdLanguesEcriture
        {
            get { return this._IdLanguesEcriture; }
            set
            {
                // XElement is compared by reference, not content: a new element with identical XML
                // still counts as a change, while editing the held element in place raises no
                // event.
                if (!ReferenceEquals(this._IdLanguesEcriture, value))
                {
                    this.SendPropertyChanging();
                    this._IdLanguesEcriture = value;
                    this.SendPropertyChanged("IdLanguesEcriture");
                }
            }
        }

        [Column(Storage = "_IdLanguesTraduction", DbType = "Xml", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
        public XElement IdLanguesTraduction
        {
            get { return this._IdLanguesTraduction; }
            set
            {
                if (!ReferenceEquals(this._IdLanguesTraduction, value))
                {
                    this.SendPropertyChanging();
                    this._IdLanguesTraduction = value;
                    this.SendPropertyChanged("IdLanguesTraduction");
                }
            }
        }

        /// <summary>
        /// ContainsData checks this text with String.IsNullOrEmpty, so an all-space value still
        /// counts as data.
        /// </summary>
        [Column(Storage = "_Commentaire", DbType = "NVarChar(2000) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public string Commentaire
        {
            get { return this._Commentaire; }
            set
            {
                if (this._Commentaire != value)
                {
                    this.SendPropertyChanging();
                    this._Commentaire = value;
                    this.SendPropertyChanged("Commentaire");
                }
            }
        }

        [Column(Storage = "_IdEpoque", DbType = "TinyInt", UpdateCheck = UpdateCheck.Never)]
        public byte? IdEpoque
        {
            get { return this._IdEpoque; }
            set
            {
                if (this._IdEpoque != value)
                {
                    if (this._Personne_Epoque.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdEpoque = value;
                    this.SendPropertyChanged("IdEpoque");
                }
            }
        }

        [Column(Storage = "_IdPeriodeHistorique", DbType = "TinyInt", UpdateCheck = UpdateCheck.Never)]
        public byte? IdPeriodeHistorique
        {
            get { return this._IdPeriodeHistorique; }
            set
            {
                if (this._IdPeriodeHistorique != value)
                {
                    if (this._Personne_PeriodeHistorique.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdPeriodeHistorique = value;
                    this.SendPropertyChanged("IdPeriodeHistorique");
                }
            }
        }

        [Column(Storage = "_Source", DbType = "NVarChar(2000) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public string Source
        {
            get { return this._Source; }
            set
            {
                if (this._Source != value)
                {
                    this.SendPropertyChanging();
                    this._Source = value;
                    this.SendPropertyChanged("Source");
                }
            }
        }

        /// <summary>
        /// rowversion column marked IsVersion, so LINQ to SQL compares it on update and delete for
        /// optimistic concurrency; IsDbGenerated with AutoSync.Always reloads it from the database
        /// after each insert or update.
        /// </summary>
        [Column(Storage = "_Version", AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false, IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
        public Binary Version
        {
            get { return this._Version; }
            set
            {
                if (this._Version != value)
                {
                    this.SendPropertyChanging();
                    this._Version = value;
                    this.SendPropertyChanged("Version");
                }
            }
        }

        /// <summary>
        /// The two Ingres_au_ columns are nullable and are ignored by ContainsData.
        /// </summary>
        [Column(Storage = "_Ingres_au_cformebib", DbType = "NVarChar(200)", UpdateCheck = UpdateCheck.Never)]
        public string Ingres_au_cformebib
        {
            get { return this._Ingres_au_cformebib; }
            set
            {
                if (this._Ingres_au_cformebib != value)
                {
                    this.SendPropertyChanging();
                    this._Ingres_au_cformebib = value;
                    this.SendPropertyChanged("Ingres_au_cformebib");
                }
            }
        }

        [Column(Storage = "_Ingres_au_cactiprin", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string Ingres_au_cactiprin
        {
            get { return this._Ingres_au_cactiprin; }
            set
            {
                if (this._Ingres_au_cactiprin != value)
                {
                    this.SendPropertyChanging();
                    this._Ingres_au_cactiprin = value;
                    this.SendPropertyChanged("Ingres_au_cactiprin");
                }
            }
        }

        /// <summary>
        /// IsForeignKey marks this side as holding the key, IdEpoque, that refers to
        /// Personne_Epoque.Id.
        /// </summary>
        [Association(Name = "FK_Fiche_Epoque", Storage = "_Personne_Epoque", ThisKey = "IdEpoque", OtherKey = "Id", IsForeignKey = true)]
        public Personne_Epoque Personne_Epoque
        {
            get { return this._Personne_Epoque.Entity; }
            set
            {
                Personne_Epoque previousValue = this._Personne_Epoque.Entity;
                // The second test lets the first assignment through even when it equals the
                // current value, so the reference becomes marked as assigned and the key is
                // written.
                if (!ReferenceEquals(previousValue, value) || !this._Personne_Epoque.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before the old epoque's collection drops this
                        // fiche, so this side already points nowhere while that collection
                        // updates.
                        this._Personne_Epoque.Entity = null;
                        previousValue.Personne_Fiche.Remove(this);
                    }
                    this._Personne_Epoque.Entity = value;
                    if (value != null)
                    {
                        value.Personne_Fiche.Add(this);
                        // The key is copied into the backing field, not through IdEpoque, because
                        // that setter would now throw; for example, assigning an epoque whose Id
                        // is 3 makes IdEpoque 3.
                        this._IdEpoque = value.Id;
                    }
                    else
                    {
                        // Clearing the reference also clears the nullable key.
                        this._IdEpoque = null;
                    }
                    this.SendPropertyChanged("Personne_Epoque");
                }
            }
        }

        [Association(Name = "FK_Fiche_Nationalite", Storage = "_Global_Localite", ThisKey = "IdNationalite", OtherKey = "Id", IsForeignKey = true)]
        public Global_Localite Global_Localite
        {
            get { return this._Global_Localite.Entity; }
            set
            {
                // Same steps as Personne_Epoque, with IdNationalite as the key and the
                // Personne_Fiche collection of Global_Localite.
                Global_Localite previousValue = this._Global_Localite.Entity;
                if (!ReferenceEquals(previousValue, value) || !this._Global_Localite.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._Global_Localite.Entity = null;
                        previousValue.Personne_Fiche.Remove(this);
                    }
                    this._Global_Localite.Entity = value;
                    if (value != null)
                    {
                        value.Personne_Fiche.Add(this);
                        this._IdNationalite = value.Id;
                    }
                    else
                    {
                        this._IdNationalite = null;
                    }
                    this.SendPropertyChanged("Global_Localite");
                }
            }
        }

        [Association(Name = "FK_Fiche_Nationalite2", Storage = "_IdNationalite2Global_Localite", ThisKey = "IdNationalite2", OtherKey = "Id", IsForeignKey = true)]
        public Global_Localite IdNationalite2Global_Localite
        {
            get { return this._IdNationalite2Global_Localite.Entity; }
            set
            {
                Global_Localite previousValue = this._IdNationalite2Global_Localite.Entity;
                if (!ReferenceEquals(previousValue, value) || !this._IdNationalite2Global_Localite.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._IdNationalite2Global_Localite.Entity = null;
                        // Global_Localite keeps a separate collection for each of its three
                        // associations with this class: Personne_Fiche for nationality,
                        // Fiche_Nationalite22 for the second nationality and Fiche_PaysNaissance
                        // for the birth country.
                        previousValue.Fiche_Nationalite22.Remove(this);
                    }
                    this._IdNationalite2Global_Localite.Entity = value;
                    if (value != null)
                    {
                        value.Fiche_Nationalite22.Add(this);
                        this._IdNationalite2 = value.Id;
                    }
                    else
                    {
                        // The NOT NULL key cannot be null, so clearing the reference writes 0.
                        this._IdNationalite2 = 0;
                    }
                    this.SendPropertyChanged("IdNationalite2Global_Localite");
                }
            }
        }

        [Association(Name = "FK_Fiche_PaysNaissance", Storage = "_IdPaysNaissanceGlobal_Localite", ThisKey = "IdPaysNaissance", OtherKey = "Id", IsForeignKey = true)]
        public Global_Localite IdPaysNaissanceGlobal_Localite
        {
            get { return this._IdPaysNaissanceGlobal_Localite.Entity; }
            set
            {
                Global_Localite previousValue = this._IdPaysNaissanceGlobal_Localite.Entity;
                if (!ReferenceEquals(previousValue, value) || !this._IdPaysNaissanceGlobal_Localite.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._IdPaysNaissanceGlobal_Localite.Entity = null;
                        previousValue.Fiche_PaysNaissance.Remove(this);
                    }
                    this._IdPaysNaissanceGlobal_Localite.Entity = value;
                    if (value != null)
                    {
                        value.Fiche_PaysNaissance.Add(this);
                        // For example, assigning a localite whose Id is 56 makes IdPaysNaissance
                        // 56, and assigning null afterwards makes it 0.
                        this._IdPaysNaissance = value.Id;
                    }
                    else
                    {
                        this._IdPaysNaissance = 0;
                    }
                    this.SendPropertyChanged("IdPaysNaissanceGlobal_Localite");
                }
            }
        }

        [Association(Name = "FK_Fiche_PeriodeHistorique", Storage = "_Personne_PeriodeHistorique", ThisKey = "IdPeriodeHistorique", OtherKey = "Id", IsForeignKey = true)]
        public Personne_PeriodeHistorique Personne_PeriodeHistorique
        {
            get { return this._Personne_PeriodeHistorique.Entity; }
            set
            {
                Personne_PeriodeHistorique previousValue = this._Personne_PeriodeHistorique.Entity;
                if (!ReferenceEquals(previousValue, value) || !this._Personne_PeriodeHistorique.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._Personne_PeriodeHistorique.Entity = null;
                        previousValue.Personne_Fiche.Remove(this);
                    }
                    this._Personne_PeriodeHistorique.Entity = value;
                    if (value != null)
                    {
                        value.Personne_Fiche.Add(this);
                        this._IdPeriodeHistorique = value.Id;
                    }
                    else
                    {
                        this._IdPeriodeHistorique = null;
                    }
                    this.SendPropertyChanged("Personne_PeriodeHistorique");
                }
            }
        }

        /// <summary>
        /// One-to-one link: Personne_Personne holds a single Personne_Fiche rather than a
        /// collection, so the setter assigns that property instead of adding to a set.
        /// </summary>
        [Association(Name = "FK_Fiche_Personne", Storage = "_Personne_Personne", ThisKey = "IdPersonne", OtherKey = "Id", IsForeignKey = true)]
        public Personne_Personne Personne_Personne
        {
            get { return this._Personne_Personne.Entity; }
            set
            {
                Personne_Personne previousValue = this._Personne_Personne.Entity;
                if (!ReferenceEquals(previousValue, value) || !this._Personne_Personne.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._Personne_Personne.Entity = null;
                        // The previous person's single reference to this fiche is cleared.
                        previousValue.Personne_Fiche = null;
                    }
                    this._Personne_Personne.Entity = value;
                    if (value != null)
                    {
                        // The new person is pointed at this fiche, then this fiche takes the
                        // person's Id as its primary key.
                        value.Personne_Fiche = this;
                        this._IdPersonne = value.Id;
                    }
                    else
                    {
                        // Clearing the person leaves the primary key at 0.
                        this._IdPersonne = 0;
                    }
                    this.SendPropertyChanged("Personne_Personne");
                }
            }
        }

        [Association(Name = "FK_Fiche_Sexe", Storage = "_Global_Sexe", ThisKey = "IdSexe", OtherKey = "Id", IsForeignKey = true)]
        public Global_Sexe Global_Sexe
        {
            get { return this._Global_Sexe.Entity; }
            set
            {
                Global_Sexe previousValue = this._Global_Sexe.Entity;
                if (!ReferenceEquals(previousValue, value) || !this._Global_Sexe.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._Global_Sexe.Entity = null;
                        previousValue.Personne_Fiche.Remove(this);
                    }
                    this._Global_Sexe.Entity = value;
                    if (value != null)
                    {
                        value.Personne_Fiche.Add(this);
                        // For example, assigning a Global_Sexe whose Id is 2 makes IdSexe 2;
                        // assigning null afterwards makes it null again.
                        this._IdSexe = value.Id;
                    }
                    else
                    {
                        this._IdSexe = null;
                    }
                    this.SendPropertyChanged("Global_Sexe");
                }
            }
        }

        protected virtual void SendPropertyChanging()
        {
            // The null test stops raising the event from throwing when nobody subscribes.
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                // A new args object is created for each call so that it carries the name of the
                // property that changed.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
