/*
 * Maps rows of the Lot.Etat table to LINQ to SQL objects with an Id, a Code, a LibelleFr and a
 * Rang, plus the Lot_Lot rows whose IdEtat matches Id. Column setters write and raise change
 * events only when the value differs. The constructor wires attach and detach callbacks, so adding
 * or removing a Lot_Lot in the set updates that child's Lot_Etat.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lot.Etat")]
	public class Lot_Etat : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;

		private byte _Rang;
		
		private EntitySet<Lot_Lot> _Lot_Lot;

		public Lot_Etat()
		{
			this._Lot_Lot = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_Lot), new Action<Lot_Lot>(this.detach_Lot_Lot));
		}
		
		/// <summary>
		/// The database does not generate this TinyInt key, so the caller must supply a value from
		/// 0 to 255 before the insert; two new rows both left at 0 would share a key.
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
				// String != compares text, so assigning equal text held in another string instance
				// raises no events.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Etat", Storage="_Lot_Lot", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_Lot
		{
			get
			{
				return this._Lot_Lot;
			}
			set
			{
				// Assign keeps this EntitySet instance and its callbacks and replaces only its
				// contents.
				this._Lot_Lot.Assign(value);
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

        #region Attachement et détachement
		/// <summary>
		/// Marks this row as changing, then sets the added child's Lot_Etat to this row; the detach
		/// callback below clears it.
		/// </summary>
		private void attach_Lot_Lot(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Etat = this;
		}
		
		private void detach_Lot_Lot(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Etat = null;
		}
        #endregion
	}
}
#pragma warning restore 1591
