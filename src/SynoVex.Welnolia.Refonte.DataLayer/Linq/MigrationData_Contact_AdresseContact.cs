/*
 * Maps the MigrationData.Contact_AdresseContact table for LINQ to SQL. The key is an eight-byte
 * binary column, alongside three optional eight-byte binary identifiers and six nullable numeric
 * columns. Each property stores into its private field. When the value changes, it raises
 * PropertyChanging before the write and PropertyChanged after it, which lets a tracking
 * DataContext record the original row first. Every column except the key accepts null, which is
 * why each numeric property uses a nullable type.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Contact_AdresseContact")]
	public class MigrationData_Contact_AdresseContact : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private Binary _Adresse_Contact_Id;
		
		private Binary _Contact_Id;
		
		private Binary _Company_Id;
		
		private Binary _Type_Adresse_Id;
		
		private System.Nullable<byte> _ADRCNT_Inactif;
		
		private System.Nullable<int> _Ingres_so_irefsocie;
		
		private System.Nullable<int> _IdContact;
		
		private System.Nullable<int> _IdContactable;
		
		private System.Nullable<short> _IdTypeAdresse;
		
		private System.Nullable<int> _IdAdresse;
		
		public MigrationData_Contact_AdresseContact()
		{
		}
		
		/// <summary>
		/// Binary(8) is fixed-length, and SQL Server pads a shorter value with zero bytes up to
		/// eight. A three-byte value is read back as eight bytes and no longer equals the Binary it
		/// was saved from. As the key, this value cannot be changed on a tracked row and then
		/// saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adresse_Contact_Id", DbType="Binary(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public Binary Adresse_Contact_Id
		{
			get
			{
				return this._Adresse_Contact_Id;
			}
			set
			{
				// Binary overloads != to compare the wrapped bytes, so assigning a new Binary with
				// the same content raises no events.
				if ((this._Adresse_Contact_Id != value))
				{
					this.SendPropertyChanging();
					this._Adresse_Contact_Id = value;
					this.SendPropertyChanged("Adresse_Contact_Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Contact_Id", DbType="Binary(8)")]
		public Binary Contact_Id
		{
			get
			{
				return this._Contact_Id;
			}
			set
			{
				if ((this._Contact_Id != value))
				{
					this.SendPropertyChanging();
					this._Contact_Id = value;
					this.SendPropertyChanged("Contact_Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Company_Id", DbType="Binary(8)")]
		public Binary Company_Id
		{
			get
			{
				return this._Company_Id;
			}
			set
			{
				if ((this._Company_Id != value))
				{
					this.SendPropertyChanging();
					this._Company_Id = value;
					this.SendPropertyChanged("Company_Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type_Adresse_Id", DbType="Binary(8)")]
		public Binary Type_Adresse_Id
		{
			get
			{
				return this._Type_Adresse_Id;
			}
			set
			{
				if ((this._Type_Adresse_Id != value))
				{
					this.SendPropertyChanging();
					this._Type_Adresse_Id = value;
					this.SendPropertyChanged("Type_Adresse_Id");
				}
			}
		}
		
		/// <summary>
		/// TinyInt runs from 0 to 255. The lifted != treats null and 0 as different, so changing
		/// null to 0 raises both events, while null to null raises none.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADRCNT_Inactif", DbType="TinyInt")]
		public System.Nullable<byte> ADRCNT_Inactif
		{
			get
			{
				return this._ADRCNT_Inactif;
			}
			set
			{
				if ((this._ADRCNT_Inactif != value))
				{
					this.SendPropertyChanging();
					this._ADRCNT_Inactif = value;
					this.SendPropertyChanged("ADRCNT_Inactif");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_irefsocie", DbType="Int")]
		public System.Nullable<int> Ingres_so_irefsocie
		{
			get
			{
				return this._Ingres_so_irefsocie;
			}
			set
			{
				if ((this._Ingres_so_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._Ingres_so_irefsocie = value;
					this.SendPropertyChanged("Ingres_so_irefsocie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContact", DbType="Int")]
		public System.Nullable<int> IdContact
		{
			get
			{
				return this._IdContact;
			}
			set
			{
				if ((this._IdContact != value))
				{
					this.SendPropertyChanging();
					this._IdContact = value;
					this.SendPropertyChanged("IdContact");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContactable", DbType="Int")]
		public System.Nullable<int> IdContactable
		{
			get
			{
				return this._IdContactable;
			}
			set
			{
				if ((this._IdContactable != value))
				{
					this.SendPropertyChanging();
					this._IdContactable = value;
					this.SendPropertyChanged("IdContactable");
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, so values run from -32768 to 32767, and an int needs an explicit
		/// cast before assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeAdresse", DbType="SmallInt")]
		public System.Nullable<short> IdTypeAdresse
		{
			get
			{
				return this._IdTypeAdresse;
			}
			set
			{
				if ((this._IdTypeAdresse != value))
				{
					this.SendPropertyChanging();
					this._IdTypeAdresse = value;
					this.SendPropertyChanged("IdTypeAdresse");
				}
			}
		}
		
		/// <summary>
		/// Like the other five numeric columns, this one is nullable. A row loaded with no value
		/// here reads as null, not 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAdresse", DbType="Int")]
		public System.Nullable<int> IdAdresse
		{
			get
			{
				return this._IdAdresse;
			}
			set
			{
				if ((this._IdAdresse != value))
				{
					this.SendPropertyChanging();
					this._IdAdresse = value;
					this.SendPropertyChanged("IdAdresse");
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
		
		/// <summary>
		/// Each setter calls this with its own property name as a string literal. The compiler does
		/// not check that name, so renaming a property means updating the literal too.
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
