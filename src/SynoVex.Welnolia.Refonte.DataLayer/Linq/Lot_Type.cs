/*
 * Maps rows of the Lot.Type table to LINQ to SQL objects. Each row has a TinyInt Id key, text
 * columns, a Rang, an IdCategorie, a one-character Circuit and two optional floating values, UO_SE
 * and UO_AE. The only association declared links to the Lot_Lot rows whose IdType matches Id, and
 * the constructor's attach and detach callbacks keep their back references in step. IdCategorie is
 * a plain column here, with no association and no foreign-key guard in its setter. Every setter
 * writes and raises change events only when the value differs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lot.Type")]
	public class Lot_Type : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;

		private byte _Rang;
		
		private byte _IdCategorie;
		
		private string _Circuit;
		
		private System.Nullable<double> _UO_SE;
		
		private System.Nullable<double> _UO_AE;

		private EntitySet<Lot_Lot> _Lot_Lot;

		public Lot_Type()
		{
			this._Lot_Lot = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_Lot), new Action<Lot_Lot>(this.detach_Lot_Lot));
		}
		
		/// <summary>
		/// The caller supplies this key, not the database; values range from 0 to 255.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt NOT NULL")]
		public byte IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				if ((this._IdCategorie != value))
				{
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
				}
			}
		}
		
		/// <summary>
		/// The column is Char(1) NOT NULL even though the property is typed as string, so it holds
		/// exactly one character, longer text does not fit, and null is not allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Circuit", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string Circuit
		{
			get
			{
				return this._Circuit;
			}
			set
			{
				if ((this._Circuit != value))
				{
					this.SendPropertyChanging();
					this._Circuit = value;
					this.SendPropertyChanged("Circuit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UO_SE", DbType="Float")]
		public System.Nullable<double> UO_SE
		{
			get
			{
				return this._UO_SE;
			}
			set
			{
				// Nullable comparison treats null as equal to null, but NaN never equals NaN, so
				// assigning double.NaN over NaN still raises both events.
				if ((this._UO_SE != value))
				{
					this.SendPropertyChanging();
					this._UO_SE = value;
					this.SendPropertyChanged("UO_SE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UO_AE", DbType="Float")]
		public System.Nullable<double> UO_AE
		{
			get
			{
				return this._UO_AE;
			}
			set
			{
				if ((this._UO_AE != value))
				{
					this.SendPropertyChanging();
					this._UO_AE = value;
					this.SendPropertyChanged("UO_AE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Type", Storage="_Lot_Lot", ThisKey="Id", OtherKey="IdType", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_Lot
		{
			get
			{
				return this._Lot_Lot;
			}
			set
			{
				// Assign refills the existing set, keeping the callbacks wired in the constructor.
				this._Lot_Lot.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This passes the shared empty-name argument, so listeners learn that this object is about
		/// to change but not which property.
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

        #region Attachement et détachement
		/// <summary>
		/// Announces a change on this type, then points the added child's Lot_Type here; detach
		/// below sets it to null on removal.
		/// </summary>
		private void attach_Lot_Lot(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Type = this;
		}
		
		private void detach_Lot_Lot(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Type = null;
		}
        #endregion
	}
}
#pragma warning restore 1591
