/*
 * Maps each genre row with a byte Id supplied by the caller, a code, a French label and a rank. It
 * also keeps two child collections, one of ObvoLio_Congres and one of Congres_Fiche, aligned with
 * the Congres_Genre reference on each child. Both collections are EntitySets built in the
 * constructor with attach and detach callbacks. Adding a child to either set points that child at
 * this genre, and removing it sets the child's reference to null. Scalar setters raise
 * PropertyChanging before a write and PropertyChanged after it, and both fire only when the value
 * differs.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	/// <summary>
	/// Lookup table of conference genres, referenced both by ObvoLio_Congres and by Congres_Fiche
	/// through IdGenre.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Congres.Genre")]
	public class Congres_Genre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		/// <summary>
		/// One empty-named args object is reused for every PropertyChanging raised by any genre.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private byte _Rang;
		
		private EntitySet<ObvoLio_Congres> _ObvoLio_Congres;
		
		private EntitySet<Congres_Fiche> _Congres_Fiche;

		#region constructors
		public Congres_Genre()
		{
			this._ObvoLio_Congres = new EntitySet<ObvoLio_Congres>(new System.Action<ObvoLio_Congres>(this.attach_ObvoLio_Congres), new System.Action<ObvoLio_Congres>(this.detach_ObvoLio_Congres));
			// Each set gets its own pair of callbacks, so changes to one collection never touch
			// the other.
			this._Congres_Fiche = new EntitySet<Congres_Fiche>(new System.Action<Congres_Fiche>(this.attach_Congres_Fiche), new System.Action<Congres_Fiche>(this.detach_Congres_Fiche));
		}
		#endregion

		/// <summary>
		/// The Id is not generated by the database, so a new genre must be given its key before
		/// insert. TinyInt limits it to 0–255, which matches the byte type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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

		/// <summary>
		/// The code maps to a NOT NULL column of at most 16 characters. The setter does not check
		/// that limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		/// <summary>
		/// The label maps to a NOT NULL column of at most 30 characters, and the setter does not
		/// check that limit either.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// Rang is a byte, so it is limited to 0–255.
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
		
		/// <summary>
		/// NO ACTION: a genre cannot be deleted while ObvoLio_Congres rows still refer to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_GenreCongres", Storage="_ObvoLio_Congres", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Congres> ObvoLio_Congres
		{
			get
			{
				return this._ObvoLio_Congres;
			}
			set
			{
				this._ObvoLio_Congres.Assign(value);
			}
		}

		/// <summary>
		/// The Congres_Fiche association follows the same rule: NO ACTION blocks deleting a genre
		/// that any Congres_Fiche row still refers to through IdGenre.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Genre", Storage="_Congres_Fiche", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Fiche> Congres_Fiche
		{
			get
			{
				return this._Congres_Fiche;
			}
			set
			{
				// Assign refills the existing set instead of swapping it. The attach_Congres_Fiche
				// and detach_Congres_Fiche callbacks therefore keep firing.
				this._Congres_Fiche.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is raised before each field write, so listeners can still read the old value.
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
		
		/// <summary>
		/// Points the added ObvoLio_Congres back at this genre so both sides agree.
		/// </summary>
		private void attach_ObvoLio_Congres(ObvoLio_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Genre = this;
		}
		
		/// <summary>
		/// Clears the reference on a ObvoLio_Congres removed from the set.
		/// </summary>
		private void detach_ObvoLio_Congres(ObvoLio_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Genre = null;
		}
		
		/// <summary>
		/// This is called when a Congres_Fiche is added to the set. Assigning this genre to it
		/// makes the child's side agree with the collection.
		/// </summary>
		private void attach_Congres_Fiche(Congres_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Genre = this;
		}
		
		/// <summary>
		/// This is called when a Congres_Fiche leaves the set. Setting the child's reference to
		/// null keeps the two sides from disagreeing.
		/// </summary>
		private void detach_Congres_Fiche(Congres_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Genre = null;
		}
	}
}
