/*
 * Maps rows of the Lot.Flux table to LINQ to SQL objects and holds two child collections:
 * Enregistrement_Redaction rows and Lot_Lot rows, both linked through an IdFlux equal to this Id.
 * The constructor gives each EntitySet its own attach and detach callbacks, so adding or removing
 * a child sets or clears that child's Lot_Flux. Column setters write and raise PropertyChanging
 * and PropertyChanged only when the value differs.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lot.Flux")]
	public class Lot_Flux : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every PropertyChanging call reuses this one argument with an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;

		private byte _Rang;
		
		private EntitySet<Enregistrement_Redaction> _Enregistrement_Redaction;
		
		private EntitySet<Lot_Lot> _Lot_Lot;

		public Lot_Flux()
		{
			this._Enregistrement_Redaction = new EntitySet<Enregistrement_Redaction>(new Action<Enregistrement_Redaction>(this.attach_Enregistrement_Redaction), new Action<Enregistrement_Redaction>(this.detach_Enregistrement_Redaction));
			this._Lot_Lot = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_Lot), new Action<Lot_Lot>(this.detach_Lot_Lot));
		}
		
		/// <summary>
		/// The database does not generate this key; the caller supplies the TinyInt value, from 0
		/// to 255.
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
		
		/// <summary>
		/// DeleteRule is NO ACTION, so no cascade is declared for deleting a flux that still has
		/// redaction rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Flux", Storage="_Enregistrement_Redaction", ThisKey="Id", OtherKey="IdFlux", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Redaction> Enregistrement_Redaction
		{
			get
			{
				return this._Enregistrement_Redaction;
			}
			set
			{
				// Assign swaps the contents, not the EntitySet, so the callbacks set in the
				// constructor keep firing.
				this._Enregistrement_Redaction.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Flux", Storage="_Lot_Lot", ThisKey="Id", OtherKey="IdFlux", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_Lot
		{
			get
			{
				return this._Lot_Lot;
			}
			set
			{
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
		/// Each pair of callbacks serves one collection: attach announces a change and then points
		/// the child's Lot_Flux at this row, and detach sets it to null.
		/// </summary>
		private void attach_Enregistrement_Redaction(Enregistrement_Redaction entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Flux = this;
		}
		
		private void detach_Enregistrement_Redaction(Enregistrement_Redaction entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Flux = null;
		}
		
		/// <summary>
		/// Changing a child's Lot_Flux here goes through that child's own setter, not through this
		/// class's fields.
		/// </summary>
		private void attach_Lot_Lot(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Flux = this;
		}
		
		private void detach_Lot_Lot(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Flux = null;
		}
        #endregion
	}
}
#pragma warning restore 1591
