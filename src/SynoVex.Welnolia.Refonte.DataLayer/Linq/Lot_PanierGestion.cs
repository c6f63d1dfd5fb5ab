/*
 * Maps one row of the Lot.PanierGestion table for LINQ to SQL: an identity key, a timestamp, three
 * foreign key columns, and a typed reference for each of those keys. Each key and its reference
 * are kept in step. Assigning an entity through a reference property writes the key field and adds
 * this row to that entity's Lot_PanierGestion collection. Writing the key directly is refused once
 * its reference has been loaded or assigned. Every setter that changes a value raises
 * PropertyChanging before the write and PropertyChanged after it, which is how LINQ to SQL change
 * tracking learns of edits.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;

    [global::System.Data.Linq.Mapping.TableAttribute(Name = "Lot.PanierGestion")]
    public class Lot_PanierGestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single instance is shared by all rows of this type and reused on every
        /// PropertyChanging call, so raising that event allocates nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int _Id;

        private int _IdPanier;

        private short _IdBlockGestion;

        private System.DateTime _Quand;

        private int _IdUtilisateur;

        private EntityRef<Lot_BlockGestion> _Lot_BlockGestion;

        private EntityRef<Lot_Panier> _Lot_Panier;

        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

        /// <summary>
        /// Each reference starts unset. A default EntityRef reports HasLoadedOrAssignedValue as
        /// false, so the key setters below accept writes until a related entity is loaded or
        /// assigned.
        /// </summary>
        public Lot_PanierGestion()
        {
            this._Lot_BlockGestion = default(EntityRef<Lot_BlockGestion>);
            this._Lot_Panier = default(EntityRef<Lot_Panier>);
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }

        /// <summary>
        /// The database generates Id as an identity. AutoSync.OnInsert makes LINQ to SQL copy the
        /// new value back into _Id after an insert, so a fresh unsaved row holds 0 until it is
        /// submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }

            set
            {
                // When the new value equals the current one, the setter returns early, so
                // rewriting the same Id raises no events and does not mark the row as changed.
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdPanier", DbType = "Int NOT NULL")]
        public int IdPanier
        {
            get
            {
                return this._IdPanier;
            }

            set
            {
                if ((this._IdPanier != value))
                {
                    // Once Lot_Panier has been loaded or assigned, this key may only change
                    // through that reference, because a direct write would leave key and entity
                    // disagreeing. The check sits inside the inequality test, so writing the
                    // current value again never throws.
                    if (this._Lot_Panier.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }

                    // PropertyChanging fires before the field changes, so a listener can still
                    // read the old value.
                    this.SendPropertyChanging();
                    this._IdPanier = value;
                    this.SendPropertyChanged("IdPanier");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdBlockGestion", DbType = "SmallInt NOT NULL")]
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
                    // The block key has the same lock: after Lot_BlockGestion is loaded or
                    // assigned, change the reference instead of this number.
                    if (this._Lot_BlockGestion.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }

                    this.SendPropertyChanging();
                    this._IdBlockGestion = value;
                    this.SendPropertyChanged("IdBlockGestion");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Quand", DbType = "DateTime NOT NULL")]
        public System.DateTime Quand
        {
            get
            {
                return this._Quand;
            }

            set
            {
                // DateTime inequality compares ticks only, so a value that differs only in Kind
                // counts as equal and is ignored.
                if ((this._Quand != value))
                {
                    this.SendPropertyChanging();
                    this._Quand = value;
                    this.SendPropertyChanged("Quand");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdUtilisateur", DbType = "Int NOT NULL")]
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
                    // The user key is locked in the same way once Systeme_Utilisateur holds a
                    // loaded or assigned entity.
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_PanierGestion_BlockGestion", Storage = "_Lot_BlockGestion", ThisKey = "IdBlockGestion", OtherKey = "Id", IsForeignKey = true)]
        public Lot_BlockGestion Lot_BlockGestion
        {
            get
            {
                return this._Lot_BlockGestion.Entity;
            }

            set
            {
                Lot_BlockGestion previousValue = this._Lot_BlockGestion.Entity;
                // The second test lets the first assignment through even when previousValue equals
                // value, for example null assigned to an unset reference. That assignment marks
                // the reference as assigned, which locks the IdBlockGestion setter from then on.
                if (((previousValue != value) || (this._Lot_BlockGestion.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the previous block's collection removes
                        // this row. If that removal calls back into this setter, previousValue and
                        // value are then both null and the reference counts as assigned, so the
                        // nested call does nothing.
                        this._Lot_BlockGestion.Entity = null;
                        previousValue.Lot_PanierGestion.Remove(this);
                    }

                    this._Lot_BlockGestion.Entity = value;
                    if ((value != null))
                    {
                        value.Lot_PanierGestion.Add(this);
                        // This writes the backing field rather than IdBlockGestion, whose setter
                        // would throw now that the reference is assigned. As a result no
                        // IdBlockGestion event is raised, only the Lot_BlockGestion one below.
                        this._IdBlockGestion = value.Id;
                    }
                    else
                    {
                        // Detaching sets the key to 0, the default short.
                        this._IdBlockGestion = default(short);
                    }

                    this.SendPropertyChanged("Lot_BlockGestion");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_PanierGestion_Panier", Storage = "_Lot_Panier", ThisKey = "IdPanier", OtherKey = "Id", IsForeignKey = true)]
        public Lot_Panier Lot_Panier
        {
            get
            {
                return this._Lot_Panier.Entity;
            }

            set
            {
                Lot_Panier previousValue = this._Lot_Panier.Entity;
                if (((previousValue != value) || (this._Lot_Panier.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Lot_Panier.Entity = null;
                        previousValue.Lot_PanierGestion.Remove(this);
                    }

                    this._Lot_Panier.Entity = value;
                    if ((value != null))
                    {
                        value.Lot_PanierGestion.Add(this);
                        // Example: assigning a Lot_Panier whose Id is 42 removes this row from the
                        // old panier's collection, adds it to the new one's, and sets _IdPanier to
                        // 42. Assigning null afterwards sets _IdPanier back to 0.
                        this._IdPanier = value.Id;
                    }
                    else
                    {
                        this._IdPanier = default(int);
                    }

                    this.SendPropertyChanged("Lot_Panier");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_PanierGestion_Utilisateur", Storage = "_Systeme_Utilisateur", ThisKey = "IdUtilisateur", OtherKey = "Id", IsForeignKey = true)]
        public Systeme_Utilisateur Systeme_Utilisateur
        {
            get
            {
                return this._Systeme_Utilisateur.Entity;
            }

            set
            {
                Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
                // The user reference is synchronised the same way: the old user's collection loses
                // this row, the new user's gains it, and _IdUtilisateur follows the new user's Id,
                // or 0 for null.
                if (((previousValue != value) || (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Systeme_Utilisateur.Entity = null;
                        previousValue.Lot_PanierGestion.Remove(this);
                    }

                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.Lot_PanierGestion.Add(this);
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
        /// Raised by every setter before it writes, without naming the property. LINQ to SQL
        /// listens for this on INotifyPropertyChanging entities to record original values before
        /// the first edit.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called after the field is written and names the changed property. A new args object is
        /// built on each call, unlike the shared PropertyChanging args.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
