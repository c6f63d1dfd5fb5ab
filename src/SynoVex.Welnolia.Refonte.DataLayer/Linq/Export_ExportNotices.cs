/*
 * Maps one row of the Export.ExportNotices table: an identity Id, a required export date, an
 * optional end date and six integer LastId columns. The row is also the parent side of a
 * one-to-many link to Export_ExportNoticesDetails, joined on their IdExportNotice. Scalar setters
 * write only on a real change and raise PropertyChanging before and PropertyChanged after the
 * write. The child collection is wired with attach and detach callbacks, so that adding or
 * removing a detail here also rewrites that detail's back-reference and foreign key through its
 * own setter.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Export.ExportNotices")]
    public class Export_ExportNotices : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// A single shared arguments object with an empty name serves every PropertyChanging raise
        /// on this type, including the ones fired by the attach and detach callbacks.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _Id;
        
        private System.DateTime _ExportDate;
        
        private int _LastIdIndexEnregistrement;
        
        private int _LastIdIndexMatiere;
        
        private int _LastIdIndexAuteur;
        
        private int _LastIdIndexOeuvre;
        
        private int _LastIdIndexSerie;
        
        private int _LastIdIndexMarqueForEnregistrement;
        
        private System.Nullable<System.DateTime> _ExportEndDate;
        
        /// <summary>
        /// Holds the detail rows whose IdExportNotice equals this Id. It is created once in the
        /// constructor and kept, because the public setter only replaces its contents.
        /// </summary>
        private EntitySet<Export_ExportNoticesDetails> _Export_ExportNoticesDetails;

        public Export_ExportNotices()
        {
            // The set invokes attach after a detail is added and detach after one is removed,
            // which is how the collection side keeps each detail's reference in step.
            this._Export_ExportNoticesDetails = new EntitySet<Export_ExportNoticesDetails>(new Action<Export_ExportNoticesDetails>(this.attach_Export_ExportNoticesDetails), new Action<Export_ExportNoticesDetails>(this.detach_Export_ExportNoticesDetails));
        }

        /// <summary>
        /// The database fills this in on insert. A detail linked to this notice before the insert
        /// copies the value while it is still 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportDate", DbType="DateTime NOT NULL")]
        public System.DateTime ExportDate
        {
            get
            {
                return this._ExportDate;
            }

            set
            {
                if ((this._ExportDate != value))
                {
                    this.SendPropertyChanging();
                    this._ExportDate = value;
                    this.SendPropertyChanged("ExportDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdIndexEnregistrement", DbType="Int NOT NULL")]
        public int LastIdIndexEnregistrement
        {
            get
            {
                return this._LastIdIndexEnregistrement;
            }

            set
            {
                if ((this._LastIdIndexEnregistrement != value))
                {
                    this.SendPropertyChanging();
                    this._LastIdIndexEnregistrement = value;
                    this.SendPropertyChanged("LastIdIndexEnregistrement");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdIndexMatiere", DbType="Int NOT NULL")]
        public int LastIdIndexMatiere
        {
            get
            {
                return this._LastIdIndexMatiere;
            }

            set
            {
                if ((this._LastIdIndexMatiere != value))
                {
                    this.SendPropertyChanging();
                    this._LastIdIndexMatiere = value;
                    this.SendPropertyChanged("LastIdIndexMatiere");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdIndexAuteur", DbType="Int NOT NULL")]
        public int LastIdIndexAuteur
        {
            get
            {
                return this._LastIdIndexAuteur;
            }

            set
            {
                if ((this._LastIdIndexAuteur != value))
                {
                    this.SendPropertyChanging();
                    this._LastIdIndexAuteur = value;
                    this.SendPropertyChanged("LastIdIndexAuteur");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdIndexOeuvre", DbType="Int NOT NULL")]
        public int LastIdIndexOeuvre
        {
            get
            {
                return this._LastIdIndexOeuvre;
            }

            set
            {
                if ((this._LastIdIndexOeuvre != value))
                {
                    this.SendPropertyChanging();
                    this._LastIdIndexOeuvre = value;
                    this.SendPropertyChanged("LastIdIndexOeuvre");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdIndexSerie", DbType="Int NOT NULL")]
        public int LastIdIndexSerie
        {
            get
            {
                return this._LastIdIndexSerie;
            }

            set
            {
                if ((this._LastIdIndexSerie != value))
                {
                    this.SendPropertyChanging();
                    this._LastIdIndexSerie = value;
                    this.SendPropertyChanged("LastIdIndexSerie");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdIndexMarqueForEnregistrement", DbType="Int NOT NULL")]
        public int LastIdIndexMarqueForEnregistrement
        {
            get
            {
                return this._LastIdIndexMarqueForEnregistrement;
            }

            set
            {
                if ((this._LastIdIndexMarqueForEnregistrement != value))
                {
                    this.SendPropertyChanging();
                    this._LastIdIndexMarqueForEnregistrement = value;
                    this.SendPropertyChanged("LastIdIndexMarqueForEnregistrement");
                }
            }
        }

        /// <summary>
        /// Unlike ExportDate, this column accepts null. The lifted != in the setter treats null
        /// against null as equal, so clearing an already empty value raises nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportEndDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> ExportEndDate
        {
            get
            {
                return this._ExportEndDate;
            }

            set
            {
                if ((this._ExportEndDate != value))
                {
                    this.SendPropertyChanging();
                    this._ExportEndDate = value;
                    this.SendPropertyChanged("ExportEndDate");
                }
            }
        }

        /// <summary>
        /// ThisKey Id matches OtherKey IdExportNotice on the detail side, so one notice owns many
        /// details. The foreign key's delete rule is recorded as NO ACTION.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ExportNoticesDetails_ExportNotices", Storage="_Export_ExportNoticesDetails", ThisKey="Id", OtherKey="IdExportNotice", DeleteRule="NO ACTION")]
        public EntitySet<Export_ExportNoticesDetails> Export_ExportNoticesDetails
        {
            get
            {
                return this._Export_ExportNoticesDetails;
            }

            set
            {
                // Assign swaps the items inside the existing set rather than the set object, so
                // the attach and detach callbacks stay hooked up for the new items.
                this._Export_ExportNoticesDetails.Assign(value);
            }
        }

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanging on this notice, then sets the detail's reference. The detail's
        /// setter unhooks it from any previous notice and copies this Id into its IdExportNotice.
        /// </summary>
        private void attach_Export_ExportNoticesDetails(Export_ExportNoticesDetails entity)
        {
            this.SendPropertyChanging();
            entity.Export_ExportNotices = this;
        }

        /// <summary>
        /// Setting the detail's reference to null makes its setter store 0 in IdExportNotice,
        /// because that column is int NOT NULL. A removed detail therefore holds key 0 until it is
        /// linked again.
        /// </summary>
        private void detach_Export_ExportNoticesDetails(Export_ExportNoticesDetails entity)
        {
            this.SendPropertyChanging();
            entity.Export_ExportNotices = null;
        }
    }
}
