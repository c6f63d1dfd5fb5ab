/*
 * Maps each row of the Auteur.LiaisonTheme table, which ranks a theme for an author. The primary
 * key is the pair IdAuteur and IdTheme, and Rang is the only other column. Each key mirrors an
 * EntityRef association. Assigning the association copies the other entity's Id into the key and
 * moves this row between the two sides' Auteur_LiaisonTheme collections. Once an association holds
 * an entity, a direct key change throws. Each real change runs the partial hooks around the
 * PropertyChanging and PropertyChanged events.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.LiaisonTheme")]
	public partial class Auteur_LiaisonTheme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared empty-name instance for every PropertyChanging event, so the member that
		/// changes is not named.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAuteur;
		
		private int _IdTheme;
		
		private byte _Rang;

		private EntityRef<Auteur_Auteur> _Auteur_Auteur;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;
		
		partial void OnIdAuteurChanging(int value);
		partial void OnIdAuteurChanged();
		partial void OnIdThemeChanging(int value);
		partial void OnIdThemeChanged();
		partial void OnRangChanging(byte value);
		partial void OnRangChanged();
		
		/// <summary>
		/// Both references start empty, so IdAuteur and IdTheme can be set directly until an entity
		/// is assigned or loaded.
		/// </summary>
		public Auteur_LiaisonTheme()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
		}
		
		/// <summary>
		/// Half of the composite key. Neither key is generated by the database, so both must be set
		/// before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				if ((this._IdAuteur != value))
				{
					// Once the author reference is loaded or assigned, the key must change through
					// Auteur_Auteur, otherwise ForeignKeyReferenceAlreadyHasValueException is
					// thrown.
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAuteurChanging(value);
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
					this.OnIdAuteurChanged();
				}
			}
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
					// Same rule for the theme key and Indexation_Theme.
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
		
		/// <summary>
		/// Byte rank from 0 to 255, outside the key, with no association, so it never throws.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				// Moves this row from the old author's collection to the new one's and copies the
				// author's Id into IdAuteur, or writes 0 for null. The first assignment runs even
				// if equal, because nothing was loaded yet.
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a call back from the
						// collection side that sets null finds nothing to do.
						this._Auteur_Auteur.Entity = null;
						previousValue.Auteur_LiaisonTheme.Remove(this);
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_LiaisonTheme.Add(this);
						// Direct field write, since the IdAuteur setter would throw now that the
						// reference is assigned.
						this._IdAuteur = value.Id;
					}
					else
					{
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Theme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Theme Indexation_Theme
		{
			get
			{
				return this._Indexation_Theme.Entity;
			}
			set
			{
				// Same pattern for the theme: Indexation_Theme.Id goes into IdTheme, and clearing
				// the theme leaves 0.
				Indexation_Theme previousValue = this._Indexation_Theme.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_Theme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Theme.Entity = null;
						previousValue.Auteur_LiaisonTheme.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Auteur_LiaisonTheme.Add(this);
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

		/// <summary>
		/// Skips the event when nothing is subscribed. A subclass can override it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fresh arguments on each call carry the name of the member just written.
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
