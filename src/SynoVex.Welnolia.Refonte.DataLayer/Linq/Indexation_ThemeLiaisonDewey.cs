/*
 * Maps one row of Indexation.ThemeLiaisonDewey, linking one theme to one Dewey index string, for
 * LINQ to SQL. The pair IdTheme and IndiceDewey identifies the row. The Indexation_Theme reference
 * setter keeps IdTheme and the theme's Indexation_ThemeLiaisonDewey set in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.ThemeLiaisonDewey")]
	public class Indexation_ThemeLiaisonDewey : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _IdTheme;
		
		private string _IndiceDewey;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		public Indexation_ThemeLiaisonDewey()
		{
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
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
					// Once the theme reference is loaded or assigned, IdTheme can change only
					// through Indexation_Theme; a direct write throws.
					if (this._Indexation_Theme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTheme = value;
					this.SendPropertyChanged("IdTheme");
				}
			}
		}
		
		/// <summary>
		/// Second half of the composite key, so one theme can carry several Dewey indices but each
		/// one only once.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IndiceDewey", DbType="VarChar(30) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IndiceDewey
		{
			get
			{
				return this._IndiceDewey;
			}
			set
			{
				if ((this._IndiceDewey != value))
				{
					this.SendPropertyChanging();
					this._IndiceDewey = value;
					this.SendPropertyChanged("IndiceDewey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLiaisonDewey_Theme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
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
						// The entity is cleared before Remove so the theme's detach callback,
						// which sets this property to null, finds nothing to change and does not
						// recurse.
						this._Indexation_Theme.Entity = null;
						previousValue.Indexation_ThemeLiaisonDewey.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Indexation_ThemeLiaisonDewey.Add(this);
						// For a theme whose Id is 12, IdTheme becomes 12. Assigning null resets
						// IdTheme to 0.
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
