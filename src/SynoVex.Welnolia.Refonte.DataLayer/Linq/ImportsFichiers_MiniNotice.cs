/*
 * Maps one row of the ImportsFichiers.MiniNotice table through LINQ to SQL. Each row belongs to
 * one imported file and holds a product count, a sent time, an import-end time and an optional
 * lot, and it links to its file, its lot and its movement rows. Column setters raise
 * PropertyChanging, write the field and then raise PropertyChanged with the property name, so a
 * tracking context sees each edit. The key fields IdFichier and IdLot are shared with the Fichier
 * and Lot associations: assigning an association rewrites the key, and once that association is
 * loaded or assigned the raw key can no longer be changed. The movement collection keeps each
 * child's back-reference in step through attach and detach handlers.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.MiniNotice")]
    public class ImportsFichiers_MiniNotice : SynoVex.Welnolia.Refonte.DataLayer.Linq.EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name goes to every PropertyChanging listener,
        /// so listeners learn that a change is coming but not which property it is;
        /// PropertyChanged, by contrast, gets a fresh argument carrying the name.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(string.Empty);
        
        private int _IdFichier;
        
        private int _NbProduct;
        
        private System.Nullable<System.DateTime> _SentDateTime;
        
        private System.Nullable<System.DateTime> _QuandFinImport;
        
        private System.Nullable<int> _IdLot;
        
        private global::System.Data.Linq.EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;
        
        private global::System.Data.Linq.EntityRef<Lot_Lot> _Lot_Lot;
        
        private global::System.Data.Linq.EntitySet<ImportsFichiers_MiniNoticeMouvement> _ImportsFichiers_MiniNoticeMouvement;

        /// <summary>
        /// Both EntityRef fields start at their default, with nothing loaded or assigned, so the
        /// key setters accept values until an association is set or loaded.
        /// </summary>
        public ImportsFichiers_MiniNotice()
        {
            this._ImportsFichiers_Fichier = default(global::System.Data.Linq.EntityRef<ImportsFichiers_Fichier>);
            this._Lot_Lot = default(global::System.Data.Linq.EntityRef<Lot_Lot>);
            // The set is wired to this instance's attach and detach handlers, so adding a movement
            // through the collection also points that movement at this notice, and removing one
            // clears its reference.
            this._ImportsFichiers_MiniNoticeMouvement = new global::System.Data.Linq.EntitySet<ImportsFichiers_MiniNoticeMouvement>(new global::System.Action<ImportsFichiers_MiniNoticeMouvement>(this.attach_ImportsFichiers_MiniNoticeMouvement), new global::System.Action<ImportsFichiers_MiniNoticeMouvement>(this.detach_ImportsFichiers_MiniNoticeMouvement));
        }
        
        /// <summary>
        /// IdFichier is at once this row's primary key and the ThisKey of the association to the
        /// file's Id, so a file row has at most one mini notice.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int NOT NULL", IsPrimaryKey=true)]
        public int IdFichier
        {
            get
            {
                return this._IdFichier;
            }
            set
            {
                if ((this._IdFichier != value))
                {
                    // Once the file reference is loaded or assigned, the key must change through
                    // ImportsFichiers_Fichier instead, because a raw write would leave key and
                    // reference disagreeing. Writing the value it already has skips this check,
                    // because the outer comparison fails first.
                    if (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    // The order matters to change tracking: the Changing event fires while the old
                    // value is still in the field, and the Changed event fires only after the
                    // write.
                    this.SendPropertyChanging();
                    this._IdFichier = value;
                    this.SendPropertyChanged("IdFichier");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbProduct", DbType="Int NOT NULL")]
        public int NbProduct
        {
            get
            {
                return this._NbProduct;
            }
            set
            {
                if ((this._NbProduct != value))
                {
                    this.SendPropertyChanging();
                    this._NbProduct = value;
                    this.SendPropertyChanged("NbProduct");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SentDateTime", DbType="DateTime")]
        public System.Nullable<System.DateTime> SentDateTime
        {
            get
            {
                return this._SentDateTime;
            }
            set
            {
                // The comparison is lifted over Nullable: null against null counts as equal and
                // raises nothing, and null against a date counts as a change.
                if ((this._SentDateTime != value))
                {
                    this.SendPropertyChanging();
                    this._SentDateTime = value;
                    this.SendPropertyChanged("SentDateTime");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandFinImport", DbType="DateTime")]
        public System.Nullable<System.DateTime> QuandFinImport
        {
            get
            {
                return this._QuandFinImport;
            }
            set
            {
                if ((this._QuandFinImport != value))
                {
                    this.SendPropertyChanging();
                    this._QuandFinImport = value;
                    this.SendPropertyChanged("QuandFinImport");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLot", DbType="Int")]
        public System.Nullable<int> IdLot
        {
            get
            {
                return this._IdLot;
            }
            set
            {
                if ((this._IdLot != value))
                {
                    // Same rule as IdFichier: once Lot_Lot is loaded or assigned, the lot must be
                    // changed through that property.
                    if (this._Lot_Lot.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdLot = value;
                    this.SendPropertyChanged("IdLot");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNotice_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
        public ImportsFichiers_Fichier ImportsFichiers_Fichier
        {
            get
            {
                return this._ImportsFichiers_Fichier.Entity;
            }
            set
            {
                ImportsFichiers_Fichier previousValue = this._ImportsFichiers_Fichier.Entity;
                // The block also runs when the value is unchanged but the reference was never
                // loaded or assigned. For example, setting null on a new entity still marks the
                // reference as assigned and resets IdFichier to 0, after which a direct IdFichier
                // write throws.
                if (((previousValue != value) 
                            || (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the old file is told. Any call back into
                        // this setter from the old file then finds no previous value and does
                        // nothing.
                        this._ImportsFichiers_Fichier.Entity = null;
                        previousValue.ImportsFichiers_MiniNotice = null;
                    }
                    this._ImportsFichiers_Fichier.Entity = value;
                    if ((value != null))
                    {
                        // The file side holds a single notice, not a collection, so the
                        // back-reference is a plain assignment.
                        value.ImportsFichiers_MiniNotice = this;
                        // The key takes the file's Id as it stands at this moment; a later change
                        // to that Id is not copied here.
                        this._IdFichier = value.Id;
                    }
                    else
                    {
                        // Clearing the file resets the key to 0, the int default, because this
                        // column is not nullable.
                        this._IdFichier = default(int);
                    }
                    this.SendPropertyChanged("ImportsFichiers_Fichier");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNotice_Lot", Storage="_Lot_Lot", ThisKey="IdLot", OtherKey="Id", IsForeignKey=true)]
        public Lot_Lot Lot_Lot
        {
            get
            {
                return this._Lot_Lot.Entity;
            }
            set
            {
                Lot_Lot previousValue = this._Lot_Lot.Entity;
                if (((previousValue != value) 
                            || (this._Lot_Lot.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Lot_Lot.Entity = null;
                        // A lot holds many notices, so this notice is removed from the old lot's
                        // collection here and added to the new lot's one below.
                        previousValue.ImportsFichiers_MiniNotice.Remove(this);
                    }
                    this._Lot_Lot.Entity = value;
                    if ((value != null))
                    {
                        value.ImportsFichiers_MiniNotice.Add(this);
                        this._IdLot = value.Id;
                    }
                    else
                    {
                        // IdLot is nullable, so clearing the lot sets it back to null rather than
                        // to 0.
                        this._IdLot = default(System.Nullable<int>);
                    }
                    this.SendPropertyChanged("Lot_Lot");
                }
            }
        }
        
        /// <summary>
        /// Movements are matched where their IdFichier equals this notice's IdFichier, so a
        /// movement's parent key is the same number as this row's primary key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNoticeMouvement_MiniNotice", Storage="_ImportsFichiers_MiniNoticeMouvement", ThisKey="IdFichier", OtherKey="IdFichier", DeleteRule="NO ACTION")]
        public global::System.Data.Linq.EntitySet<ImportsFichiers_MiniNoticeMouvement> ImportsFichiers_MiniNoticeMouvement
        {
            get
            {
                return this._ImportsFichiers_MiniNoticeMouvement;
            }
            set
            {
                // Assign replaces the contents of the existing set instead of swapping the field,
                // so the attach and detach handlers stay wired to the new items.
                this._ImportsFichiers_MiniNoticeMouvement.Assign(value);
            }
        }
        
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Called by the movement set when a child is added. Setting the child's reference runs the
        /// child's own setter, which also copies this notice's IdFichier into the child, so a
        /// movement added only to the collection still gets its key.
        /// </summary>
        private void attach_ImportsFichiers_MiniNoticeMouvement(ImportsFichiers_MiniNoticeMouvement entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_MiniNotice = this;
        }
        
        /// <summary>
        /// Called when a child leaves the set; clearing its reference makes the child's setter
        /// reset its IdFichier to 0.
        /// </summary>
        private void detach_ImportsFichiers_MiniNoticeMouvement(ImportsFichiers_MiniNoticeMouvement entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_MiniNotice = null;
        }
    }
}
