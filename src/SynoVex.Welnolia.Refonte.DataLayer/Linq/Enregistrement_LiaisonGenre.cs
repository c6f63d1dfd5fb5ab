/*
 * Maps each row of the Enregistrement.LiaisonGenre table for LINQ to SQL, linking a fiche to a
 * genre entry with a byte rank, under a two-column primary key made of the two foreign keys.
 * Assigning Enregistrement_Fiche or Indexation_Genre copies the parent's key into the matching
 * field and updates the parent's collection. Once a parent is loaded or assigned, the raw key
 * property refuses new values. Every effective change raises PropertyChanging before the write and
 * PropertyChanged after it.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LiaisonGenre")]
	public partial class Enregistrement_LiaisonGenre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty name is passed for each pending change, so a listener
		/// cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// _IdEnregistrement and _IdGenre together make the primary key, and each is also written
		/// by its association setter.
		/// </summary>
		private int _IdEnregistrement;

		private int _IdGenre;

		private byte _Rang;

		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

		private EntityRef<Indexation_Genre> _Indexation_Genre;

		public Enregistrement_LiaisonGenre()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Indexation_Genre = default(EntityRef<Indexation_Genre>);
			OnCreated();
		}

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
					// The number cannot drift away from a fiche that is already loaded or
					// assigned; that case throws ForeignKeyReferenceAlreadyHasValueException, so
					// reassign Enregistrement_Fiche instead.
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEnregistrementChanging(value);
					// Notifying before the assignment lets a tracking DataContext keep the
					// original values for the update it builds.
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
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
		
		/// <summary>
		/// TinyInt maps to byte, so the rank is limited to 0 through 255.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Enregistrement", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// This also runs when the value equals the current one if the reference was never
				// loaded or assigned; assigning null then marks it as assigned and sets the key to
				// 0.
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first means a call back into this setter while the old fiche
						// removes the link sees no previous value.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_LiaisonGenre.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonGenre.Add(this);
						// The direct field write skips the IdEnregistrement check, hooks and
						// events; a fiche with IdEnregistrement 7 makes this row's key part 7.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						// A null fiche leaves the key part at 0.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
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
				if (((previousValue != value) 
							|| (this._Indexation_Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Genre.Entity = null;
						previousValue.Enregistrement_LiaisonGenre.Remove(this);
					}
					this._Indexation_Genre.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonGenre.Add(this);
						// The genre's Id becomes IdGenre without passing through its setter, so
						// the foreign-key guard there does not fire.
						this._IdGenre = value.Id;
					}
					else
					{
						this._IdGenre = default(int);
					}
					this.SendPropertyChanged("Indexation_Genre");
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
		#region Extensibility Method Definitions
		/// <summary>
		/// Optional hooks: calls to any hook left unimplemented in other parts of the class are
		/// removed.
		/// </summary>
		partial void OnCreated();
		partial void OnIdEnregistrementChanging(int value);
		partial void OnIdEnregistrementChanged();
		partial void OnIdGenreChanging(int value);
		partial void OnIdGenreChanged();
		partial void OnRangChanging(byte value);
		partial void OnRangChanged();
		#endregion
	}
}
#pragma warning restore 1591
