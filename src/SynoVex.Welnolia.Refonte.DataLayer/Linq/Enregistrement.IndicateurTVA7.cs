/*
 * Maps a row of Enregistrement.IndicateurTVA7: a byte key with a label, a short form, and the
 * Enregistrement_Prix rows that refer to it through IdIndicateurTVA7. Column setters skip
 * unchanged values; otherwise they raise changing, store, raise changed and call partial hooks.
 * Adding or removing a price in the EntitySet runs a callback on this instance. The callback sets
 * that price's Enregistrement_IndicateurTVA7 to this row or to null, keeping both ends of the link
 * consistent.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.IndicateurTVA7")]
	public partial class Enregistrement_IndicateurTVA7 : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every changing event; the empty name does not say which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key without database generation, so it must be supplied before insert. It ranges
		/// from 0 to 255.
		/// </summary>
		private byte _Id;
		
		private string _LibelleFr;
		
		private string _AbregeFr;
		
		private EntitySet<Enregistrement_Prix> _Enregistrement_Prix;

		public Enregistrement_IndicateurTVA7()
		{
			// Binds the attach and detach callbacks to this instance before OnCreated runs.
			this._Enregistrement_Prix = new EntitySet<Enregistrement_Prix>(new Action<Enregistrement_Prix>(this.attach_Enregistrement_Prix), new Action<Enregistrement_Prix>(this.detach_Enregistrement_Prix));
			OnCreated();
		}
		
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL and at most 50 characters. The setter checks neither, so only the database
		/// enforces them.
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
					this.OnLibelleFrChanging(value);
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
					this.OnLibelleFrChanged();
				}
			}
		}
		
		/// <summary>
		/// Same as LibelleFr, but with a 10-character limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbregeFr", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string AbregeFr
		{
			get
			{
				return this._AbregeFr;
			}
			set
			{
				if ((this._AbregeFr != value))
				{
					this.OnAbregeFrChanging(value);
					this.SendPropertyChanging();
					this._AbregeFr = value;
					this.SendPropertyChanged("AbregeFr");
					this.OnAbregeFrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Prix_IndicateurTVA7", Storage="_Enregistrement_Prix", ThisKey="Id", OtherKey="IdIndicateurTVA7", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Prix> Enregistrement_Prix
		{
			get
			{
				return this._Enregistrement_Prix;
			}
			set
			{
				// Refills the existing set from the given entries rather than swapping the object,
				// so the callbacks remain in place.
				this._Enregistrement_Prix.Assign(value);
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
		
		private void attach_Enregistrement_Prix(Enregistrement_Prix entity)
		{
			// Listeners on this row are told before a price's link changes.
			this.SendPropertyChanging();
			// Points the added price at this row so both ends agree.
			entity.Enregistrement_IndicateurTVA7 = this;
		}
		
		private void detach_Enregistrement_Prix(Enregistrement_Prix entity)
		{
			this.SendPropertyChanging();
			// Unlinks the removed price from this row.
			entity.Enregistrement_IndicateurTVA7 = null;
		}
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(byte value);
		partial void OnIdChanged();
		partial void OnLibelleFrChanging(string value);
		partial void OnLibelleFrChanged();
		partial void OnAbregeFrChanging(string value);
		partial void OnAbregeFrChanged();
		#endregion
	}
}
