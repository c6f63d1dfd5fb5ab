/*
 * Maps the Enregistrement.LivreEnLigne table for LINQ to SQL. Each row is keyed by
 * IdEnregistrement, which also points to one Enregistrement_Fiche, and refers through
 * IdLivreEnLigne to a Blob_LivreEnLigne, with a start date. Scalar setters notify before and after
 * each change. Each key setter refuses to move once its EntityRef is loaded or assigned, and the
 * association setters keep the key fields and the other side's link in step.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LivreEnLigne")]
	public partial class Enregistrement_LivreEnLigne : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args, so PropertyChanging never says which member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		private int _IdLivreEnLigne;
		
		private System.DateTime _DateDebut;
		
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<Blob_LivreEnLigne> _Blob_LivreEnLigne;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdEnregistrementChanging(int value);
    partial void OnIdEnregistrementChanged();
    partial void OnIdLivreEnLigneChanging(int value);
    partial void OnIdLivreEnLigneChanged();
    partial void OnDateDebutChanging(System.DateTime value);
    partial void OnDateDebutChanged();
    #endregion

		public Enregistrement_LivreEnLigne()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Blob_LivreEnLigne = default(EntityRef<Blob_LivreEnLigne>);
			OnCreated();
		}
		
		/// <summary>
		/// The primary key is also the foreign key to Enregistrement_Fiche, so a Fiche has at most
		/// one row here. The database does not fill it, so the value comes from the caller or from
		/// the Enregistrement_Fiche association.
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
					this.OnIdEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		/// <summary>
		/// No column here sets UpdateCheck and there is no version member, so LINQ to SQL's default
		/// puts each column's original value into the update check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLivreEnLigne", DbType="Int NOT NULL")]
		public int IdLivreEnLigne
		{
			get
			{
				return this._IdLivreEnLigne;
			}
			set
			{
				if ((this._IdLivreEnLigne != value))
				{
					if (this._Blob_LivreEnLigne.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLivreEnLigneChanging(value);
					this.SendPropertyChanging();
					this._IdLivreEnLigne = value;
					this.SendPropertyChanged("IdLivreEnLigne");
					this.OnIdLivreEnLigneChanged();
				}
			}
		}
		
		/// <summary>
		/// Under DateTime NOT NULL, an unset value is DateTime.MinValue, which falls below the
		/// earliest date SQL Server's datetime type can hold.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="DateTime NOT NULL")]
		public System.DateTime DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.OnDateDebutChanging(value);
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
					this.OnDateDebutChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LivreEnLigne_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// This is a one-to-one link, so the old Fiche's single back-reference is
					// cleared instead of removing this row from a collection. Entity is nulled
					// first so that a call back into this setter stops at the equality test.
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_LivreEnLigne = null;
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						// For example, assigning a Fiche whose IdEnregistrement is 40 sets this
						// row's primary key field to 40 directly, bypassing the guarded
						// IdEnregistrement setter.
						value.Enregistrement_LivreEnLigne = this;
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LivreEnLigne_LivreEnLigne", Storage="_Blob_LivreEnLigne", ThisKey="IdLivreEnLigne", OtherKey="Id", IsForeignKey=true)]
		public Blob_LivreEnLigne Blob_LivreEnLigne
		{
			get
			{
				return this._Blob_LivreEnLigne.Entity;
			}
			set
			{
				Blob_LivreEnLigne previousValue = this._Blob_LivreEnLigne.Entity;
				if (((previousValue != value) 
							|| (this._Blob_LivreEnLigne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_LivreEnLigne.Entity = null;
						// The Blob side is a collection, so this row is removed from the old
						// collection and added to the new one, and the key takes the blob's Id, or
						// 0 for null.
						previousValue.Enregistrement_LivreEnLigne.Remove(this);
					}
					this._Blob_LivreEnLigne.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LivreEnLigne.Add(this);
						this._IdLivreEnLigne = value.Id;
					}
					else
					{
						this._IdLivreEnLigne = default(int);
					}
					this.SendPropertyChanged("Blob_LivreEnLigne");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same notification pair as the other mapped classes; both methods check for subscribers
		/// before raising.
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
