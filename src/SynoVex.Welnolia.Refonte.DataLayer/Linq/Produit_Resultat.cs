/*
 * Maps a row of the Produit.Resultat table, holding counts, a date range and three nullable binary
 * payloads tied to one Produit_Produit and one Produit_TypeResultat. Each parent is held in an
 * EntityRef next to its foreign-key field. The reference setters move this row between the
 * parents' Produit_Resultat sets and copy the parent's Id into IdProduit or IdTypeResultat, while
 * the key setters refuse changes once the reference is set. The parents' attach and detach
 * callbacks call back into these reference setters, so either end can be edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Produit.Resultat")]
	public class Produit_Resultat : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProduit;
		
		private System.DateTime _DateCreation;
		
		private int _TotalCount;
		
		private int _SelectedCount;
		
		private int _TotalCountInRange;
		
		private byte _IdTypeResultat;
		
		private System.DateTime _MinDateRange;
		
		private System.DateTime _MaxDateRange;
		
		private System.Data.Linq.Binary _Resultat;
		
		private System.Data.Linq.Binary _ListSnapshot;
		
		private System.Data.Linq.Binary _RelectureSnapshot;
		
		/// <summary>
		/// Holds the parent plus whether it has been loaded or assigned; that flag drives both the
		/// key setter's exception and the reference setter's change test.
		/// </summary>
		private EntityRef<Produit_Produit> _Produit_Produit;
		
		private EntityRef<Produit_TypeResultat> _Produit_TypeResultat;
    
        public Produit_Resultat()
		{
			// A default EntityRef has no entity and is neither loaded nor assigned, so a new row
			// starts with both keys free to set directly.
			this._Produit_Produit = default(EntityRef<Produit_Produit>);
			this._Produit_TypeResultat = default(EntityRef<Produit_TypeResultat>);
		}
		
		/// <summary>
		/// Generated by the database on insert and read back after SubmitChanges.
		/// </summary>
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
                    SendPropertyChanging();
					this._Id = value;
					SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProduit", DbType="Int NOT NULL")]
		public int IdProduit
		{
			get
			{
				return this._IdProduit;
			}
			set
			{
				if ((this._IdProduit != value))
				{
					// Once the parent reference is loaded or assigned the key belongs to it, so a
					// different parent must be set through Produit_Produit or this throws.
					if (this._Produit_Produit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    SendPropertyChanging();
					this._IdProduit = value;
					SendPropertyChanged("IdProduit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				if ((this._DateCreation != value))
				{
                    SendPropertyChanging();
					this._DateCreation = value;
					SendPropertyChanged("DateCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalCount", DbType="Int NOT NULL")]
		public int TotalCount
		{
			get
			{
				return this._TotalCount;
			}
			set
			{
				if ((this._TotalCount != value))
				{
                    SendPropertyChanging();
					this._TotalCount = value;
					SendPropertyChanged("TotalCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SelectedCount", DbType="Int NOT NULL")]
		public int SelectedCount
		{
			get
			{
				return this._SelectedCount;
			}
			set
			{
				if ((this._SelectedCount != value))
				{
                    SendPropertyChanging();
					this._SelectedCount = value;
					SendPropertyChanged("SelectedCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalCountInRange", DbType="Int NOT NULL")]
		public int TotalCountInRange
		{
			get
			{
				return this._TotalCountInRange;
			}
			set
			{
				if ((this._TotalCountInRange != value))
				{
                    SendPropertyChanging();
					this._TotalCountInRange = value;
					SendPropertyChanged("TotalCountInRange");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeResultat", DbType="TinyInt NOT NULL")]
		public byte IdTypeResultat
		{
			get
			{
				return this._IdTypeResultat;
			}
			set
			{
				if ((this._IdTypeResultat != value))
				{
					// Same rule as IdProduit: with Produit_TypeResultat loaded or assigned, change
					// the type through that reference instead.
					if (this._Produit_TypeResultat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    SendPropertyChanging();
					this._IdTypeResultat = value;
					SendPropertyChanged("IdTypeResultat");
				}
			}
		}
		
		/// <summary>
		/// Date columns store only the date part, so a value of 14:30 on some day reads back as
		/// midnight of that day.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinDateRange", DbType="Date NOT NULL")]
		public System.DateTime MinDateRange
		{
			get
			{
				return this._MinDateRange;
			}
			set
			{
				if ((this._MinDateRange != value))
				{
                    SendPropertyChanging();
					this._MinDateRange = value;
					SendPropertyChanged("MinDateRange");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxDateRange", DbType="Date NOT NULL")]
		public System.DateTime MaxDateRange
		{
			get
			{
				return this._MaxDateRange;
			}
			set
			{
				if ((this._MaxDateRange != value))
				{
                    SendPropertyChanging();
					this._MaxDateRange = value;
					SendPropertyChanged("MaxDateRange");
				}
			}
		}
		
		/// <summary>
		/// Nullable VarBinary(MAX), like the two snapshot columns, and all three are left out of
		/// optimistic-concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Resultat", DbType="VarBinary(MAX)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Resultat
		{
			get
			{
				return this._Resultat;
			}
			set
			{
				if ((this._Resultat != value))
				{
                    SendPropertyChanging();
					this._Resultat = value;
					SendPropertyChanged("Resultat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListSnapshot", DbType="VarBinary(MAX)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary ListSnapshot
		{
			get
			{
				return this._ListSnapshot;
			}
			set
			{
				if ((this._ListSnapshot != value))
				{
                    SendPropertyChanging();
					this._ListSnapshot = value;
					SendPropertyChanged("ListSnapshot");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelectureSnapshot", DbType="VarBinary(MAX)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary RelectureSnapshot
		{
			get
			{
				return this._RelectureSnapshot;
			}
			set
			{
				if ((this._RelectureSnapshot != value))
				{
                    SendPropertyChanging();
					this._RelectureSnapshot = value;
					SendPropertyChanged("RelectureSnapshot");
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey puts the key on this side. DeleteOnNull makes LINQ to SQL delete this row
		/// at SubmitChanges when the reference becomes null, including through removal from the
		/// parent's set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Resultat_Produit", Storage="_Produit_Produit", ThisKey="IdProduit", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Produit_Produit Produit_Produit
		{
			get
			{
				return this._Produit_Produit.Entity;
			}
			set
			{
				Produit_Produit previousValue = this._Produit_Produit.Entity;
				// Proceeds on a real change, or on any assignment while the reference is still
				// unloaded, so even assigning null to a new row marks it assigned and fixes the
				// key at 0.
				if (((previousValue != value) 
							|| (this._Produit_Produit.HasLoadedOrAssignedValue == false)))
				{
                    SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so the parent's detach callback,
						// which sets this property to null, finds null already and returns without
						// recursing.
						this._Produit_Produit.Entity = null;
						previousValue.Produit_Resultat.Remove(this);
					}
					// Assigned before Add for the same reason: attach sets this property to value,
					// which now matches, so the nested call is skipped.
					this._Produit_Produit.Entity = value;
					if ((value != null))
					{
						value.Produit_Resultat.Add(this);
						// Copies the parent key: a parent with Id 42 leaves IdProduit 42, while a
						// parent not yet inserted still has Id 0 here.
						this._IdProduit = value.Id;
					}
					else
					{
						// A null parent sets the key to 0; with DeleteOnNull the row is then
						// deleted at submit instead of being saved with that key.
						this._IdProduit = default(int);
					}
					SendPropertyChanged("Produit_Produit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Resultat_TypeResultat", Storage="_Produit_TypeResultat", ThisKey="IdTypeResultat", OtherKey="Id", IsForeignKey=true)]
		public Produit_TypeResultat Produit_TypeResultat
		{
			get
			{
				return this._Produit_TypeResultat.Entity;
			}
			set
			{
				// Same steps as Produit_Produit, but this association has no DeleteOnNull, so
				// clearing it keeps the row and leaves IdTypeResultat at 0.
				Produit_TypeResultat previousValue = this._Produit_TypeResultat.Entity;
				if (((previousValue != value) 
							|| (this._Produit_TypeResultat.HasLoadedOrAssignedValue == false)))
				{
                    SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Produit_TypeResultat.Entity = null;
						previousValue.Produit_Resultat.Remove(this);
					}
					this._Produit_TypeResultat.Entity = value;
					if ((value != null))
					{
						value.Produit_Resultat.Add(this);
						this._IdTypeResultat = value.Id;
					}
					else
					{
						this._IdTypeResultat = default(byte);
					}
					SendPropertyChanged("Produit_TypeResultat");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared empty-named args before any field or reference of this row changes.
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
