/*
 * Maps the DescriptionPhysique.UniteLimitation table to an entity with a byte key, singular and
 * plural French labels and a byte rank, all declared NOT NULL in the mapping. Every property
 * setter works in the same order. It ignores an unchanged value, raises PropertyChanging, writes
 * the field, then raises PropertyChanged with the property name. Because PropertyChanging fires
 * first, a listener can still read the old value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Transactions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = "DescriptionPhysique.UniteLimitation")]
	public class DescriptionPhysique_UniteLimitation : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private byte _Id;
		
		private string _LibelleSingulierFr;
		
		private string _LibellePlurielFr;
		
		private byte _Rang;
		
    public DescriptionPhysique_UniteLimitation()
		{
		}
		
		/// <summary>
		/// The key is a TinyInt and is not database generated, so the caller must supply it and it
		/// must stay within 0 to 255.
		/// </summary>
		[Column(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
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
		
		[Column(Storage="_LibelleSingulierFr", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string LibelleSingulierFr
		{
			get
			{
				return this._LibelleSingulierFr;
			}
			set
			{
				// String inequality compares content, so assigning an equal string held in a
				// different object raises no events.
				if ((this._LibelleSingulierFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleSingulierFr = value;
					this.SendPropertyChanged("LibelleSingulierFr");
				}
			}
		}
		
		[Column(Storage="_LibellePlurielFr", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string LibellePlurielFr
		{
			get
			{
				return this._LibellePlurielFr;
			}
			set
			{
				if ((this._LibellePlurielFr != value))
				{
					this.SendPropertyChanging();
					this._LibellePlurielFr = value;
					this.SendPropertyChanged("LibellePlurielFr");
				}
			}
		}
		
		[Column(Storage="_Rang", DbType="TinyInt NOT NULL")]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Passes the one shared argument object, whose property name is empty. Handlers learn only
		/// that some property of this entity is about to change, not which one.
		/// </summary>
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
