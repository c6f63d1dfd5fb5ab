#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.ExportSocietesVelralor")]
	public partial class Export_ExportSocietesVelralor : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.DateTime _ExportDate;
		
		private int _LastIdIndexActeurJuridique;
		
		private int _LastIdIndexDepartementEditorial;
		
		private int _LastIdIndexDepartementCommercial;
		
		private int _LastIdIndexMarqueForSociete;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnExportDateChanging(System.DateTime value);
    partial void OnExportDateChanged();
    partial void OnLastIdIndexActeurJuridiqueChanging(int value);
    partial void OnLastIdIndexActeurJuridiqueChanged();
    partial void OnLastIdIndexDepartementEditorialChanging(int value);
    partial void OnLastIdIndexDepartementEditorialChanged();
    partial void OnLastIdIndexDepartementCommercialChanging(int value);
    partial void OnLastIdIndexDepartementCommercialChanged();
    partial void OnLastIdIndexMarqueForSocieteChanging(int value);
    partial void OnLastIdIndexMarqueForSocieteChanged();
    #endregion

		public Export_ExportSocietesVelralor()
		{
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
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
					this.OnExportDateChanging(value);
					this.SendPropertyChanging();
					this._ExportDate = value;
					this.SendPropertyChanged("ExportDate");
					this.OnExportDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdIndexActeurJuridique", DbType="Int NOT NULL")]
		public int LastIdIndexActeurJuridique
		{
			get
			{
				return this._LastIdIndexActeurJuridique;
			}
			set
			{
				if ((this._LastIdIndexActeurJuridique != value))
				{
					this.OnLastIdIndexActeurJuridiqueChanging(value);
					this.SendPropertyChanging();
					this._LastIdIndexActeurJuridique = value;
					this.SendPropertyChanged("LastIdIndexActeurJuridique");
					this.OnLastIdIndexActeurJuridiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdIndexDepartementEditorial", DbType="Int NOT NULL")]
		public int LastIdIndexDepartementEditorial
		{
			get
			{
				return this._LastIdIndexDepartementEditorial;
			}
			set
			{
				if ((this._LastIdIndexDepartementEditorial != value))
				{
					this.OnLastIdIndexDepartementEditorialChanging(value);
					this.SendPropertyChanging();
					this._LastIdIndexDepartementEditorial = value;
					this.SendPropertyChanged("LastIdIndexDepartementEditorial");
					this.OnLastIdIndexDepartementEditorialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdIndexDepartementCommercial", DbType="Int NOT NULL")]
		public int LastIdIndexDepartementCommercial
		{
			get
			{
				return this._LastIdIndexDepartementCommercial;
			}
			set
			{
				if ((this._LastIdIndexDepartementCommercial != value))
				{
					this.OnLastIdIndexDepartementCommercialChanging(value);
					this.SendPropertyChanging();
					this._LastIdIndexDepartementCommercial = value;
					this.SendPropertyChanged("LastIdIndexDepartementCommercial");
					this.OnLastIdIndexDepartementCommercialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIdIndexMarqueForSociete", DbType="Int NOT NULL")]
		public int LastIdIndexMarqueForSociete
		{
			get
			{
				return this._LastIdIndexMarqueForSociete;
			}
			set
			{
				if ((this._LastIdIndexMarqueForSociete != value))
				{
					this.OnLastIdIndexMarqueForSocieteChanging(value);
					this.SendPropertyChanging();
					this._LastIdIndexMarqueForSociete = value;
					this.SendPropertyChanged("LastIdIndexMarqueForSociete");
					this.OnLastIdIndexMarqueForSocieteChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.IndexActeurJuridique")]
	public partial class Export_IndexActeurJuridique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangementActeurJuridique;
		
		private int _IdActeurJuridique;
		
		private System.DateTime _Quand;
		
		private EntityRef<Export_TypeChangementActeurJuridique> _Export_TypeChangementActeurJuridique;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementActeurJuridiqueChanging(byte value);
    partial void OnIdTypeChangementActeurJuridiqueChanged();
    partial void OnIdActeurJuridiqueChanging(int value);
    partial void OnIdActeurJuridiqueChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Export_IndexActeurJuridique()
		{
			this._Export_TypeChangementActeurJuridique = default(EntityRef<Export_TypeChangementActeurJuridique>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangementActeurJuridique", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangementActeurJuridique
		{
			get
			{
				return this._IdTypeChangementActeurJuridique;
			}
			set
			{
				if ((this._IdTypeChangementActeurJuridique != value))
				{
					if (this._Export_TypeChangementActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementActeurJuridiqueChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangementActeurJuridique = value;
					this.SendPropertyChanged("IdTypeChangementActeurJuridique");
					this.OnIdTypeChangementActeurJuridiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridique", DbType="Int NOT NULL")]
		public int IdActeurJuridique
		{
			get
			{
				return this._IdActeurJuridique;
			}
			set
			{
				if ((this._IdActeurJuridique != value))
				{
					this.OnIdActeurJuridiqueChanging(value);
					this.SendPropertyChanging();
					this._IdActeurJuridique = value;
					this.SendPropertyChanged("IdActeurJuridique");
					this.OnIdActeurJuridiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.OnQuandChanging(value);
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
					this.OnQuandChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexActeurJuridique_TypeChangementActeurJuridique", Storage="_Export_TypeChangementActeurJuridique", ThisKey="IdTypeChangementActeurJuridique", OtherKey="Id", IsForeignKey=true)]
		public Export_TypeChangementActeurJuridique Export_TypeChangementActeurJuridique
		{
			get
			{
				return this._Export_TypeChangementActeurJuridique.Entity;
			}
			set
			{
				Export_TypeChangementActeurJuridique previousValue = this._Export_TypeChangementActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Export_TypeChangementActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Export_TypeChangementActeurJuridique.Entity = null;
						previousValue.Export_IndexActeurJuridique.Remove(this);
					}
					this._Export_TypeChangementActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Export_IndexActeurJuridique.Add(this);
						this._IdTypeChangementActeurJuridique = value.Id;
					}
					else
					{
						this._IdTypeChangementActeurJuridique = default(byte);
					}
					this.SendPropertyChanged("Export_TypeChangementActeurJuridique");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.IndexAuteur")]
	public partial class Export_IndexAuteur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangementAuteur;
		
		private int _IdAuteur;
		
		private System.DateTime _Quand;
		
		private EntityRef<Export_TypeChangementAuteur> _Export_TypeChangementAuteur;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementAuteurChanging(byte value);
    partial void OnIdTypeChangementAuteurChanged();
    partial void OnIdAuteurChanging(int value);
    partial void OnIdAuteurChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Export_IndexAuteur()
		{
			this._Export_TypeChangementAuteur = default(EntityRef<Export_TypeChangementAuteur>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangementAuteur", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangementAuteur
		{
			get
			{
				return this._IdTypeChangementAuteur;
			}
			set
			{
				if ((this._IdTypeChangementAuteur != value))
				{
					if (this._Export_TypeChangementAuteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementAuteurChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangementAuteur = value;
					this.SendPropertyChanged("IdTypeChangementAuteur");
					this.OnIdTypeChangementAuteurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int NOT NULL")]
		public int IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				if ((this._IdAuteur != value))
				{
					this.OnIdAuteurChanging(value);
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
					this.OnIdAuteurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.OnQuandChanging(value);
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
					this.OnQuandChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexAuteur_TypeChangementAuteur", Storage="_Export_TypeChangementAuteur", ThisKey="IdTypeChangementAuteur", OtherKey="Id", IsForeignKey=true)]
		public Export_TypeChangementAuteur Export_TypeChangementAuteur
		{
			get
			{
				return this._Export_TypeChangementAuteur.Entity;
			}
			set
			{
				Export_TypeChangementAuteur previousValue = this._Export_TypeChangementAuteur.Entity;
				if (((previousValue != value) 
							|| (this._Export_TypeChangementAuteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Export_TypeChangementAuteur.Entity = null;
						previousValue.Export_IndexAuteur.Remove(this);
					}
					this._Export_TypeChangementAuteur.Entity = value;
					if ((value != null))
					{
						value.Export_IndexAuteur.Add(this);
						this._IdTypeChangementAuteur = value.Id;
					}
					else
					{
						this._IdTypeChangementAuteur = default(byte);
					}
					this.SendPropertyChanged("Export_TypeChangementAuteur");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.IndexDepartementCommercial")]
	public partial class Export_IndexDepartementCommercial : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangementDepartementCommercial;
		
		private int _IdDepartementCommercial;
		
		private System.DateTime _Quand;
		
		private EntityRef<Export_TypeChangementDepartementCommercial> _Export_TypeChangementDepartementCommercial;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementDepartementCommercialChanging(byte value);
    partial void OnIdTypeChangementDepartementCommercialChanged();
    partial void OnIdDepartementCommercialChanging(int value);
    partial void OnIdDepartementCommercialChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Export_IndexDepartementCommercial()
		{
			this._Export_TypeChangementDepartementCommercial = default(EntityRef<Export_TypeChangementDepartementCommercial>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangementDepartementCommercial", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangementDepartementCommercial
		{
			get
			{
				return this._IdTypeChangementDepartementCommercial;
			}
			set
			{
				if ((this._IdTypeChangementDepartementCommercial != value))
				{
					if (this._Export_TypeChangementDepartementCommercial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementDepartementCommercialChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangementDepartementCommercial = value;
					this.SendPropertyChanged("IdTypeChangementDepartementCommercial");
					this.OnIdTypeChangementDepartementCommercialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDepartementCommercial", DbType="Int NOT NULL")]
		public int IdDepartementCommercial
		{
			get
			{
				return this._IdDepartementCommercial;
			}
			set
			{
				if ((this._IdDepartementCommercial != value))
				{
					this.OnIdDepartementCommercialChanging(value);
					this.SendPropertyChanging();
					this._IdDepartementCommercial = value;
					this.SendPropertyChanged("IdDepartementCommercial");
					this.OnIdDepartementCommercialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.OnQuandChanging(value);
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
					this.OnQuandChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexDepartementCommercial_TypeChangementDepartementCommercial", Storage="_Export_TypeChangementDepartementCommercial", ThisKey="IdTypeChangementDepartementCommercial", OtherKey="Id", IsForeignKey=true)]
		public Export_TypeChangementDepartementCommercial Export_TypeChangementDepartementCommercial
		{
			get
			{
				return this._Export_TypeChangementDepartementCommercial.Entity;
			}
			set
			{
				Export_TypeChangementDepartementCommercial previousValue = this._Export_TypeChangementDepartementCommercial.Entity;
				if (((previousValue != value) 
							|| (this._Export_TypeChangementDepartementCommercial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Export_TypeChangementDepartementCommercial.Entity = null;
						previousValue.Export_IndexDepartementCommercial.Remove(this);
					}
					this._Export_TypeChangementDepartementCommercial.Entity = value;
					if ((value != null))
					{
						value.Export_IndexDepartementCommercial.Add(this);
						this._IdTypeChangementDepartementCommercial = value.Id;
					}
					else
					{
						this._IdTypeChangementDepartementCommercial = default(byte);
					}
					this.SendPropertyChanged("Export_TypeChangementDepartementCommercial");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.IndexDepartementEditorial")]
	public partial class Export_IndexDepartementEditorial : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangementDepartementEditorial;
		
		private int _IdDepartementEditorial;
		
		private System.DateTime _Quand;
		
		private EntityRef<Export_TypeChangementDepartementEditorial> _Export_TypeChangementDepartementEditorial;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementDepartementEditorialChanging(byte value);
    partial void OnIdTypeChangementDepartementEditorialChanged();
    partial void OnIdDepartementEditorialChanging(int value);
    partial void OnIdDepartementEditorialChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Export_IndexDepartementEditorial()
		{
			this._Export_TypeChangementDepartementEditorial = default(EntityRef<Export_TypeChangementDepartementEditorial>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangementDepartementEditorial", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangementDepartementEditorial
		{
			get
			{
				return this._IdTypeChangementDepartementEditorial;
			}
			set
			{
				if ((this._IdTypeChangementDepartementEditorial != value))
				{
					if (this._Export_TypeChangementDepartementEditorial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementDepartementEditorialChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangementDepartementEditorial = value;
					this.SendPropertyChanged("IdTypeChangementDepartementEditorial");
					this.OnIdTypeChangementDepartementEditorialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDepartementEditorial", DbType="Int NOT NULL")]
		public int IdDepartementEditorial
		{
			get
			{
				return this._IdDepartementEditorial;
			}
			set
			{
				if ((this._IdDepartementEditorial != value))
				{
					this.OnIdDepartementEditorialChanging(value);
					this.SendPropertyChanging();
					this._IdDepartementEditorial = value;
					this.SendPropertyChanged("IdDepartementEditorial");
					this.OnIdDepartementEditorialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.OnQuandChanging(value);
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
					this.OnQuandChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexDepartementEditorial_TypeChangementDepartementEditorial", Storage="_Export_TypeChangementDepartementEditorial", ThisKey="IdTypeChangementDepartementEditorial", OtherKey="Id", IsForeignKey=true)]
		public Export_TypeChangementDepartementEditorial Export_TypeChangementDepartementEditorial
		{
			get
			{
				return this._Export_TypeChangementDepartementEditorial.Entity;
			}
			set
			{
				Export_TypeChangementDepartementEditorial previousValue = this._Export_TypeChangementDepartementEditorial.Entity;
				if (((previousValue != value) 
							|| (this._Export_TypeChangementDepartementEditorial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Export_TypeChangementDepartementEditorial.Entity = null;
						previousValue.Export_IndexDepartementEditorial.Remove(this);
					}
					this._Export_TypeChangementDepartementEditorial.Entity = value;
					if ((value != null))
					{
						value.Export_IndexDepartementEditorial.Add(this);
						this._IdTypeChangementDepartementEditorial = value.Id;
					}
					else
					{
						this._IdTypeChangementDepartementEditorial = default(byte);
					}
					this.SendPropertyChanged("Export_TypeChangementDepartementEditorial");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.IndexEnregistrement")]
	public partial class Export_IndexEnregistrement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangementEnregistrement;
		
		private int _IdEnregistrement;
		
		private System.DateTime _Quand;
		
		private EntityRef<Export_TypeChangementEnregistrement> _Export_TypeChangementEnregistrement;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementEnregistrementChanging(byte value);
    partial void OnIdTypeChangementEnregistrementChanged();
    partial void OnIdEnregistrementChanging(int value);
    partial void OnIdEnregistrementChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Export_IndexEnregistrement()
		{
			this._Export_TypeChangementEnregistrement = default(EntityRef<Export_TypeChangementEnregistrement>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangementEnregistrement", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangementEnregistrement
		{
			get
			{
				return this._IdTypeChangementEnregistrement;
			}
			set
			{
				if ((this._IdTypeChangementEnregistrement != value))
				{
					if (this._Export_TypeChangementEnregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangementEnregistrement = value;
					this.SendPropertyChanged("IdTypeChangementEnregistrement");
					this.OnIdTypeChangementEnregistrementChanged();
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
					this.OnIdEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.OnQuandChanging(value);
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
					this.OnQuandChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexEnregistrement_TypeChangementEnregistrement", Storage="_Export_TypeChangementEnregistrement", ThisKey="IdTypeChangementEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Export_TypeChangementEnregistrement Export_TypeChangementEnregistrement
		{
			get
			{
				return this._Export_TypeChangementEnregistrement.Entity;
			}
			set
			{
				Export_TypeChangementEnregistrement previousValue = this._Export_TypeChangementEnregistrement.Entity;
				if (((previousValue != value) 
							|| (this._Export_TypeChangementEnregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Export_TypeChangementEnregistrement.Entity = null;
						previousValue.Export_IndexEnregistrement.Remove(this);
					}
					this._Export_TypeChangementEnregistrement.Entity = value;
					if ((value != null))
					{
						value.Export_IndexEnregistrement.Add(this);
						this._IdTypeChangementEnregistrement = value.Id;
					}
					else
					{
						this._IdTypeChangementEnregistrement = default(byte);
					}
					this.SendPropertyChanged("Export_TypeChangementEnregistrement");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.IndexMarque")]
	public partial class Export_IndexMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangementMarque;
		
		private int _IdMarque;
		
		private System.DateTime _Quand;
		
		private EntityRef<Export_TypeChangementMarque> _Export_TypeChangementMarque;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementMarqueChanging(byte value);
    partial void OnIdTypeChangementMarqueChanged();
    partial void OnIdMarqueChanging(int value);
    partial void OnIdMarqueChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Export_IndexMarque()
		{
			this._Export_TypeChangementMarque = default(EntityRef<Export_TypeChangementMarque>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangementMarque", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangementMarque
		{
			get
			{
				return this._IdTypeChangementMarque;
			}
			set
			{
				if ((this._IdTypeChangementMarque != value))
				{
					if (this._Export_TypeChangementMarque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementMarqueChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangementMarque = value;
					this.SendPropertyChanged("IdTypeChangementMarque");
					this.OnIdTypeChangementMarqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int NOT NULL")]
		public int IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					this.OnIdMarqueChanging(value);
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
					this.OnIdMarqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.OnQuandChanging(value);
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
					this.OnQuandChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexMarque_TypeChangementMarque", Storage="_Export_TypeChangementMarque", ThisKey="IdTypeChangementMarque", OtherKey="Id", IsForeignKey=true)]
		public Export_TypeChangementMarque Export_TypeChangementMarque
		{
			get
			{
				return this._Export_TypeChangementMarque.Entity;
			}
			set
			{
				Export_TypeChangementMarque previousValue = this._Export_TypeChangementMarque.Entity;
				if (((previousValue != value) 
							|| (this._Export_TypeChangementMarque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Export_TypeChangementMarque.Entity = null;
						previousValue.Export_IndexMarque.Remove(this);
					}
					this._Export_TypeChangementMarque.Entity = value;
					if ((value != null))
					{
						value.Export_IndexMarque.Add(this);
						this._IdTypeChangementMarque = value.Id;
					}
					else
					{
						this._IdTypeChangementMarque = default(byte);
					}
					this.SendPropertyChanged("Export_TypeChangementMarque");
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
