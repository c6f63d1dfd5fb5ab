/*
 * Maps rows of the MigrationData.Import_AuteurInconnuAmbiguite table to objects for LINQ to SQL:
 * an identity key plus five required text columns, with no associations. Every setter follows one
 * path. It returns at once if the value is equal. Otherwise it calls the partial Changing hook,
 * raises PropertyChanging, stores into the backing field, raises PropertyChanged with the property
 * name and calls the Changed hook. Raising PropertyChanging before the store lets a DataContext
 * capture the old value.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_AuteurInconnuAmbiguite")]
    public partial class MigrationData_Import_AuteurInconnuAmbiguite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// One instance shared by all properties of this type, so no args object is allocated per
        /// change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _Id;
        
        /// <summary>
        /// LINQ to SQL fills these fields directly through each column's Storage name when it reads
        /// a row, so loading does not run the setters or raise events.
        /// </summary>
        private string _Mr_ctypmenti;
        
        private string _Libelle;
        
        private string _Nb_cnonotice;
        
        private string _Idbnf;
        
        private string _Id_ingres;

        #region Extensibility Method Definitions
        partial void OnCreated();
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnMr_ctypmentiChanging(string value);
        partial void OnMr_ctypmentiChanged();
        partial void OnLibelleChanging(string value);
        partial void OnLibelleChanged();
        partial void OnNb_cnonoticeChanging(string value);
        partial void OnNb_cnonoticeChanged();
        partial void OnIdbnfChanging(string value);
        partial void OnIdbnfChanged();
        partial void OnId_ingresChanging(string value);
        partial void OnId_ingresChanged();
        #endregion
        
        public MigrationData_Import_AuteurInconnuAmbiguite()
        {
            OnCreated();
        }
        
        /// <summary>
        /// The server assigns the identity value and AutoSync.OnInsert copies it back into _Id
        /// after the insert, so a new object reads 0 until it is submitted.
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
                // Equal values leave the object untouched: no hook runs, no event is raised and no
                // change is recorded.
                if ((this._Id != value))
                {
                    // Partial hook; a call to an unimplemented partial method is removed at
                    // compile time, argument evaluation included.
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        
        /// <summary>
        /// Name maps the property to the lowercase mr_ctypmenti column; VarChar(10) stores
        /// non-Unicode text of at most 10 characters, which the setter does not check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="mr_ctypmenti", Storage="_Mr_ctypmenti", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
        public string Mr_ctypmenti
        {
            get
            {
                return this._Mr_ctypmenti;
            }
            set
            {
                // String != compares contents, so assigning an equal string from another instance
                // raises nothing.
                if ((this._Mr_ctypmenti != value))
                {
                    this.OnMr_ctypmentiChanging(value);
                    this.SendPropertyChanging();
                    this._Mr_ctypmenti = value;
                    this.SendPropertyChanged("Mr_ctypmenti");
                    this.OnMr_ctypmentiChanged();
                }
            }
        }
        
        /// <summary>
        /// NVarChar stores Unicode text, up to 200 characters here; a null is refused by the
        /// column, not by this setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
        public string Libelle
        {
            get
            {
                return this._Libelle;
            }
            set
            {
                if ((this._Libelle != value))
                {
                    this.OnLibelleChanging(value);
                    this.SendPropertyChanging();
                    this._Libelle = value;
                    this.SendPropertyChanged("Libelle");
                    this.OnLibelleChanged();
                }
            }
        }
        
        /// <summary>
        /// Mapped to nb_cnonotice with the same non-Unicode 10-character limit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="nb_cnonotice", Storage="_Nb_cnonotice", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
        public string Nb_cnonotice
        {
            get
            {
                return this._Nb_cnonotice;
            }
            set
            {
                if ((this._Nb_cnonotice != value))
                {
                    this.OnNb_cnonoticeChanging(value);
                    this.SendPropertyChanging();
                    this._Nb_cnonotice = value;
                    this.SendPropertyChanged("Nb_cnonotice");
                    this.OnNb_cnonoticeChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="idbnf", Storage="_Idbnf", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
        public string Idbnf
        {
            get
            {
                return this._Idbnf;
            }
            set
            {
                if ((this._Idbnf != value))
                {
                    this.OnIdbnfChanging(value);
                    this.SendPropertyChanging();
                    this._Idbnf = value;
                    this.SendPropertyChanged("Idbnf");
                    this.OnIdbnfChanged();
                }
            }
        }
        
        /// <summary>
        /// Mapped to id_ingres; required and at most 10 characters, like the other VarChar columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="id_ingres", Storage="_Id_ingres", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
        public string Id_ingres
        {
            get
            {
                return this._Id_ingres;
            }
            set
            {
                if ((this._Id_ingres != value))
                {
                    this.OnId_ingresChanging(value);
                    this.SendPropertyChanging();
                    this._Id_ingres = value;
                    this.SendPropertyChanged("Id_ingres");
                    this.OnId_ingresChanged();
                }
            }
        }
        
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises nothing when no handler is attached; virtual, so a derived class can change how
		/// the notification is sent.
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
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
		}
    }
}
#pragma warning restore 1591
