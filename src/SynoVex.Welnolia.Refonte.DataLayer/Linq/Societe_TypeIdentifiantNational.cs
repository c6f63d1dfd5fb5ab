/*
 * Maps a row of Societe.TypeIdentifiantNational, which sits between a Global_Localite parent,
 * reached through IdLocalitePays, and the Societe_IdentifiantNationalActeurJuridique rows that
 * point back through IdTypeIdentifiantNational. The foreign key and the Global_Localite reference
 * move together. Setting the reference updates the key and the parent's
 * Societe_TypeIdentifiantNational set, while writing the key directly is refused once the
 * reference is loaded or assigned. The child set's callbacks keep each child's back-reference
 * matching its membership.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.TypeIdentifiantNational")]
	public partial class Societe_TypeIdentifiantNational : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private int _IdLocalitePays;
		
		private string _Code;

		private string _LibelleFr;

		private EntitySet<Societe_IdentifiantNationalActeurJuridique> _Societe_IdentifiantNationalActeurJuridique;

		private EntityRef<Global_Localite> _Global_Localite;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(short value);
    partial void OnIdChanged();
    partial void OnIdLocalitePaysChanging(int value);
    partial void OnIdLocalitePaysChanged();
    partial void OnCodeChanging(string value);
    partial void OnCodeChanged();
    partial void OnLibelleFrChanging(string value);
    partial void OnLibelleFrChanged();
    #endregion

		public Societe_TypeIdentifiantNational()
		{
			this._Societe_IdentifiantNationalActeurJuridique = new EntitySet<Societe_IdentifiantNationalActeurJuridique>(new Action<Societe_IdentifiantNationalActeurJuridique>(this.attach_Societe_IdentifiantNationalActeurJuridique), new Action<Societe_IdentifiantNationalActeurJuridique>(this.detach_Societe_IdentifiantNationalActeurJuridique));
			// An empty EntityRef reports no loaded or assigned value, so IdLocalitePays can be set
			// freely until the reference is loaded or assigned.
			this._Global_Localite = default(EntityRef<Global_Localite>);
			OnCreated();
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLocalitePays", DbType="Int NOT NULL")]
		public int IdLocalitePays
		{
			get
			{
				return this._IdLocalitePays;
			}
			set
			{
				if ((this._IdLocalitePays != value))
				{
					// This throws ForeignKeyReferenceAlreadyHasValueException when the parent is
					// loaded or assigned. In that case the parent must change through
					// Global_Localite, which writes _IdLocalitePays itself.
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLocalitePaysChanging(value);
					this.SendPropertyChanging();
					this._IdLocalitePays = value;
					this.SendPropertyChanged("IdLocalitePays");
					this.OnIdLocalitePaysChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter accepts any string, including null; the NOT NULL and length-16 limits belong
		/// to the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IdentifiantNationalActeurJuridique_TypeIdentifiantNational", Storage="_Societe_IdentifiantNationalActeurJuridique", ThisKey="Id", OtherKey="IdTypeIdentifiantNational", DeleteRule="NO ACTION")]
		public EntitySet<Societe_IdentifiantNationalActeurJuridique> Societe_IdentifiantNationalActeurJuridique
		{
			get
			{
				return this._Societe_IdentifiantNationalActeurJuridique;
			}
			set
			{
				this._Societe_IdentifiantNationalActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TypeIdentifiantNational_Localite", Storage="_Global_Localite", ThisKey="IdLocalitePays", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				Global_Localite previousValue = this._Global_Localite.Entity;
				// The test passes when the parent differs, or on a fresh object even when both are
				// null. A first null assignment therefore marks the reference as assigned and sets
				// the key to 0.
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The field is cleared before Remove, so that if the removal calls back
						// into this setter with null, that call finds the field already null and
						// the reference assigned and does nothing, instead of repeating the
						// removal.
						this._Global_Localite.Entity = null;
						previousValue.Societe_TypeIdentifiantNational.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Societe_TypeIdentifiantNational.Add(this);
						// The key is written to the field directly, because going through
						// IdLocalitePays would throw now that the reference is assigned. For
						// example, a parent with Id 75 leaves _IdLocalitePays at 75.
						this._IdLocalitePays = value.Id;
					}
					else
					{
						this._IdLocalitePays = default(int);
					}
					// PropertyChanged is raised for Global_Localite only, not for IdLocalitePays,
					// although both values changed.
					this.SendPropertyChanged("Global_Localite");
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
		
		/// <summary>
		/// This runs when a child joins the set, including through Assign. It marks this object as
		/// changing and points the child here.
		/// </summary>
		private void attach_Societe_IdentifiantNationalActeurJuridique(Societe_IdentifiantNationalActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeIdentifiantNational = this;
		}
		
		/// <summary>
		/// This runs on removal and leaves the child's Societe_TypeIdentifiantNational null.
		/// </summary>
		private void detach_Societe_IdentifiantNationalActeurJuridique(Societe_IdentifiantNationalActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_TypeIdentifiantNational = null;
		}
	}
}
#pragma warning restore 1591
