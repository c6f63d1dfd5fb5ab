/*
 * Maps a row of Societe.TypeContratAuteur: an identity key, a Rang number, a code, a French label,
 * and the Societe_ContratAuteur rows that reference it through IdTypeContratAuteur. Setters
 * compare, notify, store, then notify again. The child set's attach and detach callbacks keep each
 * contract's Societe_TypeContratAuteur reference in line with its membership in the set.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.TypeContratAuteur")]
	public partial class Societe_TypeContratAuteur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static instance serves all raises of PropertyChanging, so no args object is
		/// allocated per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private short _Rang;

		private string _Code;

		private string _LibelleFr;

		private EntitySet<Societe_ContratAuteur> _Societe_ContratAuteur;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(short value);
    partial void OnIdChanged();
    partial void OnRangChanging(short value);
    partial void OnRangChanged();
    partial void OnCodeChanging(string value);
    partial void OnCodeChanged();
    partial void OnLibelleFrChanging(string value);
    partial void OnLibelleFrChanged();
    #endregion

		public Societe_TypeContratAuteur()
		{
			this._Societe_ContratAuteur = new EntitySet<Societe_ContratAuteur>(new Action<Societe_ContratAuteur>(this.attach_Societe_ContratAuteur), new Action<Societe_ContratAuteur>(this.detach_Societe_ContratAuteur));
			OnCreated();
		}
		
		/// <summary>
		/// AutoSync.OnInsert reads the identity value back after the insert. Before that a new
		/// object's Id is 0, so two unsaved objects share that value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public short Id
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
		/// Rang is stored as given; nothing here checks its range or whether it is unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				// An unchanged value raises nothing. For a new value, the Changing hook sees it
				// before the field is written and the Changed hook runs after.
				if ((this._Rang != value))
				{
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		/// <summary>
		/// The length of 32 is set by the column type; this setter does not check it, nor null.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ContratAuteur_TypeContratAuteur", Storage="_Societe_ContratAuteur", ThisKey="Id", OtherKey="IdTypeContratAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ContratAuteur> Societe_ContratAuteur
		{
			get
			{
				return this._Societe_ContratAuteur;
			}
			set
			{
				// Assign keeps the same EntitySet instance and replaces its contents, so the
				// callbacks wired in the constructor still run for the children added and removed.
				this._Societe_ContratAuteur.Assign(value);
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
		
		/// <summary>
		/// The set calls this when a contract is added. It marks this object as changing, then
		/// points the contract at this type.
		/// </summary>
		private void attach_Societe_ContratAuteur(Societe_ContratAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeContratAuteur = this;
		}
		
		private void detach_Societe_ContratAuteur(Societe_ContratAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeContratAuteur = null;
		}
	}
}
#pragma warning restore 1591
