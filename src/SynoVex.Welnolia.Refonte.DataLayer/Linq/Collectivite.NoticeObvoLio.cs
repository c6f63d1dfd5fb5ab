/*
 * Each foreign key, IdCollectivite and IdNotice, is paired with an EntityRef to the row it points
 * at. The key setters and the association setters keep each pair consistent: once an association
 * is loaded or assigned, its raw key can no longer be set, and only the association setter changes
 * it, by writing the key field directly. Setting an association also points the new target's
 * Collectivite_NoticeObvoLio at this row and clears it on the previous target, so both ends stay
 * in step.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;


namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Maps Collectivite.NoticeObvoLio, linking one corporate body to one library record; this side
	/// holds both foreign keys.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Collectivite.NoticeObvoLio")]
	public class Collectivite_NoticeObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every changing notification, so no property name is reported.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdCollectivite;
		
		private string _IdNotice;
		/// <summary>
		/// A default EntityRef holds nothing loaded or assigned: Entity reads null and
		/// HasLoadedOrAssignedValue stays false until a value is set or a DataContext loads one.
		/// </summary>
		private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntityRef<ObvoLio_Collectivite> _ObvoLio_Collectivite;

        public Collectivite_NoticeObvoLio()
		{
			// Both references start in the unloaded state, which lets the key setters accept raw
			// values until an association is touched.
			this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
			this._ObvoLio_Collectivite = default(EntityRef<ObvoLio_Collectivite>);
		}
		
		/// <summary>
		/// Only IdCollectivite is marked as primary key, so LINQ to SQL identifies these rows by it
		/// alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				if ((this._IdCollectivite != value))
				{
					// Once the reference holds an entity, the key must follow that entity;
					// changing the key alone throws, so change it through the
					// Collectivite_Collectivite property instead.
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				if ((this._IdNotice != value))
				{
					// Same rule for IdNotice: once ObvoLio_Collectivite is loaded or assigned, the
					// key changes only through that property.
					if (this._ObvoLio_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeObvoLio_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				// The second test lets a first assignment through even when it matches the current
				// value. For example, on a new row, setting null finds previousValue null and
				// HasLoadedOrAssignedValue false, so the setter enters, marks the reference
				// assigned and sets _IdCollectivite to 0.
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old target is touched, so any re-entrant
						// call coming back from that target finds no previous value here to detach
						// again.
						this._Collectivite_Collectivite.Entity = null;
						previousValue.Collectivite_NoticeObvoLio = null;
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						value.Collectivite_NoticeObvoLio = this;
						// The key field is written directly because the IdCollectivite setter
						// would now throw, the reference being assigned.
						this._IdCollectivite = value.Id;
					}
					else
					{
						// With no target, the key falls back to 0.
						this._IdCollectivite = default(int);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeObvoLio_Notice", Storage="_ObvoLio_Collectivite", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
		public ObvoLio_Collectivite ObvoLio_Collectivite
		{
			get
			{
				return this._ObvoLio_Collectivite.Entity;
			}
			set
			{
				ObvoLio_Collectivite previousValue = this._ObvoLio_Collectivite.Entity;
				// Same condition as the other association: enter on a real change or on the first
				// assignment.
				if (((previousValue != value) 
							|| (this._ObvoLio_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Collectivite.Entity = null;
						// The old record's link back to this row is cleared after this side has
						// let go of it.
						previousValue.Collectivite_NoticeObvoLio = null;
					}
					this._ObvoLio_Collectivite.Entity = value;
					if ((value != null))
					{
						value.Collectivite_NoticeObvoLio = this;
						// The field is copied directly, bypassing the guarded IdNotice setter.
						this._IdNotice = value.IdNotice;
					}
					else
					{
						// With no target, the key falls back to null.
						this._IdNotice = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Collectivite");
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
