/*
 * Maps a row of Societe.TypeLibelle: an identity byte key, a code and a French label. It also has
 * three child collections, Societe_LibelleActeurJuridique, Societe_LibelleDepartementEditorial and
 * Societe_LibelleMarque, each matched on its IdTypeLibelle column. A scalar setter runs only when
 * the value differs: the Changing hook, PropertyChanging, the field write, PropertyChanged, then
 * the Changed hook. Each child set has its own attach and detach pair that sets or clears the
 * child's Societe_TypeLibelle reference when the set gains or loses that child.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.TypeLibelle")]
	public partial class Societe_TypeLibelle : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// With the shared empty-name args, listeners learn that this object is about to change,
		/// but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;

		private string _LibelleFr;

		private EntitySet<Societe_LibelleActeurJuridique> _Societe_LibelleActeurJuridique;

		private EntitySet<Societe_LibelleDepartementEditorial> _Societe_LibelleDepartementEditorial;

		private EntitySet<Societe_LibelleMarque> _Societe_LibelleMarque;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(byte value);
    partial void OnIdChanged();
    partial void OnCodeChanging(string value);
    partial void OnCodeChanged();
    partial void OnLibelleFrChanging(string value);
    partial void OnLibelleFrChanged();
    #endregion

		public Societe_TypeLibelle()
		{
			// All three sets get their callbacks before OnCreated runs, so children added from
			// that hook also get their back-references set.
			this._Societe_LibelleActeurJuridique = new EntitySet<Societe_LibelleActeurJuridique>(new Action<Societe_LibelleActeurJuridique>(this.attach_Societe_LibelleActeurJuridique), new Action<Societe_LibelleActeurJuridique>(this.detach_Societe_LibelleActeurJuridique));
			this._Societe_LibelleDepartementEditorial = new EntitySet<Societe_LibelleDepartementEditorial>(new Action<Societe_LibelleDepartementEditorial>(this.attach_Societe_LibelleDepartementEditorial), new Action<Societe_LibelleDepartementEditorial>(this.detach_Societe_LibelleDepartementEditorial));
			this._Societe_LibelleMarque = new EntitySet<Societe_LibelleMarque>(new Action<Societe_LibelleMarque>(this.attach_Societe_LibelleMarque), new Action<Societe_LibelleMarque>(this.detach_Societe_LibelleMarque));
			OnCreated();
		}
		
		/// <summary>
		/// byte covers the TinyInt range of 0 to 255. The database supplies the value, and
		/// AutoSync.OnInsert copies it into _Id after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="TinyInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public byte Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning an equal value raises nothing. Setting a different Id by hand still
				// raises PropertyChanging and so marks the object as changing.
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
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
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
				// String != compares content, so an equal label held in a different string
				// instance raises no events.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleActeurJuridique_TypeLibelle", Storage="_Societe_LibelleActeurJuridique", ThisKey="Id", OtherKey="IdTypeLibelle", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LibelleActeurJuridique> Societe_LibelleActeurJuridique
		{
			get
			{
				return this._Societe_LibelleActeurJuridique;
			}
			set
			{
				this._Societe_LibelleActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleDepartementEditorial_TypeLibelle", Storage="_Societe_LibelleDepartementEditorial", ThisKey="Id", OtherKey="IdTypeLibelle", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LibelleDepartementEditorial> Societe_LibelleDepartementEditorial
		{
			get
			{
				return this._Societe_LibelleDepartementEditorial;
			}
			set
			{
				this._Societe_LibelleDepartementEditorial.Assign(value);
			}
		}
		
		/// <summary>
		/// Like the other two sets, this one matches the child's IdTypeLibelle against this Id and
		/// records a NO ACTION delete rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleMarque_TypeLibelle", Storage="_Societe_LibelleMarque", ThisKey="Id", OtherKey="IdTypeLibelle", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LibelleMarque> Societe_LibelleMarque
		{
			get
			{
				return this._Societe_LibelleMarque;
			}
			set
			{
				// Assign swaps the contents of the existing set, and the callbacks run for the
				// children removed and added.
				this._Societe_LibelleMarque.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This is called before every scalar write and by all six child callbacks, so adding or
		/// removing any kind of child marks this object as changing.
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
		/// This runs when a child joins Societe_LibelleActeurJuridique, and points the child's
		/// reference here so both sides agree.
		/// </summary>
		private void attach_Societe_LibelleActeurJuridique(Societe_LibelleActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeLibelle = this;
		}
		
		private void detach_Societe_LibelleActeurJuridique(Societe_LibelleActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeLibelle = null;
		}
		
		private void attach_Societe_LibelleDepartementEditorial(Societe_LibelleDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeLibelle = this;
		}
		
		private void detach_Societe_LibelleDepartementEditorial(Societe_LibelleDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeLibelle = null;
		}
		
		private void attach_Societe_LibelleMarque(Societe_LibelleMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeLibelle = this;
		}
		
		/// <summary>
		/// The last of the three detach callbacks leaves the removed Societe_LibelleMarque with a
		/// null Societe_TypeLibelle.
		/// </summary>
		private void detach_Societe_LibelleMarque(Societe_LibelleMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeLibelle = null;
		}
	}
}
#pragma warning restore 1591
