/*
 * Maps rows of the Lot.Flux_Categorie table, each identified by the pair IdFlux and IdCategorie
 * and carrying an NbJours value. No associations are declared, so the class holds only the raw
 * keys. Each setter writes and raises change events only when the value differs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lot.Flux_Categorie")]
	public class Lot_Flux_Categorie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _IdFlux;
		
		private byte _IdCategorie;
		
		private int _NbJours;
	
		public Lot_Flux_Categorie()
		{
		}
		
		/// <summary>
		/// Both IdFlux and IdCategorie are marked as primary key, so the pair identifies a row:
		/// flux 2 with categorie 3 and flux 2 with categorie 4 are separate rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFlux", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte IdFlux
		{
			get
			{
				return this._IdFlux;
			}
			set
			{
				if ((this._IdFlux != value))
				{
					this.SendPropertyChanging();
					this._IdFlux = value;
					this.SendPropertyChanged("IdFlux");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbJours", DbType="Int NOT NULL")]
		public int NbJours
		{
			get
			{
				return this._NbJours;
			}
			set
			{
				// Equal values skip the events, so change tracking sees no update when NbJours is
				// set to the value it already holds.
				if ((this._NbJours != value))
				{
					this.SendPropertyChanging();
					this._NbJours = value;
					this.SendPropertyChanged("NbJours");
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
