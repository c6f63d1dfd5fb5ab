/*
 * Maps one row of the Enregistrement.TitreMentionNumerotation table to an object LINQ to SQL can
 * query and track. The row is keyed by an enregistrement id and an oeuvre id. Each column setter
 * ignores an equal value; otherwise it raises PropertyChanging, stores the field, then raises
 * PropertyChanged with the property name. Both key columns are also foreign keys. Once the related
 * Enregistrement_Fiche or Oeuvre_Oeuvre has been loaded or assigned, that key changes only through
 * the association setter. That setter copies the related entity's id into the key field and moves
 * this row between the related entities' collections.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;
using System.Xml.Linq;



namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    /// <summary>
    /// The debugger shows the two keys, e.g. enregistrement 12 with oeuvre 7 appears as
    /// ETMN:E12/OEU7.
    /// </summary>
    [DebuggerDisplay("ETMN:E{IdEnregistrement}/OEU{IdOeuvre}")]
    [Table(Name = "Enregistrement.TitreMentionNumerotation")]
    public class Enregistrement_TitreMentionNumerotation : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Matches the NVarChar(50) size of the Numerotation column; the setter does not check
        /// length, so a longer string reaches the database unchanged.
        /// </summary>
        public const int Numerotation_DbMaxLength = 50;

        /// <summary>
        /// Built once and shared, since every PropertyChanging event here carries an empty property
        /// name instead of the name of the changed property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int _IdEnregistrement;

        private int _IdOeuvre;

        private System.Xml.Linq.XElement _Titre;

        private bool _NouveauGroupe;

        private System.Xml.Linq.XElement _Mentions;

        private string _Numerotation;

        private byte _IdTypeNumerotation;

        private byte _IdTypeTitre;

        private bool _Significatif;

        private byte _RangOPP;

        private bool _TitreContenuPrioritaire;

        /// <summary>
        /// Starts as the default EntityRef, so HasLoadedOrAssignedValue is false and
        /// IdEnregistrement can still be set directly until a fiche is loaded or assigned.
        /// </summary>
        private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

        private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;


        /// <summary>
        /// Gives a new row the column defaults used by callers, leaving both keys at 0 and Titre
        /// null for the caller to fill. The initializer goes through the setters, so only values
        /// that differ from the field defaults are stored. Those are Numerotation (null becomes
        /// ""), Significatif (false becomes true) and RangOPP (0 becomes 1); the rest already equal
        /// their defaults and are skipped.
        /// </summary>
        public static Enregistrement_TitreMentionNumerotation NewWithDefaults()
        {
            return new Enregistrement_TitreMentionNumerotation()
            {
                NouveauGroupe = false,
                Mentions = null,
                Numerotation = "",
                IdTypeNumerotation = 0,
                IdTypeTitre = 0,
                Significatif = true,
                RangOPP = 1,
                TitreContenuPrioritaire = false
            };
        }


        public Enregistrement_TitreMentionNumerotation()
        {
            this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
            this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
        }


        /// <summary>
        /// First half of the composite primary key and the foreign key to the fiche. Setting a
        /// different value throws ForeignKeyReferenceAlreadyHasValueException once
        /// Enregistrement_Fiche has been loaded or assigned, so the key cannot drift from the
        /// referenced fiche; in that state assign a different fiche instead.
        /// </summary>
        [Column(Storage = "_IdEnregistrement", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdEnregistrement
        {
            get
            {
                return this._IdEnregistrement;
            }
            set
            {
                if ((this._IdEnregistrement != value))
                {
                    if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    // Raised before the field is written so listeners can still read the old
                    // value.
                    this.SendPropertyChanging();
                    this._IdEnregistrement = value;
                    this.SendPropertyChanged("IdEnregistrement");
                }
            }
        }


        /// <summary>
        /// Second half of the composite key, guarded against Oeuvre_Oeuvre the same way
        /// IdEnregistrement is guarded against the fiche.
        /// </summary>
        [Column(Storage = "_IdOeuvre", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdOeuvre
        {
            get
            {
                return this._IdOeuvre;
            }
            set
            {
                if ((this._IdOeuvre != value))
                {
                    if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdOeuvre = value;
                    this.SendPropertyChanged("IdOeuvre");
                }
            }
        }


        /// <summary>
        /// UpdateCheck.Never leaves this XML column out of optimistic concurrency checks on update.
        /// The setter compares XElement references, so editing the current element in place raises
        /// no change events; only assigning another instance does.
        /// </summary>
        [Column(Storage = "_Titre", DbType = "Xml", UpdateCheck = UpdateCheck.Never)]
        public System.Xml.Linq.XElement Titre
        {
            get
            {
                return this._Titre;
            }
            set
            {
                if ((this._Titre != value))
                {
                    this.SendPropertyChanging();
                    this._Titre = value;
                    this.SendPropertyChanged("Titre");
                }
            }
        }


        [Column(Storage = "_NouveauGroupe", DbType = "Bit NOT NULL")]
        public bool NouveauGroupe
        {
            get
            {
                return this._NouveauGroupe;
            }
            set
            {
                if ((this._NouveauGroupe != value))
                {
                    this.SendPropertyChanging();
                    this._NouveauGroupe = value;
                    this.SendPropertyChanged("NouveauGroupe");
                }
            }
        }


        /// <summary>
        /// Handled like Titre: excluded from update checks and compared by reference.
        /// </summary>
        [Column(Storage = "_Mentions", DbType = "Xml", UpdateCheck = UpdateCheck.Never)]
        public System.Xml.Linq.XElement Mentions
        {
            get
            {
                return this._Mentions;
            }
            set
            {
                if ((this._Mentions != value))
                {
                    this.SendPropertyChanging();
                    this._Mentions = value;
                    this.SendPropertyChanged("Mentions");
                }
            }
        }


        /// <summary>
        /// CanBeNull = false matches the NOT NULL column, which is why NewWithDefaults uses an
        /// empty string rather than null. Strings compare by value here, so assigning an equal
        /// string raises nothing.
        /// </summary>
        [Column(Storage = "_Numerotation", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Numerotation
        {
            get
            {
                return this._Numerotation;
            }
            set
            {
                if ((this._Numerotation != value))
                {
                    this.SendPropertyChanging();
                    this._Numerotation = value;
                    this.SendPropertyChanged("Numerotation");
                }
            }
        }


        [Column(Storage = "_IdTypeNumerotation", DbType = "TinyInt NOT NULL")]
        public byte IdTypeNumerotation
        {
            get
            {
                return this._IdTypeNumerotation;
            }
            set
            {
                if ((this._IdTypeNumerotation != value))
                {
                    this.SendPropertyChanging();
                    this._IdTypeNumerotation = value;
                    this.SendPropertyChanged("IdTypeNumerotation");
                }
            }
        }


        [Column(Storage = "_IdTypeTitre", DbType = "TinyInt NOT NULL")]
        public byte IdTypeTitre
        {
            get
            {
                return this._IdTypeTitre;
            }
            set
            {
                if ((this._IdTypeTitre != value))
                {
                    this.SendPropertyChanging();
                    this._IdTypeTitre = value;
                    this.SendPropertyChanged("IdTypeTitre");
                }
            }
        }


        [Column(Storage = "_Significatif", DbType = "Bit NOT NULL")]
        public bool Significatif
        {
            get
            {
                return this._Significatif;
            }
            set
            {
                if ((this._Significatif != value))
                {
                    this.SendPropertyChanging();
                    this._Significatif = value;
                    this.SendPropertyChanged("Significatif");
                }
            }
        }


        [Column(Storage = "_RangOPP", DbType = "TinyInt NOT NULL")]
        public byte RangOPP
        {
            get
            {
                return this._RangOPP;
            }
            set
            {
                if ((this._RangOPP != value))
                {
                    this.SendPropertyChanging();
                    this._RangOPP = value;
                    this.SendPropertyChanged("RangOPP");
                }
            }
        }


        [Column(Storage = "_TitreContenuPrioritaire", DbType = "Bit NOT NULL")]
        public bool TitreContenuPrioritaire
        {
            get
            {
                return this._TitreContenuPrioritaire;
            }
            set
            {
                if ((this._TitreContenuPrioritaire != value))
                {
                    this.SendPropertyChanging();
                    this._TitreContenuPrioritaire = value;
                    this.SendPropertyChanged("TitreContenuPrioritaire");
                }
            }
        }


        /// <summary>
        /// Keeps the fiche reference, the IdEnregistrement key and the fiche's collection of these
        /// rows in step. The body runs for a different fiche, or on the first assignment even when
        /// the value is null, after which the reference counts as assigned.
        /// </summary>
        [Association(Name = "FK_TitreMentionNumerotation_Fiche", Storage = "_Enregistrement_Fiche", ThisKey = "IdEnregistrement", OtherKey = "IdEnregistrement", IsForeignKey = true)]
        public Enregistrement_Fiche Enregistrement_Fiche
        {
            get
            {
                return this._Enregistrement_Fiche.Entity;
            }
            set
            {
                Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
                if (((previousValue != value) 
                            || (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // The local reference is cleared before Remove on the old fiche's collection,
                    // so anything that calls back into this setter from there finds it already
                    // changed.
                    if ((previousValue != null))
                    {
                        this._Enregistrement_Fiche.Entity = null;
                        previousValue.Enregistrement_TitreMentionNumerotation.Remove(this);
                    }
                    this._Enregistrement_Fiche.Entity = value;
                    if ((value != null))
                    {
                        value.Enregistrement_TitreMentionNumerotation.Add(this);
                        // Written to the field, not the property, because the IdEnregistrement
                        // setter would throw now that the reference is assigned. Assigning a fiche
                        // whose IdEnregistrement is 12 sets this key to 12.
                        this._IdEnregistrement = value.IdEnregistrement;
                    }
                    else
                    {
                        // Detaching resets the key to 0 with no IdEnregistrement event; only
                        // Enregistrement_Fiche is reported.
                        this._IdEnregistrement = default(int);
                    }
                    this.SendPropertyChanged("Enregistrement_Fiche");
                }
            }
        }


        /// <summary>
        /// Same pattern as Enregistrement_Fiche, keyed on the oeuvre's Id. An oeuvre with Id 7 sets
        /// IdOeuvre to 7, and null resets it to 0.
        /// </summary>
        [Association(Name = "FK_TitreMentionNumerotation_Oeuvre", Storage = "_Oeuvre_Oeuvre", ThisKey = "IdOeuvre", OtherKey = "Id", IsForeignKey = true)]
        public Oeuvre_Oeuvre Oeuvre_Oeuvre
        {
            get
            {
                return this._Oeuvre_Oeuvre.Entity;
            }
            set
            {
                Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
                if (((previousValue != value) 
                            || (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Oeuvre_Oeuvre.Entity = null;
                        previousValue.Enregistrement_TitreMentionNumerotation.Remove(this);
                    }
                    this._Oeuvre_Oeuvre.Entity = value;
                    if ((value != null))
                    {
                        value.Enregistrement_TitreMentionNumerotation.Add(this);
                        this._IdOeuvre = value.Id;
                    }
                    else
                    {
                        this._IdOeuvre = default(int);
                    }
                    this.SendPropertyChanged("Oeuvre_Oeuvre");
                }
            }
        }


        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// The null check skips raising when nobody has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }


        /// <summary>
        /// A new args object per call, since unlike the changing event it carries the property
        /// name.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
