/*
 * Maps the Oeuvre.LiaisonIdentique table, which pairs a work with another work it is linked to;
 * both are Oeuvre_Oeuvre rows. IdOeuvre alone is the primary key, so a work has at most one such
 * row. Its Oeuvre_Oeuvre navigation is one-to-one: the setter assigns the work's single
 * Oeuvre_LiaisonIdentique property. IdOeuvreLie is a plain foreign key, and its navigation adds
 * this row to the linked work's LiaisonIdentique_OeuvreLie collection, so one work can be the
 * target of many rows. Changes raise PropertyChanging and then PropertyChanged for LINQ to SQL
 * tracking.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.LiaisonIdentique")]
	public class Oeuvre_LiaisonIdentique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		private int _IdOeuvreLie;

		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		/// <summary>
		/// This is a second reference to the same entity type, kept separate so each of the two
		/// keys has its own loaded state and guard.
		/// </summary>
		private EntityRef<Oeuvre_Oeuvre> _IdOeuvreLieOeuvre_Oeuvre;

		public Oeuvre_LiaisonIdentique()
		{
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._IdOeuvreLieOeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		/// <summary>
		/// Unlike IdOeuvre, this column is not part of the primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvreLie", DbType="Int NOT NULL")]
		public int IdOeuvreLie
		{
			get
			{
				return this._IdOeuvreLie;
			}
			set
			{
				if ((this._IdOeuvreLie != value))
				{
					// The guard checks the linked-work reference, not the owning work's reference.
					if (this._IdOeuvreLieOeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvreLie = value;
					this.SendPropertyChanged("IdOeuvreLie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonIdentique_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The parent side is single-valued here, so the old work's
					// Oeuvre_LiaisonIdentique is set to null instead of this row being removed
					// from a collection.
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_LiaisonIdentique = null;
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonIdentique = this;
						// IdOeuvre takes the new work's Id without going through its guarded
						// setter. For example, a work with Id 15 gives IdOeuvre 15.
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonIdentique_OeuvreLie", Storage="_IdOeuvreLieOeuvre_Oeuvre", ThisKey="IdOeuvreLie", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre IdOeuvreLieOeuvre_Oeuvre
		{
			get
			{
				return this._IdOeuvreLieOeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._IdOeuvreLieOeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._IdOeuvreLieOeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The linked side uses a collection, so the row leaves the old target's
					// LiaisonIdentique_OeuvreLie and joins the new target's.
					if ((previousValue != null))
					{
						this._IdOeuvreLieOeuvre_Oeuvre.Entity = null;
						previousValue.LiaisonIdentique_OeuvreLie.Remove(this);
					}
					this._IdOeuvreLieOeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.LiaisonIdentique_OeuvreLie.Add(this);
						this._IdOeuvreLie = value.Id;
					}
					else
					{
						// Clearing the linked work sets IdOeuvreLie to 0.
						this._IdOeuvreLie = default(int);
					}
					this.SendPropertyChanged("IdOeuvreLieOeuvre_Oeuvre");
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
	}

}
