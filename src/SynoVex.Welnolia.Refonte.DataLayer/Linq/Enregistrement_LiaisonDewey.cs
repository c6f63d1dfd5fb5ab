/*
 * Maps each row of the Enregistrement.LiaisonDewey table to an object for LINQ to SQL, joining a
 * fiche, a Dewey index entry and a geographic notation under a three-column primary key. The row
 * also carries a one-character column, a two-character code, a byte rank and two nullable
 * migration columns. Key fields are shared between the key properties and the association
 * properties: assigning a parent copies its Id into the key, and once a parent is loaded or
 * assigned, its key property refuses a different value. Each setter does nothing when the value is
 * unchanged; otherwise it raises PropertyChanging before the write and PropertyChanged after it.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LiaisonDewey")]
	public partial class Enregistrement_LiaisonDewey : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static instance with an empty property name serves every PropertyChanging call
		/// of every instance, so listeners learn only that the object is about to change, not which
		/// member; no argument object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// With _IdDewey and _IdNotationGeographique this forms the composite primary key; each of
		/// the three is also the foreign key of one association below, whose setter writes the
		/// field directly.
		/// </summary>
		private int _IdEnregistrement;

		private int _IdDewey;

		private int _IdNotationGeographique;

		private string _OeuvreOuCritique;

		private byte _Rang;

		private string _CodePaysLitterature;

		private string _Migration_Source;

		private System.Nullable<bool> _Migration_Validation;

		/// <summary>
		/// Each EntityRef starts empty, with HasLoadedOrAssignedValue false, until a DataContext
		/// loads the parent or an association setter assigns it.
		/// </summary>
		private EntityRef<Indexation_Dewey> _Indexation_Dewey;

		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

		private EntityRef<Indexation_NotationGeographique> _Indexation_NotationGeographique;

		public Enregistrement_LiaisonDewey()
		{
			this._Indexation_Dewey = default(EntityRef<Indexation_Dewey>);
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Indexation_NotationGeographique = default(EntityRef<Indexation_NotationGeographique>);
			// OnCreated runs after the references are reset, so an implementing partial method
			// sees an initialised object.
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
				// An equal value raises no events and runs no hooks.
				if ((this._IdEnregistrement != value))
				{
					// Once the fiche reference is loaded or assigned, the key can only move by
					// assigning another fiche; changing the number here would make key and
					// reference disagree, so ForeignKeyReferenceAlreadyHasValueException is thrown
					// before anything changes.
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The Changing hook sees the new value while the field still holds the old
					// one; PropertyChanging must come before the write so a tracking DataContext
					// can record the original state, and PropertyChanged and the Changed hook
					// follow it.
					this.OnIdEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDewey", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdDewey
		{
			get
			{
				return this._IdDewey;
			}
			set
			{
				if ((this._IdDewey != value))
				{
					if (this._Indexation_Dewey.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdDeweyChanging(value);
					this.SendPropertyChanging();
					this._IdDewey = value;
					this.SendPropertyChanged("IdDewey");
					this.OnIdDeweyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotationGeographique", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdNotationGeographique
		{
			get
			{
				return this._IdNotationGeographique;
			}
			set
			{
				if ((this._IdNotationGeographique != value))
				{
					if (this._Indexation_NotationGeographique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdNotationGeographiqueChanging(value);
					this.SendPropertyChanging();
					this._IdNotationGeographique = value;
					this.SendPropertyChanged("IdNotationGeographique");
					this.OnIdNotationGeographiqueChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and CanBeNull is false, but the setter itself accepts null;
		/// strings compare by value, so an equal string in a new instance changes nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OeuvreOuCritique", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string OeuvreOuCritique
		{
			get
			{
				return this._OeuvreOuCritique;
			}
			set
			{
				if ((this._OeuvreOuCritique != value))
				{
					this.OnOeuvreOuCritiqueChanging(value);
					this.SendPropertyChanging();
					this._OeuvreOuCritique = value;
					this.SendPropertyChanged("OeuvreOuCritique");
					this.OnOeuvreOuCritiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodePaysLitterature", DbType="VarChar(2) NOT NULL", CanBeNull=false)]
		public string CodePaysLitterature
		{
			get
			{
				return this._CodePaysLitterature;
			}
			set
			{
				if ((this._CodePaysLitterature != value))
				{
					this.OnCodePaysLitteratureChanging(value);
					this.SendPropertyChanging();
					this._CodePaysLitterature = value;
					this.SendPropertyChanged("CodePaysLitterature");
					this.OnCodePaysLitteratureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Source", DbType="NVarChar(200)")]
		public string Migration_Source
		{
			get
			{
				return this._Migration_Source;
			}
			set
			{
				if ((this._Migration_Source != value))
				{
					this.OnMigration_SourceChanging(value);
					this.SendPropertyChanging();
					this._Migration_Source = value;
					this.SendPropertyChanged("Migration_Source");
					this.OnMigration_SourceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Validation", DbType="Bit")]
		public System.Nullable<bool> Migration_Validation
		{
			get
			{
				return this._Migration_Validation;
			}
			set
			{
				// This is a lifted comparison on Nullable<bool>: going from null to false counts
				// as a change, while null to null does not.
				if ((this._Migration_Validation != value))
				{
					this.OnMigration_ValidationChanging(value);
					this.SendPropertyChanging();
					this._Migration_Validation = value;
					this.SendPropertyChanged("Migration_Validation");
					this.OnMigration_ValidationChanged();
				}
			}
		}
		
		/// <summary>
		/// Joins IdDewey to Indexation_Dewey.Id; with deferred loading, the first read of Entity
		/// can query the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Dewey", Storage="_Indexation_Dewey", ThisKey="IdDewey", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Dewey Indexation_Dewey
		{
			get
			{
				return this._Indexation_Dewey.Entity;
			}
			set
			{
				Indexation_Dewey previousValue = this._Indexation_Dewey.Entity;
				// The second condition lets a first assignment through even when it equals the
				// current unloaded value; for example, assigning null to an untouched reference
				// still marks it as assigned and resets IdDewey to 0.
				if (((previousValue != value) 
							|| (this._Indexation_Dewey.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection removes this
						// link, so a call back into this setter during Remove finds no previous
						// value and does not remove again.
						this._Indexation_Dewey.Entity = null;
						previousValue.Enregistrement_LiaisonDewey.Remove(this);
					}
					this._Indexation_Dewey.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonDewey.Add(this);
						// The field is written directly, not through IdDewey, which skips the
						// foreign-key check, the OnIdDewey hooks and an IdDewey change event;
						// assigning an entry whose Id is 42 leaves IdDewey at 42.
						this._IdDewey = value.Id;
					}
					else
					{
						// Detaching sets the key part to 0, and it stays 0 until another entry is
						// assigned.
						this._IdDewey = default(int);
					}
					this.SendPropertyChanged("Indexation_Dewey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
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
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_LiaisonDewey.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonDewey.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_NotationGeographique", Storage="_Indexation_NotationGeographique", ThisKey="IdNotationGeographique", OtherKey="Id", IsForeignKey=true)]
		public Indexation_NotationGeographique Indexation_NotationGeographique
		{
			get
			{
				return this._Indexation_NotationGeographique.Entity;
			}
			set
			{
				Indexation_NotationGeographique previousValue = this._Indexation_NotationGeographique.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_NotationGeographique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_NotationGeographique.Entity = null;
						previousValue.Enregistrement_LiaisonDewey.Remove(this);
					}
					this._Indexation_NotationGeographique.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonDewey.Add(this);
						this._IdNotationGeographique = value.Id;
					}
					else
					{
						this._IdNotationGeographique = default(int);
					}
					this.SendPropertyChanged("Indexation_NotationGeographique");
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
		
		/// <summary>
		/// Unlike the changing notification, this allocates new arguments on each call to carry the
		/// member's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#region Extensibility Method Definitions
		/// <summary>
		/// Each hook is optional; if no other part of the class implements it, the declaration and
		/// all its calls are removed, so the setters pay nothing for it.
		/// </summary>
		partial void OnCreated();
		partial void OnIdEnregistrementChanging(int value);
		partial void OnIdEnregistrementChanged();
		partial void OnIdDeweyChanging(int value);
		partial void OnIdDeweyChanged();
		partial void OnIdNotationGeographiqueChanging(int value);
		partial void OnIdNotationGeographiqueChanged();
		partial void OnOeuvreOuCritiqueChanging(string value);
		partial void OnOeuvreOuCritiqueChanged();
		partial void OnRangChanging(byte value);
		partial void OnRangChanged();
		partial void OnCodePaysLitteratureChanging(string value);
		partial void OnCodePaysLitteratureChanged();
		partial void OnMigration_SourceChanging(string value);
		partial void OnMigration_SourceChanged();
		partial void OnMigration_ValidationChanging(System.Nullable<bool> value);
		partial void OnMigration_ValidationChanged();
		#endregion
	}
}
#pragma warning restore 1591
