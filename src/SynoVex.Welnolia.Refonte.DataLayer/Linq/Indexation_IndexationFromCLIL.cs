/*
 * Maps one row of the Indexation.IndexationFromCLIL table to an object keyed by Clil, carrying an
 * int link to Indexation_CLIL, several nullable ids and a one-character column. Every scalar
 * setter runs the same sequence: return if unchanged, partial Changing hook, PropertyChanging,
 * store, PropertyChanged, partial Changed hook, so LINQ to SQL change tracking and other listeners
 * see each real edit. Five ids are paired with EntityRef fields. Once a reference is loaded or
 * assigned, the matching id setter throws, and the association setter keeps the id, the reference
 * and the parent's Indexation_IndexationFromCLIL collection in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.IndexationFromCLIL")]
	public partial class Indexation_IndexationFromCLIL : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single args instance with an empty property name serves every PropertyChanging raise,
		/// so no allocation happens per edit; listeners of that event cannot tell which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Clil;
		
		/// <summary>
		/// Non-null key matching Indexation_CLIL.Id; clearing that reference sets it to 0 rather
		/// than null.
		/// </summary>
		private int _IdClil;
		
		private System.Nullable<int> _IdTheme;
		
		private System.Nullable<int> _IdGenre;
		
		private System.Nullable<int> _IdPublic;
		
		private System.Nullable<int> _IdDewey;
		
		private string _DeweyOeuvreOuCritique;
		
		private System.Nullable<int> _IdNotationGeographique;
		
		/// <summary>
		/// Each holder pairs with one id field, and its HasLoadedOrAssignedValue flag decides
		/// whether that id may still be written directly through its setter.
		/// </summary>
		private EntityRef<Indexation_CLIL> _Indexation_CLIL;
		
		private EntityRef<Indexation_Dewey> _Indexation_Dewey;
		
		private EntityRef<Indexation_Genre> _Indexation_Genre;
		
		private EntityRef<Indexation_Public> _Indexation_Public;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks called around each edit; a partial method given no body anywhere in the class
    /// makes its calls do nothing, so they cost nothing unless implemented.
    /// </summary>
    partial void OnClilChanging(int value);
    partial void OnClilChanged();
    partial void OnIdClilChanging(int value);
    partial void OnIdClilChanged();
    partial void OnIdThemeChanging(System.Nullable<int> value);
    partial void OnIdThemeChanged();
    partial void OnIdGenreChanging(System.Nullable<int> value);
    partial void OnIdGenreChanged();
    partial void OnIdPublicChanging(System.Nullable<int> value);
    partial void OnIdPublicChanged();
    partial void OnIdDeweyChanging(System.Nullable<int> value);
    partial void OnIdDeweyChanged();
    partial void OnDeweyOeuvreOuCritiqueChanging(string value);
    partial void OnDeweyOeuvreOuCritiqueChanged();
    partial void OnIdNotationGeographiqueChanging(System.Nullable<int> value);
    partial void OnIdNotationGeographiqueChanged();
    #endregion
    
		/// <summary>
		/// Every reference starts empty, neither loaded nor assigned, so the id setters are allowed
		/// until a relation is loaded from the database or assigned through its property.
		/// </summary>
		public Indexation_IndexationFromCLIL()
		{
			this._Indexation_CLIL = default(EntityRef<Indexation_CLIL>);
			this._Indexation_Dewey = default(EntityRef<Indexation_Dewey>);
			this._Indexation_Genre = default(EntityRef<Indexation_Genre>);
			this._Indexation_Public = default(EntityRef<Indexation_Public>);
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
		}


		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Clil", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Clil
		{
			get
			{
				return this._Clil;
			}
			set
			{
				// Equal values return early, so reassigning the current key raises no events and
				// records no change.
				if ((this._Clil != value))
				{
					this.OnClilChanging(value);
					// Raised before the field is overwritten, so a tracker listening to
					// PropertyChanging can still read the old value.
					this.SendPropertyChanging();
					this._Clil = value;
					this.SendPropertyChanged("Clil");
					this.OnClilChanged();
				}
			}
		}


		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdClil", DbType="Int NOT NULL")]
		public int IdClil
		{
			get
			{
				return this._IdClil;
			}
			set
			{
				if ((this._IdClil != value))
				{
					// Once Indexation_CLIL is loaded or assigned, that reference owns the id. For
					// example, if it points at a row whose Id is 7, setting IdClil to 8 throws
					// instead of leaving the id and the reference in disagreement, so the change
					// must go through Indexation_CLIL.
					if (this._Indexation_CLIL.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdClilChanging(value);
					this.SendPropertyChanging();
					this._IdClil = value;
					this.SendPropertyChanged("IdClil");
					this.OnIdClilChanged();
				}
			}
		}


		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTheme", DbType="Int")]
		public System.Nullable<int> IdTheme
		{
			get
			{
				return this._IdTheme;
			}
			set
			{
				// Nullable comparison: null against null counts as equal and skips, while null
				// against 3 counts as a change.
				if ((this._IdTheme != value))
				{
					if (this._Indexation_Theme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdThemeChanging(value);
					this.SendPropertyChanging();
					this._IdTheme = value;
					this.SendPropertyChanged("IdTheme");
					this.OnIdThemeChanged();
				}
			}
		}


		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenre", DbType="Int")]
		public System.Nullable<int> IdGenre
		{
			get
			{
				return this._IdGenre;
			}
			set
			{
				if ((this._IdGenre != value))
				{
					if (this._Indexation_Genre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdGenreChanging(value);
					this.SendPropertyChanging();
					this._IdGenre = value;
					this.SendPropertyChanged("IdGenre");
					this.OnIdGenreChanged();
				}
			}
		}


		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPublic", DbType="Int")]
		public System.Nullable<int> IdPublic
		{
			get
			{
				return this._IdPublic;
			}
			set
			{
				if ((this._IdPublic != value))
				{
					if (this._Indexation_Public.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPublicChanging(value);
					this.SendPropertyChanging();
					this._IdPublic = value;
					this.SendPropertyChanged("IdPublic");
					this.OnIdPublicChanged();
				}
			}
		}


		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDewey", DbType="Int")]
		public System.Nullable<int> IdDewey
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


		/// <summary>
		/// This column has no linked reference, so its setter has no foreign-key guard; the
		/// database type holds at most one character.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeweyOeuvreOuCritique", DbType="VarChar(1)")]
		public string DeweyOeuvreOuCritique
		{
			get
			{
				return this._DeweyOeuvreOuCritique;
			}
			set
			{
				if ((this._DeweyOeuvreOuCritique != value))
				{
					this.OnDeweyOeuvreOuCritiqueChanging(value);
					this.SendPropertyChanging();
					this._DeweyOeuvreOuCritique = value;
					this.SendPropertyChanged("DeweyOeuvreOuCritique");
					this.OnDeweyOeuvreOuCritiqueChanged();
				}
			}
		}


		/// <summary>
		/// No EntityRef pairs with this id, so unlike the other nullable ids it can always be set
		/// directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotationGeographique", DbType="Int")]
		public System.Nullable<int> IdNotationGeographique
		{
			get
			{
				return this._IdNotationGeographique;
			}
			set
			{
				if ((this._IdNotationGeographique != value))
				{
					this.OnIdNotationGeographiqueChanging(value);
					this.SendPropertyChanging();
					this._IdNotationGeographique = value;
					this.SendPropertyChanged("IdNotationGeographique");
					this.OnIdNotationGeographiqueChanged();
				}
			}
		}


		/// <summary>
		/// The setter removes this row from the old parent's collection, sets the reference and
		/// adds the row to the new parent's collection. It then writes the parent's Id straight
		/// into _IdClil, bypassing the IdClil setter, whose guard would throw now that the
		/// reference is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromCLIL_IdClil", Storage="_Indexation_CLIL", ThisKey="IdClil", OtherKey="Id", IsForeignKey=true)]
		public Indexation_CLIL Indexation_CLIL
		{
			get
			{
				return this._Indexation_CLIL.Entity;
			}
			set
			{
				Indexation_CLIL previousValue = this._Indexation_CLIL.Entity;
				// The body runs when the target differs or nothing was ever loaded or assigned, so
				// a first assignment, even of null, still records the reference; assigning the
				// same loaded parent again does nothing.
				if (((previousValue != value) 
							|| (this._Indexation_CLIL.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old parent's collection is updated,
						// so this row already points at nothing while it is being removed.
						this._Indexation_CLIL.Entity = null;
						previousValue.Indexation_IndexationFromCLIL.Remove(this);
					}
					this._Indexation_CLIL.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromCLIL.Add(this);
						this._IdClil = value.Id;
					}
					else
					{
						// Clearing the relation sets the non-null key to 0. For example, setting
						// Indexation_CLIL to null after a parent with Id 12 leaves IdClil at 0,
						// and only the Indexation_CLIL notification fires, with no IdClil event.
						this._IdClil = default(int);
					}
					this.SendPropertyChanged("Indexation_CLIL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromCLIL_IdDewey", Storage="_Indexation_Dewey", ThisKey="IdDewey", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Dewey Indexation_Dewey
		{
			get
			{
				return this._Indexation_Dewey.Entity;
			}
			set
			{
				Indexation_Dewey previousValue = this._Indexation_Dewey.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_Dewey.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Dewey.Entity = null;
						previousValue.Indexation_IndexationFromCLIL.Remove(this);
					}
					this._Indexation_Dewey.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromCLIL.Add(this);
						this._IdDewey = value.Id;
					}
					else
					{
						// Unlike the CLIL link, clearing this relation resets the nullable IdDewey
						// to null.
						this._IdDewey = default(Nullable<int>);
					}
					this.SendPropertyChanged("Indexation_Dewey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromCLIL_IdGenre", Storage="_Indexation_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Genre Indexation_Genre
		{
			get
			{
				return this._Indexation_Genre.Entity;
			}
			set
			{
				Indexation_Genre previousValue = this._Indexation_Genre.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Genre.Entity = null;
						previousValue.Indexation_IndexationFromCLIL.Remove(this);
					}
					this._Indexation_Genre.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromCLIL.Add(this);
						this._IdGenre = value.Id;
					}
					else
					{
						this._IdGenre = default(Nullable<int>);
					}
					this.SendPropertyChanged("Indexation_Genre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromCLIL_IdPublic", Storage="_Indexation_Public", ThisKey="IdPublic", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Public Indexation_Public
		{
			get
			{
				return this._Indexation_Public.Entity;
			}
			set
			{
				Indexation_Public previousValue = this._Indexation_Public.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_Public.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Public.Entity = null;
						previousValue.Indexation_IndexationFromCLIL.Remove(this);
					}
					this._Indexation_Public.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromCLIL.Add(this);
						this._IdPublic = value.Id;
					}
					else
					{
						this._IdPublic = default(Nullable<int>);
					}
					this.SendPropertyChanged("Indexation_Public");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromCLIL_IdTheme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Theme Indexation_Theme
		{
			get
			{
				return this._Indexation_Theme.Entity;
			}
			set
			{
				Indexation_Theme previousValue = this._Indexation_Theme.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_Theme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Theme.Entity = null;
						previousValue.Indexation_IndexationFromCLIL.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromCLIL.Add(this);
						this._IdTheme = value.Id;
					}
					else
					{
						this._IdTheme = default(Nullable<int>);
					}
					this.SendPropertyChanged("Indexation_Theme");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every setter calls this with the same empty-name args before any field changes; nothing
		/// is raised when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh args carrying the property name and is called after the new value is
		/// stored.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	
}
#pragma warning restore 1591
