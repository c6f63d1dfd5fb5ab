/*
 * Maps a Commercialisation.LienLocalite row: one pairing of a Commercialisation_Lien with a
 * Global_Localite, keyed by both ids together, plus an Inclure bit. Each foreign key has an
 * EntityRef. The reference setter copies the parent's Id into the key field and moves this row
 * between the parents' Commercialisation_LienLocalite collections. The key setter refuses a new
 * value once that reference is loaded or assigned.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "Commercialisation.LienLocalite")]
    public class Commercialisation_LienLocalite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared empty-named argument, so PropertyChanging listeners are not told which property
        /// changes.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// First half of the composite primary key and the foreign key to
        /// Commercialisation_Lien.Id; it starts at 0 and is not generated by the database.
        /// </summary>
        private int _IdLien;

        /// <summary>
        /// Second half of the composite key and the foreign key to Global_Localite.Id, so a Lien
        /// and Localite pair can appear only once.
        /// </summary>
        private int _IdLocalite;

        /// <summary>
        /// Bit NOT NULL column with no reference attached; a new object starts false.
        /// </summary>
        private bool _Inclure;

        private EntityRef<Commercialisation_Lien> _Commercialisation_Lien;

        private EntityRef<Global_Localite> _Global_Localite;

        public Commercialisation_LienLocalite()
        {
            // Both references start empty, so the key setters accept direct writes on a new
            // object.
            this._Commercialisation_Lien = default(EntityRef<Commercialisation_Lien>);
            this._Global_Localite = default(EntityRef<Global_Localite>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdLien", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdLien
        {
            get
            {
                return this._IdLien;
            }
            set
            {
                if ((this._IdLien != value))
                {
                    // After Commercialisation_Lien is loaded or assigned, even to null, a
                    // different IdLien throws; set the reference instead. Writing the same value
                    // is skipped and does not throw.
                    if (this._Commercialisation_Lien.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdLien = value;
                    this.SendPropertyChanged("IdLien");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdLocalite", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdLocalite
        {
            get
            {
                return this._IdLocalite;
            }
            set
            {
                if ((this._IdLocalite != value))
                {
                    // Same rule, tied to the Global_Localite reference.
                    if (this._Global_Localite.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdLocalite = value;
                    this.SendPropertyChanged("IdLocalite");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Inclure", DbType = "Bit NOT NULL")]
        public bool Inclure
        {
            get
            {
                return this._Inclure;
            }
            set
            {
                // Changes only when the value differs, with no check against any reference.
                if ((this._Inclure != value))
                {
                    this.SendPropertyChanging();
                    this._Inclure = value;
                    this.SendPropertyChanged("Inclure");
                }
            }
        }

        /// <summary>
        /// Child side of FK_LienLocalite_Lien: IdLien matches Id on Commercialisation_Lien.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_LienLocalite_Lien", Storage = "_Commercialisation_Lien", ThisKey = "IdLien", OtherKey = "Id", IsForeignKey = true)]
        public Commercialisation_Lien Commercialisation_Lien
        {
            get
            {
                return this._Commercialisation_Lien.Entity;
            }
            set
            {
                Commercialisation_Lien previousValue = this._Commercialisation_Lien.Entity;
                // The never-set case makes a first assignment run even when both sides are null:
                // on a new row, setting Commercialisation_Lien to null marks it as assigned and
                // sets IdLien to 0, after which the IdLien setter rejects other values.
                if (((previousValue != value)
                            || (this._Commercialisation_Lien.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Entity is cleared before Remove so that if the Lien's collection calls
                        // back into this setter with null, the guard finds nothing left to do.
                        this._Commercialisation_Lien.Entity = null;
                        previousValue.Commercialisation_LienLocalite.Remove(this);
                    }
                    this._Commercialisation_Lien.Entity = value;
                    if ((value != null))
                    {
                        // Linking to a Lien whose Id is 8 adds this row to its collection and sets
                        // IdLien to 8.
                        value.Commercialisation_LienLocalite.Add(this);
                        this._IdLien = value.Id;
                    }
                    else
                    {
                        // Unlinking stores 0 in the key field without raising an IdLien event.
                        this._IdLien = default(int);
                    }
                    this.SendPropertyChanged("Commercialisation_Lien");
                }
            }
        }

        /// <summary>
        /// Child side of FK_LienLocalite_Localite: IdLocalite matches Id on Global_Localite.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_LienLocalite_Localite", Storage = "_Global_Localite", ThisKey = "IdLocalite", OtherKey = "Id", IsForeignKey = true)]
        public Global_Localite Global_Localite
        {
            get
            {
                return this._Global_Localite.Entity;
            }
            set
            {
                Global_Localite previousValue = this._Global_Localite.Entity;
                // Same guard as the Lien reference, including the first assignment of null on a
                // new row.
                if (((previousValue != value)
                            || (this._Global_Localite.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Global_Localite.Entity = null;
                        previousValue.Commercialisation_LienLocalite.Remove(this);
                    }
                    this._Global_Localite.Entity = value;
                    if ((value != null))
                    {
                        value.Commercialisation_LienLocalite.Add(this);
                        // Copies the Localite's Id at linking time: Id 21 gives IdLocalite 21.
                        this._IdLocalite = value.Id;
                    }
                    else
                    {
                        this._IdLocalite = default(int);
                    }
                    this.SendPropertyChanged("Global_Localite");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skipped when there is no subscriber; otherwise it passes the shared empty-named
        /// argument.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new argument object per call carries the changed property's name.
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
