/*
 * Maps the summary text of one record to an object that LINQ to SQL tracks, tied to its
 * Enregistrement_Fiche row and to the Systeme_Fournisseur that gave it. Each reference setter
 * moves the row between the old and new parent's collections and copies the parent's key into the
 * matching key field. The key setters throw once their reference is loaded or assigned, so from
 * then on keys change only through the references.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// The summary a supplier gave for a record; a record holds at most one.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Resume")]
	public partial class Enregistrement_Resume : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		private byte _IdFournisseur;
		
		private string _Resume;
		
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;
		
		public Enregistrement_Resume()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
		}
		
		/// <summary>
		/// IdEnregistrement is both the whole primary key and the foreign key to
		/// Enregistrement_Fiche, so the summary is keyed by its record and has no id of its own.
		/// Changing it on a row already tied to its record throws.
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
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		/// <summary>
		/// The byte key allows supplier ids 0 to 255; it follows Systeme_Fournisseur once that
		/// reference is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt NOT NULL")]
		public byte IdFournisseur
		{
			get
			{
				return this._IdFournisseur;
			}
			set
			{
				if ((this._IdFournisseur != value))
				{
					if (this._Systeme_Fournisseur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFournisseur = value;
					this.SendPropertyChanged("IdFournisseur");
				}
			}
		}
		
		/// <summary>
		/// Required text of any length, left out of the UPDATE's old-value comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Resume", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Resume
		{
			get
			{
				return this._Resume;
			}
			set
			{
				if ((this._Resume != value))
				{
					this.SendPropertyChanging();
					this._Resume = value;
					this.SendPropertyChanged("Resume");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Resume_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// Also runs when both old and new are null if the reference was never loaded or
				// assigned, so the first assignment always records the reference.
				if (((previousValue != value) 
					|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, so a re-entrant null assignment during Remove
						// finds old and new both null and does nothing.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_Resume.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Resume.Add(this);
						// Written to the field, not through the setter, which would throw now that
						// the reference is assigned; assigning null resets the key to 0.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Resume_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Fournisseur Systeme_Fournisseur
		{
			get
			{
				return this._Systeme_Fournisseur.Entity;
			}
			set
			{
				Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
				if (((previousValue != value) 
					|| (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Fournisseur.Entity = null;
						previousValue.Enregistrement_Resume.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Resume.Add(this);
						this._IdFournisseur = value.Id;
					}
					else
					{
						// A null supplier leaves key 0, because a byte cannot be null.
						this._IdFournisseur = default(byte);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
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
