/*
 * Maps rows of Indexation.GenreLiaisonPublic, each linking one genre to one public, for LINQ to
 * SQL. The two key columns together form the primary key, and each is also a foreign key with its
 * own EntityRef. The reference setters keep the key equal to the referenced entity's Id, and they
 * add or remove the row in the Indexation_GenreLiaisonPublic collection on that entity. Once a
 * reference is loaded or assigned, its key can no longer be set directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;



namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.GenreLiaisonPublic")]
	public class Indexation_GenreLiaisonPublic : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// First half of the composite primary key, and also the foreign key to Indexation.Genre.
		/// </summary>
		private int _IdGenre;
		
		private int _IdPublicLie;

        private EntityRef<Indexation_Genre> _Indexation_Genre;
		
		private EntityRef<Indexation_Public> _Indexation_Public;
		
        /// <summary>
        /// Both references start with nothing loaded or assigned, so the key setters accept direct
        /// values until a reference is set.
        /// </summary>
        public Indexation_GenreLiaisonPublic()
		{
			this._Indexation_Genre = default(EntityRef<Indexation_Genre>);
			this._Indexation_Public = default(EntityRef<Indexation_Public>);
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
					// Changing the key while the reference holds a genre would make them disagree,
					// so the setter throws instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPublicLie", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPublicLie
		{
			get
			{
				return this._IdPublicLie;
			}
			set
			{
				if ((this._IdPublicLie != value))
				{
					if (this._Indexation_Public.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPublicLie = value;
					this.SendPropertyChanged("IdPublicLie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreLiaisonPublic_Genre", Storage="_Indexation_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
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
						// The reference is cleared before Remove, so when the genre's detach
						// callback sets this property to null, the re-entered setter sees no
						// change and returns.
						this._Indexation_Genre.Entity = null;
						previousValue.Indexation_GenreLiaisonPublic.Remove(this);
					}
					this._Indexation_Genre.Entity = value;
					if ((value != null))
					{
						// The reference is set first, so when attach_Indexation_GenreLiaisonPublic
						// assigns this genre back, the re-entered setter exits.
						value.Indexation_GenreLiaisonPublic.Add(this);
						this._IdGenre = value.Id;
					}
					else
					{
						// With no genre, the key falls back to 0.
						this._IdGenre = default(int);
					}
					this.SendPropertyChanged("Indexation_Genre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreLiaisonPublic_Public", Storage="_Indexation_Public", ThisKey="IdPublicLie", OtherKey="Id", IsForeignKey=true)]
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
						// Removes this row from the old public's own collection of links,
						// mirroring the genre side.
						previousValue.Indexation_GenreLiaisonPublic.Remove(this);
					}
					this._Indexation_Public.Entity = value;
					if ((value != null))
					{
						value.Indexation_GenreLiaisonPublic.Add(this);
						this._IdPublicLie = value.Id;
					}
					else
					{
						// With no public, IdPublicLie falls back to 0.
						this._IdPublicLie = default(int);
					}
					this.SendPropertyChanged("Indexation_Public");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Both reference setters call this before any write, using the shared empty-name args.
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
