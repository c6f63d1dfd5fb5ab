namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_ThemesLiens")]
	public class MigrationData_Import_ThemesLiens : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;

		private string _CodeSource;

		private string _LibelleSource;

		private string _SousLibelleSource;

		private string _SousSousLibelleSource;

		private string _CodeCible;

		private string _LibelleCible;

		private string _SousLibelleCible;

		private string _SousSousLibelleCible;

		public MigrationData_Import_ThemesLiens()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeSource", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string CodeSource
		{
			get
			{
				return this._CodeSource;
			}
			set
			{
				if ((this._CodeSource != value))
				{
					this.SendPropertyChanging();
					this._CodeSource = value;
					this.SendPropertyChanged("CodeSource");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleSource", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibelleSource
		{
			get
			{
				return this._LibelleSource;
			}
			set
			{
				if ((this._LibelleSource != value))
				{
					this.SendPropertyChanging();
					this._LibelleSource = value;
					this.SendPropertyChanged("LibelleSource");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousLibelleSource", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SousLibelleSource
		{
			get
			{
				return this._SousLibelleSource;
			}
			set
			{
				if ((this._SousLibelleSource != value))
				{
					this.SendPropertyChanging();
					this._SousLibelleSource = value;
					this.SendPropertyChanged("SousLibelleSource");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousSousLibelleSource", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SousSousLibelleSource
		{
			get
			{
				return this._SousSousLibelleSource;
			}
			set
			{
				if ((this._SousSousLibelleSource != value))
				{
					this.SendPropertyChanging();
					this._SousSousLibelleSource = value;
					this.SendPropertyChanged("SousSousLibelleSource");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeCible", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string CodeCible
		{
			get
			{
				return this._CodeCible;
			}
			set
			{
				if ((this._CodeCible != value))
				{
					this.SendPropertyChanging();
					this._CodeCible = value;
					this.SendPropertyChanged("CodeCible");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleCible", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibelleCible
		{
			get
			{
				return this._LibelleCible;
			}
			set
			{
				if ((this._LibelleCible != value))
				{
					this.SendPropertyChanging();
					this._LibelleCible = value;
					this.SendPropertyChanged("LibelleCible");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousLibelleCible", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SousLibelleCible
		{
			get
			{
				return this._SousLibelleCible;
			}
			set
			{
				if ((this._SousLibelleCible != value))
				{
					this.SendPropertyChanging();
					this._SousLibelleCible = value;
					this.SendPropertyChanged("SousLibelleCible");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousSousLibelleCible", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SousSousLibelleCible
		{
			get
			{
				return this._SousSousLibelleCible;
			}
			set
			{
				if ((this._SousSousLibelleCible != value))
				{
					this.SendPropertyChanging();
					this._SousSousLibelleCible = value;
					this.SendPropertyChanged("SousSousLibelleCible");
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
