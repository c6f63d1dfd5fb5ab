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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexAuteur")]
	public partial class Lucene_IndexAuteur : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;

		private byte _IdTypeChangementAuteur;

		private int _IdAuteur;

		private System.DateTime _Quand;

		private EntityRef<Lucene_TypeChangementAuteur> _Lucene_TypeChangementAuteur;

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

		public Lucene_IndexAuteur()
		{
			this._Lucene_TypeChangementAuteur = default(EntityRef<Lucene_TypeChangementAuteur>);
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
					if (this._Lucene_TypeChangementAuteur.HasLoadedOrAssignedValue)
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexAuteur_TypeChangementAuteur", Storage="_Lucene_TypeChangementAuteur", ThisKey="IdTypeChangementAuteur", OtherKey="Id", IsForeignKey=true)]
		public Lucene_TypeChangementAuteur Lucene_TypeChangementAuteur
		{
			get
			{
				return this._Lucene_TypeChangementAuteur.Entity;
			}
			set
			{
				Lucene_TypeChangementAuteur previousValue = this._Lucene_TypeChangementAuteur.Entity;
				if (((previousValue != value) 
							|| (this._Lucene_TypeChangementAuteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lucene_TypeChangementAuteur.Entity = null;
						previousValue.Lucene_IndexAuteur.Remove(this);
					}
					this._Lucene_TypeChangementAuteur.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexAuteur.Add(this);
						this._IdTypeChangementAuteur = value.Id;
					}
					else
					{
						this._IdTypeChangementAuteur = default(byte);
					}
					this.SendPropertyChanged("Lucene_TypeChangementAuteur");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexBlob")]
	public partial class Lucene_IndexBlob : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;

		private byte _IdTypeBlob;

		private int _IdTable;
		
		private System.DateTime _Quand;

		private EntityRef<Blob_TypeBlob> _Blob_TypeBlob;

		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementChanging(byte value);
    partial void OnIdTypeChangementChanged();
    partial void OnIdTypeBlobChanging(byte value);
    partial void OnIdTypeBlobChanged();
    partial void OnIdTableChanging(int value);
    partial void OnIdTableChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Lucene_IndexBlob()
		{
			this._Blob_TypeBlob = default(EntityRef<Blob_TypeBlob>);
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangement", DbType="TinyInt NOT NULL")]
        public byte IdTypeChangement
		{
			get
			{
				return this._IdTypeChangement;
			}
			set
			{
				if ((this._IdTypeChangement != value))
				{
					if (this._Lucene_TypeChangement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
					this.OnIdTypeChangementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeBlob", DbType="TinyInt NOT NULL")]
        public byte IdTypeBlob
		{
			get
			{
				return this._IdTypeBlob;
			}
			set
			{
				if ((this._IdTypeBlob != value))
				{
					if (this._Blob_TypeBlob.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeBlobChanging(value);
					this.SendPropertyChanging();
					this._IdTypeBlob = value;
					this.SendPropertyChanged("IdTypeBlob");
					this.OnIdTypeBlobChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTable", DbType="Int NOT NULL")]
		public int IdTable
		{
			get
			{
				return this._IdTable;
			}
			set
			{
				if ((this._IdTable != value))
				{
					this.OnIdTableChanging(value);
					this.SendPropertyChanging();
					this._IdTable = value;
					this.SendPropertyChanged("IdTable");
					this.OnIdTableChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexBlob_TypeBlob", Storage="_Blob_TypeBlob", ThisKey="IdTypeBlob", OtherKey="Id", IsForeignKey=true)]
		public Blob_TypeBlob Blob_TypeBlob
		{
			get
			{
				return this._Blob_TypeBlob.Entity;
			}
			set
			{
				Blob_TypeBlob previousValue = this._Blob_TypeBlob.Entity;
				if (((previousValue != value) 
							|| (this._Blob_TypeBlob.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_TypeBlob.Entity = null;
						previousValue.Lucene_IndexBlob.Remove(this);
					}
					this._Blob_TypeBlob.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexBlob.Add(this);
						this._IdTypeBlob = value.Id;
					}
					else
					{
						this._IdTypeBlob = default(byte);
					}
					this.SendPropertyChanged("Blob_TypeBlob");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexBlob_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
		public Lucene_TypeChangement Lucene_TypeChangement
		{
			get
			{
				return this._Lucene_TypeChangement.Entity;
			}
			set
			{
				Lucene_TypeChangement previousValue = this._Lucene_TypeChangement.Entity;
				if (((previousValue != value) 
							|| (this._Lucene_TypeChangement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lucene_TypeChangement.Entity = null;
						previousValue.Lucene_IndexBlob.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexBlob.Add(this);
						this._IdTypeChangement = value.Id;
					}
					else
					{
						this._IdTypeChangement = default(byte);
					}
					this.SendPropertyChanged("Lucene_TypeChangement");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexContact")]
	public partial class Lucene_IndexContact : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;

		private int _IdContact;
		
		private System.DateTime _Quand;

		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementChanging(byte value);
    partial void OnIdTypeChangementChanged();
    partial void OnIdContactChanging(int value);
    partial void OnIdContactChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Lucene_IndexContact()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangement", DbType="TinyInt NOT NULL")]
        public byte IdTypeChangement
		{
			get
			{
				return this._IdTypeChangement;
			}
			set
			{
				if ((this._IdTypeChangement != value))
				{
					if (this._Lucene_TypeChangement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
					this.OnIdTypeChangementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContact", DbType="Int NOT NULL")]
		public int IdContact
		{
			get
			{
				return this._IdContact;
			}
			set
			{
				if ((this._IdContact != value))
				{
					this.OnIdContactChanging(value);
					this.SendPropertyChanging();
					this._IdContact = value;
					this.SendPropertyChanged("IdContact");
					this.OnIdContactChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexContact_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
		public Lucene_TypeChangement Lucene_TypeChangement
		{
			get
			{
				return this._Lucene_TypeChangement.Entity;
			}
			set
			{
				Lucene_TypeChangement previousValue = this._Lucene_TypeChangement.Entity;
				if (((previousValue != value) 
							|| (this._Lucene_TypeChangement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lucene_TypeChangement.Entity = null;
						previousValue.Lucene_IndexContact.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexContact.Add(this);
						this._IdTypeChangement = value.Id;
					}
					else
					{
						this._IdTypeChangement = default(byte);
					}
					this.SendPropertyChanged("Lucene_TypeChangement");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexControleAction")]
	public partial class Lucene_IndexControleAction : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;

		private int _IdControleAction;
		
		private System.DateTime _Quand;

		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementChanging(byte value);
    partial void OnIdTypeChangementChanged();
    partial void OnIdControleActionChanging(int value);
    partial void OnIdControleActionChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Lucene_IndexControleAction()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangement", DbType="TinyInt NOT NULL")]
        public byte IdTypeChangement
		{
			get
			{
				return this._IdTypeChangement;
			}
			set
			{
				if ((this._IdTypeChangement != value))
				{
					if (this._Lucene_TypeChangement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
					this.OnIdTypeChangementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdControleAction", DbType="Int NOT NULL")]
		public int IdControleAction
		{
			get
			{
				return this._IdControleAction;
			}
			set
			{
				if ((this._IdControleAction != value))
				{
					this.OnIdControleActionChanging(value);
					this.SendPropertyChanging();
					this._IdControleAction = value;
					this.SendPropertyChanged("IdControleAction");
					this.OnIdControleActionChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexControleAction_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
		public Lucene_TypeChangement Lucene_TypeChangement
		{
			get
			{
				return this._Lucene_TypeChangement.Entity;
			}
			set
			{
				Lucene_TypeChangement previousValue = this._Lucene_TypeChangement.Entity;
				if (((previousValue != value) 
							|| (this._Lucene_TypeChangement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lucene_TypeChangement.Entity = null;
						previousValue.Lucene_IndexControleAction.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexControleAction.Add(this);
						this._IdTypeChangement = value.Id;
					}
					else
					{
						this._IdTypeChangement = default(byte);
					}
					this.SendPropertyChanged("Lucene_TypeChangement");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexDepartementCommercial")]
	public partial class Lucene_IndexDepartementCommercial : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;

		private int _IdDepartementCommercial;
		
		private System.DateTime _Quand;

		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementChanging(byte value);
    partial void OnIdTypeChangementChanged();
    partial void OnIdDepartementCommercialChanging(int value);
    partial void OnIdDepartementCommercialChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Lucene_IndexDepartementCommercial()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangement", DbType="TinyInt NOT NULL")]
        public byte IdTypeChangement
		{
			get
			{
				return this._IdTypeChangement;
			}
			set
			{
				if ((this._IdTypeChangement != value))
				{
					if (this._Lucene_TypeChangement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
					this.OnIdTypeChangementChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexDepartementCommercial_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
		public Lucene_TypeChangement Lucene_TypeChangement
		{
			get
			{
				return this._Lucene_TypeChangement.Entity;
			}
			set
			{
				Lucene_TypeChangement previousValue = this._Lucene_TypeChangement.Entity;
				if (((previousValue != value) 
							|| (this._Lucene_TypeChangement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lucene_TypeChangement.Entity = null;
						previousValue.Lucene_IndexDepartementCommercial.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexDepartementCommercial.Add(this);
						this._IdTypeChangement = value.Id;
					}
					else
					{
						this._IdTypeChangement = default(byte);
					}
					this.SendPropertyChanged("Lucene_TypeChangement");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexDepartementEditorial")]
	public partial class Lucene_IndexDepartementEditorial : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;

		private int _IdDepartementEditorial;
		
		private System.DateTime _Quand;

		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementChanging(byte value);
    partial void OnIdTypeChangementChanged();
    partial void OnIdDepartementEditorialChanging(int value);
    partial void OnIdDepartementEditorialChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Lucene_IndexDepartementEditorial()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangement", DbType="TinyInt NOT NULL")]
        public byte IdTypeChangement
		{
			get
			{
				return this._IdTypeChangement;
			}
			set
			{
				if ((this._IdTypeChangement != value))
				{
					if (this._Lucene_TypeChangement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
					this.OnIdTypeChangementChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexDepartementEditorial_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
		public Lucene_TypeChangement Lucene_TypeChangement
		{
			get
			{
				return this._Lucene_TypeChangement.Entity;
			}
			set
			{
				Lucene_TypeChangement previousValue = this._Lucene_TypeChangement.Entity;
				if (((previousValue != value) 
							|| (this._Lucene_TypeChangement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lucene_TypeChangement.Entity = null;
						previousValue.Lucene_IndexDepartementEditorial.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexDepartementEditorial.Add(this);
						this._IdTypeChangement = value.Id;
					}
					else
					{
						this._IdTypeChangement = default(byte);
					}
					this.SendPropertyChanged("Lucene_TypeChangement");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexEnregistrement")]
	public partial class Lucene_IndexEnregistrement : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;

		private int _IdEnregistrement;
		
		private System.DateTime _Quand;

		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTypeChangementChanging(byte value);
    partial void OnIdTypeChangementChanged();
    partial void OnIdEnregistrementChanging(int value);
    partial void OnIdEnregistrementChanged();
    partial void OnQuandChanging(System.DateTime value);
    partial void OnQuandChanged();
    #endregion

		public Lucene_IndexEnregistrement()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangement", DbType="TinyInt NOT NULL")]
        public byte IdTypeChangement
		{
			get
			{
				return this._IdTypeChangement;
			}
			set
			{
				if ((this._IdTypeChangement != value))
				{
					if (this._Lucene_TypeChangement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChangementChanging(value);
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
					this.OnIdTypeChangementChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexEnregistrement_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
		public Lucene_TypeChangement Lucene_TypeChangement
		{
			get
			{
				return this._Lucene_TypeChangement.Entity;
			}
			set
			{
				Lucene_TypeChangement previousValue = this._Lucene_TypeChangement.Entity;
				if (((previousValue != value) 
							|| (this._Lucene_TypeChangement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lucene_TypeChangement.Entity = null;
						previousValue.Lucene_IndexEnregistrement.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexEnregistrement.Add(this);
						this._IdTypeChangement = value.Id;
					}
					else
					{
						this._IdTypeChangement = default(byte);
					}
					this.SendPropertyChanged("Lucene_TypeChangement");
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
