/*
 * Maps one row of the ImportsFichiers.FichierONIXPack table to an object that LINQ to SQL can
 * track. The row is keyed by two movement ids plus a rank. Each of the two ids also points at a
 * row of ImportsFichiers_FichierONIXMouvement. Assigning a movement object through either
 * reference property moves this row between the movements' collections and copies the movement's
 * Id into the matching key field. Every setter raises PropertyChanging before a real change and
 * PropertyChanged after it, so a listener such as a DataContext can record the old state first.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportsFichiers.FichierONIXPack")]
    public class ImportsFichiers_FichierONIXPack : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Part of the three-part primary key with _IdMouvementSousProduct and _Rang, and also the
        /// foreign key behind the ImportsFichiers_FichierONIXMouvement reference.
        /// </summary>
        private int _IdMouvement;
        private int _IdMouvementSousProduct;
        private byte _Rang;
        /// <summary>
        /// Follows IdMouvement. The next EntityRef is a separate link to the same table through
        /// IdMouvementSousProduct, so one pack row can point at two different movements.
        /// </summary>
        private EntityRef<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;
        private EntityRef<ImportsFichiers_FichierONIXMouvement> _IdMouvementSousProductImportsFichiers_FichierONIXMouvement;
        public ImportsFichiers_FichierONIXPack()
        {
            // EntityRef is a struct, so its default is empty and not loaded.
            // HasLoadedOrAssignedValue stays false until a movement is assigned or loaded.
            this._ImportsFichiers_FichierONIXMouvement = default(EntityRef<ImportsFichiers_FichierONIXMouvement>);
            this._IdMouvementSousProductImportsFichiers_FichierONIXMouvement = default(EntityRef<ImportsFichiers_FichierONIXMouvement>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdMouvement", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdMouvement
        {
            get
            {
                return this._IdMouvement;
            }

            set
            {
                if ((this._IdMouvement != value))
                {
                    // Once the movement object is loaded or assigned, the id may only change by
                    // assigning another movement; otherwise the id and the object would disagree.
                    // This exception enforces that.
                    if (this._ImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    // Changing is raised before the write so a listener can still read the old
                    // value.
                    this.SendPropertyChanging();
                    this._IdMouvement = value;
                    this.SendPropertyChanged("IdMouvement");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdMouvementSousProduct", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdMouvementSousProduct
        {
            get
            {
                return this._IdMouvementSousProduct;
            }

            set
            {
                if ((this._IdMouvementSousProduct != value))
                {
                    // Same rule as IdMouvement, but guarded by the second movement reference
                    // rather than the first.
                    if (this._IdMouvementSousProductImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdMouvementSousProduct = value;
                    this.SendPropertyChanged("IdMouvementSousProduct");
                }
            }
        }

        /// <summary>
        /// Last part of the key. As a TinyInt it holds 0 to 255, and it has no reference, so its
        /// setter has no guard.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Rang", DbType = "TinyInt NOT NULL", IsPrimaryKey = true)]
        public byte Rang
        {
            get
            {
                return this._Rang;
            }

            set
            {
                if ((this._Rang != value))
                {
                    this.SendPropertyChanging();
                    this._Rang = value;
                    this.SendPropertyChanged("Rang");
                }
            }
        }

        /// <summary>
        /// Assigning here takes this pack out of the old movement's ImportsFichiers_FichierONIXPack
        /// collection and adds it to the new one's. The new movement's Id then goes straight into
        /// _IdMouvement.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FichierONIXPack_FichierONIXMouvement", Storage = "_ImportsFichiers_FichierONIXMouvement", ThisKey = "IdMouvement", OtherKey = "Id", IsForeignKey = true)]
        public ImportsFichiers_FichierONIXMouvement ImportsFichiers_FichierONIXMouvement
        {
            get
            {
                return this._ImportsFichiers_FichierONIXMouvement.Entity;
            }

            set
            {
                ImportsFichiers_FichierONIXMouvement previousValue = this._ImportsFichiers_FichierONIXMouvement.Entity;
                // The second test lets a first assignment through even when it repeats the current
                // value. On a fresh object, setting null still runs the body, marks the reference
                // as assigned and sets _IdMouvement to 0.
                if (((previousValue != value)
                            || (this._ImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing this side before Remove matters if removal calls back into this
                        // setter with null. previousValue is then already null and the reference
                        // counts as assigned, so the call does nothing and no loop forms.
                        this._ImportsFichiers_FichierONIXMouvement.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXPack.Remove(this);
                    }
                    this._ImportsFichiers_FichierONIXMouvement.Entity = value;
                    if ((value != null))
                    {
                        value.ImportsFichiers_FichierONIXPack.Add(this);
                        // Writing the field skips the guarded IdMouvement setter, which would
                        // throw now that the reference is assigned, and raises no IdMouvement
                        // event. Example: a movement with Id 42 sets _IdMouvement to 42, and a
                        // later null sets it to 0.
                        this._IdMouvement = value.Id;
                    }
                    else
                    {
                        this._IdMouvement = default(int);
                    }
                    this.SendPropertyChanged("ImportsFichiers_FichierONIXMouvement");
                }
            }
        }

        /// <summary>
        /// Mirror of the reference above for the second key column. It updates the other side's
        /// FichierONIXPack_FichierONIXMouvement1 collection and writes _IdMouvementSousProduct.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FichierONIXPack_FichierONIXMouvement1", Storage = "_IdMouvementSousProductImportsFichiers_FichierONIXMouvement", ThisKey = "IdMouvementSousProduct", OtherKey = "Id", IsForeignKey = true)]
        public ImportsFichiers_FichierONIXMouvement IdMouvementSousProductImportsFichiers_FichierONIXMouvement
        {
            get
            {
                return this._IdMouvementSousProductImportsFichiers_FichierONIXMouvement.Entity;
            }

            set
            {
                ImportsFichiers_FichierONIXMouvement previousValue = this._IdMouvementSousProductImportsFichiers_FichierONIXMouvement.Entity;
                if (((previousValue != value)
                            || (this._IdMouvementSousProductImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._IdMouvementSousProductImportsFichiers_FichierONIXMouvement.Entity = null;
                        previousValue.FichierONIXPack_FichierONIXMouvement1.Remove(this);
                    }
                    this._IdMouvementSousProductImportsFichiers_FichierONIXMouvement.Entity = value;
                    if ((value != null))
                    {
                        value.FichierONIXPack_FichierONIXMouvement1.Add(this);
                        this._IdMouvementSousProduct = value.Id;
                    }
                    else
                    {
                        this._IdMouvementSousProduct = default(int);
                    }
                    this.SendPropertyChanged("IdMouvementSousProductImportsFichiers_FichierONIXMouvement");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes one shared args object with an empty property name, so a changing listener learns
        /// that this object is about to change but not which property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing event, each call builds fresh args that carry the property name.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static, so one instance serves every object of this class.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    }
}
