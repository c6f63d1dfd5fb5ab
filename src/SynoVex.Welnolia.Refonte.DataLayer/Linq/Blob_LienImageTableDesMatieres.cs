/*
 * Maps one row of the Blob.LienImageTableDesMatieres table, which joins a Blob_TableDesMatieres
 * row to a Blob_Image row through two integer keys and two lazily filled references. Each key and
 * its reference must agree. Setting a reference rewrites its key, and once a reference is loaded
 * or assigned, the key can only change through that reference. On the table-of-contents side the
 * link is one-to-one, because the other entity holds a single link, while the image side keeps a
 * collection of links. Every setter raises PropertyChanging before writing and PropertyChanged
 * after, so a subscribed change tracker can record the edit.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Blob.LienImageTableDesMatieres")]
    public class Blob_LienImageTableDesMatieres : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        
        /// <summary>
        /// Allocated once and reused for every PropertyChanging raise; its empty property name
        /// tells listeners that something is about to change, not which property.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        
        private int _IdTableDesMatieres;
        
        private int _IdImage;
        
        /// <summary>
        /// Starts as a default EntityRef with nothing loaded or assigned, so IdImage may be written
        /// directly until this reference is filled.
        /// </summary>
        private EntityRef<Blob_Image> _Blob_Image;

        private EntityRef<Blob_TableDesMatieres> _Blob_TableDesMatieres;

        public Blob_LienImageTableDesMatieres()
        {
            this._Blob_Image = default(EntityRef<Blob_Image>);
            this._Blob_TableDesMatieres = default(EntityRef<Blob_TableDesMatieres>);
        }

        /// <summary>
        /// IdTableDesMatieres is both the primary key and the foreign key to the table of contents,
        /// so there is at most one link row per table of contents.
        /// </summary>
        [Column(Storage="_IdTableDesMatieres", DbType="Int NOT NULL", IsPrimaryKey=true)]
        public int IdTableDesMatieres
        {
            get
            {
                return this._IdTableDesMatieres;
            }
            set
            {
                if ((this._IdTableDesMatieres != value))
                {
					// Once the reference is loaded or assigned, the key must follow it; a raw key
					// change would make the two disagree, so it throws, and the caller must set
					// Blob_TableDesMatieres instead.
					if (this._Blob_TableDesMatieres.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    // Raised before the field changes so a listener can still read the old value.
                    this.SendPropertyChanging();
                    this._IdTableDesMatieres = value;
                    this.SendPropertyChanged("IdTableDesMatieres");
                }
            }
        }
        
        [Column(Storage="_IdImage", DbType="Int NOT NULL")]
        public int IdImage
        {
            get
            {
                return this._IdImage;
            }
            set
            {
                if ((this._IdImage != value))
                {
					if (this._Blob_Image.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._IdImage = value;
                    this.SendPropertyChanged("IdImage");
                }
            }
        }
        
        [Association(Name="FK_LienImageTableDesMatieres_Image", Storage="_Blob_Image", ThisKey="IdImage", OtherKey="Id", IsForeignKey=true)]
        public Blob_Image Blob_Image
        {
            get
            {
                return this._Blob_Image.Entity;
            }
            set
            {
                Blob_Image previousValue = this._Blob_Image.Entity;
                // Proceeds on a different reference, or on the same one while nothing is loaded,
                // so assigning null to an unloaded reference still marks it as assigned.
                if (((previousValue != value) 
                            || (this._Blob_Image.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before Remove so that, if the image's collection callback sets
                        // this property back to null, the guard above sees no change and stops
                        // instead of recursing.
                        this._Blob_Image.Entity = null;
                        previousValue.Blob_LienImageTableDesMatieres.Remove(this);
                    }
                    // Set before Add for the same reason: a callback that assigns this link's
                    // reference back to value finds it already there and returns.
                    this._Blob_Image.Entity = value;
                    if ((value != null))
                    {
                        value.Blob_LienImageTableDesMatieres.Add(this);
                        // Example: assigning an image whose Id is 7 writes 7 straight into the
                        // field, bypassing the IdImage setter and its exception check.
                        this._IdImage = value.Id;
                    }
                    else
                    {
                        // The column is NOT NULL, so detaching the image leaves the key at 0, not
                        // null.
                        this._IdImage = default(int);
                    }
                    this.SendPropertyChanged("Blob_Image");
                }
            }
        }
        
        [Association(Name="FK_LienImageTableDesMatieres_TableDesMatieres", Storage="_Blob_TableDesMatieres", ThisKey="IdTableDesMatieres", OtherKey="Id", IsForeignKey=true)]
        public Blob_TableDesMatieres Blob_TableDesMatieres
        {
            get
            {
                return this._Blob_TableDesMatieres.Entity;
            }
            set
            {
                Blob_TableDesMatieres previousValue = this._Blob_TableDesMatieres.Entity;
                if (((previousValue != value) 
                            || (this._Blob_TableDesMatieres.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Blob_TableDesMatieres.Entity = null;
                        // The table of contents holds a single link rather than a collection, so
                        // the old one is unhooked by nulling its property.
                        previousValue.Blob_LienImageTableDesMatieres = null;
                    }
                    this._Blob_TableDesMatieres.Entity = value;
                    if ((value != null))
                    {
                        value.Blob_LienImageTableDesMatieres = this;
                        this._IdTableDesMatieres = value.Id;
                    }
                    else
                    {
                        this._IdTableDesMatieres = default(int);
                    }
                    this.SendPropertyChanged("Blob_TableDesMatieres");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises nothing when no handler is subscribed.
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
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
