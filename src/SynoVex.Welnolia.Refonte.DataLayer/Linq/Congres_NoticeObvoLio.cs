/*
 * Maps one link row for LINQ to SQL and keeps each foreign key column in step with the entity
 * reference that points at the same row. Setting a reference detaches the previous entity on both
 * sides, stores the new one and copies its key into the matching column. Setting a key column
 * directly is refused once its reference is loaded or assigned. Each change raises
 * PropertyChanging before the field is written and PropertyChanged after it, which is how a
 * DataContext notices that the entity is modified.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Maps one row of Congres.NoticeObvoLio, a link between a Congres_Congres and a ObvoLio_Congres that
	/// carries both foreign keys; IdCongres alone is the primary key.
	/// </summary>
	[Table(Name="Congres.NoticeObvoLio")]
	public class Congres_NoticeObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every SendPropertyChanging call,
		/// so listeners learn that something will change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdCongres;
		
		private string _IdNotice;
		
		/// <summary>
		/// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false until
		/// the reference is loaded or set through its property.
		/// </summary>
		private EntityRef<Congres_Congres> _Congres_Congres;
		
		private EntityRef<ObvoLio_Congres> _ObvoLio_Congres;
		
		public Congres_NoticeObvoLio()
		{
			this._Congres_Congres = default(EntityRef<Congres_Congres>);
			this._ObvoLio_Congres = default(EntityRef<ObvoLio_Congres>);
		}
		
		[Column(Storage="_IdCongres", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdCongres
		{
			get
			{
				return this._IdCongres;
			}
			set
			{
				if ((this._IdCongres != value))
				{
					// Once the reference is loaded or assigned, the key is derived from it, so
					// changing the key alone would leave the two disagreeing; the change has to go
					// through Congres_Congres instead.
					if (this._Congres_Congres.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCongres = value;
					this.SendPropertyChanged("IdCongres");
				}
			}
		}
		
		[Column(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false)]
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
					// Same rule as IdCongres: after ObvoLio_Congres is loaded or assigned, change the
					// notice through the reference, not through this key.
					if (this._ObvoLio_Congres.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}
		
		[Association(Name="FK_NoticeObvoLio_Congres", Storage="_Congres_Congres", ThisKey="IdCongres", OtherKey="Id", IsForeignKey=true)]
		public Congres_Congres Congres_Congres
		{
			get
			{
				return this._Congres_Congres.Entity;
			}
			set
			{
				Congres_Congres previousValue = this._Congres_Congres.Entity;
				// The second test lets a first assignment through even when it equals the current
				// value. For example, assigning null to a fresh entity still marks the reference
				// as assigned, and after that the IdCongres setter throws.
				if (((previousValue != value) 
							|| (this._Congres_Congres.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Congres_Congres.Entity = null;
						previousValue.Congres_NoticeObvoLio = null;
					}
					this._Congres_Congres.Entity = value;
					if ((value != null))
					{
						// The other side holds a single Congres_NoticeObvoLio, so this pairing is one
						// to one and assigning here replaces any link the other entity held.
						value.Congres_NoticeObvoLio = this;
						// This writes the field, not the property, because the reference now
						// counts as assigned and the IdCongres setter would throw. For a
						// Congres_Congres whose Id is 42, IdCongres becomes 42.
						this._IdCongres = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0.
						this._IdCongres = default(int);
					}
					this.SendPropertyChanged("Congres_Congres");
				}
			}
		}
		
		[Association(Name="FK_NoticeObvoLio_Notice", Storage="_ObvoLio_Congres", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
		public ObvoLio_Congres ObvoLio_Congres
		{
			get
			{
				return this._ObvoLio_Congres.Entity;
			}
			set
			{
				ObvoLio_Congres previousValue = this._ObvoLio_Congres.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_Congres.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Congres.Entity = null;
						previousValue.Congres_NoticeObvoLio = null;
					}
					this._ObvoLio_Congres.Entity = value;
					if ((value != null))
					{
						value.Congres_NoticeObvoLio = this;
						// This writes the field for the same reason as IdCongres; a null
						// reference, handled below, leaves IdNotice null.
						this._IdNotice = value.IdNotice;
					}
					else
					{
						this._IdNotice = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Congres");
				}
			}
		}
				
		public event PropertyChangingEventHandler PropertyChanging;
				
		public event PropertyChangedEventHandler PropertyChanged;
				
		/// <summary>
		/// Raises the event only when a handler is attached, and runs before a field changes so the
		/// listener still sees the old state.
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
