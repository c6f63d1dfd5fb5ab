/*
 * Maps one row of a link table that pairs a theme, by its integer id, with a genre code; the two
 * columns together form the row's key. IdTheme is kept in step with the Indexation_Theme
 * reference. Setting the reference rewrites the id and updates the theme's
 * Indexation_ThemeLiaisonGenre collection, while setting the id directly is refused once a
 * reference is present. Each setter raises PropertyChanging before it writes and PropertyChanged
 * after, so a DataContext can track edits to the row.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.ThemeLiaisonGenre")]
	public partial class Indexation_ThemeLiaisonGenre : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every PropertyChanging event, since that event here never
		/// names the property being changed.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdTheme;
		
		private string _CodeGenre;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;
		
		public Indexation_ThemeLiaisonGenre()
		{
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTheme", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdTheme
		{
			get
			{
				return this._IdTheme;
			}
			set
			{
				if ((this._IdTheme != value))
				{
					// Once the theme reference has been loaded or assigned, the id can only change
					// through Indexation_Theme; a direct write throws so the id and the reference
					// never disagree.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeGenre", DbType="VarChar(7) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string CodeGenre
		{
			get
			{
				return this._CodeGenre;
			}
			set
			{
				if ((this._CodeGenre != value))
				{
					this.OnCodeGenreChanging(value);
					this.SendPropertyChanging();
					this._CodeGenre = value;
					this.SendPropertyChanged("CodeGenre");
					this.OnCodeGenreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLiaisonGenre_Theme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Theme Indexation_Theme
		{
			get
			{
				return this._Indexation_Theme.Entity;
			}
			set
			{
				Indexation_Theme previousValue = this._Indexation_Theme.Entity;
				// Runs on a real change, and also on the first assignment even of the same value,
				// so assigning null to a never-loaded reference still marks it assigned and sets
				// the id to 0.
				if (((previousValue != value) 
							|| (this._Indexation_Theme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a theme-side handler that
						// sets this property back to null finds nothing left to change.
						this._Indexation_Theme.Entity = null;
						previousValue.Indexation_ThemeLiaisonGenre.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Indexation_ThemeLiaisonGenre.Add(this);
						// The id is written to the field directly, skipping the IdTheme guard and
						// its hooks; moving from theme 5 to theme 12 leaves the row in theme 12's
						// collection with IdTheme 12.
						this._IdTheme = value.Id;
					}
					else
					{
						this._IdTheme = default(int);
					}
					this.SendPropertyChanged("Indexation_Theme");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		partial void OnCreated();
		
		partial void OnIdThemeChanging(int value);
		
		partial void OnIdThemeChanged();
		
		partial void OnCodeGenreChanging(string value);
		
		partial void OnCodeGenreChanged();
		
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
#pragma warning restore 1591
