/*
 * Maps one row of the Societe.Specialite table for LINQ to SQL: four scalar columns plus two child
 * collections whose rows point back here through IdSpecialite. When a scalar setter gets a
 * different value, it runs the partial Changing hook, SendPropertyChanging, the field write,
 * SendPropertyChanged with the property name, then the partial Changed hook. The two child sets
 * are EntitySet instances built with attach and detach callbacks. Adding or removing a child
 * therefore also sets or clears that child's Societe_Specialite reference.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.Specialite")]
	public partial class Societe_Specialite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static instance serves every raise of PropertyChanging on every object, so no args
		/// object is allocated per write. The empty name tells listeners only that this object is
		/// about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private short _Rang;

		private string _CodeThemeGenre;

		private string _LibelleFr;

		private EntitySet<Commercialisation_LienSpecialite> _Commercialisation_LienSpecialite;

		private EntitySet<Societe_SpecialiteMarque> _Societe_SpecialiteMarque;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(short value);
    partial void OnIdChanged();
    partial void OnRangChanging(short value);
    partial void OnRangChanged();
    partial void OnCodeThemeGenreChanging(string value);
    partial void OnCodeThemeGenreChanged();
    partial void OnLibelleFrChanging(string value);
    partial void OnLibelleFrChanged();
    #endregion

		public Societe_Specialite()
		{
			// The callbacks are wired here, before any child can be added, because EntitySet calls
			// attach on Add and detach on Remove. Those calls keep each child's reference in line
			// with its membership.
			this._Commercialisation_LienSpecialite = new EntitySet<Commercialisation_LienSpecialite>(new Action<Commercialisation_LienSpecialite>(this.attach_Commercialisation_LienSpecialite), new Action<Commercialisation_LienSpecialite>(this.detach_Commercialisation_LienSpecialite));
			this._Societe_SpecialiteMarque = new EntitySet<Societe_SpecialiteMarque>(new Action<Societe_SpecialiteMarque>(this.attach_Societe_SpecialiteMarque), new Action<Societe_SpecialiteMarque>(this.detach_Societe_SpecialiteMarque));
			// OnCreated and the other partial hooks declared above do nothing unless another part
			// of this partial class gives them a body.
			OnCreated();
		}
		
		/// <summary>
		/// The value comes from a SQL Server identity column. AutoSync.OnInsert copies the
		/// generated number into _Id after the insert, so a new object holds the default 0 until
		/// then unless it is set by hand.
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
				// Assigning the current value does nothing: no hooks run and no events fire, so
				// change tracking sees no change.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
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
		/// The setter itself checks neither the length of 8 nor null; those limits belong to the
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeThemeGenre", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
		public string CodeThemeGenre
		{
			get
			{
				return this._CodeThemeGenre;
			}
			set
			{
				if ((this._CodeThemeGenre != value))
				{
					this.OnCodeThemeGenreChanging(value);
					this.SendPropertyChanging();
					this._CodeThemeGenre = value;
					this.SendPropertyChanged("CodeThemeGenre");
					this.OnCodeThemeGenreChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienSpecialite_Specialite", Storage="_Commercialisation_LienSpecialite", ThisKey="Id", OtherKey="IdSpecialite", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_LienSpecialite> Commercialisation_LienSpecialite
		{
			get
			{
				return this._Commercialisation_LienSpecialite;
			}
			set
			{
				// Assign replaces the contents of the existing EntitySet instead of swapping in
				// the given one, so the callbacks wired in the constructor stay in effect.
				this._Commercialisation_LienSpecialite.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SpecialiteMarque_Specialite", Storage="_Societe_SpecialiteMarque", ThisKey="Id", OtherKey="IdSpecialite", DeleteRule="NO ACTION")]
		public EntitySet<Societe_SpecialiteMarque> Societe_SpecialiteMarque
		{
			get
			{
				return this._Societe_SpecialiteMarque;
			}
			set
			{
				this._Societe_SpecialiteMarque.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This is raised before each scalar write and from all four child callbacks, so this
		/// object is marked as changing whenever a child joins or leaves one of its sets.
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
		/// The set calls this when a child is added. It marks this object as changing, then points
		/// the child at this object through its Societe_Specialite property.
		/// </summary>
		private void attach_Commercialisation_LienSpecialite(Commercialisation_LienSpecialite entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Specialite = this;
		}
		
		private void detach_Commercialisation_LienSpecialite(Commercialisation_LienSpecialite entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Specialite = null;
		}
		
		private void attach_Societe_SpecialiteMarque(Societe_SpecialiteMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Specialite = this;
		}
		
		private void detach_Societe_SpecialiteMarque(Societe_SpecialiteMarque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_Specialite = null;
		}
	}
}
#pragma warning restore 1591
