/*
 * Maps one row of Enregistrement.LiaisonTheme, which ties a record to an Indexation_Theme. Only
 * IdEnregistrement is the primary key, so a record has at most one such row. On the fiche side the
 * link is a single reference in both directions, while the theme side keeps a collection of these
 * rows. Setting a reference copies the linked key into this object and updates the other side, and
 * every change is announced before and after the write.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LiaisonTheme")]
	public class Enregistrement_LiaisonTheme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		/// <summary>
		/// IdTheme is not part of the key, so a row can be pointed at another theme by assigning
		/// Indexation_Theme.
		/// </summary>
		private int _IdTheme;
		
		/// <summary>
		/// A nullable TinyInt column not tied to any reference; it holds null or 0 to 255.
		/// </summary>
		private System.Nullable<byte> _Migration_Code;
		
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<Indexation_Theme> _Indexation_Theme;

		public Enregistrement_LiaisonTheme()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
		}
		
		/// <summary>
		/// The sole primary key, and also the foreign key to Enregistrement_Fiche.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTheme", DbType="Int NOT NULL")]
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
					// Changing IdTheme after Indexation_Theme is loaded or assigned throws; assign
					// the reference instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Code", DbType="TinyInt")]
		public System.Nullable<byte> Migration_Code
		{
			get
			{
				return this._Migration_Code;
			}
			set
			{
				// Null to null is no change; null to 3 raises both events.
				if ((this._Migration_Code != value))
				{
					this.SendPropertyChanging();
					this._Migration_Code = value;
					this.SendPropertyChanged("Migration_Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// The block also runs when nothing changed but the reference was never loaded or
				// assigned, so assigning null on a new object resets IdEnregistrement to 0.
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						// The old fiche's single Enregistrement_LiaisonTheme reference is set to
						// null rather than this row being removed from a collection, because a
						// fiche holds one theme link.
						previousValue.Enregistrement_LiaisonTheme = null;
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						// The new fiche now points back at this row, and the key is copied from
						// that fiche without going through the guarded setter.
						value.Enregistrement_LiaisonTheme = this;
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Theme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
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
						// The theme side is a collection, so the row leaves the old theme's list
						// and joins the new one.
						previousValue.Enregistrement_LiaisonTheme.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonTheme.Add(this);
						this._IdTheme = value.Id;
					}
					else
					{
						// With no theme, IdTheme falls back to 0.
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
				// Every property sends the same empty-name arguments.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// The name passed is the property that changed, or the association name for
				// reference setters.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
