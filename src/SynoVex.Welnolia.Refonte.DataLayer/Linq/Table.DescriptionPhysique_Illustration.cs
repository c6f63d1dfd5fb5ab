/*
 * Maps DescriptionPhysique.Illustration for LINQ to SQL: an Id, a French label, a Rang and a
 * French abbreviation, with no associations. Every setter raises PropertyChanging, stores the
 * value and raises PropertyChanged. It does none of this when the value is unchanged, so assigning
 * an equal value reports nothing to listeners.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="DescriptionPhysique.Illustration")]
	public class DescriptionPhysique_Illustration : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private byte _Id;

		private string _LibelleFr;

		private byte _Rang;

		private string _AbreviationFr;

		public DescriptionPhysique_Illustration()
		{
		}
		
		/// <summary>
		/// Primary key. TinyInt maps to byte, so values run from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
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
		/// TinyInt maps to byte, so Rang cannot exceed 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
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
		
		/// <summary>
		/// Same 120-character width as LibelleFr and also marked non-nullable. The setter checks
		/// neither the length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbreviationFr", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string AbreviationFr
		{
			get
			{
				return this._AbreviationFr;
			}
			set
			{
				// String != compares contents, not references.
				if ((this._AbreviationFr != value))
				{
					this.SendPropertyChanging();
					this._AbreviationFr = value;
					this.SendPropertyChanged("AbreviationFr");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fired before the write, while the old value is still readable.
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
		/// One empty-named args object serves every notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
