/*
 * Maps the Oeuvre.LiaisonGenre table, linking an Oeuvre_Oeuvre to an Indexation_Genre with a byte
 * rank. IdOeuvre and IdGenre together are the composite primary key and also the foreign keys
 * behind the two navigation properties. Setters raise PropertyChanging before and PropertyChanged
 * after each real change so LINQ to SQL can track the row. The navigation setters keep each
 * parent's Oeuvre_LiaisonGenre collection and the key fields matching.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.LiaisonGenre")]
	public class Oeuvre_LiaisonGenre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		/// <summary>
		/// Shared by all instances, so raising PropertyChanging allocates nothing.
		/// </summary>
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		private int _IdGenre;
		
		private byte _Rang;

		private EntityRef<Indexation_Genre> _Indexation_Genre;

		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		/// <summary>
		/// Both references start empty and unloaded, which is what lets IdOeuvre and IdGenre be set
		/// directly on a new object.
		/// </summary>
		public Oeuvre_LiaisonGenre()
		{
			this._Indexation_Genre = default(EntityRef<Indexation_Genre>);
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
					// While the work reference is loaded or assigned, IdOeuvre must change through
					// Oeuvre_Oeuvre and a different value here throws. Assigning the current value
					// is a no-op.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenre", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdGenre
		{
			get
			{
				return this._IdGenre;
			}
			set
			{
				if ((this._IdGenre != value))
				{
					// The same guard applies to the genre: with Indexation_Genre loaded or
					// assigned, only that property may move IdGenre.
					if (this._Indexation_Genre.HasLoadedOrAssignedValue)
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
		/// The byte type bounds the rank to 0 through 255, matching TinyInt.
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
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Genre", Storage="_Indexation_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Genre Indexation_Genre
		{
			get
			{
				return this._Indexation_Genre.Entity;
			}
			set
			{
				Indexation_Genre previousValue = this._Indexation_Genre.Entity;
				// The body also runs when the reference was never loaded, even for an equal or
				// null value, so the key and collection always end up consistent with the
				// assignment.
				if (((previousValue != value) 
							|| (this._Indexation_Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Detaching from the old genre comes first: this side's reference is cleared,
					// then this row leaves that genre's collection.
					if ((previousValue != null))
					{
						this._Indexation_Genre.Entity = null;
						previousValue.Oeuvre_LiaisonGenre.Remove(this);
					}
					this._Indexation_Genre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonGenre.Add(this);
						// The key is written to the field rather than through IdGenre, so no
						// exception is possible and only "Indexation_Genre" is notified. A genre
						// with Id 7 leaves IdGenre at 7.
						this._IdGenre = value.Id;
					}
					else
					{
						// Removing the genre resets IdGenre to 0.
						this._IdGenre = default(int);
					}
					this.SendPropertyChanged("Indexation_Genre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				// The same detach, attach and key-copy sequence as Indexation_Genre, for the work
				// and IdOeuvre.
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_LiaisonGenre.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonGenre.Add(this);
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

		// Used to send PropertyChanging events. Whenever a new value is to be set, this method is called with "" to
		// allow LINQ to SQL track the original values. Failure to do so results in exceptions when submitting changes.
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		// Used to send PropertyChanged events. This method is only called after the value has successfully changed.
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// With subscribers, each call creates fresh event args carrying the property name;
			// with none, it does nothing.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

}
