/*
 * Maps one row of the Serie.Historique table to a LINQ to SQL entity with the same shape as the
 * person history row but keyed to a series: a timestamp, a user id, a series id, an optional state
 * and status id and an optional Rapprochement flag. Scalar keys and the four EntityRef
 * associations share backing fields. Assigning an association writes the parent's Id into the key,
 * and a direct key write throws once that association is loaded or assigned. Setters announce each
 * real change through PropertyChanging then PropertyChanged. Association setters keep the parents'
 * Serie_Historique collections consistent by moving this row between them.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    
    /// <summary>
    /// Mapped to the Serie.Historique table and implements the same history interface as
    /// Personne_Historique, so code written against that interface can handle both kinds of row.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.Historique")]
    public class Serie_Historique : EntityBase, IEntityReservoirHistoriqueWithEtatStatutRapprochement, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single static args object with an empty name is reused for every PropertyChanging
        /// call, so subscribers cannot learn from it which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _Id;
        
        private int _IdSerie;
        
        private System.DateTime _Quand;
        
        private int _IdUtilisateur;
        
        private System.Nullable<byte> _IdEtat;
        
        private System.Nullable<byte> _IdStatut;
        
        private System.Nullable<bool> _Rapprochement;
        
        /// <summary>
        /// The EntityRef fields remember both the parent row and whether it was ever loaded or
        /// assigned; that flag decides whether the matching key property may still be written.
        /// </summary>
        private EntityRef<Global_Etat> _Global_Etat;
        
        private EntityRef<Serie_Serie> _Serie_Serie;
        
        private EntityRef<Global_Statut> _Global_Statut;
        
        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
        
        public Serie_Historique()
        {
            // Default EntityRefs start unloaded, which keeps the scalar key setters usable on a
            // freshly constructed row.
            this._Global_Etat = default(EntityRef<Global_Etat>);
            this._Serie_Serie = default(EntityRef<Serie_Serie>);
            this._Global_Statut = default(EntityRef<Global_Statut>);
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }
        
        /// <summary>
        /// IsDbGenerated with AutoSync.OnInsert means the IDENTITY value is read back into _Id
        /// after insertion; before that a new row carries 0.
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
                // Only a different value triggers the notifications and the write.
                if ((this._Id != value))
                {
                    // The changing event precedes the write so the previous value can still be
                    // captured; the changed event comes after.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL")]
        public int IdSerie
        {
            get
            {
                return this._IdSerie;
            }
            set
            {
                if ((this._IdSerie != value))
                {
                    // A loaded or assigned Serie_Serie makes IdSerie read-only in effect: writing
                    // a different id throws, and the series must be reassigned through the
                    // association instead.
                    if (this._Serie_Serie.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdSerie = value;
                    this.SendPropertyChanged("IdSerie");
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
                // Quand carries no guard; two DateTime values with equal ticks but different Kind
                // compare equal here, so no events fire.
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
                    // Guarded the same way by the Systeme_Utilisateur reference.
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
                // Nullable comparison: null against null is equal, so clearing an already empty
                // IdEtat does nothing.
                if ((this._IdEtat != value))
                {
                    // Even setting null is refused while Global_Etat is loaded or assigned.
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
                // Three states, null, false and true, each count as distinct values here.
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
                // The second condition lets a first assignment go through even when it equals the
                // current Entity, for example null on a new row, which marks the reference as
                // assigned and resets the key.
                if (((previousValue != value) 
                            || (this._Global_Etat.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Entity is set to null before removing this row from the old parent's
                        // Serie_Historique collection, so during that removal this row already
                        // holds no reference to the old parent.
                        this._Global_Etat.Entity = null;
                        previousValue.Serie_Historique.Remove(this);
                    }
                    this._Global_Etat.Entity = value;
                    if ((value != null))
                    {
                        value.Serie_Historique.Add(this);
                        // Writing _IdEtat directly skips the IdEtat guard, which would now throw,
                        // and raises no IdEtat event. Example: a Global_Etat with Id 2 gives
                        // IdEtat 2; assigning null afterwards gives null.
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
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", 
            IsForeignKey=true)]
        public Serie_Serie Serie_Serie
        {
            get
            {
                return this._Serie_Serie.Entity;
            }
            set
            {
                Serie_Serie previousValue = this._Serie_Serie.Entity;
                if (((previousValue != value) 
                            || (this._Serie_Serie.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Serie_Serie.Entity = null;
                        // Moving a row to another series takes it out of the previous series'
                        // history collection first and then adds it to the new one.
                        previousValue.Serie_Historique.Remove(this);
                    }
                    this._Serie_Serie.Entity = value;
                    if ((value != null))
                    {
                        value.Serie_Historique.Add(this);
                        // The series Id is copied at assignment time; a series not yet inserted
                        // still has Id 0, so IdSerie reads 0 until the key is synchronized on
                        // insert.
                        this._IdSerie = value.Id;
                    }
                    else
                    {
                        // Clearing the series leaves IdSerie at 0 because the column is a
                        // non-nullable int.
                        this._IdSerie = default(int);
                    }
                    this.SendPropertyChanged("Serie_Serie");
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
                        previousValue.Serie_Historique.Remove(this);
                    }
                    this._Global_Statut.Entity = value;
                    if ((value != null))
                    {
                        value.Serie_Historique.Add(this);
                        // The status key follows the assigned Global_Statut, and becomes null when
                        // it is cleared.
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
                        previousValue.Serie_Historique.Remove(this);
                    }
                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.Serie_Historique.Add(this);
                        // IdUtilisateur takes the user's Id; with no user it falls back to 0,
                        // matching the NOT NULL column type.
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
        /// Subscribers, such as a DataContext tracking changes, hear of a change here before it is
        /// applied.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Carries the name of the changed property, which for association setters is the
        /// association name rather than the key.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Called before each effective write; it can be overridden in a derived class.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Nothing is raised when no handler is attached.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A new args object is created per call, unlike the shared one used for the
                // changing event.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
