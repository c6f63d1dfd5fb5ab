/*
 * Maps four tables of the SuiviProduction schema onto LINQ to SQL entity classes: weekly rest
 * days, modes, per-user settings, and the link between users and modes. Every class keeps column
 * values in private fields and exposes them through properties. Their setters raise
 * PropertyChanging before an actual change and PropertyChanged after it, which is how a
 * DataContext learns that an object was edited. Foreign-key scalar setters throw once the matching
 * EntityRef has been loaded or assigned, so from then on keys move only through the association
 * properties. Those setters unlink the object from the old parent, link it to the new one and copy
 * the parent's Id into the key field. EntitySet callbacks on the parent side set each child's
 * back-reference, so the two ends of an association are kept in step.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;
    
    /// <summary>
    /// Row of SuiviProduction.Parametre_Jour_Repos_Hebdo. It is the parent of Planning_Jour rows
    /// that refer to it by IdReposHebdo, and the child of an optional Systeme_Utilisateur
    /// referenced by IdUtilisateurModification.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Parametre_Jour_Repos_Hebdo")]
    public class SuiviProduction_Parametre_Jour_Repos_Hebdo : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Static and shared by every instance. PropertyChanging is raised with an empty name, so
        /// listeners learn only that some property of this object is about to change, not which
        /// one.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _Id;
        
        private int _JourSemaine;
        
        private string _Libelle;
        
        private bool _Coche;
        
        private System.DateTime _DateCreation;
        
        private System.Nullable<System.DateTime> _DateModification;
        
        private System.Nullable<int> _IdUtilisateurModification;
        
        /// <summary>
        /// Starts empty with HasLoadedOrAssignedValue false. That flag decides whether
        /// IdUtilisateurModification may still be set directly, and whether the association setter
        /// runs on a same-value assignment.
        /// </summary>
        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

        /// <summary>
        /// Holds the Planning_Jour rows whose IdReposHebdo equals Id. It is created in the
        /// constructor, so it is never null.
        /// </summary>
        private EntitySet<SuiviProduction_Planning_Jour> _SuiviProduction_Planning_Jour;
        
        public SuiviProduction_Parametre_Jour_Repos_Hebdo()
        {
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
            // The attach and detach callbacks fire when an item is added to or removed from the
            // set, so adding a Planning_Jour to this collection also points that row back at this
            // object.
            this._SuiviProduction_Planning_Jour = new EntitySet<SuiviProduction_Planning_Jour>(new Action<SuiviProduction_Planning_Jour>(this.attach_SuiviProduction_Planning_Jour), new Action<SuiviProduction_Planning_Jour>(this.detach_SuiviProduction_Planning_Jour));
        }
        
        /// <summary>
        /// Database-generated identity: a new object keeps Id 0 until it is inserted, then
        /// AutoSync.OnInsert reads the generated value back into _Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Assigning the value already held is a no-op: no events fire, so the object is
                // not marked as changed.
                if ((this._Id != value))
                {
                    // Raised before the field is written, so a listener can still see the old
                    // state of the object.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }
        
        /// <summary>
        /// Any int is accepted; the column only forbids null, so no range is checked here or by the
        /// column type.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JourSemaine", DbType="Int NOT NULL")]
        public int JourSemaine
        {
            get
            {
                return this._JourSemaine;
            }
            set
            {
                if ((this._JourSemaine != value))
                {
                    this.SendPropertyChanging();
                    this._JourSemaine = value;
                    this.SendPropertyChanged("JourSemaine");
                }
            }
        }
        
        /// <summary>
        /// CanBeNull=false tells the mapping that the column rejects null. The setter itself
        /// accepts null and does not check the 120-character limit, which only the column enforces.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
        public string Libelle
        {
            get
            {
                return this._Libelle;
            }
            set
            {
                // String != compares text, not references, so assigning an equal string from
                // another instance raises no events.
                if ((this._Libelle != value))
                {
                    this.SendPropertyChanging();
                    this._Libelle = value;
                    this.SendPropertyChanged("Libelle");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Coche", DbType="Bit NOT NULL")]
        public bool Coche
        {
            get
            {
                return this._Coche;
            }
            set
            {
                if ((this._Coche != value))
                {
                    this.SendPropertyChanging();
                    this._Coche = value;
                    this.SendPropertyChanged("Coche");
                }
            }
        }
        
        /// <summary>
        /// Not set by the constructor: a new instance holds DateTime.MinValue, which lies below the
        /// range the DateTime column accepts, so it must be assigned before the row is inserted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
        public System.DateTime DateCreation
        {
            get
            {
                return this._DateCreation;
            }
            set
            {
                if ((this._DateCreation != value))
                {
                    this.SendPropertyChanging();
                    this._DateCreation = value;
                    this.SendPropertyChanged("DateCreation");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
        public System.Nullable<System.DateTime> DateModification
        {
            get
            {
                return this._DateModification;
            }
            set
            {
                // Lifted comparison on Nullable: null to a value counts as a change, null to null
                // does not.
                if ((this._DateModification != value))
                {
                    this.SendPropertyChanging();
                    this._DateModification = value;
                    this.SendPropertyChanged("DateModification");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurModification", DbType="Int")]
        public System.Nullable<int> IdUtilisateurModification
        {
            get
            {
                return this._IdUtilisateurModification;
            }
            set
            {
                if ((this._IdUtilisateurModification != value))
                {
                    // Once the user reference has been loaded from the database or assigned
                    // through Systeme_Utilisateur, the raw key can no longer be changed here. The
                    // association property must be used instead, so the key and the object cannot
                    // disagree.
                    if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUtilisateurModification = value;
                    this.SendPropertyChanged("IdUtilisateurModification");
                }
            }
        }
        
        /// <summary>
        /// Links IdUtilisateurModification to Systeme_Utilisateur.Id. IsForeignKey marks this class
        /// as the side that holds the key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Jour_Repos_Hebdo_IdUtilisateurModification", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurModification", OtherKey="Id", IsForeignKey=true)]
        public Systeme_Utilisateur Systeme_Utilisateur
        {
            get
            {
                // Returns null when no user is linked. If the object is attached to a DataContext
                // with deferred loading, the first read may query the user row.
                return this._Systeme_Utilisateur.Entity;
            }
            set
            {
                Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
                // Runs when the user actually changes, or on the first assignment even of the same
                // value. Example: on a new object, setting null finds previousValue null equal to
                // value, but HasLoadedOrAssignedValue is false, so the block still runs, records
                // the assignment and sets the key to null.
                if (((previousValue != value) 
                            || (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove. A re-entrant call that sets this
                        // property to null then finds no previous value and stops at the guard
                        // instead of recursing.
                        this._Systeme_Utilisateur.Entity = null;
                        previousValue.SuiviProduction_Parametre_Jour_Repos_Hebdo.Remove(this);
                    }
                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        // Registers this row in the new user's collection first, then copies the
                        // key straight into the field. This bypasses the guarded setter, which
                        // would throw now that the reference is assigned. The key takes whatever
                        // Id the user object holds at this moment; a user with Id 42 sets
                        // _IdUtilisateurModification to 42.
                        value.SuiviProduction_Parametre_Jour_Repos_Hebdo.Add(this);
                        this._IdUtilisateurModification = value.Id;
                    }
                    else
                    {
                        // A null user clears the nullable key to null, leaving no link.
                        this._IdUtilisateurModification = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Systeme_Utilisateur");
                }
            }
        }
        
        /// <summary>
        /// Parent side of the Planning_Jour link: children are matched by their IdReposHebdo
        /// against this Id. DeleteRule NO ACTION describes the database constraint, which refuses
        /// deleting this row while children still refer to it.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Jour_IdReposHebdo", Storage="_SuiviProduction_Planning_Jour", ThisKey="Id", OtherKey="IdReposHebdo", DeleteRule="NO ACTION")]
        public EntitySet<SuiviProduction_Planning_Jour> SuiviProduction_Planning_Jour
        {
            get
            {
                return this._SuiviProduction_Planning_Jour;
            }
            set
            {
                // Assign fills the existing EntitySet from the given sequence instead of replacing
                // the field, so the callbacks set in the constructor stay attached.
                this._SuiviProduction_Planning_Jour.Assign(value);
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Virtual, so a subclass can change how notification happens; with no subscriber nothing
        /// happens.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Unlike the changing event, each call allocates new arguments carrying the property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        private void attach_SuiviProduction_Planning_Jour(SuiviProduction_Planning_Jour entity)
        {
            // Notifies that this parent is changing, then sets the child's back-reference so the
            // child's side of the link names this row.
            this.SendPropertyChanging();
            entity.SuiviProduction_Parametre_Jour_Repos_Hebdo = this;
        }
        
        private void detach_SuiviProduction_Planning_Jour(SuiviProduction_Planning_Jour entity)
        {
            // Clears the child's back-reference when the child is removed from this collection.
            this.SendPropertyChanging();
            entity.SuiviProduction_Parametre_Jour_Repos_Hebdo = null;
        }
    }
    
    /// <summary>
    /// Row of SuiviProduction.Parametre_Mode: a labelled mode that user-mode link rows refer to by
    /// IdMode. It follows the same notification and key rules as the rest-day class.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Parametre_Mode")]
    public class SuiviProduction_Parametre_Mode : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _Id;
        
        private string _Libelle;
        
        private System.DateTime _DateCreation;
        
        private System.Nullable<System.DateTime> _DateModification;
        
        private System.Nullable<int> _IdUtilisateurModification;
        
        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

        /// <summary>
        /// Link rows whose IdMode equals Id. The link class's SuiviProduction_Parametre_Mode setter
        /// adds rows to and removes rows from this set from the other side.
        /// </summary>
        private EntitySet<SuiviProduction_Parametre_Utilisateur_Mode> _SuiviProduction_Parametre_Utilisateur_Mode;
        
        public SuiviProduction_Parametre_Mode()
        {
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
            // These callbacks make adding a link row here set that row's
            // SuiviProduction_Parametre_Mode to this mode.
            this._SuiviProduction_Parametre_Utilisateur_Mode = new EntitySet<SuiviProduction_Parametre_Utilisateur_Mode>(new Action<SuiviProduction_Parametre_Utilisateur_Mode>(this.attach_SuiviProduction_Parametre_Utilisateur_Mode), new Action<SuiviProduction_Parametre_Utilisateur_Mode>(this.detach_SuiviProduction_Parametre_Utilisateur_Mode));
        }
        
        /// <summary>
        /// Identity key, read back after insert; link rows take their IdMode from it through their
        /// mode association.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
        public System.DateTime DateCreation
        {
            get
            {
                return this._DateCreation;
            }
            set
            {
                if ((this._DateCreation != value))
                {
                    this.SendPropertyChanging();
                    this._DateCreation = value;
                    this.SendPropertyChanged("DateCreation");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
        public System.Nullable<System.DateTime> DateModification
        {
            get
            {
                return this._DateModification;
            }
            set
            {
                if ((this._DateModification != value))
                {
                    this.SendPropertyChanging();
                    this._DateModification = value;
                    this.SendPropertyChanged("DateModification");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurModification", DbType="Int")]
        public System.Nullable<int> IdUtilisateurModification
        {
            get
            {
                return this._IdUtilisateurModification;
            }
            set
            {
                if ((this._IdUtilisateurModification != value))
                {
                    // Same guard: once the reference is loaded or assigned, change the key only
                    // through Systeme_Utilisateur.
                    if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUtilisateurModification = value;
                    this.SendPropertyChanged("IdUtilisateurModification");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Mode_IdUtilisateurModification", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurModification", OtherKey="Id", IsForeignKey=true)]
        public Systeme_Utilisateur Systeme_Utilisateur
        {
            get
            {
                return this._Systeme_Utilisateur.Entity;
            }
            set
            {
                Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
                if (((previousValue != value) 
                            || (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Systeme_Utilisateur.Entity = null;
                        // Removes this mode from the previous user's collection before linking it
                        // to the new one, so it does not stay listed under the old user.
                        previousValue.SuiviProduction_Parametre_Mode.Remove(this);
                    }
                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.SuiviProduction_Parametre_Mode.Add(this);
                        this._IdUtilisateurModification = value.Id;
                    }
                    else
                    {
                        this._IdUtilisateurModification = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Systeme_Utilisateur");
                }
            }
        }
        
        /// <summary>
        /// Parent side of the user-mode link, matched on IdMode. The database rule refuses deleting
        /// a mode that link rows still use.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Utilisateur_Mode_Mode", Storage="_SuiviProduction_Parametre_Utilisateur_Mode", ThisKey="Id", OtherKey="IdMode", DeleteRule="NO ACTION")]
        public EntitySet<SuiviProduction_Parametre_Utilisateur_Mode> SuiviProduction_Parametre_Utilisateur_Mode
        {
            get
            {
                return this._SuiviProduction_Parametre_Utilisateur_Mode;
            }
            set
            {
                this._SuiviProduction_Parametre_Utilisateur_Mode.Assign(value);
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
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
        
        private void attach_SuiviProduction_Parametre_Utilisateur_Mode(SuiviProduction_Parametre_Utilisateur_Mode entity)
        {
            this.SendPropertyChanging();
            // Called when a link row is added to this mode's collection. Pointing the row at this
            // mode also rewrites the row's IdMode to this Id through the row's own setter.
            entity.SuiviProduction_Parametre_Mode = this;
        }
        
        private void detach_SuiviProduction_Parametre_Utilisateur_Mode(SuiviProduction_Parametre_Utilisateur_Mode entity)
        {
            this.SendPropertyChanging();
            // Removing a link row here sets its mode to null, which resets its IdMode to 0 in that
            // row's setter.
            entity.SuiviProduction_Parametre_Mode = null;
        }
    }
    
    /// <summary>
    /// Row of SuiviProduction.Parametre_Utilisateur, keyed by the user's own Id, so there is at
    /// most one settings row per Systeme_Utilisateur. It has two user references: the owner through
    /// IdUtilisateur and a separate one through IdUtilisateurModification, each guarded by its own
    /// EntityRef.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Parametre_Utilisateur")]
    public class SuiviProduction_Parametre_Utilisateur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Both primary key and foreign key. It is not database-generated, so it must hold the
        /// owning user's Id before insert, either set directly or copied by the Systeme_Utilisateur
        /// setter.
        /// </summary>
        private int _IdUtilisateur;
        
        private bool _Actif;
        
        private int _UniteOeuvre;
        
        private System.DateTime _DateCreation;
        
        private System.Nullable<System.DateTime> _DateModification;
        
        private System.Nullable<int> _IdUtilisateurModification;
        
        /// <summary>
        /// Reference for IdUtilisateur; it guards the primary-key setter.
        /// </summary>
        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

        /// <summary>
        /// Second reference to the same entity type, for IdUtilisateurModification. Keeping it
        /// separate lets the owner and this user be different objects.
        /// </summary>
        private EntityRef<Systeme_Utilisateur> _IdUtilisateurModificationSysteme_Utilisateur;
        
        public SuiviProduction_Parametre_Utilisateur()
        {
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
            this._IdUtilisateurModificationSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL", IsPrimaryKey=true)]
        public int IdUtilisateur
        {
            get
            {
                return this._IdUtilisateur;
            }
            set
            {
                if ((this._IdUtilisateur != value))
                {
                    // The primary key is guarded by the owner reference, not by the other one, so
                    // linking a user through IdUtilisateurModificationSysteme_Utilisateur does not
                    // block setting IdUtilisateur.
                    if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUtilisateur = value;
                    this.SendPropertyChanged("IdUtilisateur");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Actif", DbType="Bit NOT NULL")]
        public bool Actif
        {
            get
            {
                return this._Actif;
            }
            set
            {
                if ((this._Actif != value))
                {
                    this.SendPropertyChanging();
                    this._Actif = value;
                    this.SendPropertyChanged("Actif");
                }
            }
        }
        
        /// <summary>
        /// Any int is stored; no range is enforced by the setter or the column type.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UniteOeuvre", DbType="Int NOT NULL")]
        public int UniteOeuvre
        {
            get
            {
                return this._UniteOeuvre;
            }
            set
            {
                if ((this._UniteOeuvre != value))
                {
                    this.SendPropertyChanging();
                    this._UniteOeuvre = value;
                    this.SendPropertyChanged("UniteOeuvre");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
        public System.DateTime DateCreation
        {
            get
            {
                return this._DateCreation;
            }
            set
            {
                if ((this._DateCreation != value))
                {
                    this.SendPropertyChanging();
                    this._DateCreation = value;
                    this.SendPropertyChanged("DateCreation");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
        public System.Nullable<System.DateTime> DateModification
        {
            get
            {
                return this._DateModification;
            }
            set
            {
                if ((this._DateModification != value))
                {
                    this.SendPropertyChanging();
                    this._DateModification = value;
                    this.SendPropertyChanged("DateModification");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurModification", DbType="Int")]
        public System.Nullable<int> IdUtilisateurModification
        {
            get
            {
                return this._IdUtilisateurModification;
            }
            set
            {
                if ((this._IdUtilisateurModification != value))
                {
                    // Guarded by the second reference, matching the association that uses this
                    // column.
                    if (this._IdUtilisateurModificationSysteme_Utilisateur.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUtilisateurModification = value;
                    this.SendPropertyChanged("IdUtilisateurModification");
                }
            }
        }
        
        /// <summary>
        /// One-to-one link from IdUtilisateur to Systeme_Utilisateur.Id. The user side holds a
        /// single settings object rather than a collection.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Utilisateur_IdUtilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
        public Systeme_Utilisateur Systeme_Utilisateur
        {
            get
            {
                return this._Systeme_Utilisateur.Entity;
            }
            set
            {
                Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
                if (((previousValue != value) 
                            || (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Systeme_Utilisateur.Entity = null;
                        // Because the user side is a single property, the old user is unlinked by
                        // setting that property to null instead of removing this row from a set.
                        previousValue.SuiviProduction_Parametre_Utilisateur = null;
                    }
                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        // Makes the new user point at this settings row and copies the user's Id
                        // into the primary key field. Example: linking user 42 sets IdUtilisateur
                        // to 42.
                        value.SuiviProduction_Parametre_Utilisateur = this;
                        this._IdUtilisateur = value.Id;
                    }
                    else
                    {
                        // With no user, the non-nullable key falls back to 0, not null.
                        this._IdUtilisateur = default(int);
                    }
                    this.SendPropertyChanged("Systeme_Utilisateur");
                }
            }
        }
        
        /// <summary>
        /// Second association on the same type, kept under its own name so both can be exposed. On
        /// the user side it maps to the SP_Parametre_Utilisateur_IdUtilisateurModification
        /// collection.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Utilisateur_IdUtilisateurModification", Storage="_IdUtilisateurModificationSysteme_Utilisateur", ThisKey="IdUtilisateurModification", OtherKey="Id", IsForeignKey=true)]
        public Systeme_Utilisateur IdUtilisateurModificationSysteme_Utilisateur
        {
            get
            {
                return this._IdUtilisateurModificationSysteme_Utilisateur.Entity;
            }
            set
            {
                Systeme_Utilisateur previousValue = this._IdUtilisateurModificationSysteme_Utilisateur.Entity;
                if (((previousValue != value) 
                            || (this._IdUtilisateurModificationSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._IdUtilisateurModificationSysteme_Utilisateur.Entity = null;
                        // Leaves the previous user's collection; here the user side is a set,
                        // unlike the owner link above.
                        previousValue.SP_Parametre_Utilisateur_IdUtilisateurModification.Remove(this);
                    }
                    this._IdUtilisateurModificationSysteme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.SP_Parametre_Utilisateur_IdUtilisateurModification.Add(this);
                        // Writes the field directly, since the guarded setter would throw now that
                        // this reference is assigned.
                        this._IdUtilisateurModification = value.Id;
                    }
                    else
                    {
                        this._IdUtilisateurModification = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("IdUtilisateurModificationSysteme_Utilisateur");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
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
    }
    
    /// <summary>
    /// Row of SuiviProduction.Parametre_Utilisateur_Mode, linking a user to a mode. The composite
    /// key (IdUtilisateur, IdMode) allows each pair once. Each key column has its own association,
    /// IdUtilisateurSysteme_Utilisateur and SuiviProduction_Parametre_Mode, and Systeme_Utilisateur
    /// covers IdUtilisateurModification.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Parametre_Utilisateur_Mode")]
    public class SuiviProduction_Parametre_Utilisateur_Mode : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// First part of the composite key. It is supplied directly or copied from the user by
        /// IdUtilisateurSysteme_Utilisateur.
        /// </summary>
        private int _IdUtilisateur;
        
        /// <summary>
        /// Second part of the composite key. It is supplied directly or copied from the mode by
        /// SuiviProduction_Parametre_Mode.
        /// </summary>
        private int _IdMode;
        
        private System.Nullable<System.DateTime> _DateModification;
        
        private System.Nullable<int> _IdUtilisateurModification;
        
        /// <summary>
        /// This reference belongs to IdUtilisateurModification, not to IdUtilisateur, which uses
        /// _IdUtilisateurSysteme_Utilisateur.
        /// </summary>
        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
        
        private EntityRef<Systeme_Utilisateur> _IdUtilisateurSysteme_Utilisateur;

        private EntityRef<SuiviProduction_Parametre_Mode> _SuiviProduction_Parametre_Mode;
        
        public SuiviProduction_Parametre_Utilisateur_Mode()
        {
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
            this._IdUtilisateurSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
            this._SuiviProduction_Parametre_Mode = default(EntityRef<SuiviProduction_Parametre_Mode>);
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL", IsPrimaryKey=true)]
        public int IdUtilisateur
        {
            get
            {
                return this._IdUtilisateur;
            }
            set
            {
                if ((this._IdUtilisateur != value))
                {
                    // Guarded by the owning-user reference, not by _Systeme_Utilisateur, which
                    // belongs to the other column.
                    if (this._IdUtilisateurSysteme_Utilisateur.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUtilisateur = value;
                    this.SendPropertyChanged("IdUtilisateur");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMode", DbType="Int NOT NULL", IsPrimaryKey=true)]
        public int IdMode
        {
            get
            {
                return this._IdMode;
            }
            set
            {
                if ((this._IdMode != value))
                {
                    // Once a mode object is loaded or assigned, IdMode changes only through
                    // SuiviProduction_Parametre_Mode.
                    if (this._SuiviProduction_Parametre_Mode.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdMode = value;
                    this.SendPropertyChanged("IdMode");
                }
            }
        }
        
        /// <summary>
        /// Only a nullable modification date; unlike the other classes this table has no
        /// DateCreation column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
        public System.Nullable<System.DateTime> DateModification
        {
            get
            {
                return this._DateModification;
            }
            set
            {
                if ((this._DateModification != value))
                {
                    this.SendPropertyChanging();
                    this._DateModification = value;
                    this.SendPropertyChanged("DateModification");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurModification", DbType="Int")]
        public System.Nullable<int> IdUtilisateurModification
        {
            get
            {
                return this._IdUtilisateurModification;
            }
            set
            {
                if ((this._IdUtilisateurModification != value))
                {
                    // Guarded by _Systeme_Utilisateur, the reference for this column.
                    if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUtilisateurModification = value;
                    this.SendPropertyChanged("IdUtilisateurModification");
                }
            }
        }
        
        /// <summary>
        /// Association on IdUtilisateurModification. The user side keeps these rows in its
        /// SuiviProduction_Parametre_Utilisateur_Mode collection, distinct from
        /// SP_Utilisateur_Mode_IdUtilisateur used by the owner link.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Utilisateur_Mode_IdUtilisateurModification", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurModification", OtherKey="Id", IsForeignKey=true)]
        public Systeme_Utilisateur Systeme_Utilisateur
        {
            get
            {
                return this._Systeme_Utilisateur.Entity;
            }
            set
            {
                Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
                if (((previousValue != value) 
                            || (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Systeme_Utilisateur.Entity = null;
                        previousValue.SuiviProduction_Parametre_Utilisateur_Mode.Remove(this);
                    }
                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.SuiviProduction_Parametre_Utilisateur_Mode.Add(this);
                        this._IdUtilisateurModification = value.Id;
                    }
                    else
                    {
                        this._IdUtilisateurModification = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Systeme_Utilisateur");
                }
            }
        }
        
        /// <summary>
        /// Owner association from IdUtilisateur. Because IdUtilisateur is part of the key,
        /// reassigning it changes which pair this row stands for.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Utilisateur_Mode_IdUtilisateur", Storage="_IdUtilisateurSysteme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
        public Systeme_Utilisateur IdUtilisateurSysteme_Utilisateur
        {
            get
            {
                return this._IdUtilisateurSysteme_Utilisateur.Entity;
            }
            set
            {
                Systeme_Utilisateur previousValue = this._IdUtilisateurSysteme_Utilisateur.Entity;
                if (((previousValue != value) 
                            || (this._IdUtilisateurSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._IdUtilisateurSysteme_Utilisateur.Entity = null;
                        previousValue.SP_Utilisateur_Mode_IdUtilisateur.Remove(this);
                    }
                    this._IdUtilisateurSysteme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.SP_Utilisateur_Mode_IdUtilisateur.Add(this);
                        this._IdUtilisateur = value.Id;
                    }
                    else
                    {
                        // A null owner resets the non-nullable key part to 0.
                        this._IdUtilisateur = default(int);
                    }
                    this.SendPropertyChanged("IdUtilisateurSysteme_Utilisateur");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Utilisateur_Mode_Mode", Storage="_SuiviProduction_Parametre_Mode", ThisKey="IdMode", OtherKey="Id", IsForeignKey=true)]
        public SuiviProduction_Parametre_Mode SuiviProduction_Parametre_Mode
        {
            get
            {
                return this._SuiviProduction_Parametre_Mode.Entity;
            }
            set
            {
                SuiviProduction_Parametre_Mode previousValue = this._SuiviProduction_Parametre_Mode.Entity;
                if (((previousValue != value) 
                            || (this._SuiviProduction_Parametre_Mode.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._SuiviProduction_Parametre_Mode.Entity = null;
                        // Removing from the old mode's collection fires that mode's detach
                        // callback, which sets this property to null. Entity was cleared just
                        // before, so that nested call finds null equal to null with a value
                        // already assigned and returns.
                        previousValue.SuiviProduction_Parametre_Utilisateur_Mode.Remove(this);
                    }
                    this._SuiviProduction_Parametre_Mode.Entity = value;
                    if ((value != null))
                    {
                        // Entity is set before Add. When Add fires the mode's attach callback,
                        // which assigns this property again with the same mode, the guard sees an
                        // unchanged, already assigned value and returns. IdMode then receives the
                        // mode's Id; a mode not yet inserted still has Id 0.
                        value.SuiviProduction_Parametre_Utilisateur_Mode.Add(this);
                        this._IdMode = value.Id;
                    }
                    else
                    {
                        // A null mode resets the non-nullable key part to 0.
                        this._IdMode = default(int);
                    }
                    this.SendPropertyChanged("SuiviProduction_Parametre_Mode");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Same helpers as in the other classes: PropertyChanging carries the shared empty-name
        /// arguments, and nothing happens without subscribers.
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
    }
}
#pragma warning restore 1591
