/*
 * Maps one row of a link table that pairs a theme with a public, each by integer id; the two ids
 * together form the row's key. Each id column has its own entity reference, Indexation_Theme and
 * Indexation_Public, and both pairs are kept consistent the same way. The reference setter
 * rewrites the id and moves this row between the related objects' Indexation_ThemeLiaisonPublic
 * collections, while a direct id write is refused once the reference is loaded or assigned.
 * Setters raise PropertyChanging before writing and PropertyChanged after, so a DataContext can
 * track edits.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.ThemeLiaisonPublic")]
	public partial class Indexation_ThemeLiaisonPublic : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging event, as no property name is passed with it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdTheme;
		
		private int _IdPublic;
		
		private EntityRef<Indexation_Public> _Indexation_Public;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;
		
		public Indexation_ThemeLiaisonPublic()
		{
			this._Indexation_Public = default(EntityRef<Indexation_Public>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPublic", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPublic
		{
			get
			{
				return this._IdPublic;
			}
			set
			{
				if ((this._IdPublic != value))
				{
					// Changing IdPublic after the Indexation_Public reference is loaded or
					// assigned throws ForeignKeyReferenceAlreadyHasValueException, so reassign the
					// reference instead. Writing the same id again is a no-op and never reaches
					// this check.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLiaisonPublic_Public", Storage="_Indexation_Public", ThisKey="IdPublic", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Public Indexation_Public
		{
			get
			{
				return this._Indexation_Public.Entity;
			}
			set
			{
				Indexation_Public previousValue = this._Indexation_Public.Entity;
				// Also runs when the reference has never been loaded or assigned, so a first
				// assignment of null still sets IdPublic to 0 and marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Indexation_Public.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a public-side handler that
						// sets this property back to null finds it already null and stops; the two
						// sides don't keep calling each other.
						this._Indexation_Public.Entity = null;
						previousValue.Indexation_ThemeLiaisonPublic.Remove(this);
					}
					this._Indexation_Public.Entity = value;
					if ((value != null))
					{
						value.Indexation_ThemeLiaisonPublic.Add(this);
						// The id comes from the new public, so a public with Id 7 makes IdPublic
						// 7; this direct field write fires no IdPublic event.
						this._IdPublic = value.Id;
					}
					else
					{
						this._IdPublic = default(int);
					}
					this.SendPropertyChanged("Indexation_Public");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLiaisonPublic_Theme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Indexation_ThemeLiaisonPublic.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Indexation_ThemeLiaisonPublic.Add(this);
						this._IdTheme = value.Id;
					}
					else
					{
						// With no theme, IdTheme falls back to 0, which remains part of the row's
						// key.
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
		
		partial void OnIdPublicChanging(int value);
		
		partial void OnIdPublicChanged();
		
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
