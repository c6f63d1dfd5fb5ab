/*
 * Maps one row of the Auteur.AuteurCollectivite table to an object for LINQ to SQL. The row pairs
 * an author key with a collectivite key and holds lazily resolved references to both entities. Key
 * properties and reference properties are kept in step: assigning an entity copies its Id into the
 * matching key field, and changing a key directly is refused once that reference is loaded or
 * assigned. Each write raises PropertyChanging before and PropertyChanged after.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.AuteurCollectivite")]
	public class Auteur_AuteurCollectivite : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty name serves every PropertyChanging event, so listeners
		/// learn that something will change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAuteur;
		
		private int _IdCollectivite;
		
		private EntityRef<Auteur_Auteur> _Auteur_Auteur;
		
		private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;

		#region Constructor
		
		public Auteur_AuteurCollectivite()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
		}
		
		#endregion

		#region	Properties

		/// <summary>
		/// IdAuteur alone is the primary key, so the mapping allows at most one collectivite row
		/// per author.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				// Assigning the current value is a no-op: no events fire and the reference check
				// below is skipped.
				if ((this._IdAuteur != value))
				{
					// Once Auteur_Auteur holds a loaded or assigned entity, the key must change
					// through that reference; throwing here keeps key and reference from
					// disagreeing.
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int NOT NULL")]
		public int IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				if ((this._IdCollectivite != value))
				{
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AuteurCollectivite_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// Also runs when the reference was never loaded or assigned, so assigning null to
				// a new object still marks the reference as assigned and leaves the key at 0.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The own reference is cleared first, so this side no longer points at the
						// old author while that author's back-reference is reset.
						this._Auteur_Auteur.Entity = null;
						previousValue.Auteur_AuteurCollectivite = null;
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_AuteurCollectivite = this;
						// Writes the field rather than IdAuteur, whose setter would throw now that
						// the reference has a value; an author with Id 42 sets the key to 42.
						this._IdAuteur = value.Id;
					}
					else
					{
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
			}
		}
		
		/// <summary>
		/// Mirrors Auteur_Auteur for the collectivite side, keeping IdCollectivite equal to the
		/// assigned entity's Id and pointing that entity's Auteur_AuteurCollectivite back at this
		/// row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AuteurCollectivite_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_Collectivite.Entity = null;
						previousValue.Auteur_AuteurCollectivite = null;
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						value.Auteur_AuteurCollectivite = this;
						this._IdCollectivite = value.Id;
					}
					else
					{
						this._IdCollectivite = default(int);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}
		#endregion

		#region INotifyPropertyChanging members
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		#endregion

		#region INotifyPropertyChanged members

		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}

}
