/*
 * Maps the MigrationData.Contact_AdresseContactCorrection table for LINQ to SQL. Unlike the
 * Contact_AdresseContact mapping, its key is a database-generated Id. Adresse_Contact_Id is
 * therefore an ordinary NOT NULL column that several rows may share, and each row also holds a
 * SeqNr and a required Commentaire. Every setter raises PropertyChanging before and
 * PropertyChanged after writing a changed value.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Contact_AdresseContactCorrection")]
	public class MigrationData_Contact_AdresseContactCorrection : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private short _SeqNr;
		
		private Binary _Adresse_Contact_Id;
		
		private Binary _Contact_Id;
		
		private Binary _Company_Id;
		
		private Binary _Type_Adresse_Id;
		
		private System.Nullable<byte> _ADRCNT_Inactif;
		
		private string _Commentaire;
		
		public MigrationData_Contact_AdresseContactCorrection()
		{
		}
		
		/// <summary>
		/// The database assigns Id. LINQ to SQL omits it from the INSERT, and AutoSync.OnInsert
		/// copies the new value into _Id, so a new object reads 0 until it is submitted.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// SmallInt NOT NULL maps to a non-nullable short, so an unset SeqNr is saved as 0 rather
		/// than null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeqNr", DbType="SmallInt NOT NULL")]
		public short SeqNr
		{
			get
			{
				return this._SeqNr;
			}
			set
			{
				if ((this._SeqNr != value))
				{
					this.SendPropertyChanging();
					this._SeqNr = value;
					this.SendPropertyChanged("SeqNr");
				}
			}
		}
		
		/// <summary>
		/// This is not the key here, so duplicate values are allowed. The Binary(8) padding still
		/// applies: a shorter value is read back zero-padded to eight bytes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adresse_Contact_Id", DbType="Binary(8) NOT NULL", CanBeNull=false)]
		public Binary Adresse_Contact_Id
		{
			get
			{
				return this._Adresse_Contact_Id;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADRCNT_Inactif", DbType="TinyInt")]
		public System.Nullable<byte> ADRCNT_Inactif
		{
			get
			{
				return this._ADRCNT_Inactif;
			}
			set
			{
				// The comparison is lifted over nullable values. Going from null to 1 or from 1 to
				// null raises both events, while null to null raises none.
				if ((this._ADRCNT_Inactif != value))
				{
					this.SendPropertyChanging();
					this._ADRCNT_Inactif = value;
					this.SendPropertyChanged("ADRCNT_Inactif");
				}
			}
		}
		
		/// <summary>
		/// Text longer than 256 characters, or a null Commentaire, makes the save fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				if ((this._Commentaire != value))
				{
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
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
