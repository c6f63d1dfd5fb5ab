/*
 * Maps each row of the Enregistrement.LiaisonMarque table for LINQ to SQL, linking a fiche to a
 * Societe_Marque entry and storing a nominal form of up to 256 characters, with the two foreign
 * keys forming the primary key. The association properties write the key fields directly and
 * update the parents' collections. Once a parent is loaded or assigned, the key properties throw
 * on a different number. Changed values are announced by PropertyChanging before the write and
 * PropertyChanged after it.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LiaisonMarque")]
	public partial class Enregistrement_LiaisonMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single empty-name instance shared by all instances, so PropertyChanging never
		/// identifies the member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;

		/// <summary>
		/// _IdEnregistrement and this field make the primary key; the association setters below
		/// also write them.
		/// </summary>
		private int _IdMarque;

		/// <summary>
		/// NVarChar(256) NOT NULL; the setter checks neither length nor null.
		/// </summary>
		private string _FormeNominale;

		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

		private EntityRef<Societe_Marque> _Societe_Marque;

		public Enregistrement_LiaisonMarque()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					// A loaded or assigned brand reference fixes this key part; a different number
					// throws ForeignKeyReferenceAlreadyHasValueException, so change Societe_Marque
					// instead.
					if (this._Societe_Marque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdMarqueChanging(value);
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
					this.OnIdMarqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormeNominale", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string FormeNominale
		{
			get
			{
				return this._FormeNominale;
			}
			set
			{
				if ((this._FormeNominale != value))
				{
					// The hook pair for this property is named OnFormeNomianleChanging and
					// OnFormeNomianleChanged, and any implementation must match those names to be
					// called.
					this.OnFormeNomianleChanging(value);
					// The notification goes before the write so a tracking DataContext records the
					// old string.
					this.SendPropertyChanging();
					this._FormeNominale = value;
					this.SendPropertyChanged("FormeNominale");
					this.OnFormeNomianleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMarque_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// Also runs for an equal value if the reference was never loaded or assigned, so
				// assigning null first marks it assigned and zeroes the key part.
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before Remove means a call back into this setter during removal
						// sees no previous fiche.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_LiaisonMarque.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonMarque.Add(this);
						// A direct field write, so the IdEnregistrement guard, hooks and events
						// are bypassed; a fiche with IdEnregistrement 3 gives this row key part 3.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMarque_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true)]
		public Societe_Marque Societe_Marque
		{
			get
			{
				return this._Societe_Marque.Entity;
			}
			set
			{
				Societe_Marque previousValue = this._Societe_Marque.Entity;
				if (((previousValue != value) 
							|| (this._Societe_Marque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Marque.Entity = null;
						previousValue.Enregistrement_LiaisonMarque.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonMarque.Add(this);
						// A brand with Id 12 sets IdMarque to 12 without raising an IdMarque
						// event.
						this._IdMarque = value.Id;
					}
					else
					{
						// Detaching resets the brand key part to 0.
						this._IdMarque = default(int);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised only when at least one handler is attached.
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
		#region Extensibility Method Definitions
		/// <summary>
		/// Unimplemented hooks, with all their calls, are removed.
		/// </summary>
		partial void OnCreated();
		partial void OnIdEnregistrementChanging(int value);
		partial void OnIdEnregistrementChanged();
		partial void OnIdMarqueChanging(int value);
		partial void OnIdMarqueChanged();
		partial void OnFormeNomianleChanging(string value);
		partial void OnFormeNomianleChanged();
		#endregion
	}
}
#pragma warning restore 1591
