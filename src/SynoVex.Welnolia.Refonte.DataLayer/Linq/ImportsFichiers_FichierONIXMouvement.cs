/*
 * Maps one row of the ImportsFichiers.FichierONIXMouvement table for LINQ to SQL: scalar columns,
 * references to parent rows, and collections of child rows that point back to this row's Id. Every
 * setter raises PropertyChanging before it writes and PropertyChanged after, so a DataContext can
 * record original values and see what to update. Setters of key columns that have a matching
 * reference refuse to change once that reference is loaded or assigned. Reference setters update
 * both ends and copy the parent key into the backing field. Collections route adds and removes
 * through the attach/detach callbacks wired in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    /// <summary>
    /// The table name maps the class; the Column attributes map each property to a column through
    /// its backing field. The two change interfaces let the tracker detect edits without comparing
    /// snapshots.
    /// </summary>
    [System.Data.Linq.Mapping.TableAttribute(Name= "ImportsFichiers.FichierONIXMouvement")]
    public class ImportsFichiers_FichierONIXMouvement : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// One instance is shared by every SendPropertyChanging call, so PropertyChanging listeners
        /// never learn which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// Backing fields named in each Column attribute's Storage. LINQ to SQL fills them directly
        /// when it materializes a row, so those loads raise no change events.
        /// </summary>
        private int _Id;
        private int _IdFichier;
        private byte _IdEtat;
        private string _Reference;
        private XElement _XML;
        private string _EANNumeriqueONIX;
        private string _EANPapierONIX;
        /// <summary>
        /// Nullable fields map columns declared without NOT NULL. A null here is written as SQL
        /// NULL.
        /// </summary>
        private int? _IdEnregistrement;
        private byte? _IdClassement;
        private string _UrlCouverture;
        private bool _CouvertureOk;
        private string _Marque;
        private string _EANPapier;
        private string _EANNumerique;
        private DateTime _QuandTraitement;
        private byte? _IdTypeRejet;
        private int? _IdEnregistrementPapierForce;
        private short? _IdFormatFichier;
        private bool _NonVisible;
        private byte _NotificationType;
        private bool _HorsPerimetre;
        private bool _PNB;
        /// <summary>
        /// Relationship storage. An EntityRef holds one related row; an EntitySet holds the rows
        /// that carry this row's Id in one of their key columns.
        /// </summary>
        private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;
        private EntityRef<ImportsFichiers_Feuilletage> _ImportsFichiers_Feuilletage;
        private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
        private EntityRef<ImportsFichiers_FichierONIX> _ImportsFichiers_FichierONIX;
        private EntityRef<ImportsFichiers_FichierONIXClassement> _ImportsFichiers_FichierONIXClassement;
        private EntityRef<ImportsFichiers_FichierONIXEtatMouvement> _ImportsFichiers_FichierONIXEtatMouvement;
        private EntityRef<ImportsFichiers_FichierONIXTypeRejet> _ImportsFichiers_FichierONIXTypeRejet;
        private EntityRef<DescriptionPhysique_FormatFichier> _DescriptionPhysique_FormatFichier;
        /// <summary>
        /// Suppression rows whose IdDernierMouvement equals this Id. The field below instead holds
        /// the single suppression row whose IdMouvement equals this Id.
        /// </summary>
        private EntitySet<ImportsFichiers_FichierONIXSuppression> _ImportsFichiers_FichierONIXSuppression;
        private EntityRef<ImportsFichiers_FichierONIXSuppression> _FichierONIXMouvementSupprime_Mouvement;
        private EntityRef<ImportsFichiers_FichierONIXMouvementXML> _ImportsFichiers_FichierONIXMouvementXML;
        /// <summary>
        /// Both pack collections hold the same type. The first matches on IdMouvement and the
        /// second on IdMouvementSousProduct, and each has its own attach/detach pair.
        /// </summary>
        private EntitySet<ImportsFichiers_FichierONIXPack> _ImportsFichiers_FichierONIXPack;
        private EntitySet<ImportsFichiers_FichierONIXPack> _FichierONIXPack_FichierONIXMouvement1;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A new entity starts with empty collections whose callbacks keep child back-references in
        /// step. It also starts with empty references, so every key setter stays open until a
        /// reference is loaded or assigned.
        /// </summary>
        public ImportsFichiers_FichierONIXMouvement()
        {
            // The two delegates run when a child is added to or removed from this set, including
            // through Assign.
            this._Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
            // A default EntityRef reports HasLoadedOrAssignedValue as false. That is the state in
            // which the IdXxx key setters allow changes.
            this._ImportsFichiers_Feuilletage = default(EntityRef<ImportsFichiers_Feuilletage>);
            this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
            this._ImportsFichiers_FichierONIX = default(EntityRef<ImportsFichiers_FichierONIX>);
            this._ImportsFichiers_FichierONIXClassement = default(EntityRef<ImportsFichiers_FichierONIXClassement>);
            this._ImportsFichiers_FichierONIXEtatMouvement = default(EntityRef<ImportsFichiers_FichierONIXEtatMouvement>);
            this._ImportsFichiers_FichierONIXTypeRejet = default(EntityRef<ImportsFichiers_FichierONIXTypeRejet>);
            this._DescriptionPhysique_FormatFichier = default(EntityRef<DescriptionPhysique_FormatFichier>);
            this._ImportsFichiers_FichierONIXSuppression = new EntitySet<ImportsFichiers_FichierONIXSuppression>(new Action<ImportsFichiers_FichierONIXSuppression>(this.attach_ImportsFichiers_FichierONIXSuppression), new Action<ImportsFichiers_FichierONIXSuppression>(this.detach_ImportsFichiers_FichierONIXSuppression));
            this._FichierONIXMouvementSupprime_Mouvement = default(EntityRef<ImportsFichiers_FichierONIXSuppression>);
            this._ImportsFichiers_FichierONIXMouvementXML = default(EntityRef<ImportsFichiers_FichierONIXMouvementXML>);
            this._ImportsFichiers_FichierONIXPack = new EntitySet<ImportsFichiers_FichierONIXPack>(new Action<ImportsFichiers_FichierONIXPack>(this.attach_ImportsFichiers_FichierONIXPack), new Action<ImportsFichiers_FichierONIXPack>(this.detach_ImportsFichiers_FichierONIXPack));
            this._FichierONIXPack_FichierONIXMouvement1 = new EntitySet<ImportsFichiers_FichierONIXPack>(new Action<ImportsFichiers_FichierONIXPack>(this.attach_FichierONIXPack_FichierONIXMouvement1), new Action<ImportsFichiers_FichierONIXPack>(this.detach_FichierONIXPack_FichierONIXMouvement1));
        }

        /// <summary>
        /// Read-only and not mapped to a column. It prefers the XML held in the separate one-to-one
        /// MouvementXML row and falls back to the inline XML column. For example, with no linked
        /// MouvementXML row it returns XML, which may be null.
        /// </summary>
        public XElement XML2
        {
            get
            {
                // Reading the reference may load the related row from the database when deferred
                // loading is in effect for the owning DataContext.
                if (this.ImportsFichiers_FichierONIXMouvementXML == null)
                    return this.XML;
                return this.ImportsFichiers_FichierONIXMouvementXML.XML;
            }
        }

        /// <summary>
        /// Database identity and primary key. IsDbGenerated leaves it out of INSERT statements, and
        /// AutoSync.OnInsert writes the generated value back into _Id after the insert. Child
        /// collections keyed on Id depend on this value.
        /// </summary>
        [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get { return this._Id; }
            set
            {
                // Assigning the current value is a no-op, so unchanged assignments neither raise
                // events nor mark the entity dirty.
                if (this._Id != value)
                {
                    // Must come before the write so that a listening change tracker can capture
                    // the original value first.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Key of the parent ImportsFichiers_FichierONIX row. To move the row to another file after
        /// that reference is loaded or set, assign the reference property, which also updates this
        /// value.
        /// </summary>
        [Column(Storage = "_IdFichier", DbType = "Int NOT NULL")]
        public int IdFichier
        {
            get { return this._IdFichier; }
            set
            {
                if (this._IdFichier != value)
                {
                    // Changing the key while the reference holds an entity would leave the two
                    // disagreeing, so the setter throws instead.
                    if (this._ImportsFichiers_FichierONIX.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    this.SendPropertyChanging();
                    this._IdFichier = value;
                    this.SendPropertyChanged("IdFichier");
                }
            }
        }

        /// <summary>
        /// Key of the ImportsFichiers_FichierONIXEtatMouvement row. It is non-nullable, so clearing
        /// that reference sets it to 0.
        /// </summary>
        [Column(Storage = "_IdEtat", DbType = "TinyInt NOT NULL")]
        public byte IdEtat
        {
            get { return this._IdEtat; }
            set
            {
                if (this._IdEtat != value)
                {
                    // Same guard as IdFichier: once the state reference is loaded or assigned,
                    // change the state through ImportsFichiers_FichierONIXEtatMouvement.
                    if (this._ImportsFichiers_FichierONIXEtatMouvement.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    this.SendPropertyChanging();
                    this._IdEtat = value;
                    this.SendPropertyChanged("IdEtat");
                }
            }
        }

        /// <summary>
        /// NOT NULL with a 50-character limit; the database enforces the length, not this setter.
        /// </summary>
        [Column(Storage = "_Reference", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Reference
        {
            get { return this._Reference; }
            set
            {
                if (this._Reference != value)
                {
                    this.SendPropertyChanging();
                    this._Reference = value;
                    this.SendPropertyChanged("Reference");
                }
            }
        }

        /// <summary>
        /// Compared by reference, so assigning an equal but distinct XElement still counts as a
        /// change. Editing the current XElement in place raises no event. UpdateCheck.Never keeps
        /// this column out of the optimistic-concurrency WHERE clause of updates and deletes.
        /// </summary>
        [Column(Storage = "_XML", DbType = "Xml", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
        public XElement XML
        {
            get { return this._XML; }
            set
            {
                if (!object.ReferenceEquals(this._XML, value))
                {
                    this.SendPropertyChanging();
                    this._XML = value;
                    this.SendPropertyChanged("XML");
                }
            }
        }

        /// <summary>
        /// The four EAN columns are VarChar(13) NOT NULL. A null or longer value is rejected by the
        /// database on submit, not here.
        /// </summary>
        [Column(Storage = "_EANNumeriqueONIX", DbType = "VarChar(13) NOT NULL", CanBeNull = false)]
        public string EANNumeriqueONIX
        {
            get { return this._EANNumeriqueONIX; }
            set
            {
                if (this._EANNumeriqueONIX != value)
                {
                    this.SendPropertyChanging();
                    this._EANNumeriqueONIX = value;
                    this.SendPropertyChanged("EANNumeriqueONIX");
                }
            }
        }

        [Column(Storage = "_EANPapierONIX", DbType = "VarChar(13) NOT NULL", CanBeNull = false)]
        public string EANPapierONIX
        {
            get { return this._EANPapierONIX; }
            set
            {
                if (this._EANPapierONIX != value)
                {
                    this.SendPropertyChanging();
                    this._EANPapierONIX = value;
                    this.SendPropertyChanged("EANPapierONIX");
                }
            }
        }

        /// <summary>
        /// Optional key of the linked Enregistrement_Enregistrement row. Null means no link, and
        /// the comparison below treats null and a value as different.
        /// </summary>
        [Column(Storage = "_IdEnregistrement", DbType = "Int")]
        public int? IdEnregistrement
        {
            get { return this._IdEnregistrement; }
            set
            {
                if (this._IdEnregistrement != value)
                {
                    // Once Enregistrement_Enregistrement is loaded or assigned, the key can only
                    // change through that property.
                    if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    this.SendPropertyChanging();
                    this._IdEnregistrement = value;
                    this.SendPropertyChanged("IdEnregistrement");
                }
            }
        }

        /// <summary>
        /// Optional key of the ImportsFichiers_FichierONIXClassement row. Setting the reference to
        /// null also sets this to null.
        /// </summary>
        [Column(Storage = "_IdClassement", DbType = "TinyInt")]
        public byte? IdClassement
        {
            get { return this._IdClassement; }
            set
            {
                if (this._IdClassement != value)
                {
                    if (this._ImportsFichiers_FichierONIXClassement.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    this.SendPropertyChanging();
                    this._IdClassement = value;
                    this.SendPropertyChanged("IdClassement");
                }
            }
        }

        /// <summary>
        /// NOT NULL, up to 300 characters.
        /// </summary>
        [Column(Storage = "_UrlCouverture", DbType = "NVarChar(300) NOT NULL", CanBeNull = false)]
        public string UrlCouverture
        {
            get { return this._UrlCouverture; }
            set
            {
                if (this._UrlCouverture != value)
                {
                    this.SendPropertyChanging();
                    this._UrlCouverture = value;
                    this.SendPropertyChanged("UrlCouverture");
                }
            }
        }

        [Column(Storage = "_CouvertureOk", DbType = "Bit NOT NULL")]
        public bool CouvertureOk
        {
            get { return this._CouvertureOk; }
            set
            {
                if (this._CouvertureOk != value)
                {
                    this.SendPropertyChanging();
                    this._CouvertureOk = value;
                    this.SendPropertyChanged("CouvertureOk");
                }
            }
        }

        [Column(Storage = "_Marque", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string Marque
        {
            get { return this._Marque; }
            set
            {
                if (this._Marque != value)
                {
                    this.SendPropertyChanging();
                    this._Marque = value;
                    this.SendPropertyChanged("Marque");
                }
            }
        }

        [Column(Storage = "_EANPapier", DbType = "VarChar(13) NOT NULL", CanBeNull = false)]
        public string EANPapier
        {
            get { return this._EANPapier; }
            set
            {
                if (this._EANPapier != value)
                {
                    this.SendPropertyChanging();
                    this._EANPapier = value;
                    this.SendPropertyChanged("EANPapier");
                }
            }
        }

        [Column(Storage = "_EANNumerique", DbType = "VarChar(13) NOT NULL", CanBeNull = false)]
        public string EANNumerique
        {
            get { return this._EANNumerique; }
            set
            {
                if (this._EANNumerique != value)
                {
                    this.SendPropertyChanging();
                    this._EANNumerique = value;
                    this.SendPropertyChanged("EANNumerique");
                }
            }
        }

        /// <summary>
        /// Mapped to SQL datetime NOT NULL, whose range begins in 1753. A value left at
        /// default(DateTime), year 1, cannot be stored, so it must be set before insert.
        /// </summary>
        [Column(Storage = "_QuandTraitement", DbType = "DateTime NOT NULL")]
        public DateTime QuandTraitement
        {
            get { return this._QuandTraitement; }
            set
            {
                if (this._QuandTraitement != value)
                {
                    this.SendPropertyChanging();
                    this._QuandTraitement = value;
                    this.SendPropertyChanged("QuandTraitement");
                }
            }
        }

        /// <summary>
        /// Optional key of the ImportsFichiers_FichierONIXTypeRejet row, guarded like the other
        /// keys.
        /// </summary>
        [Column(Storage = "_IdTypeRejet", DbType = "TinyInt")]
        public byte? IdTypeRejet
        {
            get { return this._IdTypeRejet; }
            set
            {
                if (this._IdTypeRejet != value)
                {
                    if (this._ImportsFichiers_FichierONIXTypeRejet.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    this.SendPropertyChanging();
                    this._IdTypeRejet = value;
                    this.SendPropertyChanged("IdTypeRejet");
                }
            }
        }

        /// <summary>
        /// This class maps no association on this column, so the setter has no reference guard and
        /// only raises the change events.
        /// </summary>
        [Column(Storage = "_IdEnregistrementPapierForce", DbType = "Int")]
        public int? IdEnregistrementPapierForce
        {
            get { return this._IdEnregistrementPapierForce; }
            set
            {
                if (this._IdEnregistrementPapierForce != value)
                {
                    this.SendPropertyChanging();
                    this._IdEnregistrementPapierForce = value;
                    this.SendPropertyChanged("IdEnregistrementPapierForce");
                }
            }
        }

        /// <summary>
        /// Short key of DescriptionPhysique_FormatFichier, matching that table's SmallInt Id. It is
        /// guarded by that reference.
        /// </summary>
        [Column(Storage = "_IdFormatFichier", DbType = "SmallInt")]
        public short? IdFormatFichier
        {
            get { return this._IdFormatFichier; }
            set
            {
                if (this._IdFormatFichier != value)
                {
                    if (this._DescriptionPhysique_FormatFichier.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    this.SendPropertyChanging();
                    this._IdFormatFichier = value;
                    this.SendPropertyChanged("IdFormatFichier");
                }
            }
        }

        [Column(Storage = "_NonVisible", DbType = "Bit NOT NULL")]
        public bool NonVisible
        {
            get { return this._NonVisible; }
            set
            {
                if (this._NonVisible != value)
                {
                    this.SendPropertyChanging();
                    this._NonVisible = value;
                    this.SendPropertyChanged("NonVisible");
                }
            }
        }

        /// <summary>
        /// Plain TinyInt with no association in this class, so any byte value 0 to 255 is accepted
        /// here.
        /// </summary>
        [Column(Storage = "_NotificationType", DbType = "TinyInt NOT NULL")]
        public byte NotificationType
        {
            get { return this._NotificationType; }
            set
            {
                if (this._NotificationType != value)
                {
                    this.SendPropertyChanging();
                    this._NotificationType = value;
                    this.SendPropertyChanged("NotificationType");
                }
            }
        }

        [Column(Storage = "_HorsPerimetre", DbType = "Bit NOT NULL")]
        public bool HorsPerimetre
        {
            get { return this._HorsPerimetre; }
            set
            {
                if (this._HorsPerimetre != value)
                {
                    this.SendPropertyChanging();
                    this._HorsPerimetre = value;
                    this.SendPropertyChanged("HorsPerimetre");
                }
            }
        }

        [Column(Storage = "_PNB", DbType = "Bit NOT NULL")]
        public bool PNB
        {
            get { return this._PNB; }
            set
            {
                if (this._PNB != value)
                {
                    this.SendPropertyChanging();
                    this._PNB = value;
                    this.SendPropertyChanged("PNB");
                }
            }
        }

        /// <summary>
        /// Fiche rows whose IdDernierMouvement equals this Id. The setter replaces the contents
        /// through Assign, which calls detach for removed rows and attach for added ones.
        /// </summary>
        [Association(Name = "FK_Fiche_FichierONIXMouvement", Storage = "_Enregistrement_Fiche", ThisKey = "Id", OtherKey = "IdDernierMouvement", DeleteRule = "NO ACTION")]
        public EntitySet<Enregistrement_Fiche> Enregistrement_Fiche
        {
            get { return this._Enregistrement_Fiche; }
            set { this._Enregistrement_Fiche.Assign(value); }
        }

        /// <summary>
        /// One-to-one with the key on the other side (IsForeignKey = false). No IdXxx property here
        /// stores it, so this setter only links the two objects.
        /// </summary>
        [Association(Name = "FK_Feuilletage_FichierONIXMouvement", Storage = "_ImportsFichiers_Feuilletage", ThisKey = "Id", OtherKey = "IdMouvement", IsUnique = true, IsForeignKey = false, DeleteRule = "NO ACTION")]
        public ImportsFichiers_Feuilletage ImportsFichiers_Feuilletage
        {
            get { return this._ImportsFichiers_Feuilletage.Entity; }
            set
            {
                ImportsFichiers_Feuilletage previousValue = this._ImportsFichiers_Feuilletage.Entity;
                // Also proceeds when the reference was never loaded or assigned, so even assigning
                // null marks it as assigned and stops a later deferred load.
                if (previousValue != value || !this._ImportsFichiers_Feuilletage.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // Clearing this side first means that if the old partner writes null back
                        // into this property, previousValue is already null. Because the reference
                        // is now assigned, the check above stops the round trip.
                        this._ImportsFichiers_Feuilletage.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXMouvement = null;
                    }
                    this._ImportsFichiers_Feuilletage.Entity = value;
                    if (value != null)
                        value.ImportsFichiers_FichierONIXMouvement = this;
                    this.SendPropertyChanged("ImportsFichiers_Feuilletage");
                }
            }
        }

        /// <summary>
        /// Many-to-one link to Enregistrement_Enregistrement through IdEnregistrement. Besides
        /// linking the objects, the setter keeps the parent's collection and the key field in step.
        /// </summary>
        [Association(Name = "FK_FichierONIXMouvement_Enregistrement", Storage = "_Enregistrement_Enregistrement", ThisKey = "IdEnregistrement", OtherKey = "Id", IsForeignKey = true)]
        public Enregistrement_Enregistrement Enregistrement_Enregistrement
        {
            get { return this._Enregistrement_Enregistrement.Entity; }
            set
            {
                Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
                if (previousValue != value || !this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._Enregistrement_Enregistrement.Entity = null;
                        // Removes this row from the old parent's collection before the new parent
                        // is set, so it never appears under two parents.
                        previousValue.ImportsFichiers_FichierONIXMouvement.Remove(this);
                    }
                    this._Enregistrement_Enregistrement.Entity = value;
                    if (value != null)
                    {
                        value.ImportsFichiers_FichierONIXMouvement.Add(this);
                        // Writes the field, not the IdEnregistrement property, because that
                        // property's guard would throw now that the reference is assigned.
                        this._IdEnregistrement = value.Id;
                    }
                    else
                    {
                        // With no parent the nullable key becomes null, so the column is written
                        // as NULL on submit.
                        this._IdEnregistrement = null;
                    }
                    this.SendPropertyChanged("Enregistrement_Enregistrement");
                }
            }
        }

        /// <summary>
        /// Both key columns are named IdFichier. The parent's IdFichier is copied into this row's
        /// IdFichier field.
        /// </summary>
        [Association(Name = "FK_FichierONIXMouvement_FichierONIX", Storage = "_ImportsFichiers_FichierONIX", ThisKey = "IdFichier", OtherKey = "IdFichier", IsForeignKey = true)]
        public ImportsFichiers_FichierONIX ImportsFichiers_FichierONIX
        {
            get { return this._ImportsFichiers_FichierONIX.Entity; }
            set
            {
                ImportsFichiers_FichierONIX previousValue = this._ImportsFichiers_FichierONIX.Entity;
                if (previousValue != value || !this._ImportsFichiers_FichierONIX.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._ImportsFichiers_FichierONIX.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXMouvement.Remove(this);
                    }
                    this._ImportsFichiers_FichierONIX.Entity = value;
                    if (value != null)
                    {
                        value.ImportsFichiers_FichierONIXMouvement.Add(this);
                        this._IdFichier = value.IdFichier;
                    }
                    else
                    {
                        // IdFichier is not nullable, so detaching the file leaves 0. For example,
                        // setting this reference to null on a row of file 42 changes IdFichier
                        // from 42 to 0.
                        this._IdFichier = default(int);
                    }
                    this.SendPropertyChanged("ImportsFichiers_FichierONIX");
                }
            }
        }

        /// <summary>
        /// Optional link to the classement row. Its Id is copied into _IdClassement, and clearing
        /// the link sets that field to null.
        /// </summary>
        [Association(Name = "FK_FichierONIXMouvement_FichierONIXClassement", Storage = "_ImportsFichiers_FichierONIXClassement", ThisKey = "IdClassement", OtherKey = "Id", IsForeignKey = true)]
        public ImportsFichiers_FichierONIXClassement ImportsFichiers_FichierONIXClassement
        {
            get { return this._ImportsFichiers_FichierONIXClassement.Entity; }
            set
            {
                ImportsFichiers_FichierONIXClassement previousValue = this._ImportsFichiers_FichierONIXClassement.Entity;
                if (previousValue != value || !this._ImportsFichiers_FichierONIXClassement.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._ImportsFichiers_FichierONIXClassement.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXMouvement.Remove(this);
                    }
                    this._ImportsFichiers_FichierONIXClassement.Entity = value;
                    if (value != null)
                    {
                        value.ImportsFichiers_FichierONIXMouvement.Add(this);
                        this._IdClassement = value.Id;
                    }
                    else
                    {
                        this._IdClassement = null;
                    }
                    this.SendPropertyChanged("ImportsFichiers_FichierONIXClassement");
                }
            }
        }

        /// <summary>
        /// Required link to the state row. Clearing it sets _IdEtat to 0 rather than null because
        /// the column is NOT NULL.
        /// </summary>
        [Association(Name = "FK_FichierONIXMouvement_FichierONIXEtatMouvement", Storage = "_ImportsFichiers_FichierONIXEtatMouvement", ThisKey = "IdEtat", OtherKey = "Id", IsForeignKey = true)]
        public ImportsFichiers_FichierONIXEtatMouvement ImportsFichiers_FichierONIXEtatMouvement
        {
            get { return this._ImportsFichiers_FichierONIXEtatMouvement.Entity; }
            set
            {
                ImportsFichiers_FichierONIXEtatMouvement previousValue = this._ImportsFichiers_FichierONIXEtatMouvement.Entity;
                if (previousValue != value || !this._ImportsFichiers_FichierONIXEtatMouvement.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._ImportsFichiers_FichierONIXEtatMouvement.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXMouvement.Remove(this);
                    }
                    this._ImportsFichiers_FichierONIXEtatMouvement.Entity = value;
                    if (value != null)
                    {
                        value.ImportsFichiers_FichierONIXMouvement.Add(this);
                        this._IdEtat = value.Id;
                    }
                    else
                    {
                        this._IdEtat = default(byte);
                    }
                    this.SendPropertyChanged("ImportsFichiers_FichierONIXEtatMouvement");
                }
            }
        }

        /// <summary>
        /// Optional link to the rejection-type row. Its Id is copied into _IdTypeRejet, and
        /// clearing the link sets that field to null.
        /// </summary>
        [Association(Name = "FK_FichierONIXMouvement_FichierONIXTypeRejet", Storage = "_ImportsFichiers_FichierONIXTypeRejet", ThisKey = "IdTypeRejet", OtherKey = "Id", IsForeignKey = true)]
        public ImportsFichiers_FichierONIXTypeRejet ImportsFichiers_FichierONIXTypeRejet
        {
            get { return this._ImportsFichiers_FichierONIXTypeRejet.Entity; }
            set
            {
                ImportsFichiers_FichierONIXTypeRejet previousValue = this._ImportsFichiers_FichierONIXTypeRejet.Entity;
                if (previousValue != value || !this._ImportsFichiers_FichierONIXTypeRejet.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._ImportsFichiers_FichierONIXTypeRejet.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXMouvement.Remove(this);
                    }
                    this._ImportsFichiers_FichierONIXTypeRejet.Entity = value;
                    if (value != null)
                    {
                        value.ImportsFichiers_FichierONIXMouvement.Add(this);
                        this._IdTypeRejet = value.Id;
                    }
                    else
                    {
                        this._IdTypeRejet = null;
                    }
                    this.SendPropertyChanged("ImportsFichiers_FichierONIXTypeRejet");
                }
            }
        }

        /// <summary>
        /// Optional link to the file-format row. It keeps _IdFormatFichier in step the same way,
        /// using a short key.
        /// </summary>
        [Association(Name = "FK_FichierONIXMouvement_FormatFichier", Storage = "_DescriptionPhysique_FormatFichier", ThisKey = "IdFormatFichier", OtherKey = "Id", IsForeignKey = true)]
        public DescriptionPhysique_FormatFichier DescriptionPhysique_FormatFichier
        {
            get { return this._DescriptionPhysique_FormatFichier.Entity; }
            set
            {
                DescriptionPhysique_FormatFichier previousValue = this._DescriptionPhysique_FormatFichier.Entity;
                if (previousValue != value || !this._DescriptionPhysique_FormatFichier.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._DescriptionPhysique_FormatFichier.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXMouvement.Remove(this);
                    }
                    this._DescriptionPhysique_FormatFichier.Entity = value;
                    if (value != null)
                    {
                        value.ImportsFichiers_FichierONIXMouvement.Add(this);
                        this._IdFormatFichier = value.Id;
                    }
                    else
                    {
                        this._IdFormatFichier = null;
                    }
                    this.SendPropertyChanged("DescriptionPhysique_FormatFichier");
                }
            }
        }

        /// <summary>
        /// Suppression rows whose IdDernierMouvement equals this Id. Attach and detach set their
        /// ImportsFichiers_FichierONIXMouvement reference.
        /// </summary>
        [Association(Name = "FK_FichierONIXMouvementSupprime_DernierMouvement", Storage = "_ImportsFichiers_FichierONIXSuppression", ThisKey = "Id", OtherKey = "IdDernierMouvement", DeleteRule = "NO ACTION")]
        public EntitySet<ImportsFichiers_FichierONIXSuppression> ImportsFichiers_FichierONIXSuppression
        {
            get { return this._ImportsFichiers_FichierONIXSuppression; }
            set { this._ImportsFichiers_FichierONIXSuppression.Assign(value); }
        }

        /// <summary>
        /// One-to-one suppression row keyed by IdMouvement. The back-reference on the other side is
        /// the property IdMouvementImportsFichiers_FichierONIXMouvement, which is distinct from the
        /// one used by the collection above.
        /// </summary>
        [Association(Name = "FK_FichierONIXMouvementSupprime_Mouvement", Storage = "_FichierONIXMouvementSupprime_Mouvement", ThisKey = "Id", OtherKey = "IdMouvement", IsUnique = true, IsForeignKey = false, DeleteRule = "NO ACTION")]
        public ImportsFichiers_FichierONIXSuppression FichierONIXMouvementSupprime_Mouvement
        {
            get { return this._FichierONIXMouvementSupprime_Mouvement.Entity; }
            set
            {
                ImportsFichiers_FichierONIXSuppression previousValue = this._FichierONIXMouvementSupprime_Mouvement.Entity;
                if (previousValue != value || !this._FichierONIXMouvementSupprime_Mouvement.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._FichierONIXMouvementSupprime_Mouvement.Entity = null;
                        previousValue.IdMouvementImportsFichiers_FichierONIXMouvement = null;
                    }
                    this._FichierONIXMouvementSupprime_Mouvement.Entity = value;
                    if (value != null)
                        value.IdMouvementImportsFichiers_FichierONIXMouvement = this;
                    this.SendPropertyChanged("FichierONIXMouvementSupprime_Mouvement");
                }
            }
        }

        /// <summary>
        /// Optional one-to-one row carrying the XML that XML2 returns in preference to the inline
        /// XML column. The setter follows the same clear-then-link order as the other one-to-one
        /// references.
        /// </summary>
        [Association(Name = "FK_FichierONIXMouvementXML_FichierONIXMouvement", Storage = "_ImportsFichiers_FichierONIXMouvementXML", ThisKey = "Id", OtherKey = "IdMouvement", IsUnique = true, IsForeignKey = false, DeleteRule = "NO ACTION")]
        public ImportsFichiers_FichierONIXMouvementXML ImportsFichiers_FichierONIXMouvementXML
        {
            get { return this._ImportsFichiers_FichierONIXMouvementXML.Entity; }
            set
            {
                ImportsFichiers_FichierONIXMouvementXML previousValue = this._ImportsFichiers_FichierONIXMouvementXML.Entity;
                if (previousValue != value || !this._ImportsFichiers_FichierONIXMouvementXML.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._ImportsFichiers_FichierONIXMouvementXML.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXMouvement = null;
                    }
                    this._ImportsFichiers_FichierONIXMouvementXML.Entity = value;
                    if (value != null)
                        value.ImportsFichiers_FichierONIXMouvement = this;
                    this.SendPropertyChanged("ImportsFichiers_FichierONIXMouvementXML");
                }
            }
        }

        /// <summary>
        /// Pack rows whose IdMouvement equals this Id. Their back-reference is
        /// ImportsFichiers_FichierONIXMouvement.
        /// </summary>
        [Association(Name = "FK_FichierONIXPack_FichierONIXMouvement", Storage = "_ImportsFichiers_FichierONIXPack", ThisKey = "Id", OtherKey = "IdMouvement", DeleteRule = "NO ACTION")]
        public EntitySet<ImportsFichiers_FichierONIXPack> ImportsFichiers_FichierONIXPack
        {
            get { return this._ImportsFichiers_FichierONIXPack; }
            set { this._ImportsFichiers_FichierONIXPack.Assign(value); }
        }

        /// <summary>
        /// Pack rows whose IdMouvementSousProduct equals this Id. Their back-reference is
        /// IdMouvementSousProductImportsFichiers_FichierONIXMouvement, so one pack row can sit in
        /// both collections of different mouvements.
        /// </summary>
        [Association(Name = "FK_FichierONIXPack_FichierONIXMouvement1", Storage = "_FichierONIXPack_FichierONIXMouvement1", ThisKey = "Id", OtherKey = "IdMouvementSousProduct", DeleteRule = "NO ACTION")]
        public EntitySet<ImportsFichiers_FichierONIXPack> FichierONIXPack_FichierONIXMouvement1
        {
            get { return this._FichierONIXPack_FichierONIXMouvement1; }
            set { this._FichierONIXPack_FichierONIXMouvement1.Assign(value); }
        }

        /// <summary>
        /// Virtual so a subclass can add behavior. It does nothing when no handler is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
                this.PropertyChanging(this, emptyChangingEventArgs);
        }

        /// <summary>
        /// Unlike the changing event, a new args object is built for each call so that the property
        /// name is passed on.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Runs when a Fiche is added to Enregistrement_Fiche. The change event comes first, then
        /// the child's reference is pointed at this row so both ends agree.
        /// </summary>
        private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_FichierONIXMouvement = this;
        }

        /// <summary>
        /// Runs when a Fiche is removed. It clears the child's reference rather than deleting the
        /// child row.
        /// </summary>
        private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_FichierONIXMouvement = null;
        }

        /// <summary>
        /// Same pattern for the suppression collection keyed on IdDernierMouvement.
        /// </summary>
        private void attach_ImportsFichiers_FichierONIXSuppression(ImportsFichiers_FichierONIXSuppression entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_FichierONIXMouvement = this;
        }

        private void detach_ImportsFichiers_FichierONIXSuppression(ImportsFichiers_FichierONIXSuppression entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_FichierONIXMouvement = null;
        }

        /// <summary>
        /// Same pattern for packs matched on IdMouvement.
        /// </summary>
        private void attach_ImportsFichiers_FichierONIXPack(ImportsFichiers_FichierONIXPack entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_FichierONIXMouvement = this;
        }

        private void detach_ImportsFichiers_FichierONIXPack(ImportsFichiers_FichierONIXPack entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_FichierONIXMouvement = null;
        }

        /// <summary>
        /// For packs matched on IdMouvementSousProduct, the sub-product back-reference is set
        /// instead of the main one, so the two pack collections stay separate.
        /// </summary>
        private void attach_FichierONIXPack_FichierONIXMouvement1(ImportsFichiers_FichierONIXPack entity)
        {
            this.SendPropertyChanging();
            entity.IdMouvementSousProductImportsFichiers_FichierONIXMouvement = this;
        }

        /// <summary>
        /// Clears only the sub-product back-reference, so a link the pack may have to another
        /// mouvement through its main reference is left as it is.
        /// </summary>
        private void detach_FichierONIXPack_FichierONIXMouvement1(ImportsFichiers_FichierONIXPack entity)
        {
            this.SendPropertyChanging();
            entity.IdMouvementSousProductImportsFichiers_FichierONIXMouvement = null;
        }
    }
}
