namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_Themes")]
	public class MigrationData_Import_Themes : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;

		private string _Code;

		private string _Themes;

		private string _SousThemes;

		private string _SousSousThemes;

		private bool _Indexation;

		private bool _Scolaire;

		private string _ThemesCA;

		private string _SousThemesCA;

		private string _SousSousThemesCA;

		private bool _Fiction;

		private bool _ExceptionRameau;

		private bool _ExceptionLexique;

		private bool _ExceptionDewey;

		public MigrationData_Import_Themes()
		{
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Themes = value;
					this.SendPropertyChanged("Themes");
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
					this.SendPropertyChanging();
					this._SousThemes = value;
					this.SendPropertyChanged("SousThemes");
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
					this.SendPropertyChanging();
					this._SousSousThemes = value;
					this.SendPropertyChanged("SousSousThemes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indexation", DbType="Bit NOT NULL")]
		public bool Indexation
		{
			get
			{
				return this._Indexation;
			}
			set
			{
				if ((this._Indexation != value))
				{
					this.SendPropertyChanging();
					this._Indexation = value;
					this.SendPropertyChanged("Indexation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Scolaire", DbType="Bit NOT NULL")]
		public bool Scolaire
		{
			get
			{
				return this._Scolaire;
			}
			set
			{
				if ((this._Scolaire != value))
				{
					this.SendPropertyChanging();
					this._Scolaire = value;
					this.SendPropertyChanged("Scolaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ThemesCA", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string ThemesCA
		{
			get
			{
				return this._ThemesCA;
			}
			set
			{
				if ((this._ThemesCA != value))
				{
					this.SendPropertyChanging();
					this._ThemesCA = value;
					this.SendPropertyChanged("ThemesCA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousThemesCA", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SousThemesCA
		{
			get
			{
				return this._SousThemesCA;
			}
			set
			{
				if ((this._SousThemesCA != value))
				{
					this.SendPropertyChanging();
					this._SousThemesCA = value;
					this.SendPropertyChanged("SousThemesCA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousSousThemesCA", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SousSousThemesCA
		{
			get
			{
				return this._SousSousThemesCA;
			}
			set
			{
				if ((this._SousSousThemesCA != value))
				{
					this.SendPropertyChanging();
					this._SousSousThemesCA = value;
					this.SendPropertyChanged("SousSousThemesCA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fiction", DbType="Bit NOT NULL")]
		public bool Fiction
		{
			get
			{
				return this._Fiction;
			}
			set
			{
				if ((this._Fiction != value))
				{
					this.SendPropertyChanging();
					this._Fiction = value;
					this.SendPropertyChanged("Fiction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExceptionRameau", DbType="Bit NOT NULL")]
		public bool ExceptionRameau
		{
			get
			{
				return this._ExceptionRameau;
			}
			set
			{
				if ((this._ExceptionRameau != value))
				{
					this.SendPropertyChanging();
					this._ExceptionRameau = value;
					this.SendPropertyChanged("ExceptionRameau");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExceptionLexique", DbType="Bit NOT NULL")]
		public bool ExceptionLexique
		{
			get
			{
				return this._ExceptionLexique;
			}
			set
			{
				if ((this._ExceptionLexique != value))
				{
					this.SendPropertyChanging();
					this._ExceptionLexique = value;
					this.SendPropertyChanged("ExceptionLexique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExceptionDewey", DbType="Bit NOT NULL")]
		public bool ExceptionDewey
		{
			get
			{
				return this._ExceptionDewey;
			}
			set
			{
				if ((this._ExceptionDewey != value))
				{
					this.SendPropertyChanging();
					this._ExceptionDewey = value;
					this.SendPropertyChanged("ExceptionDewey");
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
