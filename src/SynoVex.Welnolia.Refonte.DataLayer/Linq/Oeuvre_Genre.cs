/*
 * Maps a row of Oeuvre.Genre to an object for LINQ to SQL: a key set by the caller, an internal
 * code, a label, an abbreviation, a rank, the IdType foreign key to Oeuvre_Type, and the
 * collection of Oeuvre_LiaisonGenreOeuvre links whose IdGenre points here. The genre is a child on
 * one side and a parent on the other. As a child, its Oeuvre_Type setter keeps IdType and the
 * type's Oeuvre_Genre collection in step. As a parent, the attach and detach callbacks keep each
 * link's Oeuvre_Genre reference in step with its own collection. Every setter raises
 * PropertyChanging before and PropertyChanged after a real change, so a DataContext can track it.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Diagnostics;	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using System.Xml.Linq;
	using System.Data.Common;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.Genre")]
	public class Oeuvre_Genre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static args object with an empty name is reused for each PropertyChanging event, so
		/// listeners are not told which property changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _CodeInterne;
		
		private byte _IdType;
		
		private string _LibelleFr;
		
		private int _Rang;
		
		private string _AbreviationFr;
		
		private EntityRef<Oeuvre_Type> _Oeuvre_Type;
		
		private EntitySet<Oeuvre_LiaisonGenreOeuvre> _Oeuvre_LiaisonGenreOeuvre;

		public Oeuvre_Genre()
		{
			// The type reference starts neither loaded nor assigned, so the first Oeuvre_Type
			// assignment always runs its setter.
			this._Oeuvre_Type = default(EntityRef<Oeuvre_Type>);
			// The EntitySet runs attach on each Add and detach on each Remove, which keeps each
			// link's genre reference in step.
			this._Oeuvre_LiaisonGenreOeuvre = new EntitySet<Oeuvre_LiaisonGenreOeuvre>(new Action<Oeuvre_LiaisonGenreOeuvre>(this.attach_Oeuvre_LiaisonGenreOeuvre), new Action<Oeuvre_LiaisonGenreOeuvre>(this.detach_Oeuvre_LiaisonGenreOeuvre));
		}

		/// <summary>
		/// The database does not generate Id, so the caller must supply a SmallInt key before
		/// inserting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdType", DbType="TinyInt NOT NULL")]
		public byte IdType
		{
			get
			{
				return this._IdType;
			}
			set
			{
				if ((this._IdType != value))
				{
					// After Oeuvre_Type is loaded or assigned, IdType can only change through that
					// property; setting it directly throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._Oeuvre_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdType = value;
					this.SendPropertyChanged("IdType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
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
		
		/// <summary>
		/// AbreviationFr is NOT NULL with at most 30 characters, and the setter checks neither.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbreviationFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string AbreviationFr
		{
			get
			{
				return this._AbreviationFr;
			}
			set
			{
				if ((this._AbreviationFr != value))
				{
					this.SendPropertyChanging();
					this._AbreviationFr = value;
					this.SendPropertyChanged("AbreviationFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Genre_Type", Storage="_Oeuvre_Type", ThisKey="IdType", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Type Oeuvre_Type
		{
			get
			{
				return this._Oeuvre_Type.Entity;
			}
			set
			{
				Oeuvre_Type previousValue = this._Oeuvre_Type.Entity;
				// A first assignment passes even when the value equals the current null, because
				// the reference is not yet marked assigned.
				if (((previousValue != value) 
							|| (this._Oeuvre_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove, so a callback from the type's
						// collection that assigns null here finds nothing left to do and does not
						// recurse.
						this._Oeuvre_Type.Entity = null;
						previousValue.Oeuvre_Genre.Remove(this);
					}
					this._Oeuvre_Type.Entity = value;
					if ((value != null))
					{
						// Entity already holds the new type, so a callback from Add that assigns
						// the same type stops at the equality check.
						value.Oeuvre_Genre.Add(this);
						// For a type whose Id is 3, IdType becomes 3; the value is written to the
						// field, so the guard in the IdType setter is not triggered.
						this._IdType = value.Id;
					}
					else
					{
						// Assigning null resets IdType to 0.
						this._IdType = default(byte);
					}
					this.SendPropertyChanged("Oeuvre_Type");
				}
			}
		}
		
		/// <summary>
		/// Links match when their IdGenre equals this Id; NO ACTION means deleting a genre is not
		/// cascaded to its links.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenreOeuvre_Genre", Storage="_Oeuvre_LiaisonGenreOeuvre", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonGenreOeuvre> Oeuvre_LiaisonGenreOeuvre
		{
			get
			{
				return this._Oeuvre_LiaisonGenreOeuvre;
			}
			set
			{
				// Assign refills the existing set rather than replacing it, so the constructor's
				// callbacks stay in place.
				this._Oeuvre_LiaisonGenreOeuvre.Assign(value);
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
		
		private void attach_Oeuvre_LiaisonGenreOeuvre(Oeuvre_LiaisonGenreOeuvre entity)
		{
			this.SendPropertyChanging();
			// The link's Oeuvre_Genre is pointed at this genre only after this entity has
			// signalled that it is changing.
			entity.Oeuvre_Genre = this;
		}
		
		private void detach_Oeuvre_LiaisonGenreOeuvre(Oeuvre_LiaisonGenreOeuvre entity)
		{
			this.SendPropertyChanging();
			// On removal from the set, the link is left without a genre reference.
			entity.Oeuvre_Genre = null;
		}
	}
}
#pragma warning restore 1591
