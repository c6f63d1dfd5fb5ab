namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_PublicsLiens")]
	public class MigrationData_Import_PublicsLiens : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;

		private string _CodeSource;

		private string _LibelleFilsSource;

		private string _PrecisionSource;

		private string _CodeCible;

		private string _LibelleFilsCible;

		private string _PrecisionCible;

		public MigrationData_Import_PublicsLiens()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeSource", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFilsSource", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibelleFilsSource
		{
			get
			{
				return this._LibelleFilsSource;
			}
			set
			{
				if ((this._LibelleFilsSource != value))
				{
					this.SendPropertyChanging();
					this._LibelleFilsSource = value;
					this.SendPropertyChanged("LibelleFilsSource");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrecisionSource", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string PrecisionSource
		{
			get
			{
				return this._PrecisionSource;
			}
			set
			{
				if ((this._PrecisionSource != value))
				{
					this.SendPropertyChanging();
					this._PrecisionSource = value;
					this.SendPropertyChanged("PrecisionSource");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeCible", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFilsCible", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibelleFilsCible
		{
			get
			{
				return this._LibelleFilsCible;
			}
			set
			{
				if ((this._LibelleFilsCible != value))
				{
					this.SendPropertyChanging();
					this._LibelleFilsCible = value;
					this.SendPropertyChanged("LibelleFilsCible");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrecisionCible", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string PrecisionCible
		{
			get
			{
				return this._PrecisionCible;
			}
			set
			{
				if ((this._PrecisionCible != value))
				{
					this.SendPropertyChanging();
					this._PrecisionCible = value;
					this.SendPropertyChanged("PrecisionCible");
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
