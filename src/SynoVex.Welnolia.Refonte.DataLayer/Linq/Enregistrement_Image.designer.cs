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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Image")]
	public class Enregistrement_Image : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdEAN;
		
		private System.DateTime _DateDebut;
		
		private int _IdImage;
		
		private EntityRef<Enregistrement_EAN> _Enregistrement_EAN;
		
		private EntityRef<Blob_Image> _Blob_Image;
		
		public Enregistrement_Image()
		{
			this._Enregistrement_EAN = default(EntityRef<Enregistrement_EAN>);
			this._Blob_Image = default(EntityRef<Blob_Image>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEAN", DbType="Int NOT NULL")]
		public int IdEAN
		{
			get
			{
				return this._IdEAN;
			}
			set
			{
				if ((this._IdEAN != value))
				{
					if (this._Enregistrement_EAN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEAN = value;
					this.SendPropertyChanged("IdEAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="DateTime NOT NULL")]
		public System.DateTime DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdImage", DbType="Int NOT NULL")]
		public int IdImage
		{
			get
			{
				return this._IdImage;
			}
			set
			{
				if ((this._IdImage != value))
				{
					if (this._Blob_Image.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdImage = value;
					this.SendPropertyChanged("IdImage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_EAN", Storage="_Enregistrement_EAN", ThisKey="IdEAN", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_EAN Enregistrement_EAN
		{
			get
			{
				return this._Enregistrement_EAN.Entity;
			}
			set
			{
				Enregistrement_EAN previousValue = this._Enregistrement_EAN.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_EAN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_EAN.Entity = null;
						previousValue.Enregistrement_Image.Remove(this);
					}
					this._Enregistrement_EAN.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Image.Add(this);
						this._IdEAN = value.Id;
					}
					else
					{
						this._IdEAN = default(int);
					}
					this.SendPropertyChanged("Enregistrement_EAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_Image", Storage="_Blob_Image", ThisKey="IdImage", OtherKey="Id", IsForeignKey=true)]
		public Blob_Image Blob_Image
		{
			get
			{
				return this._Blob_Image.Entity;
			}
			set
			{
				Blob_Image previousValue = this._Blob_Image.Entity;
				if (((previousValue != value) 
							|| (this._Blob_Image.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_Image.Entity = null;
						previousValue.Enregistrement_Image.Remove(this);
					}
					this._Blob_Image.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Image.Add(this);
						this._IdImage = value.Id;
					}
					else
					{
						this._IdImage = default(int);
					}
					this.SendPropertyChanged("Blob_Image");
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
