/*
 * Maps ImportsFichiers.FichierONIXPapierMouvementXML, which stores one XML value per paper
 * movement and shares its key with that movement. IdPapierMouvement is both primary and foreign
 * key, so the reference to ImportsFichiers_FichierONIXPapierMouvement is one-to-one. Assigning
 * that reference sets the movement's back-reference to this row and copies the movement's Id into
 * the key. Setters raise PropertyChanging before and PropertyChanged after each real change.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportsFichiers.FichierONIXPapierMouvementXML")]
    public class ImportsFichiers_FichierONIXPapierMouvementXML : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Primary key and foreign key at once. It must equal the Id of the linked paper movement,
        /// so there is at most one XML row per movement.
        /// </summary>
        private int _IdPapierMouvement;
        /// <summary>
        /// Compared by reference in the setter, so changing this element in place raises no events.
        /// </summary>
        private System.Xml.Linq.XElement _XML;
        private EntityRef<ImportsFichiers_FichierONIXPapierMouvement> _ImportsFichiers_FichierONIXPapierMouvement;
        public ImportsFichiers_FichierONIXPapierMouvementXML()
        {
            this._ImportsFichiers_FichierONIXPapierMouvement = default(EntityRef<ImportsFichiers_FichierONIXPapierMouvement>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdPapierMouvement", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdPapierMouvement
        {
            get
            {
                return this._IdPapierMouvement;
            }

            set
            {
                if ((this._IdPapierMouvement != value))
                {
                    // Once the movement is loaded or assigned, the key can change only by
                    // assigning another movement. Otherwise key and object would disagree.
                    if (this._ImportsFichiers_FichierONIXPapierMouvement.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdPapierMouvement = value;
                    this.SendPropertyChanged("IdPapierMouvement");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never leaves this Xml column out of the optimistic concurrency check made on
        /// update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_XML", DbType = "Xml", CanBeNull = true, UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public System.Xml.Linq.XElement XML
        {
            get
            {
                return this._XML;
            }

            set
            {
                if ((this._XML != value))
                {
                    this.SendPropertyChanging();
                    this._XML = value;
                    this.SendPropertyChanged("XML");
                }
            }
        }

        /// <summary>
        /// One-to-one link. The old movement's ImportsFichiers_FichierONIXPapierMouvementXML is
        /// cleared, the new one's is set to this, and its Id is written straight into the key
        /// field, bypassing the guarded setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FichierONIXPapierMouvementXML_FichierONIXMouvement", Storage = "_ImportsFichiers_FichierONIXPapierMouvement", ThisKey = "IdPapierMouvement", OtherKey = "Id", IsForeignKey = true)]
        public ImportsFichiers_FichierONIXPapierMouvement ImportsFichiers_FichierONIXPapierMouvement
        {
            get
            {
                return this._ImportsFichiers_FichierONIXPapierMouvement.Entity;
            }

            set
            {
                ImportsFichiers_FichierONIXPapierMouvement previousValue = this._ImportsFichiers_FichierONIXPapierMouvement.Entity;
                // The second test lets a first assignment run even if it repeats the current
                // value, so setting null on a fresh object still marks the reference as assigned.
                if (((previousValue != value)
                            || (this._ImportsFichiers_FichierONIXPapierMouvement.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing this side first covers a call back from the movement side with
                        // null. That call finds previousValue null and the reference assigned, so
                        // it does nothing.
                        this._ImportsFichiers_FichierONIXPapierMouvement.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXPapierMouvementXML = null;
                    }
                    this._ImportsFichiers_FichierONIXPapierMouvement.Entity = value;
                    if ((value != null))
                    {
                        value.ImportsFichiers_FichierONIXPapierMouvementXML = this;
                        this._IdPapierMouvement = value.Id;
                    }
                    else
                    {
                        // Example: a movement with Id 12 sets _IdPapierMouvement to 12, and null
                        // afterwards sets it to 0.
                        this._IdPapierMouvement = default(int);
                    }
                    this.SendPropertyChanged("ImportsFichiers_FichierONIXPapierMouvement");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses one shared args object with an empty name, so listeners are told a change is coming
        /// but not which property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static, so one instance is shared by every object of this class.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    }
}
