/*
 * Maps one row of Export.ExportOeuvres: a database-assigned Id, an export date and two integer
 * columns, LastIdExportOeuvre and LastIdIndexAuteur. Each setter changes the field only when the
 * value differs, wrapping the write in PropertyChanging and PropertyChanged so a DataContext can
 * track the edit.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Export.ExportOeuvres")]
    public class Export_ExportOeuvres : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Static and shared by all instances: PropertyChanging here never names the property, only
        /// that one is about to change.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _Id;
        
        private System.DateTime _ExportDate;
        
        private int _LastIdExportOeuvre;
        
        private int _LastIdIndexAuteur;

        public Export_ExportOeuvres()
        {
        }

        /// <summary>
        /// Primary key filled in by the database on insert and read back because of
        /// AutoSync.OnInsert, so it reads 0 on an object not yet submitted.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdExportOeuvre", DbType="Int NOT NULL")]
        public int LastIdExportOeuvre
        {
            get
            {
                return this._LastIdExportOeuvre;
            }

            set
            {
                // An equal value leaves the block untouched, so neither event fires and the row is
                // not marked as updated.
                if ((this._LastIdExportOeuvre != value))
                {
                    this.SendPropertyChanging();
                    this._LastIdExportOeuvre = value;
                    this.SendPropertyChanged("LastIdExportOeuvre");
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

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the field is overwritten, which is when a tracking DataContext captures
        /// the original values. A setter that wrote first would lose them.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            // Skips work when no one has subscribed. Otherwise it sends the specific property
            // name, unlike the changing event.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
