/*
 * Maps a row of Enregistrement.IndicateurTVA5_5: a byte key, a label, a short form, and every
 * Enregistrement_Prix row that refers to it through IdIndicateurTVA5_5. Each column setter checks
 * for an actual change, raises changing, stores, raises changed and calls its hooks. The EntitySet
 * keeps the price side consistent. Adding a price to it runs attach_Enregistrement_Prix, which
 * points that price back at this row. Removing one runs detach_Enregistrement_Prix, which clears
 * the link.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.IndicateurTVA5_5")]
	public partial class Enregistrement_IndicateurTVA5_5 : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-named argument for every changing event on this row.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key that the database does not generate, so the caller must set it before
		/// insert. TinyInt limits it to 0 through 255.
		/// </summary>
		private byte _Id;
		
		private string _LibelleFr;
		
		private string _AbregeFr;
		
		private EntitySet<Enregistrement_Prix> _Enregistrement_Prix;

		public Enregistrement_IndicateurTVA5_5()
		{
			// The set is bound to this instance's attach and detach callbacks before OnCreated
			// runs, so a hook already sees a working collection.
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
		/// The column is NOT NULL and limited to 50 characters. The setter checks neither, so only
		/// the database enforces them.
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
		/// Same rules as LibelleFr, with a 10-character limit.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Prix_IndicateurTVA5_5", Storage="_Enregistrement_Prix", ThisKey="Id", OtherKey="IdIndicateurTVA5_5", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Prix> Enregistrement_Prix
		{
			get
			{
				return this._Enregistrement_Prix;
			}
			set
			{
				// Assign refills the existing set from the given entries instead of replacing the
				// set object, so the callbacks stay bound.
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
			// Raised on this row before the price's link moves, so listeners here hear of the
			// change first.
			this.SendPropertyChanging();
			// Makes the added price refer to this row, so both sides agree after an Add.
			entity.Enregistrement_IndicateurTVA5_5 = this;
		}
		
		private void detach_Enregistrement_Prix(Enregistrement_Prix entity)
		{
			this.SendPropertyChanging();
			// Clears the removed price's reference to this row.
			entity.Enregistrement_IndicateurTVA5_5 = null;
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
