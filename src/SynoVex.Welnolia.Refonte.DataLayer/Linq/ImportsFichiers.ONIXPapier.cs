/*
 * Maps a row of ImportsFichiers.FichierONIXPapier that shares its key with an
 * ImportsFichiers_Fichier row and owns a set of paper movements. IdFichier is both primary key and
 * foreign key, so the ImportsFichiers_Fichier reference is one-to-one: assigning it points the
 * Fichier's back-reference at this object and copies its Id. The movement collection is an
 * EntitySet whose attach and detach callbacks set or clear each movement's back-reference, so
 * adding to or removing from the set relinks a movement. Scalar setters raise PropertyChanging and
 * PropertyChanged around each real change.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportsFichiers.FichierONIXPapier")]
    public class ImportsFichiers_FichierONIXPapier : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Primary key and foreign key at once. It must equal the Id of the linked
        /// ImportsFichiers_Fichier, and it is the value the movements are joined on through their
        /// IdFichier.
        /// </summary>
        private int _IdFichier;
        private int _NbProduct;
        private System.Nullable<System.DateTime> _SentDateTime;
        /// <summary>
        /// XElement has no value equality, so the setter compares references. Editing this element
        /// in place raises no events; only assigning a different element object does.
        /// </summary>
        private System.Xml.Linq.XElement _HeaderXML;
        private System.Nullable<System.DateTime> _QuandFinImport;
        private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;
        private EntitySet<ImportsFichiers_FichierONIXPapierMouvement> _ImportsFichiers_FichierONIXPapierMouvement;
        public ImportsFichiers_FichierONIXPapier()
        {
            this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
            // The callbacks run whenever a movement enters or leaves the set. They keep each
            // movement's ImportsFichiers_FichierONIXPapier pointing back at this object.
            this._ImportsFichiers_FichierONIXPapierMouvement = new EntitySet<ImportsFichiers_FichierONIXPapierMouvement>(new Action<ImportsFichiers_FichierONIXPapierMouvement>(this.attach_ImportsFichiers_FichierONIXPapierMouvement), new Action<ImportsFichiers_FichierONIXPapierMouvement>(this.detach_ImportsFichiers_FichierONIXPapierMouvement));
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdFichier", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdFichier
        {
            get
            {
                return this._IdFichier;
            }

            set
            {
                if ((this._IdFichier != value))
                {
                    // Once the Fichier is loaded or assigned, the key can only change by assigning
                    // another Fichier. This keeps key and object in agreement.
                    if (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdFichier = value;
                    this.SendPropertyChanged("IdFichier");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NbProduct", DbType = "Int NOT NULL")]
        public int NbProduct
        {
            get
            {
                return this._NbProduct;
            }

            set
            {
                if ((this._NbProduct != value))
                {
                    this.SendPropertyChanging();
                    this._NbProduct = value;
                    this.SendPropertyChanged("NbProduct");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SentDateTime", DbType = "DateTime")]
        public System.Nullable<System.DateTime> SentDateTime
        {
            get
            {
                return this._SentDateTime;
            }

            set
            {
                // Lifted comparison on nullable dates: null against null counts as equal and
                // raises nothing, while null against a value counts as a change.
                if ((this._SentDateTime != value))
                {
                    this.SendPropertyChanging();
                    this._SentDateTime = value;
                    this.SendPropertyChanged("SentDateTime");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never keeps this Xml column out of the optimistic concurrency check, so a
        /// concurrent edit to it alone is not detected on update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_HeaderXML", DbType = "Xml", CanBeNull = true, UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public System.Xml.Linq.XElement HeaderXML
        {
            get
            {
                return this._HeaderXML;
            }

            set
            {
                if ((this._HeaderXML != value))
                {
                    this.SendPropertyChanging();
                    this._HeaderXML = value;
                    this.SendPropertyChanged("HeaderXML");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_QuandFinImport", DbType = "DateTime")]
        public System.Nullable<System.DateTime> QuandFinImport
        {
            get
            {
                return this._QuandFinImport;
            }

            set
            {
                if ((this._QuandFinImport != value))
                {
                    this.SendPropertyChanging();
                    this._QuandFinImport = value;
                    this.SendPropertyChanged("QuandFinImport");
                }
            }
        }

        /// <summary>
        /// One-to-one link. The old Fichier's ImportsFichiers_FichierONIXPapier is cleared and the
        /// new one's is set to this. Its Id is then copied straight into _IdFichier without passing
        /// the guarded IdFichier setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FichierONIXPapier_Fichier", Storage = "_ImportsFichiers_Fichier", ThisKey = "IdFichier", OtherKey = "Id", IsForeignKey = true)]
        public ImportsFichiers_Fichier ImportsFichiers_Fichier
        {
            get
            {
                return this._ImportsFichiers_Fichier.Entity;
            }

            set
            {
                ImportsFichiers_Fichier previousValue = this._ImportsFichiers_Fichier.Entity;
                if (((previousValue != value)
                            || (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing our side first covers a call back from the Fichier side. That
                        // call finds previousValue null and the reference already assigned, so it
                        // returns without doing anything.
                        this._ImportsFichiers_Fichier.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXPapier = null;
                    }
                    this._ImportsFichiers_Fichier.Entity = value;
                    if ((value != null))
                    {
                        value.ImportsFichiers_FichierONIXPapier = this;
                        this._IdFichier = value.Id;
                    }
                    else
                    {
                        // Example: assigning a Fichier with Id 7 sets _IdFichier to 7, and
                        // assigning null afterwards resets it to 0.
                        this._IdFichier = default(int);
                    }
                    this.SendPropertyChanged("ImportsFichiers_Fichier");
                }
            }
        }

        /// <summary>
        /// One-to-many link from this row to its paper movements, joined on IdFichier at both ends.
        /// The mapping declares DeleteRule NO ACTION, so no cascade is described for the movements.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FichierONIXPapierMouvement_FichierONIXPapier", Storage = "_ImportsFichiers_FichierONIXPapierMouvement", ThisKey = "IdFichier", OtherKey = "IdFichier", DeleteRule = "NO ACTION")]
        public EntitySet<ImportsFichiers_FichierONIXPapierMouvement> ImportsFichiers_FichierONIXPapierMouvement
        {
            get
            {
                return this._ImportsFichiers_FichierONIXPapierMouvement;
            }

            set
            {
                // Assign replaces the set's contents rather than the set object. The attach and
                // detach callbacks therefore still run for the items that come and go.
                this._ImportsFichiers_FichierONIXPapierMouvement.Assign(value);
            }
        }

        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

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
        /// The changing event fires on this object because gaining a movement in its collection
        /// changes it too. Setting the movement's back-reference then links it here.
        /// </summary>
        private void attach_ImportsFichiers_FichierONIXPapierMouvement(ImportsFichiers_FichierONIXPapierMouvement entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_FichierONIXPapier = this;
        }

        /// <summary>
        /// Inverse of attach: the movement is left with no paper record until it is attached
        /// elsewhere.
        /// </summary>
        private void detach_ImportsFichiers_FichierONIXPapierMouvement(ImportsFichiers_FichierONIXPapierMouvement entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_FichierONIXPapier = null;
        }

        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    }
}
