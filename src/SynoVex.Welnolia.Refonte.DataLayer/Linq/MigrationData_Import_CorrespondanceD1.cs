/*
 * Maps rows of the MigrationData.Import_CorrespondanceD1 table to objects for LINQ to SQL: a
 * database-generated key, a short non-Unicode Code and five required Unicode text columns. Nothing
 * here parses or links the values; each property stores exactly what it is given. Every setter
 * skips equal values and otherwise runs the hook, PropertyChanging, the store, PropertyChanged and
 * the second hook in that order. A DataContext therefore sees the change announced while the old
 * value is still in the field.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_CorrespondanceD1")]
    public partial class MigrationData_Import_CorrespondanceD1 : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Created once per type and reused for all changing notifications.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// LINQ to SQL writes loaded values straight into these fields through the Storage names,
        /// bypassing the setters and their events.
        /// </summary>
        private int _Id;
        
        private string _Code;
        
        private string _Themes;
        
        private string _SousThemes;
        
        private string _SousSousThemes;
        
        private string _AncienneDewey1;
        
        private string _CodeList;

        #region Extensibility Method Definitions
        partial void OnCreated();
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnCodeChanging(string value);
        partial void OnCodeChanged();
        partial void OnThemesChanging(string value);
        partial void OnThemesChanged();
        partial void OnSousThemesChanging(string value);
        partial void OnSousThemesChanged();
        partial void OnSousSousThemesChanging(string value);
        partial void OnSousSousThemesChanged();
        partial void OnAncienneDewey1Changing(string value);
        partial void OnAncienneDewey1Changed();
        partial void OnCodeListChanging(string value);
        partial void OnCodeListChanged();
        #endregion
        
        /// <summary>
        /// Only runs the partial OnCreated hook; all fields start at their defaults, 0 and null,
        /// until they are set or loaded.
        /// </summary>
        public MigrationData_Import_CorrespondanceD1()
        {
            OnCreated();
        }
        
        /// <summary>
        /// IDENTITY key: leave it at 0 for a new row; after SubmitChanges inserts it,
        /// AutoSync.OnInsert copies the generated number into _Id.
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
                // An equal key does no work, so setting 5 over 5 is silent.
                if ((this._Id != value))
                {
                    // Runs before any event, so a hook that throws leaves both the field and the
                    // listeners untouched.
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        
        /// <summary>
        /// VarChar(10): non-Unicode, at most 10 characters, neither checked by the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                // A first assignment from null to a value counts as a change and raises both
                // events.
                if ((this._Code != value))
                {
                    this.OnCodeChanging(value);
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                    this.OnCodeChanged();
                }
            }
        }
        
        /// <summary>
        /// Unicode up to 100 characters; NOT NULL is enforced by the column, not here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Themes", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string Themes
        {
            get
            {
                return this._Themes;
            }
            set
            {
                // != on strings compares text, so an equal copy raises no event.
                if ((this._Themes != value))
                {
                    this.OnThemesChanging(value);
                    this.SendPropertyChanging();
                    this._Themes = value;
                    this.SendPropertyChanged("Themes");
                    this.OnThemesChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousThemes", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string SousThemes
        {
            get
            {
                return this._SousThemes;
            }
            set
            {
                if ((this._SousThemes != value))
                {
                    this.OnSousThemesChanging(value);
                    this.SendPropertyChanging();
                    this._SousThemes = value;
                    this.SendPropertyChanged("SousThemes");
                    this.OnSousThemesChanged();
                }
            }
        }
        
        /// <summary>
        /// Same 100-character Unicode limit as Themes and SousThemes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousSousThemes", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string SousSousThemes
        {
            get
            {
                return this._SousSousThemes;
            }
            set
            {
                if ((this._SousSousThemes != value))
                {
                    this.OnSousSousThemesChanging(value);
                    this.SendPropertyChanging();
                    this._SousSousThemes = value;
                    this.SendPropertyChanged("SousSousThemes");
                    this.OnSousSousThemesChanged();
                }
            }
        }
        
        /// <summary>
        /// Narrower than the theme columns: at most 60 Unicode characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AncienneDewey1", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
        public string AncienneDewey1
        {
            get
            {
                return this._AncienneDewey1;
            }
            set
            {
                if ((this._AncienneDewey1 != value))
                {
                    this.OnAncienneDewey1Changing(value);
                    this.SendPropertyChanging();
                    this._AncienneDewey1 = value;
                    this.SendPropertyChanged("AncienneDewey1");
                    this.OnAncienneDewey1Changed();
                }
            }
        }
        
        /// <summary>
        /// Up to 100 Unicode characters, kept as one string exactly as given.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeList", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string CodeList
        {
            get
            {
                return this._CodeList;
            }
            set
            {
                if ((this._CodeList != value))
                {
                    this.OnCodeListChanging(value);
                    // PropertyChanging fires before the store, while CodeList still holds its old
                    // text.
                    this.SendPropertyChanging();
                    this._CodeList = value;
                    this.SendPropertyChanged("CodeList");
                    this.OnCodeListChanged();
                }
            }
        }
        
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached; otherwise passes the shared args object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
		}
		
		/// <summary>
		/// Builds a new args object per call so each notification names its property.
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
