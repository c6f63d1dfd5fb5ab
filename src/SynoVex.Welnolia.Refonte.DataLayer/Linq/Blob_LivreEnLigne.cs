/*
 * Maps one Blob.LivreEnLigne row: a 32-byte SHA256 value, an XML payload, two optional timestamps,
 * a status byte, and optional keys to a Systeme_Fournisseur and a
 * DescriptionPhysique_FormatFichier. It also owns two child collections,
 * Enregistrement_LivreEnLigne and ImportsFichiers_Feuilletage, whose rows point back through their
 * IdLivreEnLigne key. Scalar setters notify only when the value differs. Foreign-key setters also
 * refuse a change once their reference is loaded or assigned. Reference setters keep the parent's
 * collection and the raw key in step, and the collection callbacks make adding or removing a child
 * set or clear that child's back reference to this row.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Blob.LivreEnLigne")]
    public class Blob_LivreEnLigne : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        
        /// <summary>
        /// One shared instance with an empty property name, reused by every PropertyChanging raise
        /// to avoid a fresh allocation per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _Id;
        
        private System.Data.Linq.Binary _SHA256;
        
        private System.Xml.Linq.XElement _XML;
        
        private System.Nullable<System.DateTime> _QuandCreation;
        
        private System.Nullable<System.DateTime> _QuandMiseAJour;
        
        private byte _Status;
        
        private System.Nullable<byte> _IdFournisseur;
        
        private System.Nullable<short> _IdFormatFichier;
        
        /// <summary>
        /// Default EntityRef: nothing loaded or assigned, so IdFormatFichier may be written
        /// directly until this is filled.
        /// </summary>
        private EntityRef<DescriptionPhysique_FormatFichier> _DescriptionPhysique_FormatFichier;

        private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;

        /// <summary>
        /// Children whose IdLivreEnLigne matches Id; built in the constructor with callbacks so
        /// each membership change updates the child's back reference.
        /// </summary>
        private EntitySet<Enregistrement_LivreEnLigne> _Enregistrement_LivreEnLigne;

        private EntitySet<ImportsFichiers_Feuilletage> _ImportsFichiers_Feuilletage;

        public Blob_LivreEnLigne()
        {
            this._DescriptionPhysique_FormatFichier = default(EntityRef<DescriptionPhysique_FormatFichier>);
            this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
            // The callbacks passed here run on every Add and Remove on these sets, including those
            // made through Assign in the collection setters.
            this._Enregistrement_LivreEnLigne = new EntitySet<Enregistrement_LivreEnLigne>(new Action<Enregistrement_LivreEnLigne>(this.attach_Enregistrement_LivreEnLigne), new Action<Enregistrement_LivreEnLigne>(this.detach_Enregistrement_LivreEnLigne));
            this._ImportsFichiers_Feuilletage = new EntitySet<ImportsFichiers_Feuilletage>(new Action<ImportsFichiers_Feuilletage>(this.attach_ImportsFichiers_Feuilletage), new Action<ImportsFichiers_Feuilletage>(this.detach_ImportsFichiers_Feuilletage));
        }

        /// <summary>
        /// Filled by a database identity and read back after insert, so a new, unsaved instance
        /// reads 0.
        /// </summary>
        [Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }
        
        /// <summary>
        /// The column is fixed at 32 bytes and not null; this setter does not check the length or
        /// nullness of the assigned value.
        /// </summary>
        [Column(Storage="_SHA256", DbType="Binary(32) NOT NULL", CanBeNull=false)]
        public System.Data.Linq.Binary SHA256
        {
            get
            {
                return this._SHA256;
            }
            set
            {
                if ((this._SHA256 != value))
                {
                    this.SendPropertyChanging();
                    this._SHA256 = value;
                    this.SendPropertyChanged("SHA256");
                }
            }
        }
        
        /// <summary>
        /// Never used in the optimistic concurrency check on update, so a concurrent change to this
        /// column alone is not detected as a conflict.
        /// </summary>
        [Column(Storage="_XML", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
        public System.Xml.Linq.XElement XML
        {
            get
            {
                return this._XML;
            }
            set
            {
                if ((this._XML != value))
                {
                    this.SendPropertyChanging();
                    this._XML = value;
                    this.SendPropertyChanged("XML");
                }
            }
        }
        
        /// <summary>
        /// The lifted != treats null and any date as different, so going from null to a value
        /// raises both events.
        /// </summary>
        [Column(Storage="_QuandCreation", DbType="DateTime")]
        public System.Nullable<System.DateTime> QuandCreation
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
        
        [Column(Storage="_QuandMiseAJour", DbType="DateTime")]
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
        /// Non-nullable byte, so a new instance carries 0 until assigned.
        /// </summary>
        [Column(Storage="_Status", DbType="TinyInt NOT NULL")]
        public byte Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                if ((this._Status != value))
                {
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }
        
        [Column(Storage="_IdFournisseur", DbType="TinyInt")]
        public System.Nullable<byte> IdFournisseur
        {
            get
            {
                return this._IdFournisseur;
            }
            set
            {
                if ((this._IdFournisseur != value))
                {
					// Once the supplier reference is loaded or assigned, the key must be changed
					// through Systeme_Fournisseur; writing it directly would split key and
					// reference, so it throws.
					if (this._Systeme_Fournisseur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._IdFournisseur = value;
                    this.SendPropertyChanged("IdFournisseur");
                }
            }
        }
        
        [Column(Storage="_IdFormatFichier", DbType="SmallInt")]
        public System.Nullable<short> IdFormatFichier
        {
            get
            {
                return this._IdFormatFichier;
            }
            set
            {
                if ((this._IdFormatFichier != value))
                {
					// Same rule for the format: change it through
					// DescriptionPhysique_FormatFichier once that reference is filled.
					if (this._DescriptionPhysique_FormatFichier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._IdFormatFichier = value;
                    this.SendPropertyChanged("IdFormatFichier");
                }
            }
        }
        
        /// <summary>
        /// Optional link: its key IdFormatFichier is nullable, so clearing the reference stores
        /// null rather than a number.
        /// </summary>
        [Association(Name="FK_LivreEnLigne_FormatFichier", Storage="_DescriptionPhysique_FormatFichier", ThisKey="IdFormatFichier", OtherKey="Id", IsForeignKey=true)]
        public DescriptionPhysique_FormatFichier DescriptionPhysique_FormatFichier
        {
            get
            {
                return this._DescriptionPhysique_FormatFichier.Entity;
            }
            set
            {
                DescriptionPhysique_FormatFichier previousValue = this._DescriptionPhysique_FormatFichier.Entity;
                // Runs on a different reference, or on the same one while nothing is loaded, so
                // even a first assignment of null marks the reference as assigned.
                if (((previousValue != value) 
                            || (this._DescriptionPhysique_FormatFichier.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before Remove so that, if the old format's collection callback
                        // sets this property back to null, the guard sees no change and stops
                        // there.
                        this._DescriptionPhysique_FormatFichier.Entity = null;
                        previousValue.Blob_LivreEnLigne.Remove(this);
                    }
                    // Set before Add so that a callback assigning value back to this property
                    // finds it already in place and returns.
                    this._DescriptionPhysique_FormatFichier.Entity = value;
                    if ((value != null))
                    {
                        value.Blob_LivreEnLigne.Add(this);
                        // Example: a format whose Id is 12 writes 12 straight into the field,
                        // bypassing the IdFormatFichier setter and its exception.
                        this._IdFormatFichier = value.Id;
                    }
                    else
                    {
                        // The column allows null, so detaching clears the key to null rather than
                        // 0.
                        this._IdFormatFichier = default(Nullable<short>);
                    }
                    this.SendPropertyChanged("DescriptionPhysique_FormatFichier");
                }
            }
        }
        
        [Association(Name="FK_LivreEnLigne_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
        public Systeme_Fournisseur Systeme_Fournisseur
        {
            get
            {
                return this._Systeme_Fournisseur.Entity;
            }
            set
            {
                // Same sequence as the format reference: guard, unhook the old supplier, hook the
                // new one, then sync the nullable byte key.
                Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
                if (((previousValue != value) 
                            || (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Systeme_Fournisseur.Entity = null;
                        previousValue.Blob_LivreEnLigne.Remove(this);
                    }
                    this._Systeme_Fournisseur.Entity = value;
                    if ((value != null))
                    {
                        value.Blob_LivreEnLigne.Add(this);
                        // Example: a supplier with Id 3 stores 3 in the key; assigning null
                        // instead stores null.
                        this._IdFournisseur = value.Id;
                    }
                    else
                    {
                        this._IdFournisseur = default(Nullable<byte>);
                    }
                    this.SendPropertyChanged("Systeme_Fournisseur");
                }
            }
        }
        
        /// <summary>
        /// DeleteRule only records the database rule; nothing in this class removes or re-points
        /// these children when this row is deleted.
        /// </summary>
        [Association(Name="FK_LivreEnLigne_LivreEnLigne", Storage="_Enregistrement_LivreEnLigne", ThisKey="Id", OtherKey="IdLivreEnLigne", DeleteRule="NO ACTION")]
        public EntitySet<Enregistrement_LivreEnLigne> Enregistrement_LivreEnLigne
        {
            get
            {
                return this._Enregistrement_LivreEnLigne;
            }
            set
            {
                // Assign replaces the set's contents, and each item removed or added goes through
                // the detach or attach callback below.
                this._Enregistrement_LivreEnLigne.Assign(value);
            }
        }
        
        /// <summary>
        /// Second child set, keyed the same way on IdLivreEnLigne and kept in step by its own
        /// callbacks.
        /// </summary>
        [Association(Name="FK_Feuilletage_LivreEnLigne", Storage="_ImportsFichiers_Feuilletage", ThisKey="Id", OtherKey="IdLivreEnLigne", DeleteRule="NO ACTION")]
        public EntitySet<ImportsFichiers_Feuilletage> ImportsFichiers_Feuilletage
        {
            get
            {
                return this._ImportsFichiers_Feuilletage;
            }
            set
            {
                this._ImportsFichiers_Feuilletage.Assign(value);
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises nothing when no handler is subscribed; the args carry no property name.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Runs when a child is added to Enregistrement_LivreEnLigne; setting the child's reference
        /// gives it this row as parent, and the PropertyChanging raise tells listeners this row is
        /// affected.
        /// </summary>
        private void attach_Enregistrement_LivreEnLigne(Enregistrement_LivreEnLigne entity)
        {
            this.SendPropertyChanging();
            entity.Blob_LivreEnLigne = this;
        }
        
        /// <summary>
        /// Runs when a child is removed; the child is left with no parent reference.
        /// </summary>
        private void detach_Enregistrement_LivreEnLigne(Enregistrement_LivreEnLigne entity)
        {
            this.SendPropertyChanging();
            entity.Blob_LivreEnLigne = null;
        }
        
        /// <summary>
        /// Same attach rule for ImportsFichiers_Feuilletage children.
        /// </summary>
        private void attach_ImportsFichiers_Feuilletage(ImportsFichiers_Feuilletage entity)
        {
            this.SendPropertyChanging();
            entity.Blob_LivreEnLigne = this;
        }
        
        /// <summary>
        /// Same detach rule: the removed child's reference becomes null.
        /// </summary>
        private void detach_ImportsFichiers_Feuilletage(ImportsFichiers_Feuilletage entity)
        {
            this.SendPropertyChanging();
            entity.Blob_LivreEnLigne = null;
        }
    }
}
