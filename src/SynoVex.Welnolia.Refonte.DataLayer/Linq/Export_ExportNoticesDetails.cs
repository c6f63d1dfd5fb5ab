/*
 * Maps one row of Export.ExportNoticesDetails, a child of Export_ExportNotices through
 * IdExportNotice and optionally of Systeme_Fournisseur through IdFournisseur. Each foreign key has
 * both a raw id property and an EntityRef-backed reference property. Assigning a reference
 * detaches the row from the old parent's collection, adds it to the new one and copies the new
 * parent's Id into the key field. Once a reference has been loaded or assigned, the raw key
 * setters throw, so after that point a maintainer must change links through the reference
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Export.ExportNoticesDetails")]
    public class Export_ExportNoticesDetails : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _Id;
        
        private int _IdExportNotice;
        
        private int _IdEnregistrement;
        
        private string _TypeExport;
        
        private System.Nullable<byte> _IdFournisseur;
        
        /// <summary>
        /// Lazily loaded or explicitly assigned parent; HasLoadedOrAssignedValue on these refs
        /// decides whether the raw key setters may still run.
        /// </summary>
        private EntityRef<Export_ExportNotices> _Export_ExportNotices;
        
        private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;

        public Export_ExportNoticesDetails()
        {
            // A default EntityRef is empty and unloaded, so both key ids can be set directly on a
            // fresh object until a reference is assigned or loaded.
            this._Export_ExportNotices = default(EntityRef<Export_ExportNotices>);
            this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
        }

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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdExportNotice", DbType="Int NOT NULL")]
        public int IdExportNotice
        {
            get
            {
                return this._IdExportNotice;
            }

            set
            {
                if ((this._IdExportNotice != value))
                {
                    // Once the parent is known, the key cannot drift from it. For example, a
                    // detail whose Export_ExportNotices is notice 7 throws here on IdExportNotice
                    // = 8, while assigning notice 8 to Export_ExportNotices succeeds and sets the
                    // key to 8.
                    if (this._Export_ExportNotices.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdExportNotice = value;
                    this.SendPropertyChanged("IdExportNotice");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
        public int IdEnregistrement
        {
            get
            {
                return this._IdEnregistrement;
            }

            set
            {
                if ((this._IdEnregistrement != value))
                {
                    this.SendPropertyChanging();
                    this._IdEnregistrement = value;
                    this.SendPropertyChanged("IdEnregistrement");
                }
            }
        }

        /// <summary>
        /// The mapping declares at most 50 characters and no null for this column; the setter
        /// itself checks neither.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeExport", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string TypeExport
        {
            get
            {
                return this._TypeExport;
            }

            set
            {
                if ((this._TypeExport != value))
                {
                    this.SendPropertyChanging();
                    this._TypeExport = value;
                    this.SendPropertyChanged("TypeExport");
                }
            }
        }

        /// <summary>
        /// Nullable TinyInt key: null means the row references no Systeme_Fournisseur.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt")]
        public System.Nullable<byte> IdFournisseur
        {
            get
            {
                return this._IdFournisseur;
            }

            set
            {
                if ((this._IdFournisseur != value))
                {
                    // Same rule as IdExportNotice: after the supplier reference is loaded or
                    // assigned, change it through Systeme_Fournisseur instead.
                    if (this._Systeme_Fournisseur.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdFournisseur = value;
                    this.SendPropertyChanged("IdFournisseur");
                }
            }
        }

        /// <summary>
        /// IsForeignKey marks this side as the one holding the key column. IdExportNotice here
        /// matches Id on Export_ExportNotices.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ExportNoticesDetails_ExportNotices", Storage="_Export_ExportNotices", ThisKey="IdExportNotice", OtherKey="Id", IsForeignKey=true)]
        public Export_ExportNotices Export_ExportNotices
        {
            get
            {
                return this._Export_ExportNotices.Entity;
            }

            set
            {
                Export_ExportNotices previousValue = this._Export_ExportNotices.Entity;
                // The second test lets a first assignment run even when it equals the current
                // empty value, for example null on a fresh object, so the ref becomes marked as
                // assigned.
                if (((previousValue != value) 
                            || (this._Export_ExportNotices.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The ref is cleared before removing from the old parent's set. The detach
                        // callback then re-enters this setter with null, finds null already stored
                        // and a value marked as assigned, and does nothing.
                        this._Export_ExportNotices.Entity = null;
                        previousValue.Export_ExportNoticesDetails.Remove(this);
                    }
                    // Storing the new parent first has the same effect for Add: the attach
                    // callback re-enters with the same value and the condition above skips the
                    // body.
                    this._Export_ExportNotices.Entity = value;
                    if ((value != null))
                    {
                        value.Export_ExportNoticesDetails.Add(this);
                        // Writes the field directly, bypassing the check that would now throw. For
                        // a parent not yet inserted, this copies Id 0.
                        this._IdExportNotice = value.Id;
                    }
                    else
                    {
                        // The column is int NOT NULL, so an unlinked detail keeps 0 rather than
                        // null.
                        this._IdExportNotice = default(int);
                    }
                    this.SendPropertyChanged("Export_ExportNotices");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ExportNoticesDetails_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
        public Systeme_Fournisseur Systeme_Fournisseur
        {
            get
            {
                return this._Systeme_Fournisseur.Entity;
            }

            set
            {
                Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
                // Same shape as the Export_ExportNotices setter: clear, remove from the old
                // supplier's collection, store, add, then copy the key.
                if (((previousValue != value) 
                            || (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Systeme_Fournisseur.Entity = null;
                        previousValue.Export_ExportNoticesDetails.Remove(this);
                    }
                    this._Systeme_Fournisseur.Entity = value;
                    if ((value != null))
                    {
                        value.Export_ExportNoticesDetails.Add(this);
                        this._IdFournisseur = value.Id;
                    }
                    else
                    {
                        // Unlike IdExportNotice, this key can hold null, so unlinking restores a
                        // true null.
                        this._IdFournisseur = default(Nullable<byte>);
                    }
                    this.SendPropertyChanged("Systeme_Fournisseur");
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
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
