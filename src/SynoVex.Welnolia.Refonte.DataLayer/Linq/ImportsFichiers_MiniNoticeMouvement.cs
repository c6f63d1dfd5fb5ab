/*
 * Maps one row of ImportsFichiers.MiniNoticeMouvement: a movement under a mini notice that carries
 * an EAN, a state code, a processing time and an optional registration id. Its database-generated
 * Id is the key that two one-to-one dependants point at: an Enregistrement_Mouvement and an XML
 * payload row, each holding an IdMiniNoticeMouvement. Three foreign-key associations (mini notice,
 * state and registration) each pair a reference with a key field. Assigning the reference rewrites
 * the key and moves this row between the parents' collections, while writing the key directly is
 * refused once the reference is loaded or assigned. Events fire only when a value really changes.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.MiniNoticeMouvement")]
    public class ImportsFichiers_MiniNoticeMouvement : SynoVex.Welnolia.Refonte.DataLayer.Linq.EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Shared empty-name argument, so PropertyChanging listeners on this entity cannot tell
        /// which property is about to change.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(string.Empty);
        
        private int _Id;
        
        private int _IdFichier;
        
        private byte _IdEtat;
        
        private string _EAN;
        
        private System.Nullable<int> _IdEnregistrement;
        
        private System.DateTime _QuandTraitement;
        
        private global::System.Data.Linq.EntityRef<Enregistrement_Mouvement> _Enregistrement_Mouvement;
        
        private global::System.Data.Linq.EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
        
        private global::System.Data.Linq.EntityRef<ImportsFichiers_MiniNotice> _ImportsFichiers_MiniNotice;
        
        private global::System.Data.Linq.EntityRef<ImportsFichiers_MiniNoticeEtatMouvement> _ImportsFichiers_MiniNoticeEtatMouvement;
        
        private global::System.Data.Linq.EntityRef<ImportsFichiers_MiniNoticeMouvementXML> _ImportsFichiers_MiniNoticeMouvementXML;

        /// <summary>
        /// Every reference starts neither loaded nor assigned. This class owns no collections, so
        /// it needs no attach or detach handlers.
        /// </summary>
        public ImportsFichiers_MiniNoticeMouvement()
        {
            this._Enregistrement_Mouvement = default(global::System.Data.Linq.EntityRef<Enregistrement_Mouvement>);
            this._Enregistrement_Enregistrement = default(global::System.Data.Linq.EntityRef<Enregistrement_Enregistrement>);
            this._ImportsFichiers_MiniNotice = default(global::System.Data.Linq.EntityRef<ImportsFichiers_MiniNotice>);
            this._ImportsFichiers_MiniNoticeEtatMouvement = default(global::System.Data.Linq.EntityRef<ImportsFichiers_MiniNoticeEtatMouvement>);
            this._ImportsFichiers_MiniNoticeMouvementXML = default(global::System.Data.Linq.EntityRef<ImportsFichiers_MiniNoticeMouvementXML>);
        }
        
        /// <summary>
        /// The database assigns Id on insert, and AutoSync.OnInsert reads the value back into this
        /// field. Until then the field stays 0 unless set by hand. No association guards this
        /// setter, unlike the foreign-key setters below.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int NOT NULL")]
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
                    // Once the mini notice reference is loaded or assigned, IdFichier may only
                    // change through ImportsFichiers_MiniNotice; a differing raw write throws
                    // here.
                    if (this._ImportsFichiers_MiniNotice.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdFichier = value;
                    this.SendPropertyChanged("IdFichier");
                }
            }
        }
        
        /// <summary>
        /// TinyInt maps to byte, so state codes run from 0 to 255, and 0 is also what clearing the
        /// state association leaves behind.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL")]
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
                    // Guarded like the other keys: once the state reference is set or loaded, a
                    // different raw value throws.
                    if (this._ImportsFichiers_MiniNoticeEtatMouvement.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdEtat = value;
                    this.SendPropertyChanged("IdEtat");
                }
            }
        }
        
        /// <summary>
        /// The 13-character, non-null limit is declared only in the mapping; the setter itself
        /// accepts any string. Strings compare by value, so assigning an equal string raises no
        /// events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN", DbType="VarChar(13) NOT NULL", CanBeNull=false)]
        public string EAN
        {
            get
            {
                return this._EAN;
            }
            set
            {
                if ((this._EAN != value))
                {
                    this.SendPropertyChanging();
                    this._EAN = value;
                    this.SendPropertyChanged("EAN");
                }
            }
        }
        
        /// <summary>
        /// Nullable: a movement may have no registration, and null against null counts as
        /// unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int")]
        public System.Nullable<int> IdEnregistrement
        {
            get
            {
                return this._IdEnregistrement;
            }
            set
            {
                if ((this._IdEnregistrement != value))
                {
                    // A differing value throws once the registration reference is loaded or
                    // assigned; assign Enregistrement_Enregistrement instead.
                    if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdEnregistrement = value;
                    this.SendPropertyChanged("IdEnregistrement");
                }
            }
        }
        
        /// <summary>
        /// This column is not nullable, so a row never set here carries default(DateTime).
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandTraitement", DbType="DateTime NOT NULL")]
        public System.DateTime QuandTraitement
        {
            get
            {
                return this._QuandTraitement;
            }
            set
            {
                if ((this._QuandTraitement != value))
                {
                    this.SendPropertyChanging();
                    this._QuandTraitement = value;
                    this.SendPropertyChanged("QuandTraitement");
                }
            }
        }
        
        /// <summary>
        /// This is the reverse side of a one-to-one link. The movement record holds
        /// IdMiniNoticeMouvement pointing at this Id, so this setter changes no key of its own and
        /// only keeps the two references in step.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Mouvement_MiniNoticeMouvement", Storage="_Enregistrement_Mouvement", ThisKey="Id", OtherKey="IdMiniNoticeMouvement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
        public Enregistrement_Mouvement Enregistrement_Mouvement
        {
            get
            {
                return this._Enregistrement_Mouvement.Entity;
            }
            set
            {
                Enregistrement_Mouvement previousValue = this._Enregistrement_Mouvement.Entity;
                if (((previousValue != value) 
                            || (this._Enregistrement_Mouvement.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The local reference is cleared first. If the old record's setter calls
                        // back with null, this setter then sees null against null on an assigned
                        // reference and returns without effect.
                        this._Enregistrement_Mouvement.Entity = null;
                        previousValue.ImportsFichiers_MiniNoticeMouvement = null;
                    }
                    this._Enregistrement_Mouvement.Entity = value;
                    if ((value != null))
                    {
                        // If the other side's setter assigns this property back with the same
                        // value, the opening check makes that call a no-op, which ends the mutual
                        // calls.
                        value.ImportsFichiers_MiniNoticeMouvement = this;
                    }
                    this.SendPropertyChanged("Enregistrement_Mouvement");
                }
            }
        }
        
        /// <summary>
        /// Many movements can share one registration, so this row is removed from the old
        /// registration's collection and added to the new one's.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNoticeMouvement_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
        public Enregistrement_Enregistrement Enregistrement_Enregistrement
        {
            get
            {
                return this._Enregistrement_Enregistrement.Entity;
            }
            set
            {
                Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
                if (((previousValue != value) 
                            || (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Enregistrement_Enregistrement.Entity = null;
                        previousValue.ImportsFichiers_MiniNoticeMouvement.Remove(this);
                    }
                    this._Enregistrement_Enregistrement.Entity = value;
                    if ((value != null))
                    {
                        value.ImportsFichiers_MiniNoticeMouvement.Add(this);
                        // Copies the registration's Id into the key, for example 17 becomes
                        // IdEnregistrement 17; clearing it below sets null.
                        this._IdEnregistrement = value.Id;
                    }
                    else
                    {
                        this._IdEnregistrement = default(System.Nullable<int>);
                    }
                    this.SendPropertyChanged("Enregistrement_Enregistrement");
                }
            }
        }
        
        /// <summary>
        /// The parent is found by matching IdFichier on both sides, since the mini notice's primary
        /// key is its IdFichier.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNoticeMouvement_MiniNotice", Storage="_ImportsFichiers_MiniNotice", ThisKey="IdFichier", OtherKey="IdFichier", IsForeignKey=true)]
        public ImportsFichiers_MiniNotice ImportsFichiers_MiniNotice
        {
            get
            {
                return this._ImportsFichiers_MiniNotice.Entity;
            }
            set
            {
                ImportsFichiers_MiniNotice previousValue = this._ImportsFichiers_MiniNotice.Entity;
                // The block also runs on an unchanged value if the reference was never loaded or
                // assigned, so assigning null to a new movement still marks the reference assigned
                // and sets IdFichier to 0.
                if (((previousValue != value) 
                            || (this._ImportsFichiers_MiniNotice.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing first matters. Removing this row from the old notice's
                        // collection runs that notice's detach handler, which sets this property
                        // to null, and that nested call sees previous null and value null on an
                        // assigned reference, so it does nothing.
                        this._ImportsFichiers_MiniNotice.Entity = null;
                        previousValue.ImportsFichiers_MiniNoticeMouvement.Remove(this);
                    }
                    this._ImportsFichiers_MiniNotice.Entity = value;
                    if ((value != null))
                    {
                        // Adding runs the new notice's attach handler, which assigns this property
                        // back to the same notice. The nested call finds the reference already
                        // equal and assigned, so it returns at once.
                        value.ImportsFichiers_MiniNoticeMouvement.Add(this);
                        // Copies the parent's key: a notice with IdFichier 42 gives this movement
                        // IdFichier 42.
                        this._IdFichier = value.IdFichier;
                    }
                    else
                    {
                        // The key is not nullable, so clearing the notice leaves 0.
                        this._IdFichier = default(int);
                    }
                    this.SendPropertyChanged("ImportsFichiers_MiniNotice");
                }
            }
        }
        
        /// <summary>
        /// Many movements share one state row; the state's byte Id becomes IdEtat.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNoticeMouvement_MiniNoticeEtatMouvement", Storage="_ImportsFichiers_MiniNoticeEtatMouvement", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
        public ImportsFichiers_MiniNoticeEtatMouvement ImportsFichiers_MiniNoticeEtatMouvement
        {
            get
            {
                return this._ImportsFichiers_MiniNoticeEtatMouvement.Entity;
            }
            set
            {
                ImportsFichiers_MiniNoticeEtatMouvement previousValue = this._ImportsFichiers_MiniNoticeEtatMouvement.Entity;
                if (((previousValue != value) 
                            || (this._ImportsFichiers_MiniNoticeEtatMouvement.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._ImportsFichiers_MiniNoticeEtatMouvement.Entity = null;
                        previousValue.ImportsFichiers_MiniNoticeMouvement.Remove(this);
                    }
                    this._ImportsFichiers_MiniNoticeEtatMouvement.Entity = value;
                    if ((value != null))
                    {
                        value.ImportsFichiers_MiniNoticeMouvement.Add(this);
                        this._IdEtat = value.Id;
                    }
                    else
                    {
                        // Clearing the state leaves IdEtat at 0, the byte default.
                        this._IdEtat = default(byte);
                    }
                    this.SendPropertyChanged("ImportsFichiers_MiniNoticeEtatMouvement");
                }
            }
        }
        
        /// <summary>
        /// The other one-to-one dependant keyed on this Id: the XML row holds the key, so, as with
        /// Enregistrement_Mouvement, no key field changes here.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNoticeMouvementXML_FichierONIXMouvement", Storage="_ImportsFichiers_MiniNoticeMouvementXML", ThisKey="Id", OtherKey="IdMiniNoticeMouvement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
        public ImportsFichiers_MiniNoticeMouvementXML ImportsFichiers_MiniNoticeMouvementXML
        {
            get
            {
                return this._ImportsFichiers_MiniNoticeMouvementXML.Entity;
            }
            set
            {
                ImportsFichiers_MiniNoticeMouvementXML previousValue = this._ImportsFichiers_MiniNoticeMouvementXML.Entity;
                if (((previousValue != value) 
                            || (this._ImportsFichiers_MiniNoticeMouvementXML.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._ImportsFichiers_MiniNoticeMouvementXML.Entity = null;
                        // The old XML row's setter, when told null, clears its own reference and
                        // resets its IdMiniNoticeMouvement to 0.
                        previousValue.ImportsFichiers_MiniNoticeMouvement = null;
                    }
                    this._ImportsFichiers_MiniNoticeMouvementXML.Entity = value;
                    if ((value != null))
                    {
                        // The XML row's setter sets this property back to the same row (a no-op
                        // here) and copies this Id into its IdMiniNoticeMouvement, taking 0 if
                        // this movement has not been inserted yet.
                        value.ImportsFichiers_MiniNoticeMouvement = this;
                    }
                    this.SendPropertyChanged("ImportsFichiers_MiniNoticeMouvementXML");
                }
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
        
        /// <summary>
        /// A new argument object is built on each call so that it can carry the property name.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
