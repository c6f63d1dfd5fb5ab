/*
 * Maps one row of the Indexation.IndexationFromOLFID table, keyed by IdOLF, to an object that LINQ
 * to SQL can load, track and save. Each column property raises PropertyChanging before and
 * PropertyChanged after a real change, so a DataContext or a binding can follow edits, and the
 * partial On...Changing and On...Changed hooks wrap that sequence. Four nullable key columns
 * (IdTheme, IdGenre, IdPublic, IdDewey) each pair with an EntityRef to a parent entity, and each
 * key is kept in step with its reference. The association setter writes the key, while the key
 * setter refuses changes once the reference is loaded or assigned. IdNotationGeographique and
 * DeweyOeuvreOuCritique are plain columns with no such pairing.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.IndexationFromOLFID")]
	public partial class Indexation_IndexationFromOLFID : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance that names no property is passed with every PropertyChanging
		/// event, so no object is allocated per set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOLF;
		
		private string _LibelleOLF;
		
		private System.Nullable<int> _IdTheme;
		
		private System.Nullable<int> _IdGenre;
		
		private System.Nullable<int> _IdPublic;
		
		private System.Nullable<int> _IdDewey;
		
		private string _DeweyOeuvreOuCritique;
		
		private System.Nullable<int> _IdNotationGeographique;
		
		/// <summary>
		/// Holds the parent Dewey row matched by IdDewey. The other three EntityRef fields below do
		/// the same for Genre, Public and Theme, and each one's HasLoadedOrAssignedValue flag
		/// decides whether its key setter may still run.
		/// </summary>
		private EntityRef<Indexation_Dewey> _Indexation_Dewey;
		
		private EntityRef<Indexation_Genre> _Indexation_Genre;
		
		private EntityRef<Indexation_Public> _Indexation_Public;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;
		
		public Indexation_IndexationFromOLFID()
		{
			// Each reference starts neither loaded nor assigned, so the key setters accept values
			// until the matching association is loaded or set.
			this._Indexation_Dewey = default(EntityRef<Indexation_Dewey>);
			this._Indexation_Genre = default(EntityRef<Indexation_Genre>);
			this._Indexation_Public = default(EntityRef<Indexation_Public>);
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
			// The hook runs last, after every reference field is ready, so an implementation may
			// read or set the associations.
			OnCreated();
		}

		/// <summary>
		/// Under C# partial method rules, any hook not implemented in another part of the class is
		/// dropped along with its calls, so the setters pay nothing for unused hooks.
		/// </summary>
		partial void OnCreated();
		partial void OnIdOLFChanging(int value);
		partial void OnIdOLFChanged();
		partial void OnLibelleOLFChanging(string value);
		partial void OnLibelleOLFChanged();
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
		/// Primary key. The setter does nothing when the value is equal, so reassigning the same id
		/// raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOLF", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdOLF
		{
			get
			{
				return this._IdOLF;
			}
			set
			{
				// Equal values return early, so no hooks or events fire and change tracking sees
				// no edit.
				if ((this._IdOLF != value))
				{
					this.OnIdOLFChanging(value);
					// PropertyChanging goes out before the field is written, so listeners such as
					// a DataContext change tracker can still read the old value.
					this.SendPropertyChanging();
					this._IdOLF = value;
					this.SendPropertyChanged("IdOLF");
					this.OnIdOLFChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleOLF", DbType="VarChar(150)")]
		public string LibelleOLF
		{
			get
			{
				return this._LibelleOLF;
			}
			set
			{
				if ((this._LibelleOLF != value))
				{
					this.OnLibelleOLFChanging(value);
					this.SendPropertyChanging();
					this._LibelleOLF = value;
					this.SendPropertyChanged("LibelleOLF");
					this.OnLibelleOLFChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key of the Theme parent; null means no theme linked.
		/// </summary>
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
					// Once the Theme reference has been loaded or assigned, changing the raw key
					// would leave the key and the entity disagreeing, so the setter throws. Change
					// the link through Indexation_Theme instead, which rewrites this key itself.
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
		/// Mapped as VarChar(1); the setter itself checks no length.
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
		/// Plain nullable column with no association, so unlike IdTheme, IdGenre, IdPublic and
		/// IdDewey its setter never throws.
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
		/// Parent Dewey row whose Id matches IdDewey. Setting it updates both sides: this row
		/// leaves the old parent's Indexation_IndexationFromOLFID collection, joins the new
		/// parent's collection, and takes the new parent's Id as its key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromOLFID_IdDewey", Storage="_Indexation_Dewey", ThisKey="IdDewey", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Dewey Indexation_Dewey
		{
			get
			{
				return this._Indexation_Dewey.Entity;
			}
			set
			{
				Indexation_Dewey previousValue = this._Indexation_Dewey.Entity;
				// Runs when the entity differs, or when nothing was loaded or assigned yet, so
				// even a first assignment of null is carried out and marks the reference as
				// assigned.
				if (((previousValue != value) 
                            || (this._Indexation_Dewey.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if the parent's collection
						// callback sets this property back to null, the guard above finds null
						// already assigned and stops instead of recursing.
						this._Indexation_Dewey.Entity = null;
						previousValue.Indexation_IndexationFromOLFID.Remove(this);
					}
					this._Indexation_Dewey.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromOLFID.Add(this);
						// The key is written to the field, not through IdDewey, whose setter would
						// throw now that the reference is assigned; no IdDewey events fire.
						// Example: assigning a Dewey with Id 42 makes IdDewey 42, and assigning
						// null makes it null.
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
		/// Same two-sided update as Indexation_Dewey, applied to the Genre parent and IdGenre.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromOLFID_IdGenre", Storage="_Indexation_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_IndexationFromOLFID.Remove(this);
					}
					this._Indexation_Genre.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromOLFID.Add(this);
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
		/// Same two-sided update as Indexation_Dewey, applied to the Public parent and IdPublic.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromOLFID_IdPublic", Storage="_Indexation_Public", ThisKey="IdPublic", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_IndexationFromOLFID.Remove(this);
					}
					this._Indexation_Public.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromOLFID.Add(this);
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
		/// Same two-sided update as Indexation_Dewey, applied to the Theme parent and IdTheme.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromOLFID_IdTheme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_IndexationFromOLFID.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Indexation_IndexationFromOLFID.Add(this);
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
		/// Raised before every field write with the shared nameless args, so listeners learn that
		/// something will change but not which property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after the write with the property's name; a new args object is allocated on each
		/// call.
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
