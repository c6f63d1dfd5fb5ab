/*
 * Maps the Oeuvre.LiaisonGenreOeuvre table, linking an Oeuvre_Oeuvre to an Oeuvre_Genre with an
 * int rank. Unlike the Indexation_Genre link in Oeuvre_LiaisonGenre, the genre key here is a short
 * that matches a SmallInt column. IdOeuvre and IdGenre form the composite primary key and back the
 * two navigation properties. Those setters update each parent's Oeuvre_LiaisonGenreOeuvre
 * collection and copy the parent's Id into the key field. Every real change is bracketed by
 * PropertyChanging and PropertyChanged so LINQ to SQL can track original values.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.LiaisonGenreOeuvre")]
	public class Oeuvre_LiaisonGenreOeuvre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		/// <summary>
		/// The field is a short because the column is SmallInt. The navigation setter assigns
		/// Oeuvre_Genre.Id straight into it, which compiles only if that Id converts implicitly to
		/// short.
		/// </summary>
		private short _IdGenre;
		
		private int _Rang;

		private EntityRef<Oeuvre_Genre> _Oeuvre_Genre;

		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		/// <summary>
		/// Empty, unloaded references allow raw key assignment on a new instance.
		/// </summary>
		public Oeuvre_LiaisonGenreOeuvre()
		{
			this._Oeuvre_Genre = default(EntityRef<Oeuvre_Genre>);
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenre", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdGenre
		{
			get
			{
				return this._IdGenre;
			}
			set
			{
				// Changing IdGenre while an Oeuvre_Genre is loaded or assigned throws; the genre
				// must be changed by reassigning Oeuvre_Genre instead.
				if ((this._IdGenre != value))
				{
					if (this._Oeuvre_Genre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGenre = value;
					this.SendPropertyChanged("IdGenre");
				}
			}
		}
		
		/// <summary>
		/// Here Rang is a full int matching the Int column, not the byte used by the Dewey and
		/// Indexation genre links.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int NOT NULL")]
		public int Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenreOeuvre_Genre", Storage="_Oeuvre_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Genre Oeuvre_Genre
		{
			get
			{
				return this._Oeuvre_Genre.Entity;
			}
			set
			{
				Oeuvre_Genre previousValue = this._Oeuvre_Genre.Entity;
				// The body runs for a changed value, or for any value while the reference is still
				// unloaded, so the first assignment always syncs the key and the collection.
				if (((previousValue != value) 
							|| (this._Oeuvre_Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old genre is detached before the new one is attached, so through this
					// property a row sits in at most one genre's collection.
					if ((previousValue != null))
					{
						this._Oeuvre_Genre.Entity = null;
						previousValue.Oeuvre_LiaisonGenreOeuvre.Remove(this);
					}
					this._Oeuvre_Genre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonGenreOeuvre.Add(this);
						this._IdGenre = value.Id;
					}
					else
					{
						// Null resets the short key to 0.
						this._IdGenre = default(short);
					}
					this.SendPropertyChanged("Oeuvre_Genre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenreOeuvre_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				// The same pattern for the work: the old work's collection loses this row, the new
				// one gains it, and IdOeuvre takes the new work's Id.
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_LiaisonGenreOeuvre.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonGenreOeuvre.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The shared empty args mean each change raises PropertyChanging without allocating.
		/// </summary>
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
