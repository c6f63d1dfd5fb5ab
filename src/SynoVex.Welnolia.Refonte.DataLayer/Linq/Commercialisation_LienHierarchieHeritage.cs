/*
 * Maps a Commercialisation.LienHierarchieHeritage row: one pairing of a LienHierarchie with a
 * Commercialisable, plus an Inclure bit. The two foreign keys together form the primary key, so
 * the database holds at most one row per pair. Each key is paired with an EntityRef whose setter
 * copies the parent's Id and moves this row between the parents' LienHierarchieHeritage
 * collections. Direct writes to a key are allowed only while its reference is empty, so once a row
 * is linked through objects, its keys change only through the reference properties.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "Commercialisation.LienHierarchieHeritage")]
    public class Commercialisation_LienHierarchieHeritage : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared empty-named argument for all PropertyChanging raises; it carries no property
        /// name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// First half of the composite key and also the foreign key to LienHierarchie.Id. It is not
        /// database-generated, so it holds only what this object is given, starting at 0.
        /// </summary>
        private int _IdLienHierarchie;

        /// <summary>
        /// Second half of the composite key and the foreign key to Commercialisable.Id.
        /// </summary>
        private int _IdCommercialisable;

        /// <summary>
        /// Plain Bit NOT NULL column; a new object starts false.
        /// </summary>
        private bool _Inclure;

        private EntityRef<Commercialisation_Commercialisable> _Commercialisation_Commercialisable;

        private EntityRef<Commercialisation_LienHierarchie> _Commercialisation_LienHierarchie;

        public Commercialisation_LienHierarchieHeritage()
        {
            // Both references start empty, so both key setters accept direct writes until a parent
            // is loaded or assigned.
            this._Commercialisation_Commercialisable = default(EntityRef<Commercialisation_Commercialisable>);
            this._Commercialisation_LienHierarchie = default(EntityRef<Commercialisation_LienHierarchie>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdLienHierarchie", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdLienHierarchie
        {
            get
            {
                return this._IdLienHierarchie;
            }
            set
            {
                if ((this._IdLienHierarchie != value))
                {
                    // Throws once the LienHierarchie reference holds a value, even if that value
                    // is null, because the key would then disagree with the object; writing the
                    // current value is skipped by the outer check and never throws.
                    if (this._Commercialisation_LienHierarchie.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdLienHierarchie = value;
                    this.SendPropertyChanged("IdLienHierarchie");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdCommercialisable", DbType = "Int NOT NULL", IsPrimaryKey = true)]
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
                    // Same rule for the Commercialisable side of the key.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Inclure", DbType = "Bit NOT NULL")]
        public bool Inclure
        {
            get
            {
                return this._Inclure;
            }
            set
            {
                // No reference guards this column, so it can change at any time, raising events
                // only when the value actually differs.
                if ((this._Inclure != value))
                {
                    this.SendPropertyChanging();
                    this._Inclure = value;
                    this.SendPropertyChanged("Inclure");
                }
            }
        }

        /// <summary>
        /// Child side of FK_LienHierarchieHeritage_Commercialisable: IdCommercialisable matches Id
        /// on Commercialisation.Commercialisable.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_LienHierarchieHeritage_Commercialisable", Storage = "_Commercialisation_Commercialisable", ThisKey = "IdCommercialisable", OtherKey = "Id", IsForeignKey = true)]
        public Commercialisation_Commercialisable Commercialisation_Commercialisable
        {
            get
            {
                return this._Commercialisation_Commercialisable.Entity;
            }
            set
            {
                Commercialisation_Commercialisable previousValue = this._Commercialisation_Commercialisable.Entity;
                // The never-set case lets a first assignment of null run, which marks the
                // reference as assigned and sets the key to 0.
                if (((previousValue != value)
                            || (this._Commercialisation_Commercialisable.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Entity is cleared first so that the Commercialisable's detach callback,
                        // which assigns null back here during Remove, meets the guard and does
                        // nothing.
                        this._Commercialisation_Commercialisable.Entity = null;
                        previousValue.Commercialisation_LienHierarchieHeritage.Remove(this);
                    }
                    this._Commercialisation_Commercialisable.Entity = value;
                    if ((value != null))
                    {
                        // The attach callback run by Add assigns this same parent back and is
                        // likewise a no-op. The key is then copied: linking to a Commercialisable
                        // with Id 15 sets IdCommercialisable to 15.
                        value.Commercialisation_LienHierarchieHeritage.Add(this);
                        this._IdCommercialisable = value.Id;
                    }
                    else
                    {
                        this._IdCommercialisable = default(int);
                    }
                    this.SendPropertyChanged("Commercialisation_Commercialisable");
                }
            }
        }

        /// <summary>
        /// Child side of FK_LienHierarchieHeritage_LienHierarchie: IdLienHierarchie matches Id on
        /// Commercialisation.LienHierarchie.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_LienHierarchieHeritage_LienHierarchie", Storage = "_Commercialisation_LienHierarchie", ThisKey = "IdLienHierarchie", OtherKey = "Id", IsForeignKey = true)]
        public Commercialisation_LienHierarchie Commercialisation_LienHierarchie
        {
            get
            {
                return this._Commercialisation_LienHierarchie.Entity;
            }
            set
            {
                Commercialisation_LienHierarchie previousValue = this._Commercialisation_LienHierarchie.Entity;
                if (((previousValue != value)
                            || (this._Commercialisation_LienHierarchie.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before Remove for the same reason: the LienHierarchie detach
                        // callback assigns null back into this setter, and with Entity already
                        // null it falls through.
                        this._Commercialisation_LienHierarchie.Entity = null;
                        previousValue.Commercialisation_LienHierarchieHeritage.Remove(this);
                    }
                    this._Commercialisation_LienHierarchie.Entity = value;
                    if ((value != null))
                    {
                        value.Commercialisation_LienHierarchieHeritage.Add(this);
                        // Copies the parent's Id at this moment: a LienHierarchie with Id 3 gives
                        // IdLienHierarchie 3, while an uninserted parent still gives 0.
                        this._IdLienHierarchie = value.Id;
                    }
                    else
                    {
                        // Unlinking writes 0 straight into the key field without a separate
                        // IdLienHierarchie event.
                        this._IdLienHierarchie = default(int);
                    }
                    this.SendPropertyChanged("Commercialisation_LienHierarchie");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skipped when nobody subscribes; otherwise every subscriber gets the shared empty-named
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
        /// Builds a new argument object per call so that the changed property's name is passed on.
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
