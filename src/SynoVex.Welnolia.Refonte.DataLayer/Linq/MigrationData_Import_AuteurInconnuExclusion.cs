/*
 * Maps rows of the MigrationData.Import_AuteurInconnuExclusion table to objects for LINQ to SQL:
 * an identity key and three required text columns, with no associations. Each setter runs in a
 * fixed order: it compares the values, calls the partial Changing hook, raises PropertyChanging,
 * stores the value, raises PropertyChanged and calls the Changed hook. The changing event has to
 * come before the store so that a DataContext tracking the object can keep the original value.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_AuteurInconnuExclusion")]
    public partial class MigrationData_Import_AuteurInconnuExclusion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Shared by every property of the type; only PropertyChanged gets per-property args.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _Id;
        
        private string _Mr_ctypmenti;
        
        private string _Libelle;
        
        private string _Nb_cnonotice;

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
        #endregion
        
        /// <summary>
        /// Calls the partial OnCreated hook, which runs both for objects built in code and for
        /// those LINQ to SQL creates while reading rows.
        /// </summary>
        public MigrationData_Import_AuteurInconnuExclusion()
        {
            OnCreated();
        }
        
        /// <summary>
        /// Identity column: the database fills it on insert and AutoSync.OnInsert writes it back
        /// into _Id, so an unsaved object holds 0.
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
                // Skips everything when the key is unchanged; otherwise nothing here prevents a
                // key change on a tracked row.
                if ((this._Id != value))
                {
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        
        /// <summary>
        /// Property Mr_ctypmenti reads and writes the mr_ctypmenti column; at most 10 non-Unicode
        /// characters, not checked here.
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
                // Strings compare by value: null to null or "x" to "x" counts as no change.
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
        /// Unicode, up to 200 characters, NOT NULL; a null passed here is still stored and raised
        /// like any other value.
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
        /// Mapped to the nb_cnonotice column, non-Unicode and at most 10 characters.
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
        
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
		}
		
		/// <summary>
		/// Creates new args on each call, naming the property so handlers can tell which value
		/// changed.
		/// </summary>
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
