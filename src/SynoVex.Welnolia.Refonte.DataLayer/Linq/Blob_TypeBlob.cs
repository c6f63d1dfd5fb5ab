/*
 * Maps one Blob.TypeBlob row: a byte key, CodeInterne, Libelle and Rang, plus four collections of
 * rows that refer to it through their IdTypeBlob key. The class has no foreign keys of its own, so
 * every setter is a plain compare-then-notify. All the relationship logic sits in the collection
 * callbacks: adding a Blob_Image, ImportsFichiers_FichierCopiesNumeriques,
 * ImportsFichiers_FichierTextes or Lucene_IndexBlob to its set assigns that entity's Blob_TypeBlob
 * to this row, and removing it assigns null. PropertyChanging is raised with a shared empty-name
 * argument before each write, and PropertyChanged with the property name after.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Blob.TypeBlob")]
    public class Blob_TypeBlob : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        
        /// <summary>
        /// Reused by every PropertyChanging raise; its empty name does not say which property is
        /// changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// A byte, so keys range from 0 to 255.
        /// </summary>
        private byte _Id;
        
        private string _CodeInterne;
        
        private string _Libelle;
        
        private byte _Rang;
        
        /// <summary>
        /// Images whose IdTypeBlob matches Id; the other three sets below follow the same pattern
        /// for their own entity types.
        /// </summary>
        private EntitySet<Blob_Image> _Blob_Image;

        private EntitySet<ImportsFichiers_FichierCopiesNumeriques> _ImportsFichiers_FichierCopiesNumeriques;

        private EntitySet<ImportsFichiers_FichierTextes> _ImportsFichiers_FichierTextes;

        private EntitySet<Lucene_IndexBlob> _Lucene_IndexBlob;

        public Blob_TypeBlob()
        {
            // Each set gets an attach and a detach callback, so every Add, Remove or Assign on it
            // rewrites the member's back reference to this row.
            this._Blob_Image = new EntitySet<Blob_Image>(new Action<Blob_Image>(this.attach_Blob_Image), new Action<Blob_Image>(this.detach_Blob_Image));
            this._ImportsFichiers_FichierCopiesNumeriques = new EntitySet<ImportsFichiers_FichierCopiesNumeriques>(new Action<ImportsFichiers_FichierCopiesNumeriques>(this.attach_ImportsFichiers_FichierCopiesNumeriques), new Action<ImportsFichiers_FichierCopiesNumeriques>(this.detach_ImportsFichiers_FichierCopiesNumeriques));
            this._ImportsFichiers_FichierTextes = new EntitySet<ImportsFichiers_FichierTextes>(new Action<ImportsFichiers_FichierTextes>(this.attach_ImportsFichiers_FichierTextes), new Action<ImportsFichiers_FichierTextes>(this.detach_ImportsFichiers_FichierTextes));
            this._Lucene_IndexBlob = new EntitySet<Lucene_IndexBlob>(new Action<Lucene_IndexBlob>(this.attach_Lucene_IndexBlob), new Action<Lucene_IndexBlob>(this.detach_Lucene_IndexBlob));
        }

        /// <summary>
        /// The primary key is not generated by the database, so the caller must assign it before
        /// the row is inserted.
        /// </summary>
        [Column(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
        public byte Id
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
        /// The mapping declares at most 32 characters and not null, but this setter checks neither.
        /// </summary>
        [Column(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
        public string CodeInterne
        {
            get
            {
                return this._CodeInterne;
            }
            set
            {
                // String != compares by value, so reassigning equal text raises no events.
                if ((this._CodeInterne != value))
                {
                    this.SendPropertyChanging();
                    this._CodeInterne = value;
                    this.SendPropertyChanged("CodeInterne");
                }
            }
        }
        
        /// <summary>
        /// Same pattern as CodeInterne, with a 64-character column.
        /// </summary>
        [Column(Storage="_Libelle", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
        public string Libelle
        {
            get
            {
                return this._Libelle;
            }
            set
            {
                if ((this._Libelle != value))
                {
                    this.SendPropertyChanging();
                    this._Libelle = value;
                    this.SendPropertyChanged("Libelle");
                }
            }
        }
        
        /// <summary>
        /// Non-nullable byte, so a new instance carries 0 until set.
        /// </summary>
        [Column(Storage="_Rang", DbType="TinyInt NOT NULL")]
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
        /// DeleteRule only records the database constraint; nothing in this class removes child
        /// rows when this one is deleted.
        /// </summary>
        [Association(Name="FK_Image_TypeBlob", Storage="_Blob_Image", ThisKey="Id", OtherKey="IdTypeBlob", DeleteRule="NO ACTION")]
        public EntitySet<Blob_Image> Blob_Image
        {
            get
            {
                return this._Blob_Image;
            }
            set
            {
                // Assign replaces the set's contents, so every image dropped or added passes
                // through detach_Blob_Image or attach_Blob_Image.
                this._Blob_Image.Assign(value);
            }
        }
        
        [Association(Name="FK_FichierCopiesNumeriques_TypeBlob", Storage="_ImportsFichiers_FichierCopiesNumeriques", ThisKey="Id", OtherKey="IdTypeBlob", DeleteRule="NO ACTION")]
        public EntitySet<ImportsFichiers_FichierCopiesNumeriques> ImportsFichiers_FichierCopiesNumeriques
        {
            get
            {
                return this._ImportsFichiers_FichierCopiesNumeriques;
            }
            set
            {
                this._ImportsFichiers_FichierCopiesNumeriques.Assign(value);
            }
        }
        
        [Association(Name="FK_FichierTextes_TypeBlob", Storage="_ImportsFichiers_FichierTextes", ThisKey="Id", OtherKey="IdTypeBlob", DeleteRule="NO ACTION")]
        public EntitySet<ImportsFichiers_FichierTextes> ImportsFichiers_FichierTextes
        {
            get
            {
                return this._ImportsFichiers_FichierTextes;
            }
            set
            {
                this._ImportsFichiers_FichierTextes.Assign(value);
            }
        }
        
        /// <summary>
        /// Same one-to-many pattern for index entries.
        /// </summary>
        [Association(Name="FK_IndexBlob_TypeBlob", Storage="_Lucene_IndexBlob", ThisKey="Id", OtherKey="IdTypeBlob", DeleteRule="NO ACTION")]
        public EntitySet<Lucene_IndexBlob> Lucene_IndexBlob
        {
            get
            {
                return this._Lucene_IndexBlob;
            }
            set
            {
                this._Lucene_IndexBlob.Assign(value);
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises nothing when no handler is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Allocates a new args object per call, carrying the name of the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Runs on each image added to Blob_Image; setting the image's reference makes this row its
        /// type, and the PropertyChanging raise tells listeners this row is affected.
        /// </summary>
        private void attach_Blob_Image(Blob_Image entity)
        {
            this.SendPropertyChanging();
            entity.Blob_TypeBlob = this;
        }
        
        /// <summary>
        /// Runs on each image removed; the image is left with no type reference.
        /// </summary>
        private void detach_Blob_Image(Blob_Image entity)
        {
            this.SendPropertyChanging();
            entity.Blob_TypeBlob = null;
        }
        
        /// <summary>
        /// Same attach rule for copies-file rows.
        /// </summary>
        private void attach_ImportsFichiers_FichierCopiesNumeriques(ImportsFichiers_FichierCopiesNumeriques entity)
        {
            this.SendPropertyChanging();
            entity.Blob_TypeBlob = this;
        }
        
        /// <summary>
        /// Same detach rule: the removed row's reference becomes null.
        /// </summary>
        private void detach_ImportsFichiers_FichierCopiesNumeriques(ImportsFichiers_FichierCopiesNumeriques entity)
        {
            this.SendPropertyChanging();
            entity.Blob_TypeBlob = null;
        }
        
        /// <summary>
        /// Same attach rule for texts-file rows.
        /// </summary>
        private void attach_ImportsFichiers_FichierTextes(ImportsFichiers_FichierTextes entity)
        {
            this.SendPropertyChanging();
            entity.Blob_TypeBlob = this;
        }
        
        /// <summary>
        /// Same detach rule for texts-file rows.
        /// </summary>
        private void detach_ImportsFichiers_FichierTextes(ImportsFichiers_FichierTextes entity)
        {
            this.SendPropertyChanging();
            entity.Blob_TypeBlob = null;
        }
        
        /// <summary>
        /// Same attach rule for index entries.
        /// </summary>
        private void attach_Lucene_IndexBlob(Lucene_IndexBlob entity)
        {
            this.SendPropertyChanging();
            entity.Blob_TypeBlob = this;
        }
        
        /// <summary>
        /// Same detach rule for index entries, so removing one leaves it with no type reference.
        /// </summary>
        private void detach_Lucene_IndexBlob(Lucene_IndexBlob entity)
        {
            this.SendPropertyChanging();
            entity.Blob_TypeBlob = null;
        }
    }
}
