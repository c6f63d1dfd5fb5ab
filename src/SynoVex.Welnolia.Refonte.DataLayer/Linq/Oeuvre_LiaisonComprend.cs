/*
 * Maps one row of Oeuvre.LiaisonComprend for LINQ to SQL: a link from one Oeuvre_Oeuvre to
 * another, with a rank and a Migration_Doublon flag. The key is the pair IdOeuvre and IdOeuvreLie,
 * so a given pair can appear only once. Each half of the key has its own Oeuvre_Oeuvre reference.
 * Each reference joins a different collection on the work, so a work keeps the links it owns apart
 * from the links that point to it. Setters skip unchanged values and raise the changing event
 * before the write.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.LiaisonComprend")]
	[global::System.Diagnostics.DebuggerDisplay("OLC:OEU{IdOeuvre}/OEU{IdOeuvreLie}")]
	public partial class Oeuvre_LiaisonComprend : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging call, so no name of the changing property is passed.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		private int _IdOeuvreLie;
		
		/// <summary>
		/// short matches SmallInt, so ranks outside -32768 to 32767 cannot be stored.
		/// </summary>
		private short _RangOeuvreLie;
		
		private bool _Migration_Doublon;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		/// <summary>
		/// A second reference to the same entity type, for the linked work rather than the owning
		/// one.
		/// </summary>
		private EntityRef<Oeuvre_Oeuvre> _IdOeuvreLieOeuvre_Oeuvre;
		
		partial void OnCreated();
		partial void OnIdOeuvreChanging(int value);
		partial void OnIdOeuvreChanged();
		partial void OnIdOeuvreLieChanging(int value);
		partial void OnIdOeuvreLieChanged();
		partial void OnRangOeuvreLieChanging(short value);
		partial void OnRangOeuvreLieChanged();
		partial void OnMigration_DoublonChanging(bool value);
		partial void OnMigration_DoublonChanged();

		public Oeuvre_LiaisonComprend()
		{
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._IdOeuvreLieOeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			// Both references start unset, so the two key fields can be filled directly before any
			// work is attached.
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
					// Once the owning work is loaded or assigned, changing IdOeuvre alone throws;
					// assign Oeuvre_Oeuvre instead.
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
					// Same rule for the linked work: use IdOeuvreLieOeuvre_Oeuvre once that
					// reference is set.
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
					// Rank changes go through hooks and events like any column; nothing here
					// checks that ranks are unique.
					this.OnRangOeuvreLieChanging(value);
					this.SendPropertyChanging();
					this._RangOeuvreLie = value;
					this.SendPropertyChanged("RangOeuvreLie");
					this.OnRangOeuvreLieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Doublon", DbType="Bit NOT NULL")]
		public bool Migration_Doublon
		{
			get
			{
				return this._Migration_Doublon;
			}
			set
			{
				if ((this._Migration_Doublon != value))
				{
					this.OnMigration_DoublonChanging(value);
					this.SendPropertyChanging();
					this._Migration_Doublon = value;
					this.SendPropertyChanged("Migration_Doublon");
					this.OnMigration_DoublonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonComprend_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				// Runs when the work differs or the reference was never loaded or assigned, so a
				// first null assignment still sets IdOeuvre to 0.
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						// The entity leaves the old work's Oeuvre_LiaisonComprend collection after
						// its own reference is cleared, so a call back finds nothing to detach.
						previousValue.Oeuvre_LiaisonComprend.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonComprend.Add(this);
						// Written to the field because the property would now throw; a work with
						// Id 8 gives IdOeuvre 8.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonComprend_OeuvreLie", Storage="_IdOeuvreLieOeuvre_Oeuvre", ThisKey="IdOeuvreLie", OtherKey="Id", IsForeignKey=true)]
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
						// The linked side uses the work's LiaisonComprend_OeuvreLie collection,
						// not Oeuvre_LiaisonComprend.
						previousValue.LiaisonComprend_OeuvreLie.Remove(this);
					}
					this._IdOeuvreLieOeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.LiaisonComprend_OeuvreLie.Add(this);
						// A linked work with Id 15 gives IdOeuvreLie 15; null below resets it to
						// 0.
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
