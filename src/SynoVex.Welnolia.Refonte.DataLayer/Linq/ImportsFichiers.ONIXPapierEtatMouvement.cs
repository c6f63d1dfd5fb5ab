/*
 * Maps ImportsFichiers.FichierONIXPapierEtatMouvement, a small lookup of rows with a byte key and
 * a label. It exposes every paper movement whose IdEtat matches that key. The EntitySet's attach
 * and detach callbacks keep each movement's state reference in step when movements are added to or
 * removed from the set. Setters raise PropertyChanging and PropertyChanged only when the value
 * really changes.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportsFichiers.FichierONIXPapierEtatMouvement")]
    public class ImportsFichiers_FichierONIXPapierEtatMouvement : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// TinyInt key, so at most 256 states (0 to 255). It is no foreign key here, so unlike the
        /// key fields of the other entities its setter has no guard.
        /// </summary>
        private byte _Id;
        /// <summary>
        /// The column is NVarChar(80) NOT NULL with CanBeNull false. The setter itself accepts null
        /// or longer text, so those limits only apply when the row is saved.
        /// </summary>
        private string _LibelleFr;
        private EntitySet<ImportsFichiers_FichierONIXPapierMouvement> _ImportsFichiers_FichierONIXPapierMouvement;
        public ImportsFichiers_FichierONIXPapierEtatMouvement()
        {
            // The callbacks run when a movement enters or leaves the set, and they point that
            // movement's ImportsFichiers_FichierONIXPapierEtatMouvement at this row or clear it.
            this._ImportsFichiers_FichierONIXPapierMouvement = new EntitySet<ImportsFichiers_FichierONIXPapierMouvement>(new Action<ImportsFichiers_FichierONIXPapierMouvement>(this.attach_ImportsFichiers_FichierONIXPapierMouvement), new Action<ImportsFichiers_FichierONIXPapierMouvement>(this.detach_ImportsFichiers_FichierONIXPapierMouvement));
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", DbType = "TinyInt NOT NULL", IsPrimaryKey = true)]
        public byte Id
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LibelleFr", DbType = "NVarChar(80) NOT NULL", CanBeNull = false)]
        public string LibelleFr
        {
            get
            {
                return this._LibelleFr;
            }

            set
            {
                if ((this._LibelleFr != value))
                {
                    this.SendPropertyChanging();
                    this._LibelleFr = value;
                    this.SendPropertyChanged("LibelleFr");
                }
            }
        }

        /// <summary>
        /// Joins this row's Id to each movement's IdEtat; the mapping declares no cascade on
        /// delete.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FichierONIXPapierMouvement_FichierONIXPapierEtatMouvement", Storage = "_ImportsFichiers_FichierONIXPapierMouvement", ThisKey = "Id", OtherKey = "IdEtat", DeleteRule = "NO ACTION")]
        public EntitySet<ImportsFichiers_FichierONIXPapierMouvement> ImportsFichiers_FichierONIXPapierMouvement
        {
            get
            {
                return this._ImportsFichiers_FichierONIXPapierMouvement;
            }

            set
            {
                // Assign swaps the contents, not the set object, so the attach and detach
                // callbacks still fire for each movement added or removed.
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
        /// Raises changing on this row before linking, since its collection gains a member.
        /// </summary>
        private void attach_ImportsFichiers_FichierONIXPapierMouvement(ImportsFichiers_FichierONIXPapierMouvement entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_FichierONIXPapierEtatMouvement = this;
        }

        /// <summary>
        /// Leaves the movement with no state until it is attached to another one.
        /// </summary>
        private void detach_ImportsFichiers_FichierONIXPapierMouvement(ImportsFichiers_FichierONIXPapierMouvement entity)
        {
            this.SendPropertyChanging();
            entity.ImportsFichiers_FichierONIXPapierEtatMouvement = null;
        }

        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    }
}
