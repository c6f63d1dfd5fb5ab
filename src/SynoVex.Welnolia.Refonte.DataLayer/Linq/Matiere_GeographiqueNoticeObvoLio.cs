/*
 * Describes one link row for LINQ to SQL, holding two foreign keys plus a lazily filled reference
 * to each parent row. A key can be set directly through its scalar property, or indirectly by
 * assigning the matching parent object, which copies that parent's key in. Once a parent reference
 * is loaded or assigned, the key it backs is frozen. Every change raises PropertyChanging before
 * the write and PropertyChanged after it, and a change tracker relies on that order.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Maps one row of Matiere.GeographiqueNoticeObvoLio, linking a geographic heading to a ObvoLio subject
	/// record by its eight-character notice id. Only IdGeographique is marked as the primary key,
	/// so each heading has at most one notice row here.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.GeographiqueNoticeObvoLio")]
	public class Matiere_GeographiqueNoticeObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// call, so listeners learn that the entity is about to change but not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdGeographique;
		
		private string _IdNotice;

        #region Navigation Properties
        private EntityRef<Matiere_Geographique> _Matiere_Geographique;

        private EntityRef<ObvoLio_Matiere> _ObvoLio_Matiere;
        #endregion

        #region Accessors Override
        public Matiere_GeographiqueNoticeObvoLio()
		{
            _Matiere_Geographique = default(EntityRef<Matiere_Geographique>);
            _ObvoLio_Matiere = default(EntityRef<ObvoLio_Matiere>);
        }
			
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGeographique", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdGeographique
		{
			get
			{
				return this._IdGeographique;
			}
			set
			{
				if ((this._IdGeographique != value))
				{
                    // A differing value is refused once the parent reference holds a value,
                    // because the key must then follow the parent. For example, after assigning a
                    // Matiere_Geographique whose Id is 42, setting IdGeographique to 7 throws,
                    // while setting 42 again fails the equality test and does nothing.
                    if (this._Matiere_Geographique.HasLoadedOrAssignedValue)
                    {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGeographique = value;
					this.SendPropertyChanged("IdGeographique");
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
                    if (this._ObvoLio_Matiere.HasLoadedOrAssignedValue)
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
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueNoticeObvoLio_Geographique", Storage="_Matiere_Geographique", ThisKey="IdGeographique", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Geographique Matiere_Geographique
		{
			get
			{
				return this._Matiere_Geographique.Entity;
			}
			set
			{
                Matiere_Geographique previousValue = this._Matiere_Geographique.Entity;
                // The second condition lets the first assignment through even when it equals the
                // current Entity, null included, so the reference becomes marked as assigned.
                if (((previousValue != value)
					|| (this._Matiere_Geographique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old parent's back-reference is reset. If
						// that parent then calls back into this setter with null, it finds null
						// already stored on an assigned reference, and the guard skips the call.
						this._Matiere_Geographique.Entity = null;
						previousValue.Matiere_GeographiqueNoticeObvoLio = null;
					}
					this._Matiere_Geographique.Entity = value;
                    if (value != null)
                    {
						value.Matiere_GeographiqueNoticeObvoLio = this;
						// The key field is written directly rather than through IdGeographique,
						// whose setter would now throw. No separate IdGeographique change
						// notification is raised.
						this._IdGeographique = value.Id;
					}
					else
					{
						// Removing the parent resets the key to 0.
						this._IdGeographique = default(int);
					}
					this.SendPropertyChanged("Matiere_Geographique");
				}
			}
		}

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueNoticeObvoLio_Matiere", Storage="_ObvoLio_Matiere", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
        public ObvoLio_Matiere ObvoLio_Matiere
		{
			get
			{
                return this._ObvoLio_Matiere.Entity;
			}
			set
			{
                ObvoLio_Matiere previousValue = this._ObvoLio_Matiere.Entity;
                if (((previousValue != value)
					|| (this._ObvoLio_Matiere.HasLoadedOrAssignedValue == false)))
				{
					// Same sequence as Matiere_Geographique: notify, detach the old parent on both
					// sides, attach the new one, then copy its IdNotice into the key field, or
					// null when detaching.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
                        this._ObvoLio_Matiere.Entity = null;
                        previousValue.Matiere_GeographiqueNoticeObvoLio = null;
					}
					this._ObvoLio_Matiere.Entity = value;
                    if ((value != null))
					{
                        value.Matiere_GeographiqueNoticeObvoLio = this;
						this._IdNotice = value.IdNotice;
					}
					else
					{
						this._IdNotice = default(string);
					}
                    this.SendPropertyChanged("ObvoLio_Matiere");
				}
			}
        }
		#endregion Parents
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
				
		/// <summary>
		/// Raised before every write to a mapped field or reference, always with the shared
		/// empty-name arguments.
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
