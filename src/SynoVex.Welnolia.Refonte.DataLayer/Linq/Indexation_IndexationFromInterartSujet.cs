/*
 * Maps one row of Indexation.IndexationFromInterartSujet, keyed by the text column SujetInterart,
 * to nullable ids and a one-character column. It has four linked references: Dewey, Genre, Public
 * and Theme. Scalar setters share one sequence (return if unchanged, Changing hook,
 * PropertyChanging, store, PropertyChanged, Changed hook) that lets LINQ to SQL track edits. Each
 * association setter moves this row between the parents' Indexation_IndexationFromInterartSujet
 * collections and copies the parent's Id into the paired field, while the paired id setter throws
 * once that reference is loaded or assigned.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.IndexationFromInterartSujet")]
	public partial class Indexation_IndexationFromInterartSujet : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single empty-name args object is reused for every PropertyChanging raise in this
		/// class, so those events never name the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key text, at most 150 characters and never null in the table.
		/// </summary>
		private string _SujetInterart;
		
		private System.Nullable<int> _IdTheme;
		
		private System.Nullable<int> _IdGenre;
		
		private System.Nullable<int> _IdPublic;
		
		private System.Nullable<int> _IdDewey;
		
		private string _DeweyOeuvreOuCritique;
		
		private System.Nullable<int> _IdNotationGeographique;
		
		/// <summary>
		/// Reference holders for the four related rows; none exists for IdNotationGeographique, so
		/// that id has no guard.
		/// </summary>
		private EntityRef<Indexation_Dewey> _Indexation_Dewey;
		
		private EntityRef<Indexation_Genre> _Indexation_Genre;
		
		private EntityRef<Indexation_Public> _Indexation_Public;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Each hook pair brackets one property edit; a partial method given no body makes its calls do
    /// nothing.
    /// </summary>
    partial void OnSujetInterartChanging(string value);
    partial void OnSujetInterartChanged();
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
		/// References start neither loaded nor assigned, so the nullable id setters accept values
		/// until a relation is loaded or assigned.
		/// </summary>
		public Indexation_IndexationFromInterartSujet()
		{
			this._Indexation_Dewey = default(EntityRef<Indexation_Dewey>);
			this._Indexation_Genre = default(EntityRef<Indexation_Genre>);
			this._Indexation_Public = default(EntityRef<Indexation_Public>);
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SujetInterart", DbType="VarChar(150) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string SujetInterart
		{
			get
			{
				return this._SujetInterart;
			}
			set
			{
				// String inequality compares contents ordinally, so changing "abc" to "ABC" counts
				// as a change and raises both events, while assigning an equal string raises none.
				if ((this._SujetInterart != value))
				{
					this.OnSujetInterartChanging(value);
					// Raised before the store so change tracking can still read the original key.
					this.SendPropertyChanging();
					this._SujetInterart = value;
					this.SendPropertyChanged("SujetInterart");
					this.OnSujetInterartChanged();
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
				if ((this._IdTheme != value))
				{
					// With Indexation_Theme loaded or assigned, any differing IdTheme throws. For
					// example, a theme with Id 5 attached makes setting IdTheme to 6 fail, and the
					// change must be made by assigning a different Indexation_Theme.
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
				// Two nulls compare equal here, so clearing an already null IdGenre raises
				// nothing.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeweyOeuvreOuCritique", DbType="VarChar(1)")]
		public string DeweyOeuvreOuCritique
		{
			get
			{
				return this._DeweyOeuvreOuCritique;
			}
			set
			{
				// Plain one-character column with no paired reference, so no foreign-key guard
				// applies.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotationGeographique", DbType="Int")]
		public System.Nullable<int> IdNotationGeographique
		{
			get
			{
				return this._IdNotationGeographique;
			}
			set
			{
				// This id has no EntityRef, so it can always be written directly.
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
		/// The setter detaches this row from the previous Dewey's collection, attaches it to the
		/// new one and copies the new Id into _IdDewey directly, since the IdDewey setter would
		/// throw once the reference is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromInterartSujet_IdDewey", Storage="_Indexation_Dewey", ThisKey="IdDewey", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Dewey Indexation_Dewey
		{
			get
			{
				return this._Indexation_Dewey.Entity;
			}
			set
			{
				Indexation_Dewey previousValue = this._Indexation_Dewey.Entity;
				// A differing target, or a reference never loaded or assigned, lets the body run;
				// a first assignment of null therefore still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Indexation_Dewey.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection drops this
						// row, so the row is already unlinked during removal.
						this._Indexation_Dewey.Entity = null;
						previousValue.Indexation_IndexationFromInterartSujet.Remove(this);
					}
					this._Indexation_Dewey.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromInterartSujet.Add(this);
						this._IdDewey = value.Id;
					}
					else
					{
						// Clearing the relation resets the id to null. For example, a Dewey with
						// Id 4 replaced by null leaves IdDewey null, and only the Indexation_Dewey
						// notification is raised.
						this._IdDewey = default(Nullable<int>);
					}
					this.SendPropertyChanged("Indexation_Dewey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromInterartSujet_IdGenre", Storage="_Indexation_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_IndexationFromInterartSujet.Remove(this);
					}
					this._Indexation_Genre.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromInterartSujet.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromInterartSujet_IdPublic", Storage="_Indexation_Public", ThisKey="IdPublic", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_IndexationFromInterartSujet.Remove(this);
					}
					this._Indexation_Public.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromInterartSujet.Add(this);
						// The Public id follows the parent's Id directly, with no IdPublic change
						// event.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromInterartSujet_IdTheme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_IndexationFromInterartSujet.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromInterartSujet.Add(this);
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
	/// <summary>
	/// Handlers attached here receive the shared empty-name args before each change; the Send
	/// methods below skip raising when none are attached.
	/// </summary>
	public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called by every setter before any field is written, always passing the same static args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the store, with new args naming the property that changed.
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
