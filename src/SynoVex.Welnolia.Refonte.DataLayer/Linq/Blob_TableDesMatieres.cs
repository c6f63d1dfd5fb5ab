/*
 * Maps one row of the Blob.TableDesMatieres table to an object that LINQ to SQL can load, track
 * and save. Each column property skips a write when the value is unchanged; otherwise it raises
 * PropertyChanging before storing the value and PropertyChanged after, which is how a DataContext
 * notices edits. Foreign-key columns share their backing field with an association property:
 * setting the association writes the key, while setting the key directly is refused once the
 * association is loaded or assigned. Association setters also update the related object's side,
 * and the child set's callbacks point each added or removed child at this row or away from it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

// ReSharper disable once CheckNamespace
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [Table(Name = "Blob.TableDesMatieres")]
    public class Blob_TableDesMatieres : EntityBase, IBlob, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Primary key filled in by the database, see the Id mapping below.
        /// </summary>
        private int _Id;

        private byte _IdCategorie;

        private System.Nullable<int> _IdFichier;

        private int _IdBlob;

        /// <summary>
        /// Holds exactly 32 bytes in the database column, and NOT NULL there.
        /// </summary>
        private System.Data.Linq.Binary _SHA256;

        private byte _IdFournisseur;

        private System.DateTime _QuandEnvoi;

        private string _ValiseFilename;

        private string _Filename;

        private string _Ean;

        private int _Size;

        private System.Nullable<int> _Migration_Id;

        private System.Nullable<int> _Migration_Serial;

        private System.Nullable<byte> _Migration_Table;

        private string _Migration_NoNotice;

        private int _NbSigne;

        /// <summary>
        /// One-to-one partner row, found through its IdTableDesMatieres matching this row's Id; no
        /// key column on this side mirrors it.
        /// </summary>
        private EntityRef<Blob_LienImageTableDesMatieres> _Blob_LienImageTableDesMatieres;

        /// <summary>
        /// Parent rows held in EntityRef wrappers; each pairs with the scalar key field above that
        /// its setter keeps in step.
        /// </summary>
        private EntityRef<Blob_CategorieBlob> _Blob_CategorieBlob;

        private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;

        private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;

        /// <summary>
        /// Child rows whose IdTableDesMatieres points at this row's Id.
        /// </summary>
        private EntitySet<Enregistrement_TableDesMatieres> _Enregistrement_TableDesMatieres;

        public Blob_TableDesMatieres()
        {
            // A default EntityRef has nothing loaded or assigned, so HasLoadedOrAssignedValue is
            // false and the key setters accept direct writes until the matching association is
            // read or set.
            _Blob_LienImageTableDesMatieres = default(EntityRef<Blob_LienImageTableDesMatieres>);
            _Blob_CategorieBlob = default(EntityRef<Blob_CategorieBlob>);
            _ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
            _Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
            // The two callbacks run when entities are added to or removed from the set, so each
            // child's back-reference follows its membership.
            _Enregistrement_TableDesMatieres = new EntitySet<SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_TableDesMatieres>(new Action<SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_TableDesMatieres>(attach_Enregistrement_TableDesMatieres), new Action<SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_TableDesMatieres>(detach_Enregistrement_TableDesMatieres));
        }

        /// <summary>
        /// IsDbGenerated leaves the value to the identity column on insert, and AutoSync.OnInsert
        /// copies the generated number back into this property afterwards.
        /// </summary>
        [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Writing the current value again raises no events, so the tracker records no
                // change for it.
                if ((this._Id != value))
                {
                    // PropertyChanging must come before the field write so a tracker listening to
                    // it can still see the old value.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(Storage = "_IdCategorie", DbType = "TinyInt NOT NULL")]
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
                    // Once the category object is loaded or assigned, a different raw key would
                    // disagree with it, so the write is rejected; change the category through
                    // Blob_CategorieBlob instead. For example, after the category has been read,
                    // setting IdCategorie to a new number throws, while setting it to its current
                    // number passes because the equality check above returns first.
                    if (this._Blob_CategorieBlob.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdCategorie = value;
                    this.SendPropertyChanged("IdCategorie");
                }
            }
        }

        [Column(Storage = "_IdFichier", DbType = "Int")]
        public System.Nullable<int> IdFichier
        {
            get
            {
                return this._IdFichier;
            }
            set
            {
                // Lifted nullable comparison: null against null counts as equal, and null against
                // 5 counts as different, so clearing or setting the file key both pass.
                if ((this._IdFichier != value))
                {
                    // Same guard as for the category key, tied to ImportsFichiers_Fichier.
                    if (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdFichier = value;
                    this.SendPropertyChanged("IdFichier");
                }
            }
        }

        [Column(Storage = "_IdBlob", DbType = "Int NOT NULL")]
        public int IdBlob
        {
            get
            {
                return this._IdBlob;
            }
            set
            {
                if ((this._IdBlob != value))
                {
                    this.SendPropertyChanging();
                    this._IdBlob = value;
                    this.SendPropertyChanged("IdBlob");
                }
            }
        }

        /// <summary>
        /// CanBeNull = false matches the NOT NULL column.
        /// </summary>
        [Column(Storage = "_SHA256", DbType = "Binary(32) NOT NULL", CanBeNull = false)]
        public System.Data.Linq.Binary SHA256
        {
            get
            {
                return this._SHA256;
            }
            set
            {
                // Binary's equality operators compare contents, so assigning an equal hash in a
                // new instance raises no events.
                if ((this._SHA256 != value))
                {
                    this.SendPropertyChanging();
                    this._SHA256 = value;
                    this.SendPropertyChanged("SHA256");
                }
            }
        }

        [Column(Storage = "_IdFournisseur", DbType = "TinyInt NOT NULL")]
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
                    // Same guard as for the category key, tied to Systeme_Fournisseur.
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

        [Column(Storage = "_QuandEnvoi", DbType = "DateTime NOT NULL")]
        public System.DateTime QuandEnvoi
        {
            get
            {
                return this._QuandEnvoi;
            }
            set
            {
                if ((this._QuandEnvoi != value))
                {
                    this.SendPropertyChanging();
                    this._QuandEnvoi = value;
                    this.SendPropertyChanged("QuandEnvoi");
                }
            }
        }

        [Column(Storage = "_ValiseFilename", DbType = "NVarChar(260)")]
        public string ValiseFilename
        {
            get
            {
                return this._ValiseFilename;
            }
            set
            {
                if ((this._ValiseFilename != value))
                {
                    this.SendPropertyChanging();
                    this._ValiseFilename = value;
                    this.SendPropertyChanged("ValiseFilename");
                }
            }
        }

        [Column(Storage = "_Filename", DbType = "NVarChar(260)")]
        public string Filename
        {
            get
            {
                return this._Filename;
            }
            set
            {
                if ((this._Filename != value))
                {
                    this.SendPropertyChanging();
                    this._Filename = value;
                    this.SendPropertyChanged("Filename");
                }
            }
        }

        /// <summary>
        /// At most 13 characters and required by the column; string != compares by value, not by
        /// reference.
        /// </summary>
        [Column(Storage = "_Ean", DbType = "NVarChar(13) NOT NULL", CanBeNull = false)]
        public string Ean
        {
            get
            {
                return this._Ean;
            }
            set
            {
                if ((this._Ean != value))
                {
                    this.SendPropertyChanging();
                    this._Ean = value;
                    this.SendPropertyChanged("Ean");
                }
            }
        }

        [Column(Storage = "_Size", DbType = "Int NOT NULL")]
        public int Size
        {
            get
            {
                return this._Size;
            }
            set
            {
                if ((this._Size != value))
                {
                    this.SendPropertyChanging();
                    this._Size = value;
                    this.SendPropertyChanged("Size");
                }
            }
        }

        [Column(Storage = "_Migration_Id", DbType = "Int")]
        public System.Nullable<int> Migration_Id
        {
            get
            {
                return this._Migration_Id;
            }
            set
            {
                if ((this._Migration_Id != value))
                {
                    this.SendPropertyChanging();
                    this._Migration_Id = value;
                    this.SendPropertyChanged("Migration_Id");
                }
            }
        }

        [Column(Storage = "_Migration_Serial", DbType = "Int")]
        public System.Nullable<int> Migration_Serial
        {
            get
            {
                return this._Migration_Serial;
            }
            set
            {
                if ((this._Migration_Serial != value))
                {
                    this.SendPropertyChanging();
                    this._Migration_Serial = value;
                    this.SendPropertyChanged("Migration_Serial");
                }
            }
        }

        [Column(Storage = "_Migration_Table", DbType = "TinyInt")]
        public System.Nullable<byte> Migration_Table
        {
            get
            {
                return this._Migration_Table;
            }
            set
            {
                if ((this._Migration_Table != value))
                {
                    this.SendPropertyChanging();
                    this._Migration_Table = value;
                    this.SendPropertyChanged("Migration_Table");
                }
            }
        }

        /// <summary>
        /// The column is fixed-length Char(10), so SQL Server pads shorter values with spaces, and
        /// a value read back may differ from the shorter string that was set.
        /// </summary>
        [Column(Storage = "_Migration_NoNotice", DbType = "Char(10)")]
        public string Migration_NoNotice
        {
            get
            {
                return this._Migration_NoNotice;
            }
            set
            {
                if ((this._Migration_NoNotice != value))
                {
                    this.SendPropertyChanging();
                    this._Migration_NoNotice = value;
                    this.SendPropertyChanged("Migration_NoNotice");
                }
            }
        }

        [Column(Storage = "_NbSigne", DbType = "Int NOT NULL")]
        public int NbSigne
        {
            get
            {
                return this._NbSigne;
            }
            set
            {
                if ((this._NbSigne != value))
                {
                    this.SendPropertyChanging();
                    this._NbSigne = value;
                    this.SendPropertyChanged("NbSigne");
                }
            }
        }

        /// <summary>
        /// IsUnique with IsForeignKey = false makes this the referenced side of a one-to-one link:
        /// the key lives on the partner row, so this setter only swaps object references.
        /// </summary>
        [Association(Name = "FK_LienImageTableDesMatieres_TableDesMatieres", Storage = "_Blob_LienImageTableDesMatieres", ThisKey = "Id", OtherKey = "IdTableDesMatieres", IsUnique = true, IsForeignKey = false, DeleteRule = "NO ACTION")]
        public Blob_LienImageTableDesMatieres Blob_LienImageTableDesMatieres
        {
            get
            {
                return this._Blob_LienImageTableDesMatieres.Entity;
            }
            set
            {
                Blob_LienImageTableDesMatieres previousValue = this._Blob_LienImageTableDesMatieres.Entity;
                // The second condition lets the first assignment proceed even when it equals the
                // current value, for example null on a reference never loaded, so the reference
                // becomes marked as assigned.
                if (((previousValue != value) 
                            || (this._Blob_LienImageTableDesMatieres.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing this side before updating the old partner matters when the
                        // partner's setter calls back into this property with null: the check
                        // above then finds null equal to null on an already assigned reference and
                        // returns instead of recursing.
                        this._Blob_LienImageTableDesMatieres.Entity = null;
                        previousValue.Blob_TableDesMatieres = null;
                    }
                    this._Blob_LienImageTableDesMatieres.Entity = value;
                    if ((value != null))
                    {
                        // Gives the new partner its back-reference so both objects name each
                        // other.
                        value.Blob_TableDesMatieres = this;
                    }
                    this.SendPropertyChanged("Blob_LienImageTableDesMatieres");
                }
            }
        }
        
        /// <summary>
        /// Many-to-one link from IdCategorie to the category's Id; the category keeps its own
        /// collection of these rows.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TableDesMatieres_CategorieBlob", Storage="_Blob_CategorieBlob", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
        public Blob_CategorieBlob Blob_CategorieBlob
        {
            get
            {
                return this._Blob_CategorieBlob.Entity;
            }
            set
            {
                Blob_CategorieBlob previousValue = this._Blob_CategorieBlob.Entity;
                if (((previousValue != value) 
                            || (this._Blob_CategorieBlob.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Blob_CategorieBlob.Entity = null;
                        // Takes this row out of the old category's collection before joining the
                        // new one, so it is never listed under two categories.
                        previousValue.Blob_TableDesMatieres.Remove(this);
                    }
                    this._Blob_CategorieBlob.Entity = value;
                    if ((value != null))
                    {
                        value.Blob_TableDesMatieres.Add(this);
                        // Writes the backing field directly, because the IdCategorie setter would
                        // throw now that the association is assigned.
                        this._IdCategorie = value.Id;
                    }
                    else
                    {
                        // default(byte) is 0, so detaching the category leaves IdCategorie at 0 in
                        // this NOT NULL column until another category is set.
                        this._IdCategorie = default(byte);
                    }
                    this.SendPropertyChanged("Blob_CategorieBlob");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TableDesMatieres_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
        public ImportsFichiers_Fichier ImportsFichiers_Fichier
        {
            get
            {
                return this._ImportsFichiers_Fichier.Entity;
            }
            set
            {
                ImportsFichiers_Fichier previousValue = this._ImportsFichiers_Fichier.Entity;
                if (((previousValue != value) 
                            || (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._ImportsFichiers_Fichier.Entity = null;
                        // Same bookkeeping as for the category, applied to the file's collection.
                        previousValue.Blob_TableDesMatieres.Remove(this);
                    }
                    this._ImportsFichiers_Fichier.Entity = value;
                    if ((value != null))
                    {
                        value.Blob_TableDesMatieres.Add(this);
                        this._IdFichier = value.Id;
                    }
                    else
                    {
                        // The file column is nullable, so detaching the file stores null rather
                        // than a number.
                        this._IdFichier = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("ImportsFichiers_Fichier");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TableDesMatieres_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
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
                        // Same bookkeeping as for the category, applied to the supplier's
                        // collection.
                        previousValue.Blob_TableDesMatieres.Remove(this);
                    }
                    this._Systeme_Fournisseur.Entity = value;
                    if ((value != null))
                    {
                        value.Blob_TableDesMatieres.Add(this);
                        this._IdFournisseur = value.Id;
                    }
                    else
                    {
                        // As with the category, detaching the supplier leaves the NOT NULL key at
                        // 0.
                        this._IdFournisseur = default(byte);
                    }
                    this.SendPropertyChanged("Systeme_Fournisseur");
                }
            }
        }
        
        /// <summary>
        /// One-to-many link from this row's Id to each child's IdTableDesMatieres.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TableDesMatieres_TableDesMatieres", Storage="_Enregistrement_TableDesMatieres", ThisKey="Id", OtherKey="IdTableDesMatieres", DeleteRule="NO ACTION")]
        public EntitySet<Enregistrement_TableDesMatieres> Enregistrement_TableDesMatieres
        {
            get
            {
                return this._Enregistrement_TableDesMatieres;
            }
            set
            {
                // Assign fills the existing set instead of replacing the set object, so the
                // callbacks wired in the constructor stay attached.
                this._Enregistrement_TableDesMatieres.Assign(value);
            }
        }
        
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises nothing when no handler is subscribed; overridable by derived classes.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Reuses one shared args instance instead of allocating for every change.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A new args object carries the name of the property that changed.
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Runs when a child is added to Enregistrement_TableDesMatieres: it announces the change
        /// on this row, then makes the child reference this row so both sides agree.
        /// </summary>
        private void attach_Enregistrement_TableDesMatieres(Enregistrement_TableDesMatieres entity)
        {
            this.SendPropertyChanging();
            entity.Blob_TableDesMatieres = this;
        }
        
        private void detach_Enregistrement_TableDesMatieres(Enregistrement_TableDesMatieres entity)
        {
            this.SendPropertyChanging();
            // Runs on removal from the set and clears the child's reference to this row.
            entity.Blob_TableDesMatieres = null;
        }
        
        /// <summary>
        /// Static, so every instance shares this one args object; its property name is read-only,
        /// so sharing it does not let one notification alter another.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
