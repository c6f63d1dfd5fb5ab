/*
 * Represents a row of Auteur.AuteurCongres for LINQ to SQL, linking an author to a congres through
 * two integer keys and two lazily loaded references. The reference setters are the normal way to
 * relate objects. They rewrite the key from the assigned entity and update the back-reference on
 * both the old and the new partner. The key setters refuse changes once the matching reference is
 * set.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.AuteurCongres")]
	public class Auteur_AuteurCongres : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAuteur;
		
		private int _IdCongres;
		
		private EntityRef<Auteur_Auteur> _Auteur_Auteur;
		
		private EntityRef<Congres_Congres> _Congres_Congres;

		#region Constructor
		
		/// <summary>
		/// Both references start as the default EntityRef, with nothing loaded or assigned, which
		/// is what lets the key setters accept direct values on a new object.
		/// </summary>
		public Auteur_AuteurCongres()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Congres_Congres = default(EntityRef<Congres_Congres>);
		}
		
		#endregion

		#region	Properties

		/// <summary>
		/// The primary key is IdAuteur only, so an author has at most one AuteurCongres row.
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
				if ((this._IdAuteur != value))
				{
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// PropertyChanging fires before the field write so a tracker can record the
					// original value; PropertyChanged follows with this property's name.
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCongres", DbType="Int NOT NULL")]
		public int IdCongres
		{
			get
			{
				return this._IdCongres;
			}
			set
			{
				if ((this._IdCongres != value))
				{
					// For example, after Congres_Congres is assigned, setting IdCongres to a
					// different number throws, while setting it to the same number does nothing.
					if (this._Congres_Congres.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCongres = value;
					this.SendPropertyChanged("IdCongres");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AuteurCongres_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// Runs on a real change, or on the first assignment even when that is null, so the
				// reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_Auteur.Entity = null;
						// The old author's back-reference is reset so it no longer points at this
						// row after the switch.
						previousValue.Auteur_AuteurCongres = null;
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_AuteurCongres = this;
						this._IdAuteur = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0 instead of keeping the
						// previous author's Id.
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Auteur_Auteur: assigning a congres copies its Id into IdCongres and sets
		/// its Auteur_AuteurCongres back-reference to this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AuteurCongres_Congres", Storage="_Congres_Congres", ThisKey="IdCongres", OtherKey="Id", IsForeignKey=true)]
		public Congres_Congres Congres_Congres
		{
			get
			{
				return this._Congres_Congres.Entity;
			}
			set
			{
				Congres_Congres previousValue = this._Congres_Congres.Entity;
				if (((previousValue != value) 
							|| (this._Congres_Congres.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Congres_Congres.Entity = null;
						previousValue.Auteur_AuteurCongres = null;
					}
					this._Congres_Congres.Entity = value;
					if ((value != null))
					{
						value.Auteur_AuteurCongres = this;
						this._IdCongres = value.Id;
					}
					else
					{
						this._IdCongres = default(int);
					}
					this.SendPropertyChanged("Congres_Congres");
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
		
		/// <summary>
		/// A new PropertyChangedEventArgs carrying the name is built for each call, unlike the
		/// shared empty args used for PropertyChanging.
		/// </summary>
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
