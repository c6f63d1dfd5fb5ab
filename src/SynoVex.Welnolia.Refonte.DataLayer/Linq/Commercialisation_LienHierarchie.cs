/*
 * Maps a Commercialisation.LienHierarchie row for LINQ to SQL: a database-generated key, two
 * foreign keys (IdLien and IdCommercialisable), each paired with an EntityRef to its parent
 * object, and a collection of LienHierarchieHeritage children keyed on Id. A foreign key can be
 * written directly only while its EntityRef holds nothing. Once a parent is loaded or assigned,
 * the key changes only through the reference property, which copies the parent's Id into the
 * private field. The reference setters also move this row between the parents' collections, and
 * this row's own collection callbacks update each heritage child's back-reference.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "Commercialisation.LienHierarchie")]
    public class Commercialisation_LienHierarchie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single shared instance with an empty name serves every PropertyChanging raise, so
        /// listeners are not told which member is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Database identity read back after insert, so it stays 0 on an object that has not been
        /// inserted; heritage children linked earlier copy that 0.
        /// </summary>
        private int _Id;

        private int _IdLien;

        private int _IdCommercialisable;

        /// <summary>
        /// Starts with no value, so HasLoadedOrAssignedValue is false until LINQ to SQL loads the
        /// parent or a setter assigns one, and assigning null also counts.
        /// </summary>
        private EntityRef<Commercialisation_Commercialisable> _Commercialisation_Commercialisable;

        private EntityRef<Commercialisation_Lien> _Commercialisation_Lien;

        private EntitySet<Commercialisation_LienHierarchieHeritage> _Commercialisation_LienHierarchieHeritage;

        public Commercialisation_LienHierarchie()
        {
            // Both references start empty, which leaves the key setters open to direct writes on a
            // freshly built object.
            this._Commercialisation_Commercialisable = default(EntityRef<Commercialisation_Commercialisable>);
            this._Commercialisation_Lien = default(EntityRef<Commercialisation_Lien>);
            // The heritage set gets its callbacks here, so adding a row to it immediately rewrites
            // that row's IdLienHierarchie.
            this._Commercialisation_LienHierarchieHeritage = new EntitySet<Commercialisation_LienHierarchieHeritage>(new Action<Commercialisation_LienHierarchieHeritage>(this.attach_Commercialisation_LienHierarchieHeritage), new Action<Commercialisation_LienHierarchieHeritage>(this.detach_Commercialisation_LienHierarchieHeritage));
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdLien", DbType = "Int NOT NULL")]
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
                    // Once Commercialisation_Lien is loaded or assigned, a raw key write would
                    // disagree with the object, so the library exception is thrown; change the
                    // reference property instead. Writing the key's current value passes, because
                    // the outer check skips it.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdCommercialisable", DbType = "Int NOT NULL")]
        public int IdCommercialisable
        {
            get
            {
                return this._IdCommercialisable;
            }
            set
            {
                if ((this._IdCommercialisable != value))
                {
                    // Same rule for the Commercialisable side: after that reference is set, only
                    // the reference property may change this key.
                    if (this._Commercialisation_Commercialisable.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdCommercialisable = value;
                    this.SendPropertyChanged("IdCommercialisable");
                }
            }
        }

        /// <summary>
        /// Child side of FK_LienHierarchie_Commercialisable: IdCommercialisable here matches Id on
        /// Commercialisation.Commercialisable.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_LienHierarchie_Commercialisable", Storage = "_Commercialisation_Commercialisable", ThisKey = "IdCommercialisable", OtherKey = "Id", IsForeignKey = true)]
        public Commercialisation_Commercialisable Commercialisation_Commercialisable
        {
            get
            {
                return this._Commercialisation_Commercialisable.Entity;
            }
            set
            {
                Commercialisation_Commercialisable previousValue = this._Commercialisation_Commercialisable.Entity;
                // Runs when the object differs or the reference was never set. The second case
                // means that assigning null on a new row still marks the reference as assigned and
                // resets the key to 0, after which IdCommercialisable can no longer be written
                // directly.
                if (((previousValue != value)
                            || (this._Commercialisation_Commercialisable.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Entity is cleared before Remove because Remove runs the parent's detach
                        // callback, which assigns null back to this property. With Entity already
                        // null and the reference marked assigned, that nested call matches the
                        // guard and does nothing.
                        this._Commercialisation_Commercialisable.Entity = null;
                        previousValue.Commercialisation_LienHierarchie.Remove(this);
                    }
                    this._Commercialisation_Commercialisable.Entity = value;
                    if ((value != null))
                    {
                        // Add runs the parent's attach callback, which assigns this same parent
                        // back; Entity already equals value, so that nested call also does
                        // nothing. The key is then copied: linking to a parent whose Id is 42 sets
                        // IdCommercialisable to 42.
                        value.Commercialisation_LienHierarchie.Add(this);
                        this._IdCommercialisable = value.Id;
                    }
                    else
                    {
                        // Unlinking stores 0, the int default, in the key field without raising a
                        // separate event for IdCommercialisable.
                        this._IdCommercialisable = default(int);
                    }
                    this.SendPropertyChanged("Commercialisation_Commercialisable");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_LienHierarchie_Lien", Storage = "_Commercialisation_Lien", ThisKey = "IdLien", OtherKey = "Id", IsForeignKey = true)]
        public Commercialisation_Lien Commercialisation_Lien
        {
            get
            {
                return this._Commercialisation_Lien.Entity;
            }
            set
            {
                Commercialisation_Lien previousValue = this._Commercialisation_Lien.Entity;
                // Same sequence as the Commercialisable reference, applied to IdLien and to the
                // Commercialisation_LienHierarchie collection on Commercialisation_Lien.
                if (((previousValue != value)
                            || (this._Commercialisation_Lien.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Commercialisation_Lien.Entity = null;
                        previousValue.Commercialisation_LienHierarchie.Remove(this);
                    }
                    this._Commercialisation_Lien.Entity = value;
                    if ((value != null))
                    {
                        value.Commercialisation_LienHierarchie.Add(this);
                        // Linking to a Lien whose Id is 8 sets IdLien to 8; unlinking below sets
                        // it to 0.
                        this._IdLien = value.Id;
                    }
                    else
                    {
                        this._IdLien = default(int);
                    }
                    this.SendPropertyChanged("Commercialisation_Lien");
                }
            }
        }

        /// <summary>
        /// Parent side for heritage rows whose IdLienHierarchie equals this row's Id; NO ACTION
        /// means the database refuses to delete this row while such rows remain.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_LienHierarchieHeritage_LienHierarchie", Storage = "_Commercialisation_LienHierarchieHeritage", ThisKey = "Id", OtherKey = "IdLienHierarchie", DeleteRule = "NO ACTION")]
        public EntitySet<Commercialisation_LienHierarchieHeritage> Commercialisation_LienHierarchieHeritage
        {
            get
            {
                return this._Commercialisation_LienHierarchieHeritage;
            }
            set
            {
                // Assign refills the existing set, so the callbacks wired in the constructor still
                // run for each added and removed item.
                this._Commercialisation_LienHierarchieHeritage.Assign(value);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Also raised by the heritage attach and detach callbacks, so changes to that collection
        /// report this row as changing.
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

        /// <summary>
        /// Assigning the reference makes the heritage row's setter drop it from any earlier
        /// LienHierarchie's set and copy this Id into its IdLienHierarchie, which is part of that
        /// row's primary key.
        /// </summary>
        private void attach_Commercialisation_LienHierarchieHeritage(Commercialisation_LienHierarchieHeritage entity)
        {
            this.SendPropertyChanging();
            entity.Commercialisation_LienHierarchie = this;
        }

        /// <summary>
        /// Clearing the reference resets the heritage row's IdLienHierarchie to 0. If the removal
        /// began in that row's own setter, its reference is already null and the assignment changes
        /// nothing.
        /// </summary>
        private void detach_Commercialisation_LienHierarchieHeritage(Commercialisation_LienHierarchieHeritage entity)
        {
            this.SendPropertyChanging();
            entity.Commercialisation_LienHierarchie = null;
        }
    }

}
