/*
 * Maps a row of Societe.TypeAnnonceurLH: a byte key set by the caller, two text columns, and the
 * Societe_ActeurJuridique rows that point here. Scalar setters run their hooks and change events
 * only when the value actually differs. The child set's callbacks keep each child's
 * Societe_TypeAnnonceurLH reference matching its membership.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.TypeAnnonceurLH")]
	public partial class Societe_TypeAnnonceurLH : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;

		private string _LibelleFr;

		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(byte value);
    partial void OnIdChanged();
    partial void OnCodeInterneChanging(string value);
    partial void OnCodeInterneChanged();
    partial void OnLibelleFrChanging(string value);
    partial void OnLibelleFrChanged();
    #endregion

		public Societe_TypeAnnonceurLH()
		{
			this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
			OnCreated();
		}
		
		/// <summary>
		/// This key is not generated by the database, so a new object keeps whatever Id the caller
		/// assigns, 0 by default. TinyInt holds the same range as byte, 0 to 255.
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.OnCodeInterneChanging(value);
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
					this.OnCodeInterneChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the only column here without NOT NULL, so null is a valid stored value for
		/// LibelleFr.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(32)")]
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
		/// Children are matched by comparing their IdTypeAnnonceurLHCalculated with this Id. The
		/// delete rule is recorded as NO ACTION.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_TypeAnnonceurLH", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdTypeAnnonceurLHCalculated", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ActeurJuridique> Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique;
			}
			set
			{
				this._Societe_ActeurJuridique.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This is called before each scalar write and from both child callbacks, always with the
		/// shared empty-name args.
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
		/// The set calls this when a child is added, including through Assign. It marks this object
		/// as changing and points the child back here.
		/// </summary>
		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeAnnonceurLH = this;
		}
		
		/// <summary>
		/// This is called on removal. The child's reference is set to null rather than left
		/// pointing at this object.
		/// </summary>
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeAnnonceurLH = null;
		}
	}
}
#pragma warning restore 1591
