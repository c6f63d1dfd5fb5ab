/*
 * Maps one row of the Collectivite.Historique table to a LINQ to SQL entity that links a history
 * entry to a Collectivite_Collectivite row, to a user, and optionally to a Global_Etat and a
 * Global_Statut. Every column setter ignores equal values; otherwise it calls the partial Changing
 * hook, raises PropertyChanging, stores the field, raises PropertyChanged and calls the Changed
 * hook. The four navigation setters keep both ends of each relationship in step. They move this
 * row between the related entities' Collectivite_Historique collections and copy the related Id
 * into the matching key field. Once a navigation reference has been loaded or assigned, its key
 * field can no longer be written directly.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Collectivite.Historique")]
    public partial class Collectivite_Historique : EntityBase, IEntityReservoirHistoriqueWithEtatStatutRapprochement, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// One PropertyChangingEventArgs with an empty name is shared by every instance and every
        /// property, so raising PropertyChanging allocates nothing; listeners learn the sender but
        /// not which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// The column attribute names this field as Storage, so LINQ to SQL fills it directly when
        /// reading rows, without passing through the setter or its hooks.
        /// </summary>
        private int _Id;
        
        private int _IdCollectivite;
        
        private System.DateTime _Quand;
        
        private int _IdUtilisateur;
        
        private System.Nullable<byte> _IdEtat;
        
        private System.Nullable<byte> _IdStatut;
        
        private System.Nullable<bool> _Rapprochement;
        
        /// <summary>
        /// Each EntityRef tracks both the related entity and whether it has been loaded or
        /// assigned, and the scalar key setters below test that flag.
        /// </summary>
        private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
        
        private EntityRef<Global_Etat> _Global_Etat;
        
        private EntityRef<Global_Statut> _Global_Statut;
        
        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
        
        /// <summary>
        /// Hooks called around each column change; a call has no effect unless another part of this
        /// partial class supplies a body, and a Changing hook receives the new value while the
        /// field still holds the old one.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdCollectiviteChanging(int value);
        partial void OnIdCollectiviteChanged();
        partial void OnQuandChanging(System.DateTime value);
        partial void OnQuandChanged();
        partial void OnIdUtilisateurChanging(int value);
        partial void OnIdUtilisateurChanged();
        partial void OnIdEtatChanging(System.Nullable<byte> value);
        partial void OnIdEtatChanged();
        partial void OnIdStatutChanging(System.Nullable<byte> value);
        partial void OnIdStatutChanged();
        partial void OnRapprochementChanging(System.Nullable<bool> value);
        partial void OnRapprochementChanged();
        
        public Collectivite_Historique()
        {
            // A default EntityRef reports HasLoadedOrAssignedValue as false, so all key properties
            // stay writable until an association is loaded or assigned.
            this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
            this._Global_Etat = default(EntityRef<Global_Etat>);
            this._Global_Statut = default(EntityRef<Global_Statut>);
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }
        
        /// <summary>
        /// The database generates this identity key, and AutoSync.OnInsert reads it back into _Id
        /// after the insert, so a new entity shows 0 until then.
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
                // Writing the current value returns here, so it raises no events and marks nothing
                // as changed.
                if ((this._Id != value))
                {
                    this.OnIdChanging(value);
                    // PropertyChanging goes out before the field is overwritten, so a listener can
                    // still read the old value; PropertyChanged follows the write.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        
        /// <summary>
        /// Non-null Int key matching Collectivite_Collectivite.Id through
        /// FK_Historique_Collectivite.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int NOT NULL")]
        public int IdCollectivite
        {
            get
            {
                return this._IdCollectivite;
            }
            set
            {
                if ((this._IdCollectivite != value))
                {
                    // Once the Collectivite_Collectivite reference is loaded or assigned, the key
                    // may only change through that navigation property. A differing direct write
                    // throws, while writing the same value is already stopped by the equality
                    // check.
                    if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
                    {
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
        
        /// <summary>
        /// DateTime column with no association behind it, so only the equality check gates the
        /// write.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
        public System.DateTime Quand
        {
            get
            {
                return this._Quand;
            }
            set
            {
                if ((this._Quand != value))
                {
                    this.OnQuandChanging(value);
                    this.SendPropertyChanging();
                    this._Quand = value;
                    this.SendPropertyChanged("Quand");
                    this.OnQuandChanged();
                }
            }
        }
        
        /// <summary>
        /// Non-null key of the user linked through FK_Historique_Utilisateur.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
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
                    // The same lock as IdCollectivite applies here: once Systeme_Utilisateur holds
                    // a value, change the user through it.
                    if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnIdUtilisateurChanging(value);
                    this.SendPropertyChanging();
                    this._IdUtilisateur = value;
                    this.SendPropertyChanged("IdUtilisateur");
                    this.OnIdUtilisateurChanged();
                }
            }
        }
        
        /// <summary>
        /// Optional TinyInt key; null means no Global_Etat is linked.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt")]
        public System.Nullable<byte> IdEtat
        {
            get
            {
                return this._IdEtat;
            }
            set
            {
                // The lifted != on Nullable<byte> treats two nulls as equal and null against any
                // number as different. Starting from null, writing null does nothing and writing 3
                // proceeds.
                if ((this._IdEtat != value))
                {
                    if (this._Global_Etat.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnIdEtatChanging(value);
                    this.SendPropertyChanging();
                    this._IdEtat = value;
                    this.SendPropertyChanged("IdEtat");
                    this.OnIdEtatChanged();
                }
            }
        }
        
        /// <summary>
        /// Optional key for Global_Statut, guarded like IdEtat.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatut", DbType="TinyInt")]
        public System.Nullable<byte> IdStatut
        {
            get
            {
                return this._IdStatut;
            }
            set
            {
                if ((this._IdStatut != value))
                {
                    if (this._Global_Statut.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnIdStatutChanging(value);
                    this.SendPropertyChanging();
                    this._IdStatut = value;
                    this.SendPropertyChanged("IdStatut");
                    this.OnIdStatutChanged();
                }
            }
        }
        
        /// <summary>
        /// Nullable Bit column, so it holds true, false or null; no reference lock applies.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rapprochement", DbType="Bit")]
        public System.Nullable<bool> Rapprochement
        {
            get
            {
                return this._Rapprochement;
            }
            set
            {
                if ((this._Rapprochement != value))
                {
                    this.OnRapprochementChanging(value);
                    this.SendPropertyChanging();
                    this._Rapprochement = value;
                    this.SendPropertyChanged("Rapprochement");
                    this.OnRapprochementChanged();
                }
            }
        }
        
        /// <summary>
        /// Navigation to the parent row; reading it returns whatever the EntityRef holds, which
        /// LINQ to SQL may load on first access.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
        public Collectivite_Collectivite Collectivite_Collectivite
        {
            get
            {
                return this._Collectivite_Collectivite.Entity;
            }
            set
            {
                Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
                // The body runs when the entity differs or when the reference was never loaded or
                // assigned. A first assignment therefore goes through even when it is null, marks
                // the reference as assigned and locks IdCollectivite.
                if (((previousValue != value) 
                            || (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
                {
                    // Raised before anything is touched, so change tracking sees the old state.
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before removal. If removing from the old
                        // parent's collection calls back into this setter with null, the guard
                        // then finds null equal to null on an assigned reference and does nothing.
                        this._Collectivite_Collectivite.Entity = null;
                        previousValue.Collectivite_Historique.Remove(this);
                    }
                    this._Collectivite_Collectivite.Entity = value;
                    if ((value != null))
                    {
                        // The reference already holds the new parent when its collection receives
                        // this row, so a callback with the same entity also stops at the guard.
                        value.Collectivite_Historique.Add(this);
                        // The key is written to the field rather than through IdCollectivite,
                        // whose setter would throw now that the reference is assigned. Its hooks
                        // do not run and only Collectivite_Collectivite is announced. Example:
                        // moving from a parent with Id 4 to one with Id 9 leaves IdCollectivite at
                        // 9.
                        this._IdCollectivite = value.Id;
                    }
                    else
                    {
                        // Clearing the parent sets the key to 0, the int default.
                        this._IdCollectivite = default(int);
                    }
                    this.SendPropertyChanged("Collectivite_Collectivite");
                }
            }
        }
        
        /// <summary>
        /// Optional link following the same steps as Collectivite_Collectivite, with Global_Etat's
        /// Collectivite_Historique collection as the other end.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
        public Global_Etat Global_Etat
        {
            get
            {
                return this._Global_Etat.Entity;
            }
            set
            {
                Global_Etat previousValue = this._Global_Etat.Entity;
                if (((previousValue != value) 
                            || (this._Global_Etat.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Global_Etat.Entity = null;
                        previousValue.Collectivite_Historique.Remove(this);
                    }
                    this._Global_Etat.Entity = value;
                    if ((value != null))
                    {
                        value.Collectivite_Historique.Add(this);
                        this._IdEtat = value.Id;
                    }
                    else
                    {
                        // Without a Global_Etat the nullable key returns to null, so IdEtat and
                        // Global_Etat are both empty.
                        this._IdEtat = default(Nullable<byte>);
                    }
                    this.SendPropertyChanged("Global_Etat");
                }
            }
        }
        
        /// <summary>
        /// Same pattern for the optional Global_Statut link; its key reverts to null when the
        /// reference is cleared.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
        public Global_Statut Global_Statut
        {
            get
            {
                return this._Global_Statut.Entity;
            }
            set
            {
                Global_Statut previousValue = this._Global_Statut.Entity;
                if (((previousValue != value) 
                            || (this._Global_Statut.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Global_Statut.Entity = null;
                        previousValue.Collectivite_Historique.Remove(this);
                    }
                    this._Global_Statut.Entity = value;
                    if ((value != null))
                    {
                        value.Collectivite_Historique.Add(this);
                        this._IdStatut = value.Id;
                    }
                    else
                    {
                        this._IdStatut = default(Nullable<byte>);
                    }
                    this.SendPropertyChanged("Global_Statut");
                }
            }
        }
        
        /// <summary>
        /// User link; clearing it resets IdUtilisateur to 0, as with the parent link.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
                        previousValue.Collectivite_Historique.Remove(this);
                    }
                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.Collectivite_Historique.Add(this);
                        this._IdUtilisateur = value.Id;
                    }
                    else
                    {
                        this._IdUtilisateur = default(int);
                    }
                    this.SendPropertyChanged("Systeme_Utilisateur");
                }
            }
        }
        
        /// <summary>
        /// A DataContext tracking this entity can subscribe here, along with any other listener.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises nothing when no handler is attached; being virtual, it can be overridden by a
        /// derived class.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Unlike the changing event, each call allocates new args carrying the property name, for
        /// example "IdEtat" from the IdEtat setter.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
