namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_Specialite")]
	public class MigrationData_Import_Specialite : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;

		private string _CodeCible;

		private string _LibelleSociete;

		private bool _Enr;

		private string _LibelleEnregistrement;

		private string _SousLibelleEnregistrement;

		private bool _Soc;

		private string _RemonteeIndexation;

		private string _RacineCode;

		public MigrationData_Import_Specialite()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeCible", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleSociete", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibelleSociete
		{
			get
			{
				return this._LibelleSociete;
			}
			set
			{
				if ((this._LibelleSociete != value))
				{
					this.SendPropertyChanging();
					this._LibelleSociete = value;
					this.SendPropertyChanged("LibelleSociete");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Enr", DbType="Bit NOT NULL")]
		public bool Enr
		{
			get
			{
				return this._Enr;
			}
			set
			{
				if ((this._Enr != value))
				{
					this.SendPropertyChanging();
					this._Enr = value;
					this.SendPropertyChanged("Enr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleEnregistrement", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
		public string LibelleEnregistrement
		{
			get
			{
				return this._LibelleEnregistrement;
			}
			set
			{
				if ((this._LibelleEnregistrement != value))
				{
					this.SendPropertyChanging();
					this._LibelleEnregistrement = value;
					this.SendPropertyChanged("LibelleEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousLibelleEnregistrement", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SousLibelleEnregistrement
		{
			get
			{
				return this._SousLibelleEnregistrement;
			}
			set
			{
				if ((this._SousLibelleEnregistrement != value))
				{
					this.SendPropertyChanging();
					this._SousLibelleEnregistrement = value;
					this.SendPropertyChanged("SousLibelleEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Soc", DbType="Bit NOT NULL")]
		public bool Soc
		{
			get
			{
				return this._Soc;
			}
			set
			{
				if ((this._Soc != value))
				{
					this.SendPropertyChanging();
					this._Soc = value;
					this.SendPropertyChanged("Soc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemonteeIndexation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string RemonteeIndexation
		{
			get
			{
				return this._RemonteeIndexation;
			}
			set
			{
				if ((this._RemonteeIndexation != value))
				{
					this.SendPropertyChanging();
					this._RemonteeIndexation = value;
					this.SendPropertyChanged("RemonteeIndexation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RacineCode", DbType="NVarChar(10)")]
		public string RacineCode
		{
			get
			{
				return this._RacineCode;
			}
			set
			{
				if ((this._RacineCode != value))
				{
					this.SendPropertyChanging();
					this._RacineCode = value;
					this.SendPropertyChanged("RacineCode");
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
