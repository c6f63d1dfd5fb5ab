/*
 * Maps a row of Auteur.AuteurPersonne, linking an author to a personne for LINQ to SQL. Two
 * integer key columns each pair with a lazily loaded EntityRef. The reference setters fix up the
 * key and both sides' back-references. The key setters reject a new value once their reference has
 * been loaded or assigned, so the keys and the objects cannot point at different rows.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.AuteurPersonne")]
	public class Auteur_AuteurPersonne : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-named args; SendPropertyChanging passes no property name, so this one
		/// instance is reused for every field.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAuteur;
		
		private int _IdPersonne;
		
		private EntityRef<Auteur_Auteur> _Auteur_Auteur;
		
		private EntityRef<Personne_Personne> _Personne_Personne;

		#region Constructor
		
		public Auteur_AuteurPersonne()
		{
			// Default EntityRefs report HasLoadedOrAssignedValue as false, which the key setters
			// test.
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Personne_Personne = default(EntityRef<Personne_Personne>);
		}
		
		#endregion

		#region	Properties

		/// <summary>
		/// Sole primary key column, so each author appears in this table at most once.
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
					// Changing the key behind a set reference would leave the two describing
					// different authors, so this throws
					// ForeignKeyReferenceAlreadyHasValueException.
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

		/// <summary>
		/// Not part of the primary key; it is guarded by Personne_Personne in the same way that
		/// IdAuteur is guarded by Auteur_Auteur.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPersonne", DbType="Int NOT NULL")]
		public int IdPersonne
		{
			get
			{
				return this._IdPersonne;
			}
			set
			{
				if ((this._IdPersonne != value))
				{
					if (this._Personne_Personne.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPersonne = value;
					this.SendPropertyChanged("IdPersonne");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AuteurPersonne_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// The second condition lets an initial null assignment through, so the reference
				// is marked assigned and the key set to 0.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Detach order: this side's reference is cleared before the previous
						// author's Auteur_AuteurPersonne is set to null.
						this._Auteur_Auteur.Entity = null;
						previousValue.Auteur_AuteurPersonne = null;
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_AuteurPersonne = this;
						// Copies the new author's Id straight into the field, bypassing the
						// IdAuteur setter, which would now throw.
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
		/// Same handling for the personne side: IdPersonne follows the assigned entity's Id, and
		/// the old and new personne get their Auteur_AuteurPersonne updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AuteurPersonne_Personne", Storage="_Personne_Personne", ThisKey="IdPersonne", OtherKey="Id", IsForeignKey=true)]
		public Personne_Personne Personne_Personne
		{
			get
			{
				return this._Personne_Personne.Entity;
			}
			set
			{
				Personne_Personne previousValue = this._Personne_Personne.Entity;
				if (((previousValue != value) 
							|| (this._Personne_Personne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Personne_Personne.Entity = null;
						previousValue.Auteur_AuteurPersonne = null;
					}
					this._Personne_Personne.Entity = value;
					if ((value != null))
					{
						value.Auteur_AuteurPersonne = this;
						this._IdPersonne = value.Id;
					}
					else
					{
						// Unlinking the personne resets IdPersonne to 0.
						this._IdPersonne = default(int);
					}
					this.SendPropertyChanged("Personne_Personne");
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
		/// The null check skips raising the event when no handler is attached.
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
