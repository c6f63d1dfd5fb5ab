/*
 * Maps a row of Enregistrement.LiaisonAuteur, which joins an Enregistrement_Fiche to an
 * Oeuvre_LiaisonAuteur and adds a nominal form and a Privilege flag. The primary key is the pair
 * IdEnregistrement and IdLiaisonAuteur, and each half is also the foreign key behind one
 * EntityRef. Each reference setter moves this row between the parents'
 * Enregistrement_LiaisonAuteur collections and copies the parent's key into its own field. Once a
 * reference is loaded or assigned, its key setter throws rather than let key and object drift
 * apart.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LiaisonAuteur")]
	public partial class Enregistrement_LiaisonAuteur : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-named argument for every changing event on this row.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		private int _IdLiaisonAuteur;
		
		private string _FormeNominale;
		
		private bool _Privilege;

		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

		private EntityRef<Oeuvre_LiaisonAuteur> _Oeuvre_LiaisonAuteur;

		public Enregistrement_LiaisonAuteur()
		{
			// Both references start empty, so both key setters stay usable until a reference is
			// loaded or assigned.
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Oeuvre_LiaisonAuteur = default(EntityRef<Oeuvre_LiaisonAuteur>);
			OnCreated();
		}
		
		/// <summary>
		/// One half of the composite key; the pair, not each half alone, must be unique. The
		/// database generates neither part.
		/// </summary>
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
					// Once the fiche reference is loaded or assigned, this half of the key may
					// only change through Enregistrement_Fiche, so this throws.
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
		
		/// <summary>
		/// Second half of the composite key, and the foreign key to Oeuvre_LiaisonAuteur.Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLiaisonAuteur", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdLiaisonAuteur
		{
			get
			{
				return this._IdLiaisonAuteur;
			}
			set
			{
				if ((this._IdLiaisonAuteur != value))
				{
					// Same rule as the other key half, gated on the Oeuvre_LiaisonAuteur
					// reference.
					if (this._Oeuvre_LiaisonAuteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLiaisonAuteurChanging(value);
					this.SendPropertyChanging();
					this._IdLiaisonAuteur = value;
					this.SendPropertyChanged("IdLiaisonAuteur");
					this.OnIdLiaisonAuteurChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable, up to 400 characters. String comparison is by value, so null and the empty
		/// string count as different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormeNominale", DbType="NVarChar(400)")]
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
					this.OnFormeNominaleChanging(value);
					this.SendPropertyChanging();
					this._FormeNominale = value;
					this.SendPropertyChanged("FormeNominale");
					this.OnFormeNominaleChanged();
				}
			}
		}
		
		/// <summary>
		/// A Bit NOT NULL column; a new row holds false until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Privilege", DbType="Bit NOT NULL")]
		public bool Privilege
		{
			get
			{
				return this._Privilege;
			}
			set
			{
				if ((this._Privilege != value))
				{
					this.OnPrivilegeChanging(value);
					this.SendPropertyChanging();
					this._Privilege = value;
					this.SendPropertyChanged("Privilege");
					this.OnPrivilegeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// Goes ahead on a different fiche, or on a first assignment even if it is null.
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a call back into this setter
						// with null finds no change and returns.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_LiaisonAuteur.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonAuteur.Add(this);
						// The key comes from the fiche's own IdEnregistrement: a fiche with
						// IdEnregistrement 42 gives this row 42. The field is written directly,
						// bypassing the throwing setter.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						// Without a fiche, this half of the key becomes 0.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_OeuvreLiaisonAuteur", Storage="_Oeuvre_LiaisonAuteur", ThisKey="IdLiaisonAuteur", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_LiaisonAuteur Oeuvre_LiaisonAuteur
		{
			get
			{
				return this._Oeuvre_LiaisonAuteur.Entity;
			}
			set
			{
				Oeuvre_LiaisonAuteur previousValue = this._Oeuvre_LiaisonAuteur.Entity;
				// The same rule as for the fiche: a different parent, or a reference not yet
				// loaded or assigned, lets the setter run.
				if (((previousValue != value) 
							|| (this._Oeuvre_LiaisonAuteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first makes any call back from Remove a no-op.
						this._Oeuvre_LiaisonAuteur.Entity = null;
						previousValue.Enregistrement_LiaisonAuteur.Remove(this);
					}
					this._Oeuvre_LiaisonAuteur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonAuteur.Add(this);
						// Copies the linked row's Id into the second key half without passing
						// through its setter.
						this._IdLiaisonAuteur = value.Id;
					}
					else
					{
						// Without a linked row, the second key half becomes 0.
						this._IdLiaisonAuteur = default(int);
					}
					this.SendPropertyChanged("Oeuvre_LiaisonAuteur");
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
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdEnregistrementChanging(int value);
		partial void OnIdEnregistrementChanged();
		partial void OnIdLiaisonAuteurChanging(int value);
		partial void OnIdLiaisonAuteurChanged();
		partial void OnFormeNominaleChanging(string value);
		partial void OnFormeNominaleChanged();
		partial void OnPrivilegeChanging(bool value);
		partial void OnPrivilegeChanged();
		#endregion
	}
}
