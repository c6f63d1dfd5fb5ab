/*
 * Maps one row of a table linking a theme to another theme; IdTheme and IdThemeLie together form
 * the key and both point at Indexation_Theme rows. Because both associations target the same
 * class, the related themes hold two separate collections. A row appears in Indexation_ThemeLie of
 * the theme in IdTheme and in ThemeLie_ThemeLie of the theme in IdThemeLie. Each reference setter
 * keeps its own id column and the matching collection in step, and each id setter throws once its
 * own reference is loaded or assigned. Setters raise PropertyChanging before writing and
 * PropertyChanged after, for change tracking.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.ThemeLie")]
	public partial class Indexation_ThemeLie : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdTheme;
		
		private int _IdThemeLie;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;
		
		/// <summary>
		/// Reference for the second theme, the one named by IdThemeLie; it is kept apart from
		/// _Indexation_Theme so the two ends can differ.
		/// </summary>
		private EntityRef<Indexation_Theme> _IdThemeLieIndexation_Theme;
		
		public Indexation_ThemeLie()
		{
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
			this._IdThemeLieIndexation_Theme = default(EntityRef<Indexation_Theme>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdThemeLie", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdThemeLie
		{
			get
			{
				return this._IdThemeLie;
			}
			set
			{
				if ((this._IdThemeLie != value))
				{
					// Checks the IdThemeLie reference, not _Indexation_Theme, because each id is
					// guarded only by its own association.
					if (this._IdThemeLieIndexation_Theme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdThemeLieChanging(value);
					this.SendPropertyChanging();
					this._IdThemeLie = value;
					this.SendPropertyChanged("IdThemeLie");
					this.OnIdThemeLieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLie_Theme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_ThemeLie.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Indexation_ThemeLie.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLie_ThemeLie", Storage="_IdThemeLieIndexation_Theme", ThisKey="IdThemeLie", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Theme IdThemeLieIndexation_Theme
		{
			get
			{
				return this._IdThemeLieIndexation_Theme.Entity;
			}
			set
			{
				Indexation_Theme previousValue = this._IdThemeLieIndexation_Theme.Entity;
				// A first assignment runs even when it matches the current value, so assigning
				// null to an unloaded reference still sets IdThemeLie to 0.
				if (((previousValue != value) 
							|| (this._IdThemeLieIndexation_Theme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdThemeLieIndexation_Theme.Entity = null;
						// This end of the link is tracked in the related theme's ThemeLie_ThemeLie
						// collection, not Indexation_ThemeLie. The reference is cleared first so a
						// reverse handler that nulls it finds no change to make.
						previousValue.ThemeLie_ThemeLie.Remove(this);
					}
					this._IdThemeLieIndexation_Theme.Entity = value;
					if ((value != null))
					{
						value.ThemeLie_ThemeLie.Add(this);
						// Setting both references to the same theme, say Id 4, gives IdTheme 4 and
						// IdThemeLie 4, and that theme then lists this row in both of its
						// collections.
						this._IdThemeLie = value.Id;
					}
					else
					{
						this._IdThemeLie = default(int);
					}
					this.SendPropertyChanged("IdThemeLieIndexation_Theme");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		partial void OnCreated();
		
		partial void OnIdThemeChanging(int value);
		
		partial void OnIdThemeChanged();
		
		partial void OnIdThemeLieChanging(int value);
		
		partial void OnIdThemeLieChanged();
		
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
