/*
 * Maps one row of the Auteur.Gestion table for LINQ to SQL, tying an author, a management block
 * and a user to a timestamp. Each column sits in a private field whose setter raises
 * PropertyChanging before and PropertyChanged after a real change, which lets a DataContext track
 * edits. Each of the three foreign keys pairs a raw id column with an EntityRef. The association
 * setters keep both sides in step by moving this row between the parents' collections and copying
 * the parent's Id into the key field. Once a reference is loaded or assigned, its raw id can only
 * change through the association property.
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
    [Table(Name = "Auteur.Gestion")]
    public class Auteur_Gestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is passed on every PropertyChanging
        /// raise, so listeners learn that something is about to change but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _IdAuteur;

        private short _IdBlockGestion;

        private DateTime _Quand;

        private int _IdUtilisateur;

        /// <summary>
        /// Holds the Auteur_Auteur parent. IdAuteur and this reference must agree, and the
        /// association setter is the path that updates both together.
        /// </summary>
        private EntityRef<Auteur_Auteur> _Auteur_Auteur;

        private EntityRef<Auteur_BlockGestion> _Auteur_BlockGestion;

        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

        /// <summary>
        /// Starting each EntityRef at its default leaves it unloaded and unassigned, so
        /// HasLoadedOrAssignedValue is false until a load or an assignment happens.
        /// </summary>
        public Auteur_Gestion()
        {
            this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
            this._Auteur_BlockGestion = default(EntityRef<Auteur_BlockGestion>);
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }

        /// <summary>
        /// The database fills this identity column, and AutoSync.OnInsert makes LINQ to SQL read
        /// the new value back into Id after the insert, so a value set here before insertion is not
        /// the stored key.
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
                // Events fire only on an actual change; writing the same value again raises
                // nothing.
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(Storage = "_IdAuteur", DbType = "Int NOT NULL")]
        public int IdAuteur
        {
            get
            {
                return this._IdAuteur;
            }
            set
            {
                if ((this._IdAuteur != value))
                {
                    // Changing the raw key while a parent object is attached would leave IdAuteur
                    // naming a different author than Auteur_Auteur, so the change is refused;
                    // reassign Auteur_Auteur instead. If the reference was never loaded or set,
                    // the key may be written freely.
                    if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdAuteur = value;
                    this.SendPropertyChanged("IdAuteur");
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
                    if (this._Auteur_BlockGestion.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdBlockGestion = value;
                    this.SendPropertyChanged("IdBlockGestion");
                }
            }
        }

        /// <summary>
        /// Plain timestamp column with no foreign key check; the setter only raises the change
        /// events.
        /// </summary>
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

        [Association(Name = "FK_Gestion_Auteur", Storage = "_Auteur_Auteur", ThisKey = "IdAuteur", OtherKey = "Id", IsForeignKey = true)]
        public Auteur_Auteur Auteur_Auteur
        {
            get
            {
                return this._Auteur_Auteur.Entity;
            }
            set
            {
                Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
                // The second test lets an assignment run even when previousValue equals value, as
                // long as the reference was never loaded or set. For example, assigning null to a
                // fresh row still marks the reference assigned and zeroes the key.
                if (((previousValue != value)
                            || (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before this row is removed from the old
                        // parent's collection. If that removal calls back into this setter with
                        // null, previousValue is then null and the reference already assigned, so
                        // the callback does nothing.
                        this._Auteur_Auteur.Entity = null;
                        previousValue.Auteur_Gestion.Remove(this);
                    }
                    // Entity is set before Add for the same reason: a callback that assigns value
                    // again finds previousValue equal to value and returns without looping.
                    this._Auteur_Auteur.Entity = value;
                    if ((value != null))
                    {
                        value.Auteur_Gestion.Add(this);
                        // The key field is written directly because the IdAuteur setter would
                        // throw now that the reference is assigned. For example, assigning an
                        // author whose Id is 42 sets IdAuteur to 42, and assigning null sets it to
                        // 0.
                        this._IdAuteur = value.Id;
                    }
                    else
                    {
                        this._IdAuteur = default(int);
                    }
                    this.SendPropertyChanged("Auteur_Auteur");
                }
            }
        }

        /// <summary>
        /// Same pairing as Auteur_Auteur, for the short IdBlockGestion key; clearing the reference
        /// stores 0 as a short.
        /// </summary>
        [Association(Name = "FK_Gestion_BlockGestion", Storage = "_Auteur_BlockGestion", ThisKey = "IdBlockGestion", OtherKey = "Id", IsForeignKey = true)]
        public Auteur_BlockGestion Auteur_BlockGestion
        {
            get
            {
                return this._Auteur_BlockGestion.Entity;
            }
            set
            {
                Auteur_BlockGestion previousValue = this._Auteur_BlockGestion.Entity;
                if (((previousValue != value)
                            || (this._Auteur_BlockGestion.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Auteur_BlockGestion.Entity = null;
                        previousValue.Auteur_Gestion.Remove(this);
                    }
                    this._Auteur_BlockGestion.Entity = value;
                    if ((value != null))
                    {
                        value.Auteur_Gestion.Add(this);
                        this._IdBlockGestion = value.Id;
                    }
                    else
                    {
                        this._IdBlockGestion = default(short);
                    }
                    this.SendPropertyChanged("Auteur_BlockGestion");
                }
            }
        }

        /// <summary>
        /// Same pairing for the user tied to the row; the user's Auteur_Gestion collection is kept
        /// in step with IdUtilisateur.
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
                        previousValue.Auteur_Gestion.Remove(this);
                    }
                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.Auteur_Gestion.Add(this);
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
        /// Raised before a field changes, using the shared empty-name arguments, and does nothing
        /// when no handler is attached. It is virtual, so a subclass can hook every change
        /// notification.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the field has changed, with a new argument object carrying the property
        /// name on each call.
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
