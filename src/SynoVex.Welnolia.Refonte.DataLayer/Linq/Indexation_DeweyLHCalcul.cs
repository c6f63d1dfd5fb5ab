/*
 * Maps one row of Indexation.DeweyLHCalcul, which refers to an Indexation_Theme through IdTheme
 * and an Indexation_DeweyLH through IdDeweyLH, and also carries CumulerPublic and two genre id
 * strings. Each key column is shadowed by an EntityRef. Once that reference has been loaded or
 * assigned, writing the raw key throws, so from then on the key changes only by assigning the
 * reference, which copies the parent's Id. Reference setters also move this row out of the old
 * parent's child collection and into the new one. A pair of references joined on Id relates rows
 * of this same table one to one.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.DeweyLHCalcul")]
	public class Indexation_DeweyLHCalcul : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Also serves as the key of the self reference, so its setter throws once
		/// DeweyLHCalcul_DeweyLHCalcul has been loaded or assigned.
		/// </summary>
		private int _Id;
		
		private int _IdTheme;
		
		private short _IdDeweyLH;
		
		private short _CumulerPublic;
		
		private string _IdsGenre;
		
		private string _IdsGenreSauf;

		private EntityRef<Indexation_DeweyLH> _Indexation_DeweyLH;

		private EntityRef<Indexation_DeweyLHCalcul> _DeweyLHCalcul_DeweyLHCalcul;
		
		private EntityRef<Indexation_DeweyLHCalcul> _DeweyLHCalcul_DeweyLHCalcul1;

		private EntityRef<Indexation_Theme> _Indexation_Theme;
		
		public Indexation_DeweyLHCalcul()
		{
			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false,
			// so the raw key setters stay free until the first load or assignment.
			this._Indexation_DeweyLH = default(EntityRef<Indexation_DeweyLH>);
			this._DeweyLHCalcul_DeweyLHCalcul = default(EntityRef<Indexation_DeweyLHCalcul>);
			this._DeweyLHCalcul_DeweyLHCalcul1 = default(EntityRef<Indexation_DeweyLHCalcul>);
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					// Example: after x.DeweyLHCalcul_DeweyLHCalcul = y, setting x.Id = 5 throws
					// ForeignKeyReferenceAlreadyHasValueException. Assigning the value x.Id
					// already holds passes, because this guard sits inside the inequality test.
					if (this._DeweyLHCalcul_DeweyLHCalcul.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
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
					// Same guard for the theme key: once Indexation_Theme is loaded or assigned,
					// IdTheme can only change through that reference.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDeweyLH", DbType="SmallInt NOT NULL")]
		public short IdDeweyLH
		{
			get
			{
				return this._IdDeweyLH;
			}
			set
			{
				if ((this._IdDeweyLH != value))
				{
					if (this._Indexation_DeweyLH.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDeweyLH = value;
					this.SendPropertyChanged("IdDeweyLH");
				}
			}
		}
		
		/// <summary>
		/// A plain smallint with no association, so its setter has no guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CumulerPublic", DbType="SmallInt NOT NULL")]
		public short CumulerPublic
		{
			get
			{
				return this._CumulerPublic;
			}
			set
			{
				if ((this._CumulerPublic != value))
				{
					this.SendPropertyChanging();
					this._CumulerPublic = value;
					this.SendPropertyChanged("CumulerPublic");
				}
			}
		}
		
		/// <summary>
		/// At most 30 characters and never null by the mapping; nothing here parses its contents.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdsGenre", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string IdsGenre
		{
			get
			{
				return this._IdsGenre;
			}
			set
			{
				if ((this._IdsGenre != value))
				{
					this.SendPropertyChanging();
					this._IdsGenre = value;
					this.SendPropertyChanged("IdsGenre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdsGenreSauf", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string IdsGenreSauf
		{
			get
			{
				return this._IdsGenreSauf;
			}
			set
			{
				if ((this._IdsGenreSauf != value))
				{
					this.SendPropertyChanging();
					this._IdsGenreSauf = value;
					this.SendPropertyChanged("IdsGenreSauf");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DeweyLHCalcul_DeweyLH", Storage="_Indexation_DeweyLH", ThisKey="IdDeweyLH", OtherKey="Id", IsForeignKey=true)]
		public Indexation_DeweyLH Indexation_DeweyLH
		{
			get
			{
				return this._Indexation_DeweyLH.Entity;
			}
			set
			{
				// The setter also runs when the value is unchanged but nothing has been loaded or
				// assigned yet, so a first assignment of null still records as assigned.
				Indexation_DeweyLH previousValue = this._Indexation_DeweyLH.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_DeweyLH.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that, when the old parent's
						// detach handler sets this property to null, the setter finds
						// previousValue already null and marked assigned, and returns without
						// repeating the work.
						this._Indexation_DeweyLH.Entity = null;
						previousValue.Indexation_DeweyLHCalcul.Remove(this);
					}
					this._Indexation_DeweyLH.Entity = value;
					if ((value != null))
					{
						value.Indexation_DeweyLHCalcul.Add(this);
						// Copies the parent's key: a parent whose Id is 12 gives IdDeweyLH 12, and
						// a new parent whose Id is still 0 gives 0.
						this._IdDeweyLH = value.Id;
					}
					else
					{
						// Clearing the parent writes 0 into this NOT NULL key column.
						this._IdDeweyLH = default(short);
					}
					this.SendPropertyChanged("Indexation_DeweyLH");
				}
			}
		}
		
		/// <summary>
		/// Both ends of this relation use Id as the key, and this is the foreign-key end, so
		/// assigning it overwrites this row's Id with the other row's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DeweyLHCalcul_DeweyLHCalcul", Storage="_DeweyLHCalcul_DeweyLHCalcul", ThisKey="Id", OtherKey="Id", IsForeignKey=true)]
		public Indexation_DeweyLHCalcul DeweyLHCalcul_DeweyLHCalcul
		{
			get
			{
				return this._DeweyLHCalcul_DeweyLHCalcul.Entity;
			}
			set
			{
				Indexation_DeweyLHCalcul previousValue = this._DeweyLHCalcul_DeweyLHCalcul.Entity;
				if (((previousValue != value) 
							|| (this._DeweyLHCalcul_DeweyLHCalcul.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DeweyLHCalcul_DeweyLHCalcul.Entity = null;
						// Tells the old partner to drop its back reference before this one is
						// replaced.
						previousValue.DeweyLHCalcul_DeweyLHCalcul1 = null;
					}
					this._DeweyLHCalcul_DeweyLHCalcul.Entity = value;
					if ((value != null))
					{
						// Trace: a.DeweyLHCalcul_DeweyLHCalcul = b stores b, then sets
						// b.DeweyLHCalcul_DeweyLHCalcul1 = a. That setter stores a and assigns b
						// to a.DeweyLHCalcul_DeweyLHCalcul again, finds b already assigned and
						// returns, leaving each row pointing at the other.
						value.DeweyLHCalcul_DeweyLHCalcul1 = this;
						this._Id = value.Id;
					}
					else
					{
						this._Id = default(int);
					}
					this.SendPropertyChanged("DeweyLHCalcul_DeweyLHCalcul");
				}
			}
		}
		
		/// <summary>
		/// The unique, non-key end of the same pairing. Its setter never writes Id, so the key
		/// moves only through the opposite end.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DeweyLHCalcul_DeweyLHCalcul", Storage="_DeweyLHCalcul_DeweyLHCalcul1", ThisKey="Id", OtherKey="Id", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Indexation_DeweyLHCalcul DeweyLHCalcul_DeweyLHCalcul1
		{
			get
			{
				return this._DeweyLHCalcul_DeweyLHCalcul1.Entity;
			}
			set
			{
				Indexation_DeweyLHCalcul previousValue = this._DeweyLHCalcul_DeweyLHCalcul1.Entity;
				if (((previousValue != value) 
							|| (this._DeweyLHCalcul_DeweyLHCalcul1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DeweyLHCalcul_DeweyLHCalcul1.Entity = null;
						previousValue.DeweyLHCalcul_DeweyLHCalcul = null;
					}
					this._DeweyLHCalcul_DeweyLHCalcul1.Entity = value;
					if ((value != null))
					{
						value.DeweyLHCalcul_DeweyLHCalcul = this;
					}
					this.SendPropertyChanged("DeweyLHCalcul_DeweyLHCalcul1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DeweyLHCalcul_Theme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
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
						// Same order of cleanup as the DeweyLH reference: clear first, then remove
						// from the theme's collection, so any callback into this setter finds
						// nothing left to do.
						previousValue.Indexation_DeweyLHCalcul.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Indexation_DeweyLHCalcul.Add(this);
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
		/// Fires before each write from the scalar setters and the reference setters alike, using
		/// the shared args object with no property name.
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
#pragma warning restore 1591
