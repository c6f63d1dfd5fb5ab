/*
 * Maps a row of Indexation.IndexationFromTHEMA to a LINQ to SQL entity keyed by IdThema, with the
 * Thema code as a required text column. Each column setter skips equal values; otherwise it runs
 * its Changing hook, raises PropertyChanging, writes the field, raises PropertyChanged and runs
 * its Changed hook. IdThema, IdTheme, IdGenre, IdPublic and IdDewey each pair with an EntityRef. A
 * key setter throws once its reference is loaded or assigned, and the association setters write
 * the key fields directly. The Dewey, Genre, Public and Theme links add this row to a collection
 * on the parent, while the Thema link is one-to-one: IdThema is both the primary key and the key
 * of Indexation_Thema, and each side holds a single reference to the other.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.IndexationFromTHEMA")]
	public partial class Indexation_IndexationFromTHEMA : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared args with no property name, reused for every PropertyChanging event to avoid an
		/// allocation per set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Thema;
		
		private int _IdThema;
		
		private System.Nullable<int> _IdTheme;
		
		private System.Nullable<int> _IdGenre;
		
		private System.Nullable<int> _IdPublic;
		
		private System.Nullable<int> _IdDewey;
		
		private string _DeweyOeuvreOuCritique;
		
		private System.Nullable<int> _IdNotationGeographique;
		
		private EntityRef<Indexation_Dewey> _Indexation_Dewey;
		
		private EntityRef<Indexation_Genre> _Indexation_Genre;
		
		private EntityRef<Indexation_Public> _Indexation_Public;
		
		/// <summary>
		/// Reference to the Thema row whose Id equals this row's primary key, IdThema.
		/// </summary>
		private EntityRef<Indexation_Thema> _Indexation_Thema;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;
		
		public Indexation_IndexationFromTHEMA()
		{
			this._Indexation_Dewey = default(EntityRef<Indexation_Dewey>);
			this._Indexation_Genre = default(EntityRef<Indexation_Genre>);
			this._Indexation_Public = default(EntityRef<Indexation_Public>);
			this._Indexation_Thema = default(EntityRef<Indexation_Thema>);
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
			// The hook runs after all five references are initialised, so it may safely touch any
			// association.
			OnCreated();
		}

		/// <summary>
		/// Partial hooks; any left unimplemented are dropped with their calls under C# partial
		/// method rules.
		/// </summary>
		partial void OnCreated();
		partial void OnThemaChanging(string value);
		partial void OnThemaChanged();
		partial void OnIdThemaChanging(int value);
		partial void OnIdThemaChanged();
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

		/// <summary>
		/// Required code of up to ten characters. CanBeNull=false tells LINQ to SQL that the column
		/// rejects null, but the setter itself accepts any value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Thema", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string Thema
		{
			get
			{
				return this._Thema;
			}
			set
			{
				if ((this._Thema != value))
				{
					this.OnThemaChanging(value);
					this.SendPropertyChanging();
					this._Thema = value;
					this.SendPropertyChanged("Thema");
					this.OnThemaChanged();
				}
			}
		}
		
		/// <summary>
		/// Primary key that doubles as the key of Indexation_Thema, so it is locked in the same way
		/// as the other keys.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdThema", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdThema
		{
			get
			{
				return this._IdThema;
			}
			set
			{
				if ((this._IdThema != value))
				{
					// Once the Thema reference is loaded or assigned, the primary key can only
					// move through Indexation_Thema, which keeps the key and the reference
					// matched.
					if (this._Indexation_Thema.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdThemaChanging(value);
					this.SendPropertyChanging();
					this._IdThema = value;
					this.SendPropertyChanged("IdThema");
					this.OnIdThemaChanged();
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
					// Changing IdTheme after its reference is loaded or assigned would split the
					// key from the entity, so the setter throws; set Indexation_Theme instead.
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
					// Same lock for IdGenre: once Indexation_Genre is loaded or assigned, only
					// that association may change this key.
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
		/// Mapped as VarChar(1); no length is enforced by the setter.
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
		/// Plain nullable column with no association, so no foreign-key lock applies.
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
		/// Parent Dewey row matched by IdDewey. Setting it moves this row out of the old parent's
		/// Indexation_IndexationFromTHEMA collection and into the new one's, then copies the new
		/// parent's Id into the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromTHEMA_IdDewey", Storage="_Indexation_Dewey", ThisKey="IdDewey", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Dewey Indexation_Dewey
		{
			get
			{
				return this._Indexation_Dewey.Entity;
			}
			set
			{
				Indexation_Dewey previousValue = this._Indexation_Dewey.Entity;
				// A first assignment proceeds even when it equals the current value (including
				// null), because the reference is not yet loaded or assigned.
				if (((previousValue != value) 
                            || (this._Indexation_Dewey.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means a callback that sets this
						// property to null hits the guard and returns instead of recursing.
						this._Indexation_Dewey.Entity = null;
						previousValue.Indexation_IndexationFromTHEMA.Remove(this);
					}
					this._Indexation_Dewey.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromTHEMA.Add(this);
						// Written to the field because the IdDewey setter would throw now that the
						// reference is assigned. Example: a Dewey with Id 42 gives IdDewey 42.
						this._IdDewey = value.Id;
					}
					else
					{
						this._IdDewey = default(Nullable<int>);
					}
					this.SendPropertyChanged("Indexation_Dewey");
				}
			}
		}
		
		/// <summary>
		/// Same collection-based two-sided update as Indexation_Dewey, for the Genre parent and
		/// IdGenre.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromTHEMA_IdGenre", Storage="_Indexation_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_IndexationFromTHEMA.Remove(this);
					}
					this._Indexation_Genre.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromTHEMA.Add(this);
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
		
		/// <summary>
		/// Same collection-based two-sided update as Indexation_Dewey, for the Public parent and
		/// IdPublic.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromTHEMA_IdPublic", Storage="_Indexation_Public", ThisKey="IdPublic", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_IndexationFromTHEMA.Remove(this);
					}
					this._Indexation_Public.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromTHEMA.Add(this);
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
		
		/// <summary>
		/// One-to-one link: the old Thema's single back-reference is set to null and the new
		/// Thema's to this row, instead of editing a collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromTHEMA_IdThema", Storage="_Indexation_Thema", ThisKey="IdThema", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Thema Indexation_Thema
		{
			get
			{
				return this._Indexation_Thema.Entity;
			}
			set
			{
				Indexation_Thema previousValue = this._Indexation_Thema.Entity;
				if (((previousValue != value) 
                            || (this._Indexation_Thema.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Thema.Entity = null;
						// This side is cleared first, so if the Thema side's setter calls back
						// into this property with null, the guard finds null already assigned and
						// stops.
						previousValue.Indexation_IndexationFromTHEMA = null;
					}
					this._Indexation_Thema.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromTHEMA = this;
						// The primary key follows the Thema's Id. Example: assigning a Thema with
						// Id 7 makes IdThema 7.
						this._IdThema = value.Id;
					}
					else
					{
						// IdThema is not nullable, so removing the link resets the primary key to
						// 0 rather than to null.
						this._IdThema = default(int);
					}
					this.SendPropertyChanged("Indexation_Thema");
				}
			}
		}
		
		/// <summary>
		/// Same collection-based two-sided update as Indexation_Dewey, for the Theme parent and
		/// IdTheme.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromTHEMA_IdTheme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_IndexationFromTHEMA.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromTHEMA.Add(this);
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
		/// Fires before each write using the shared nameless args, so the receiver is told only
		/// that this object is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Fires after each write, naming the changed property in a freshly allocated args object.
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
