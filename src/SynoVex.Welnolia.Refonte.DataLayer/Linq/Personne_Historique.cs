/*
 * Maps one row of the Personne.Historique table to an object that LINQ to SQL can track: a
 * timestamp (Quand), a user id, a person id, an optional state and status id and an optional
 * Rapprochement flag. Each key column shares its backing field with an EntityRef association.
 * Setting the association copies the parent's Id into that field, while setting the key directly
 * is refused once the association has been loaded or assigned. Every setter that really changes a
 * value raises PropertyChanging before the write and PropertyChanged after it. Association setters
 * also keep the parents' Personne_Historique collections in step by moving this row from the old
 * parent to the new one.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    
    /// <summary>
    /// Mapped to the Personne.Historique table; an instance created with new is not tracked until
    /// it is attached to or inserted through a DataContext.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.Historique")]
    public class Personne_Historique : EntityBase, IEntityReservoirHistoriqueWithEtatStatutRapprochement, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args object with an empty property name serves every PropertyChanging
        /// notification, so the pre-change event allocates nothing and never names the property
        /// being changed.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _Id;
        
        private int _IdPersonne;
        
        private System.DateTime _Quand;
        
        private int _IdUtilisateur;
        
        private System.Nullable<byte> _IdEtat;
        
        private System.Nullable<byte> _IdStatut;
        
        private System.Nullable<bool> _Rapprochement;
        
        /// <summary>
        /// Each EntityRef holds a related parent row and records whether it has been loaded or
        /// assigned; the key setters test that flag before accepting a raw key change.
        /// </summary>
        private EntityRef<Global_Etat> _Global_Etat;
        
        private EntityRef<Personne_Personne> _Personne_Personne;
        
        private EntityRef<Global_Statut> _Global_Statut;
        
        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
        
        public Personne_Historique()
        {
            // Resetting every EntityRef to its default leaves it empty and not loaded, so
            // HasLoadedOrAssignedValue starts false and the key properties can still be set
            // directly on a new instance.
            this._Global_Etat = default(EntityRef<Global_Etat>);
            this._Personne_Personne = default(EntityRef<Personne_Personne>);
            this._Global_Statut = default(EntityRef<Global_Statut>);
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }
        
        /// <summary>
        /// The database IDENTITY column fills Id; with AutoSync.OnInsert the DataContext writes the
        /// generated value back into _Id after inserting the row, so a new instance normally keeps
        /// 0 until then.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, 
            IsDbGenerated=true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Assigning the value already held is a no-op and raises no events.
                if ((this._Id != value))
                {
                    // PropertyChanging must fire before the field is written so a change tracker
                    // can capture the original value; PropertyChanged follows the write.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPersonne", DbType="Int NOT NULL")]
        public int IdPersonne
        {
            get
            {
                return this._IdPersonne;
            }
            set
            {
                if ((this._IdPersonne != value))
                {
                    // Once Personne_Personne has been loaded or assigned, the id can change only
                    // through that association, so a direct write throws instead of leaving key
                    // and reference out of step.
                    if (this._Personne_Personne.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdPersonne = value;
                    this.SendPropertyChanged("IdPersonne");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
        public System.DateTime Quand
        {
            get
            {
                return this._Quand;
            }
            set
            {
                // No foreign key guards this column; DateTime comparison uses ticks only, so a
                // value that differs only in Kind counts as unchanged and raises nothing.
                if ((this._Quand != value))
                {
                    this.SendPropertyChanging();
                    this._Quand = value;
                    this.SendPropertyChanged("Quand");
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
                    // Same guard as IdPersonne, tied to the Systeme_Utilisateur association.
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt")]
        public System.Nullable<byte> IdEtat
        {
            get
            {
                return this._IdEtat;
            }
            set
            {
                // Lifted comparison on byte?: null to null is no change, while null to 0 or 0 to
                // null is a change.
                if ((this._IdEtat != value))
                {
                    // The guard uses the Global_Etat reference; it applies to null as well, so a
                    // loaded state cannot be cleared through IdEtat either.
                    if (this._Global_Etat.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdEtat = value;
                    this.SendPropertyChanged("IdEtat");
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
                    if (this._Global_Statut.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdStatut = value;
                    this.SendPropertyChanged("IdStatut");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rapprochement", DbType="Bit")]
        public System.Nullable<bool> Rapprochement
        {
            get
            {
                return this._Rapprochement;
            }
            set
            {
                // Rapprochement has no association; null, false and true are three distinct
                // values, so moving from null to false raises both events.
                if ((this._Rapprochement != value))
                {
                    this.SendPropertyChanging();
                    this._Rapprochement = value;
                    this.SendPropertyChanged("Rapprochement");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", 
            IsForeignKey=true)]
        public Global_Etat Global_Etat
        {
            get
            {
                return this._Global_Etat.Entity;
            }
            set
            {
                Global_Etat previousValue = this._Global_Etat.Entity;
                // The block also runs when the same entity, including null, is assigned to a
                // reference that has never been loaded or assigned, so a first assignment of null
                // still marks the reference as assigned and resets IdEtat.
                if (((previousValue != value) 
                            || (this._Global_Etat.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // This side's Entity is cleared before the row is removed from the old
                        // parent's Personne_Historique collection, so while that collection
                        // changes this row no longer points at the old parent.
                        this._Global_Etat.Entity = null;
                        previousValue.Personne_Historique.Remove(this);
                    }
                    this._Global_Etat.Entity = value;
                    if ((value != null))
                    {
                        // The key is written straight into _IdEtat, bypassing the IdEtat setter,
                        // whose guard would throw now that the reference is assigned; no separate
                        // IdEtat event is raised. Example: assigning a Global_Etat whose Id is 4
                        // leaves IdEtat at 4.
                        value.Personne_Historique.Add(this);
                        this._IdEtat = value.Id;
                    }
                    else
                    {
                        // Clearing the association sets IdEtat back to null.
                        this._IdEtat = default(Nullable<byte>);
                    }
                    this.SendPropertyChanged("Global_Etat");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Personne", Storage="_Personne_Personne", ThisKey="IdPersonne", OtherKey="Id", 
            IsForeignKey=true)]
        public Personne_Personne Personne_Personne
        {
            get
            {
                return this._Personne_Personne.Entity;
            }
            set
            {
                Personne_Personne previousValue = this._Personne_Personne.Entity;
                if (((previousValue != value) 
                            || (this._Personne_Personne.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The old person loses this row from its history collection before the new
                        // one gains it, so the row is never listed under two persons at once.
                        this._Personne_Personne.Entity = null;
                        previousValue.Personne_Historique.Remove(this);
                    }
                    this._Personne_Personne.Entity = value;
                    if ((value != null))
                    {
                        value.Personne_Historique.Add(this);
                        // The person's Id is copied now; if that person is itself new and still
                        // has Id 0, IdPersonne stays 0 until the key is synchronized on insert.
                        this._IdPersonne = value.Id;
                    }
                    else
                    {
                        // Clearing the person sets IdPersonne to 0, not null, because the column
                        // is a non-nullable int.
                        this._IdPersonne = default(int);
                    }
                    this.SendPropertyChanged("Personne_Personne");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", 
            IsForeignKey=true)]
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
                        previousValue.Personne_Historique.Remove(this);
                    }
                    this._Global_Statut.Entity = value;
                    if ((value != null))
                    {
                        value.Personne_Historique.Add(this);
                        // Same pattern as Global_Etat: the status Id is copied into _IdStatut
                        // without going through the guarded IdStatut setter.
                        this._IdStatut = value.Id;
                    }
                    else
                    {
                        // Clearing the status makes IdStatut null again.
                        this._IdStatut = default(Nullable<byte>);
                    }
                    this.SendPropertyChanged("Global_Statut");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", 
            IsForeignKey=true)]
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
                        previousValue.Personne_Historique.Remove(this);
                    }
                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.Personne_Historique.Add(this);
                        // The user's Id becomes IdUtilisateur; clearing the user below sets it to
                        // 0 because the column is NOT NULL.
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
        /// Raised before a value changes; a DataContext subscribes to it to track edits.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised after a value changes, naming the scalar property or, for association setters,
        /// the association property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Virtual so a derived class can change how the notification is raised; it is called once
        /// per effective change, always before the write.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no subscribers nothing is raised.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Unlike the changing event, each call allocates new args carrying the property
                // name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
