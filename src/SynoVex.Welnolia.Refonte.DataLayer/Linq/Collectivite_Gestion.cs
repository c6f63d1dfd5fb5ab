/*
 * Maps one row of the Collectivite.Gestion table for LINQ to SQL, linking a collectivity, a
 * management block and a user with a timestamp. Column setters compare the new value, then raise
 * PropertyChanging, store the value and raise PropertyChanged, which gives a DataContext its
 * change tracking. Each of the three foreign key ids is mirrored by an EntityRef. Assigning the
 * referenced object moves this row between the parents' Collectivite_Gestion collections and
 * copies the parent's Id into the key. A raw id cannot be rewritten once its reference has been
 * loaded or assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [Table(Name = "Collectivite.Gestion")]
    public class Collectivite_Gestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single shared argument with an empty property name is reused for every
        /// PropertyChanging raise, avoiding an allocation each time, but it does not say which
        /// property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _IdCollectivite;

        private short _IdBlockGestion;

        private DateTime _Quand;

        private int _IdUtilisateur;

        /// <summary>
        /// Holds the block parent, which must match IdBlockGestion; the association setter keeps
        /// the two consistent.
        /// </summary>
        private EntityRef<Collectivite_BlockGestion> _Collectivite_BlockGestion;

        private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;

        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

        /// <summary>
        /// Default EntityRefs start unloaded and unassigned, which is the state that lets the raw
        /// id setters accept writes.
        /// </summary>
        public Collectivite_Gestion()
        {
            this._Collectivite_BlockGestion = default(EntityRef<Collectivite_BlockGestion>);
            this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }

        /// <summary>
        /// Identity key produced by the database and read back into Id after insert because of
        /// AutoSync.OnInsert.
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
                // Assigning the current value again is a no-op and raises no events.
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(Storage = "_IdCollectivite", DbType = "Int NOT NULL")]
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
                    // Blocks a raw key change while a Collectivite_Collectivite object is
                    // attached, since the id and the object would then disagree. To move the row
                    // to another collectivity, assign the Collectivite_Collectivite property.
                    if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdCollectivite = value;
                    this.SendPropertyChanged("IdCollectivite");
                }
            }
        }

        [Column(Storage = "_IdBlockGestion", DbType = "SmallInt NOT NULL")]
        public short IdBlockGestion
        {
            get
            {
                return this._IdBlockGestion;
            }
            set
            {
                if ((this._IdBlockGestion != value))
                {
                    // Same guard for the block key: once Collectivite_BlockGestion is loaded or
                    // set, IdBlockGestion throws ForeignKeyReferenceAlreadyHasValueException on
                    // any differing value.
                    if (this._Collectivite_BlockGestion.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdBlockGestion = value;
                    this.SendPropertyChanged("IdBlockGestion");
                }
            }
        }

        [Column(Storage = "_Quand", DbType = "DateTime NOT NULL")]
        public DateTime Quand
        {
            get
            {
                return this._Quand;
            }
            set
            {
                if ((this._Quand != value))
                {
                    this.SendPropertyChanging();
                    this._Quand = value;
                    this.SendPropertyChanged("Quand");
                }
            }
        }

        [Column(Storage = "_IdUtilisateur", DbType = "Int NOT NULL")]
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
                    // Same guard for the user key; change the user through Systeme_Utilisateur
                    // once it is attached.
                    if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUtilisateur = value;
                    this.SendPropertyChanged("IdUtilisateur");
                }
            }
        }

        [Association(Name = "FK_Gestion_BlockGestion", Storage = "_Collectivite_BlockGestion", ThisKey = "IdBlockGestion", OtherKey = "Id", IsForeignKey = true)]
        public Collectivite_BlockGestion Collectivite_BlockGestion
        {
            get
            {
                return this._Collectivite_BlockGestion.Entity;
            }
            set
            {
                Collectivite_BlockGestion previousValue = this._Collectivite_BlockGestion.Entity;
                // The assignment also runs when the value is unchanged but the reference was never
                // loaded or set, so even null becomes an assigned value here.
                if (((previousValue != value)
                            || (this._Collectivite_BlockGestion.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing Entity before Remove means a callback from the old block's
                        // collection that sets this property to null finds nothing left to do.
                        this._Collectivite_BlockGestion.Entity = null;
                        previousValue.Collectivite_Gestion.Remove(this);
                    }
                    // The new entity is stored before Add so that a callback re-assigning the same
                    // block sees no change and stops.
                    this._Collectivite_BlockGestion.Entity = value;
                    if ((value != null))
                    {
                        value.Collectivite_Gestion.Add(this);
                        // Writes the field directly, because the IdBlockGestion setter would throw
                        // now that the reference holds a value. Assigning a block whose Id is 3
                        // gives IdBlockGestion 3, and assigning null gives 0.
                        this._IdBlockGestion = value.Id;
                    }
                    else
                    {
                        this._IdBlockGestion = default(short);
                    }
                    this.SendPropertyChanged("Collectivite_BlockGestion");
                }
            }
        }

        /// <summary>
        /// Pairs IdCollectivite with the collectivity object through the same remove, assign, add
        /// and copy-key order as the block association.
        /// </summary>
        [Association(Name = "FK_Gestion_Collectivite", Storage = "_Collectivite_Collectivite", ThisKey = "IdCollectivite", OtherKey = "Id", IsForeignKey = true)]
        public Collectivite_Collectivite Collectivite_Collectivite
        {
            get
            {
                return this._Collectivite_Collectivite.Entity;
            }
            set
            {
                Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
                if (((previousValue != value)
                            || (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Collectivite_Collectivite.Entity = null;
                        previousValue.Collectivite_Gestion.Remove(this);
                    }
                    this._Collectivite_Collectivite.Entity = value;
                    if ((value != null))
                    {
                        value.Collectivite_Gestion.Add(this);
                        this._IdCollectivite = value.Id;
                    }
                    else
                    {
                        this._IdCollectivite = default(int);
                    }
                    this.SendPropertyChanged("Collectivite_Collectivite");
                }
            }
        }

        /// <summary>
        /// The user's side of this link is the user's Collectivite_Gestion collection, which this
        /// setter updates along with IdUtilisateur.
        /// </summary>
        [Association(Name = "FK_Gestion_Utilisateur", Storage = "_Systeme_Utilisateur", ThisKey = "IdUtilisateur", OtherKey = "Id", IsForeignKey = true)]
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
                        previousValue.Collectivite_Gestion.Remove(this);
                    }
                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.Collectivite_Gestion.Add(this);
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

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called before each field write so tracking listeners can capture the old state, and
        /// skipped when nothing is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called after each write with the property's name, so bound listeners can refresh that
        /// single property.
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
