/*
 * Maps each row of the Enregistrement.LiaisonLexique table for LINQ to SQL: a bare link between a
 * fiche and a keyword-lexicon entry whose only columns are the two foreign keys, which also form
 * the primary key. Each key can be set as a number while its parent reference is untouched, or
 * through the association property, which writes the key and updates the parent's collection.
 * Setters that change a value raise PropertyChanging first and PropertyChanged afterwards.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LiaisonLexique")]
	public partial class Enregistrement_LiaisonLexique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances; its empty property name means the changing event never says
		/// which member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// This field and _IdLexiqueMotCle are the whole primary key, so changing either changes
		/// the identity of the row.
		/// </summary>
		private int _IdEnregistrement;

		private int _IdLexiqueMotCle;

		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

		private EntityRef<Indexation_LexiqueMotCle> _Indexation_LexiqueMotCle;

		public Enregistrement_LiaisonLexique()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Indexation_LexiqueMotCle = default(EntityRef<Indexation_LexiqueMotCle>);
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
					// After the fiche is loaded or assigned, a different number throws
					// ForeignKeyReferenceAlreadyHasValueException, keeping the key and the
					// reference in agreement.
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEnregistrementChanging(value);
					// Sent before the field is overwritten so a tracking DataContext can capture
					// the old value.
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLexiqueMotCle", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdLexiqueMotCle
		{
			get
			{
				return this._IdLexiqueMotCle;
			}
			set
			{
				if ((this._IdLexiqueMotCle != value))
				{
					if (this._Indexation_LexiqueMotCle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLexiqueMotCleChanging(value);
					this.SendPropertyChanging();
					this._IdLexiqueMotCle = value;
					this.SendPropertyChanged("IdLexiqueMotCle");
					this.OnIdLexiqueMotCleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonLexique_Enregistrement", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// Passes when the parent differs, or when the reference has never been loaded or
				// assigned, so a first assignment of null still sets the key to 0 and marks the
				// reference assigned.
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is set to null before Remove, so a call back into this
						// setter during removal finds nothing left to remove.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_LiaisonLexique.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonLexique.Add(this);
						// Writing the field rather than the property bypasses the foreign-key
						// check that would otherwise throw, because the reference has just been
						// assigned.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						// With no fiche, the key part falls back to 0.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonLexique_LexiqueMotCle", Storage="_Indexation_LexiqueMotCle", ThisKey="IdLexiqueMotCle", OtherKey="Id", IsForeignKey=true)]
		public Indexation_LexiqueMotCle Indexation_LexiqueMotCle
		{
			get
			{
				return this._Indexation_LexiqueMotCle.Entity;
			}
			set
			{
				Indexation_LexiqueMotCle previousValue = this._Indexation_LexiqueMotCle.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_LexiqueMotCle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_LexiqueMotCle.Entity = null;
						previousValue.Enregistrement_LiaisonLexique.Remove(this);
					}
					this._Indexation_LexiqueMotCle.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonLexique.Add(this);
						// The entry's Id becomes the second key part; for example, Id 15 gives
						// IdLexiqueMotCle 15.
						this._IdLexiqueMotCle = value.Id;
					}
					else
					{
						this._IdLexiqueMotCle = default(int);
					}
					// Only the association is announced; the key field changes silently alongside
					// it.
					this.SendPropertyChanged("Indexation_LexiqueMotCle");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised only when a handler is attached; virtual so a subclass can intercept every
		/// notification.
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
		/// Hooks left unimplemented in other parts of the class are removed together with their
		/// calls.
		/// </summary>
		partial void OnCreated();
		partial void OnIdEnregistrementChanging(int value);
		partial void OnIdEnregistrementChanged();
		partial void OnIdLexiqueMotCleChanging(int value);
		partial void OnIdLexiqueMotCleChanged();
		#endregion
	}
}
#pragma warning restore 1591
