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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexExposition")]
	public class Lucene_IndexExposition : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;
		
		private int _IdExposition;
		
		private System.DateTime _Quand;
		
		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

		public Lucene_IndexExposition()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdExposition", DbType="Int NOT NULL")]
		public int IdExposition
		{
			get
			{
				return this._IdExposition;
			}
			set
			{
				if ((this._IdExposition != value))
				{
					this.SendPropertyChanging();
					this._IdExposition = value;
					this.SendPropertyChanged("IdExposition");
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
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexExposition_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Lucene_IndexExposition.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexExposition.Add(this);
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

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexMarque")]
	public class Lucene_IndexMarque : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;
		
		private int _IdMarque;
		
		private System.DateTime _Quand;
		
		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

		public Lucene_IndexMarque()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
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
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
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
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexMarque_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Lucene_IndexMarque.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexMarque.Add(this);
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

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexMatiere")]
	public class Lucene_IndexMatiere : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;
		
		private int _IdMatiere;
		
		private System.DateTime _Quand;
		
		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

		public Lucene_IndexMatiere()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMatiere", DbType="Int NOT NULL")]
		public int IdMatiere
		{
			get
			{
				return this._IdMatiere;
			}
			set
			{
				if ((this._IdMatiere != value))
				{
					this.SendPropertyChanging();
					this._IdMatiere = value;
					this.SendPropertyChanged("IdMatiere");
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
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexMatiere_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Lucene_IndexMatiere.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexMatiere.Add(this);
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

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexOeuvre")]
	public class Lucene_IndexOeuvre : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;
		
		private int _IdOeuvre;
		
		private System.DateTime _Quand;
		
		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

		public Lucene_IndexOeuvre()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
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
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexOeuvre_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Lucene_IndexOeuvre.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexOeuvre.Add(this);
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

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexSerie")]
	public class Lucene_IndexSerie : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;
		
		private int _IdSerie;
		
		private System.DateTime _Quand;
		
		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

		public Lucene_IndexSerie()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL")]
		public int IdSerie
		{
			get
			{
				return this._IdSerie;
			}
			set
			{
				if ((this._IdSerie != value))
				{
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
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
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexSerie_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Lucene_IndexSerie.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexSerie.Add(this);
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

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexTitreForme")]
	public class Lucene_IndexTitreForme : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;
		
		private int _IdTitreForme;
		
		private System.DateTime _Quand;
		
		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

		public Lucene_IndexTitreForme()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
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
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTitreForme", DbType="Int NOT NULL")]
		public int IdTitreForme
		{
			get
			{
				return this._IdTitreForme;
			}
			set
			{
				if ((this._IdTitreForme != value))
				{
					this.SendPropertyChanging();
					this._IdTitreForme = value;
					this.SendPropertyChanged("IdTitreForme");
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
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexTitreForme_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Lucene_IndexTitreForme.Remove(this);
					}
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexTitreForme.Add(this);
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

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
