/*
 * Maps one row of Oeuvre.LiaisonRegroupe for LINQ to SQL, linking an owning Oeuvre_Oeuvre to a
 * linked one with a rank and a TitreDependant flag. IdOeuvre and IdOeuvreLie together form the
 * primary key, so one pair is stored at most once. Two references to Oeuvre_Oeuvre each copy their
 * work's Id into one half of the key. They keep the work's Oeuvre_LiaisonRegroupe or
 * LiaisonRegroupe_OeuvreLie collection in step. Column setters ignore equal values and raise
 * PropertyChanging before the field changes.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.LiaisonRegroupe")]
	[global::System.Diagnostics.DebuggerDisplay("OLR:OEU{IdOeuvre}/OEU{IdOeuvreLie}")]
	public partial class Oeuvre_LiaisonRegroupe : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One cached instance with an empty name, passed on every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		private int _IdOeuvreLie;
		
		/// <summary>
		/// SmallInt column; the short type bounds the rank to -32768 through 32767.
		/// </summary>
		private short _RangOeuvreLie;
		
		private bool _TitreDependant;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		/// <summary>
		/// Backs IdOeuvreLie; the other reference of the same type backs IdOeuvre.
		/// </summary>
		private EntityRef<Oeuvre_Oeuvre> _IdOeuvreLieOeuvre_Oeuvre;
		
		partial void OnCreated();
		partial void OnIdOeuvreChanging(int value);
		partial void OnIdOeuvreChanged();
		partial void OnIdOeuvreLieChanging(int value);
		partial void OnIdOeuvreLieChanged();
		partial void OnRangOeuvreLieChanging(short value);
		partial void OnRangOeuvreLieChanged();
		partial void OnTitreDependantChanging(bool value);
		partial void OnTitreDependantChanged();

		public Oeuvre_LiaisonRegroupe()
		{
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._IdOeuvreLieOeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			// Hook for extra setup; both references are unset at this point.
			OnCreated();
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
					// Throws if the owning work is already loaded or assigned, to keep IdOeuvre
					// and Oeuvre_Oeuvre consistent; reassigning the same Id does not throw.
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdOeuvreChanging(value);
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
					this.OnIdOeuvreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvreLie", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdOeuvreLie
		{
			get
			{
				return this._IdOeuvreLie;
			}
			set
			{
				if ((this._IdOeuvreLie != value))
				{
					// The linked key is locked the same way once IdOeuvreLieOeuvre_Oeuvre holds a
					// value.
					if (this._IdOeuvreLieOeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdOeuvreLieChanging(value);
					this.SendPropertyChanging();
					this._IdOeuvreLie = value;
					this.SendPropertyChanged("IdOeuvreLie");
					this.OnIdOeuvreLieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangOeuvreLie", DbType="SmallInt NOT NULL")]
		public short RangOeuvreLie
		{
			get
			{
				return this._RangOeuvreLie;
			}
			set
			{
				if ((this._RangOeuvreLie != value))
				{
					this.OnRangOeuvreLieChanging(value);
					this.SendPropertyChanging();
					this._RangOeuvreLie = value;
					this.SendPropertyChanged("RangOeuvreLie");
					this.OnRangOeuvreLieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreDependant", DbType="Bit NOT NULL")]
		public bool TitreDependant
		{
			get
			{
				return this._TitreDependant;
			}
			set
			{
				// Plain bit column; only the events and hooks run on change.
				if ((this._TitreDependant != value))
				{
					this.OnTitreDependantChanging(value);
					this.SendPropertyChanging();
					this._TitreDependant = value;
					this.SendPropertyChanged("TitreDependant");
					this.OnTitreDependantChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonRegroupe_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				// The second test lets the first assignment through even when it equals the
				// current null, marking the reference assigned.
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared first so a re-entrant call into this setter has no previous work
						// to remove from.
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_LiaisonRegroupe.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonRegroupe.Add(this);
						// Key written to the field directly, bypassing the throwing property; a
						// work with Id 30 yields IdOeuvre 30.
						this._IdOeuvre = value.Id;
					}
					else
					{
						// Detaching with null leaves IdOeuvre at 0.
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonRegroupe_OeuvreLie", Storage="_IdOeuvreLieOeuvre_Oeuvre", ThisKey="IdOeuvreLie", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre IdOeuvreLieOeuvre_Oeuvre
		{
			get
			{
				return this._IdOeuvreLieOeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._IdOeuvreLieOeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._IdOeuvreLieOeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdOeuvreLieOeuvre_Oeuvre.Entity = null;
						// The linked-side collection is LiaisonRegroupe_OeuvreLie, kept separate
						// from the owner-side Oeuvre_LiaisonRegroupe.
						previousValue.LiaisonRegroupe_OeuvreLie.Remove(this);
					}
					this._IdOeuvreLieOeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.LiaisonRegroupe_OeuvreLie.Add(this);
						// A linked work with Id 31 sets IdOeuvreLie to 31 with no IdOeuvreLie
						// events.
						this._IdOeuvreLie = value.Id;
					}
					else
					{
						this._IdOeuvreLie = default(int);
					}
					this.SendPropertyChanged("IdOeuvreLieOeuvre_Oeuvre");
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
		
		/// <summary>
		/// Names the changed property or reference in a fresh args object on each call.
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
