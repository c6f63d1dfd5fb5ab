/*
 * Maps DescriptionPhysique.Liseuse to a LINQ to SQL entity holding an Id, a French label, a
 * four-character ONIX code and a Rang, with no associations. Setters raise PropertyChanging, write
 * the field and raise PropertyChanged, and do nothing for an unchanged value.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="DescriptionPhysique.Liseuse")]
	public class DescriptionPhysique_Liseuse : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private short _Id;
		
		private string _LibelleFr;
		
		private string _CodeONIX;
		
		private short _Rang;
		
		public DescriptionPhysique_Liseuse()
		{
		}
		
		/// <summary>
		/// Primary key. SmallInt maps to short.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Id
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
		/// Up to 50 characters, not checked by the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		/// <summary>
		/// Char(4) is fixed length, so SQL Server pads shorter codes with spaces. A code stored as
		/// "AB" reads back as "AB  ", which the setter's comparison treats as different from "AB".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeONIX", DbType="Char(4) NOT NULL", CanBeNull=false)]
		public string CodeONIX
		{
			get
			{
				return this._CodeONIX;
			}
			set
			{
				if ((this._CodeONIX != value))
				{
					this.SendPropertyChanging();
					this._CodeONIX = value;
					this.SendPropertyChanged("CodeONIX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the write, with the shared empty-named args.
		/// </summary>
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

		/// <summary>
		/// One instance reused by every change notification of the type.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
