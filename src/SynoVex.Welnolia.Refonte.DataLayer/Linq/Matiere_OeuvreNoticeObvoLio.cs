/*
 * Maps a link row between a work heading and a work notice, keyed by an integer work id and an
 * eight-character notice id. Each key has a companion EntityRef, and assigning a parent object
 * keeps both sides consistent: the old parent loses its back-reference, the new one gains it, and
 * its key is copied in. Direct key writes are allowed only while the matching reference is empty.
 * Each change is wrapped in a PropertyChanging and a PropertyChanged notification.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Maps a link between a work heading and a ObvoLio work record. IdOeuvre is the only key column,
	/// so each work has one notice row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.OeuvreNoticeObvoLio")]
	public class Matiere_OeuvreNoticeObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		/// <summary>
		/// A single static empty-name argument object is sent on every PropertyChanging call
		/// instead of allocating one per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		private string _IdNotice;

		#region Navigation Properties
		private EntityRef<Matiere_Oeuvre> _Matiere_Oeuvre;

        private EntityRef<ObvoLio_Oeuvre> _ObvoLio_Oeuvre;
		#endregion

		#region Accessors Override
		public Matiere_OeuvreNoticeObvoLio()
		{
			this._Matiere_Oeuvre = default(EntityRef<Matiere_Oeuvre>);
			this._ObvoLio_Oeuvre = default(EntityRef<ObvoLio_Oeuvre>);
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
					// Once Matiere_Oeuvre holds a value, writing a different IdOeuvre throws, so
					// the stored key cannot drift from the attached work's Id.
					if (this._Matiere_Oeuvre.HasLoadedOrAssignedValue)
                    {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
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
                    // The notice id is locked once the ObvoLio_Oeuvre reference holds a value.
                    if (this._ObvoLio_Oeuvre.HasLoadedOrAssignedValue)
                    {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
        }
        #endregion Accessors Override

        #region Parents
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreNoticeObvoLio_ObvoLioOeuvre", Storage="_ObvoLio_Oeuvre", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
		public ObvoLio_Oeuvre ObvoLio_Oeuvre
		{
			get
			{
				return this._ObvoLio_Oeuvre.Entity;
			}
			set
			{
				ObvoLio_Oeuvre previousValue = this._ObvoLio_Oeuvre.Entity;
				// The guard skips re-assigning the same notice, unless the reference is still
				// untouched, in which case even a matching value, such as null, goes through and
				// marks it assigned.
				if (((previousValue != value) 
							|| (this._ObvoLio_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old notice is unlinked from both sides. Clearing this side first
						// means a call from its setter back to here with null is ignored by the
						// guard.
						this._ObvoLio_Oeuvre.Entity = null;
                        previousValue.Matiere_OeuvreNoticeObvoLio = null;
					}
					this._ObvoLio_Oeuvre.Entity = value;
					if ((value != null))
					{
                        value.Matiere_OeuvreNoticeObvoLio = this;
						// Written to the field, not through IdNotice, because the setter would
						// reject the change now that the reference is assigned. A detach below
						// stores null.
						this._IdNotice = value.IdNotice;
					}
					else
					{
						this._IdNotice = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Oeuvre");
				}
			}
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreNoticeObvoLio_Oeuvre", Storage="_Matiere_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
        public Matiere_Oeuvre Matiere_Oeuvre
		{
			get
			{
				return this._Matiere_Oeuvre.Entity;
			}
			set
			{
				Matiere_Oeuvre previousValue = this._Matiere_Oeuvre.Entity;
				// Same steps for the work side. For example, attaching a Matiere_Oeuvre with Id 3
				// stores 3 in _IdOeuvre, and detaching stores 0.
				if (((previousValue != value) 
							|| (this._Matiere_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Oeuvre.Entity = null;
                        previousValue.Matiere_OeuvreNoticeObvoLio = null;
					}
					this._Matiere_Oeuvre.Entity = value;
					if ((value != null))
					{
                        value.Matiere_OeuvreNoticeObvoLio = this;
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Matiere_Oeuvre");
				}
			}
        }
		#endregion Parents
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
				
		/// <summary>
		/// Always raised before the field or reference it announces is written.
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
