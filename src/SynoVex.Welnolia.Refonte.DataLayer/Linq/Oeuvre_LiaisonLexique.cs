/*
 * Maps the Oeuvre.LiaisonLexique table, attaching a keyword from Indexation_LexiqueMotCle to an
 * Oeuvre_Oeuvre with no extra data. IdOeuvre and IdLexiqueMotCle form the composite primary key,
 * so a keyword can appear only once per work. Both keys also serve as foreign keys for the two
 * navigation properties. Each navigation setter detaches the row from the old parent's
 * Oeuvre_LiaisonLexique collection, attaches it to the new one and copies the parent's Id into the
 * key field. Every real change raises PropertyChanging before and PropertyChanged after.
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

	/// <summary>
	/// Création d'un type pour représenter la table Oeuvre.LiaisonLexique
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.LiaisonLexique")]
	public class Oeuvre_LiaisonLexique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		/// <summary>
		/// Shared across instances, so each PropertyChanging raise reuses one object.
		/// </summary>
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		private int _IdLexiqueMotCle;

		private EntityRef<Indexation_LexiqueMotCle> _Indexation_LexiqueMotCle;

		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		/// <summary>
		/// The references start empty and unloaded, so the ids may be set directly before any
		/// entity is attached.
		/// </summary>
		public Oeuvre_LiaisonLexique()
		{
			this._Indexation_LexiqueMotCle = default(EntityRef<Indexation_LexiqueMotCle>);
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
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
					// Once the work is loaded or assigned, changing IdOeuvre throws
					// ForeignKeyReferenceAlreadyHasValueException; to move the row, assign
					// Oeuvre_Oeuvre instead.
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
					// The same guard applies to the keyword: with it loaded or assigned, only
					// Indexation_LexiqueMotCle may change IdLexiqueMotCle.
					if (this._Indexation_LexiqueMotCle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLexiqueMotCle = value;
					this.SendPropertyChanged("IdLexiqueMotCle");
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
				// Assigning the current keyword to a loaded reference does nothing, while an
				// unloaded reference always goes through the body.
				if (((previousValue != value) 
							|| (this._Indexation_LexiqueMotCle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_LexiqueMotCle.Entity = null;
						previousValue.Oeuvre_LiaisonLexique.Remove(this);
					}
					this._Indexation_LexiqueMotCle.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonLexique.Add(this);
						// The key is written to the field, bypassing the guarded setter. A keyword
						// with Id 300 gives IdLexiqueMotCle 300, and only
						// "Indexation_LexiqueMotCle" is notified.
						this._IdLexiqueMotCle = value.Id;
					}
					else
					{
						// Null resets the key to 0.
						this._IdLexiqueMotCle = default(int);
					}
					this.SendPropertyChanged("Indexation_LexiqueMotCle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonLexique_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				// The same detach, attach and key-copy sequence for the work and IdOeuvre.
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_LiaisonLexique.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonLexique.Add(this);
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
			// With no subscribers no event is raised; otherwise fresh args carry the property
			// name.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

}
