/*
 * Maps one row of Commercialisation.ReseauDeVente: a sales network with a database-generated Id, a
 * rank, an internal code and a French label. It owns the one-to-many collection of
 * Commercialisation_LienReseauDeVente rows that point at it through IdReseauDeVente. The
 * collection is an EntitySet whose attach and detach callbacks, set in the constructor, write this
 * network into or out of each child's reference. Adding or removing a child therefore updates both
 * sides at once. Scalar setters notify only when the value actually changes.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Commercialisation.ReseauDeVente")]
	public class Commercialisation_ReseauDeVente : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// All PropertyChanging events share this one args object with an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private short _Id;
		private short _Rang;
		private string _CodeInterne;
		private string _LibelleFr;
		private EntitySet<Commercialisation_LienReseauDeVente> _Commercialisation_LienReseauDeVente;

		#region constructors
		public Commercialisation_ReseauDeVente()
		{
			// Adding a row to the set calls attach_Commercialisation_LienReseauDeVente, and
			// removing one calls the detach method. This wiring is what keeps each child's
			// back-reference in step.
			_Commercialisation_LienReseauDeVente = new EntitySet<Commercialisation_LienReseauDeVente>(new System.Action<Commercialisation_LienReseauDeVente>(this.attach_Commercialisation_LienReseauDeVente), new System.Action<Commercialisation_LienReseauDeVente>(this.detach_Commercialisation_LienReseauDeVente));
		}
		#endregion

		/// <summary>
		/// The database assigns Id as an IDENTITY column, and AutoSync.OnInsert reads it back after
		/// the insert. Until then, a new network keeps the default 0.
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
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
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false maps the string to a NOT NULL column of at most 32 characters. The
		/// setter itself checks neither.
		/// </summary>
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
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		/// <summary>
		/// LibelleFr maps to a NOT NULL column of at most 64 characters. The setter does not
		/// enforce the limit.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienReseauDeVente_ReseauDeVente", Storage="_Commercialisation_LienReseauDeVente", ThisKey="Id", OtherKey="IdReseauDeVente", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_LienReseauDeVente> Commercialisation_LienReseauDeVente
		{
			get
			{
				return this._Commercialisation_LienReseauDeVente;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object
				// itself. The constructor's callbacks therefore stay wired for every row added or
				// removed.
				this._Commercialisation_LienReseauDeVente.Assign(value);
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
		/// Raising PropertyChanging on the network marks it as touched. Assigning this network to
		/// the child then runs the child's setter, which sees the child already in this set and the
		/// reference already equal, and stops.
		/// </summary>
		private void attach_Commercialisation_LienReseauDeVente(Commercialisation_LienReseauDeVente entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_ReseauDeVente = this;
		}
		
		private void detach_Commercialisation_LienReseauDeVente(Commercialisation_LienReseauDeVente entity)
		{
			// Setting the child's reference to null clears its IdReseauDeVente to 0 through the
			// child's setter.
			this.SendPropertyChanging();
			entity.Commercialisation_ReseauDeVente = null;
		}
	}
}
