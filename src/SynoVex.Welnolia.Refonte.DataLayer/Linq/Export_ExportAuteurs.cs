/*
 * Maps one row of the Export.ExportAuteurs table for LINQ to SQL: a database-assigned Id, an
 * export date and a LastIdExportAuteur integer. Each of the three setters compares the new value
 * with the stored field, then raises PropertyChanging, writes the field and raises
 * PropertyChanged. Because of this, a DataContext tracking the entity records an update only when
 * a value really differs.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Export.ExportAuteurs")]
    public class Export_ExportAuteurs : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is passed on every PropertyChanging
        /// event, so no arguments object is allocated per change, and listeners learn only that
        /// some property is about to change.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _Id;
        
        private System.DateTime _ExportDate;
        
        private int _LastIdExportAuteur;

        public Export_ExportAuteurs()
        {
        }

        /// <summary>
        /// IsDbGenerated with AutoSync.OnInsert means the database assigns the identity and the
        /// value is read back into _Id after the insert, so a new entity holds 0 until then.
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
                // Equal values skip the block, so reassigning the same Id raises no events and
                // does not mark the entity as changed.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdExportAuteur", DbType="Int NOT NULL")]
        public int LastIdExportAuteur
        {
            get
            {
                return this._LastIdExportAuteur;
            }

            set
            {
                if ((this._LastIdExportAuteur != value))
                {
                    this.SendPropertyChanging();
                    this._LastIdExportAuteur = value;
                    this.SendPropertyChanged("LastIdExportAuteur");
                }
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
                // Unlike the changing event, this one carries the property name and builds a new
                // arguments object on each call.
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
