/*
 * Maps rows of the MigrationData.Import_CorrespondanceD2 table to objects for LINQ to SQL. Each
 * row has a database-generated key, a non-Unicode Code of up to 10 characters and nine required
 * Unicode text columns with limits from 50 to 4000 characters. No association links the class to
 * other entities. Each setter compares the values, then calls the Changing hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged and calls the Changed hook, so a
 * tracking DataContext can save the old value before it is replaced.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_CorrespondanceD2")]
    public partial class MigrationData_Import_CorrespondanceD2 : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// One instance shared by all properties, so raising PropertyChanging allocates nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Backing fields start as 0 and null; every string column is NOT NULL, so each one must be
        /// given a value before the row is inserted.
        /// </summary>
        private int _Id;
        
        private string _Code;
        
        private string _Themes;
        
        private string _SousThemes;
        
        private string _SousSousThemes;
        
        private string _ThemeSource;
        
        private string _GenreSource;
        
        private string _PublicSource;
        
        private string _AncienneDewey2;
        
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
        partial void OnThemeSourceChanging(string value);
        partial void OnThemeSourceChanged();
        partial void OnGenreSourceChanging(string value);
        partial void OnGenreSourceChanged();
        partial void OnPublicSourceChanging(string value);
        partial void OnPublicSourceChanged();
        partial void OnAncienneDewey2Changing(string value);
        partial void OnAncienneDewey2Changed();
        partial void OnAncienneDewey1Changing(string value);
        partial void OnAncienneDewey1Changed();
        partial void OnCodeListChanging(string value);
        partial void OnCodeListChanged();
        #endregion
        
        /// <summary>
        /// Only calls OnCreated, which also runs when LINQ to SQL builds an object for a loaded
        /// row.
        /// </summary>
        public MigrationData_Import_CorrespondanceD2()
        {
            OnCreated();
        }
        
        /// <summary>
        /// Server-assigned IDENTITY key; AutoSync.OnInsert reads the new value back into _Id after
        /// the insert, so before SubmitChanges it stays 0.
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
                // Unchanged values return at once: no hooks run and the tracker records nothing.
                if ((this._Id != value))
                {
                    // A call to an unimplemented partial method is removed by the compiler, so
                    // unused hooks cost nothing.
                    this.OnIdChanging(value);
                    // Must come before the store; a tracker reading the object during this event
                    // still sees the old key.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        
        /// <summary>
        /// VarChar(10): non-Unicode and at most 10 characters; the setter checks neither length nor
        /// null.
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
                // String != compares text, so "A" assigned over an equal "A" raises no events,
                // while null to "A" does.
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
        /// Unicode up to 100 characters, as are SousThemes and SousSousThemes.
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
        /// ThemeSource, GenreSource and PublicSource are each limited to 50 Unicode characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ThemeSource", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string ThemeSource
        {
            get
            {
                return this._ThemeSource;
            }
            set
            {
                if ((this._ThemeSource != value))
                {
                    this.OnThemeSourceChanging(value);
                    this.SendPropertyChanging();
                    this._ThemeSource = value;
                    this.SendPropertyChanged("ThemeSource");
                    this.OnThemeSourceChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GenreSource", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string GenreSource
        {
            get
            {
                return this._GenreSource;
            }
            set
            {
                if ((this._GenreSource != value))
                {
                    this.OnGenreSourceChanging(value);
                    this.SendPropertyChanging();
                    this._GenreSource = value;
                    this.SendPropertyChanged("GenreSource");
                    this.OnGenreSourceChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PublicSource", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string PublicSource
        {
            get
            {
                return this._PublicSource;
            }
            set
            {
                if ((this._PublicSource != value))
                {
                    this.OnPublicSourceChanging(value);
                    this.SendPropertyChanging();
                    this._PublicSource = value;
                    this.SendPropertyChanged("PublicSource");
                    this.OnPublicSourceChanged();
                }
            }
        }
        
        /// <summary>
        /// Up to 400 Unicode characters, wider than the 60 allowed for AncienneDewey1.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AncienneDewey2", DbType="NVarChar(400) NOT NULL", CanBeNull=false)]
        public string AncienneDewey2
        {
            get
            {
                return this._AncienneDewey2;
            }
            set
            {
                // Texts are compared character by character, so an equal 400-character value still
                // skips all notification.
                if ((this._AncienneDewey2 != value))
                {
                    this.OnAncienneDewey2Changing(value);
                    this.SendPropertyChanging();
                    this._AncienneDewey2 = value;
                    this.SendPropertyChanged("AncienneDewey2");
                    this.OnAncienneDewey2Changed();
                }
            }
        }
        
        /// <summary>
        /// At most 60 Unicode characters.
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
        /// NVarChar(4000) is the largest fixed size SQL Server accepts for nvarchar, so this column
        /// holds up to 4000 Unicode characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeList", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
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
                    // Runs before PropertyChanging, so a hook that throws stops the change before
                    // any listener hears of it.
                    this.OnCodeListChanging(value);
                    this.SendPropertyChanging();
                    this._CodeList = value;
                    // Raised only after the field holds the new text, so handlers reading CodeList
                    // see the updated value.
                    this.SendPropertyChanged("CodeList");
                    this.OnCodeListChanged();
                }
            }
        }
        
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skips the call when no handler is attached; virtual so a subclass can change how the
		/// event is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
		}
		
		/// <summary>
		/// A fresh args object per call carries the property name, for example "CodeList" from the
		/// CodeList setter.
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
