/*
 * Represents one row of the Congres.Historique table as a LINQ to SQL entity, tying a history
 * entry to a Congres_Congres row, to a user, and optionally to a Global_Etat and a Global_Statut.
 * It also holds a Quand timestamp and a nullable Rapprochement flag. Column properties share one
 * write sequence: skip equal values, call the Changing hook, raise PropertyChanging, store the
 * value, raise PropertyChanged, then call the Changed hook. Association properties update both
 * ends of each relationship and copy the related Id into the key field. Key setters refuse direct
 * changes once the matching reference holds a value.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Congres.Historique")]
    public partial class Congres_Historique : EntityBase, IEntityReservoirHistoriqueWithEtatStatutRapprochement, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Being static, one instance serves all Congres_Historique objects; its empty name tells a
        /// PropertyChanging handler that something on the row is changing, but not what.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// The Id column names this field as Storage, so query results are written straight into
        /// it, bypassing the setter.
        /// </summary>
        private int _Id;
        
        private int _IdCongres;
        
        private System.DateTime _Quand;
        
        private int _IdUtilisateur;
        
        private System.Nullable<byte> _IdEtat;
        
        private System.Nullable<byte> _IdStatut;
        
        private System.Nullable<bool> _Rapprochement;
        
        /// <summary>
        /// Until LINQ to SQL loads an association or a navigation setter assigns it, its EntityRef
        /// holds no entity and reports HasLoadedOrAssignedValue as false.
        /// </summary>
        private EntityRef<Congres_Congres> _Congres_Congres;
        
        private EntityRef<Global_Etat> _Global_Etat;
        
        private EntityRef<Global_Statut> _Global_Statut;
        
        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
        
        /// <summary>
        /// Extension points for another part of this partial class; without a body supplied
        /// elsewhere these calls do nothing.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdCongresChanging(int value);
        partial void OnIdCongresChanged();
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
        
        /// <summary>
        /// The explicit defaults leave a new entity with every association unassigned and every key
        /// property writable.
        /// </summary>
        public Congres_Historique()
        {
            this._Congres_Congres = default(EntityRef<Congres_Congres>);
            this._Global_Etat = default(EntityRef<Global_Etat>);
            this._Global_Statut = default(EntityRef<Global_Statut>);
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }
        
        /// <summary>
        /// Marked IsDbGenerated, so on insert the database chooses the value and AutoSync.OnInsert
        /// copies it back afterward.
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
                // Unchanged writes end here without raising events.
                if ((this._Id != value))
                {
                    this.OnIdChanging(value);
                    // The Changing hook runs first and can compare the incoming value with the
                    // stored one; the changing notification then precedes the assignment.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        
        /// <summary>
        /// Non-null Int key of the owning Congres_Congres row under FK_Historique_Congres.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCongres", DbType="Int NOT NULL")]
        public int IdCongres
        {
            get
            {
                return this._IdCongres;
            }
            set
            {
                if ((this._IdCongres != value))
                {
                    // As soon as Congres_Congres has been loaded or assigned, even with null, a
                    // differing value raises ForeignKeyReferenceAlreadyHasValueException; reassign
                    // Congres_Congres instead.
                    if (this._Congres_Congres.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnIdCongresChanging(value);
                    this.SendPropertyChanging();
                    this._IdCongres = value;
                    this.SendPropertyChanged("IdCongres");
                    this.OnIdCongresChanged();
                }
            }
        }
        
        /// <summary>
        /// Plain DateTime column, compared by DateTime inequality before any write.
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
                    // The user key has the same lock as IdCongres, tested on the
                    // Systeme_Utilisateur reference.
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
        /// TinyInt maps to byte, and the column allows null, hence Nullable&lt;byte&gt;.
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
                // Two nulls compare equal here, so clearing an already null key raises nothing.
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
                    // If Global_Statut is assigned, a direct change is rejected here; write
                    // Global_Statut instead.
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
        /// Nullable flag; moving from null to false counts as a change because lifted inequality
        /// treats null and false as different.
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
        /// Association to the owning Congres_Congres row, keyed by IdCongres here and Id on the
        /// other side.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Congres", Storage="_Congres_Congres", ThisKey="IdCongres", OtherKey="Id", IsForeignKey=true)]
        public Congres_Congres Congres_Congres
        {
            get
            {
                return this._Congres_Congres.Entity;
            }
            set
            {
                Congres_Congres previousValue = this._Congres_Congres.Entity;
                // Assigning the same entity to an already assigned reference is a no-op. An
                // unassigned reference always goes through, which is how a first null assignment
                // still records the reference as assigned.
                if (((previousValue != value) 
                            || (this._Congres_Congres.HasLoadedOrAssignedValue == false)))
                {
                    // Raised once for the whole reassignment, before the old link is undone.
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Emptying the reference first means that a possible callback from the old
                        // parent's collection finds no previous value to unlink again.
                        this._Congres_Congres.Entity = null;
                        previousValue.Congres_Historique.Remove(this);
                    }
                    // Set before the Add below, so any callback from the new parent's collection
                    // meets an equal, assigned reference and stops.
                    this._Congres_Congres.Entity = value;
                    if ((value != null))
                    {
                        value.Congres_Historique.Add(this);
                        // The parent's key is copied into the field behind IdCongres, bypassing
                        // its setter. OnIdCongresChanging and OnIdCongresChanged are not called
                        // and no "IdCongres" change is raised. Example: assigning a
                        // Congres_Congres whose Id is 12 leaves IdCongres at 12.
                        this._IdCongres = value.Id;
                    }
                    else
                    {
                        // A null parent leaves IdCongres at 0.
                        this._IdCongres = default(int);
                    }
                    this.SendPropertyChanged("Congres_Congres");
                }
            }
        }
        
        /// <summary>
        /// Optional link to Global_Etat; on null the key becomes null rather than 0, because IdEtat
        /// is nullable.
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
                        previousValue.Congres_Historique.Remove(this);
                    }
                    this._Global_Etat.Entity = value;
                    if ((value != null))
                    {
                        value.Congres_Historique.Add(this);
                        this._IdEtat = value.Id;
                    }
                    else
                    {
                        this._IdEtat = default(Nullable<byte>);
                    }
                    this.SendPropertyChanged("Global_Etat");
                }
            }
        }
        
        /// <summary>
        /// Optional status link, built the same way as Global_Etat, with Global_Statut's
        /// Congres_Historique collection as the other end.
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
                        previousValue.Congres_Historique.Remove(this);
                    }
                    this._Global_Statut.Entity = value;
                    if ((value != null))
                    {
                        value.Congres_Historique.Add(this);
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
        /// User link; as with the parent link, clearing it sets IdUtilisateur to 0.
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
                        previousValue.Congres_Historique.Remove(this);
                    }
                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.Congres_Historique.Add(this);
                        this._IdUtilisateur = value.Id;
                    }
                    else
                    {
                        // The int default is 0, since this key has no null state.
                        this._IdUtilisateur = default(int);
                    }
                    this.SendPropertyChanged("Systeme_Utilisateur");
                }
            }
        }
        
        /// <summary>
        /// Raised with the shared empty-named args before every column or association change.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised after each change with the name of the property that was written.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Does nothing when no handler is attached; derived classes may override it.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Allocates fresh args on each call, carrying the property's own name, such as
        /// "Congres_Congres" from the association setter.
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
