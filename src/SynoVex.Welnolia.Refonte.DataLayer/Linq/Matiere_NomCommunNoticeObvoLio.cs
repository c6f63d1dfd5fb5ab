/*
 * Maps a link row that ties a common-name heading to a subject notice, with each foreign key
 * paired with an EntityRef to its parent. Assigning a parent object both sets the parent's
 * one-to-one back-reference to this row and copies the parent's key into the matching field. Once
 * a reference is loaded or assigned, direct writes of a different key throw. The changing and
 * changed notifications bracket each write, so a listener sees the entity both before and after.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Maps a link between a common-name heading and a ObvoLio subject record. IdNomCommun alone is the
	/// key, so each heading has a single notice here.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.NomCommunNoticeObvoLio")]
	public class Matiere_NomCommunNoticeObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		/// <summary>
		/// Shared by all instances; the empty name tells listeners only that some member is about
		/// to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdNomCommun;
		
		private string _IdNotice;

		#region Navigation Properties
		private EntityRef<ObvoLio_Matiere> _ObvoLio_Matiere;
		
		private EntityRef<Matiere_NomCommun> _Matiere_NomCommun;
		#endregion

		#region Accessors Override
		public Matiere_NomCommunNoticeObvoLio()
		{
			// A default EntityRef holds nothing and reports HasLoadedOrAssignedValue as false,
			// which leaves both key setters open until a parent is attached or loaded.
			this._ObvoLio_Matiere = default(EntityRef<ObvoLio_Matiere>);
			this._Matiere_NomCommun = default(EntityRef<Matiere_NomCommun>);
        }
			
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNomCommun", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdNomCommun
		{
			get
			{
				return this._IdNomCommun;
			}
			set
			{
				if ((this._IdNomCommun != value))
				{
					// Once Matiere_NomCommun is loaded or assigned, the key is tied to that
					// parent's Id. Changing it here throws, and the only way to change it is to
					// assign another parent.
					if (this._Matiere_NomCommun.HasLoadedOrAssignedValue)
                    {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNomCommun = value;
					this.SendPropertyChanged("IdNomCommun");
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
                    // Same rule as IdNomCommun: the key is locked once the ObvoLio_Matiere reference
                    // is loaded or assigned.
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
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunNoticeObvoLio_Matiere", Storage="_ObvoLio_Matiere", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
		public ObvoLio_Matiere ObvoLio_Matiere
		{
			get
			{
				return this._ObvoLio_Matiere.Entity;
			}
			set
			{
				ObvoLio_Matiere previousValue = this._ObvoLio_Matiere.Entity;
				// A repeat assignment of the same parent is skipped, except when the reference has
				// never been loaded or assigned, so even a first assignment of null is recorded.
				if (((previousValue != value) 
							|| (this._ObvoLio_Matiere.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old notice's back-pointer is reset,
						// so a call from that notice back into this setter meets an already-null,
						// already-assigned reference and stops at the guard.
						this._ObvoLio_Matiere.Entity = null;
                        previousValue.Matiere_NomCommunNoticeObvoLio = null;
					}
					this._ObvoLio_Matiere.Entity = value;
					if ((value != null))
					{
                        value.Matiere_NomCommunNoticeObvoLio = this;
						// Copied straight into the field, bypassing the IdNotice setter, which
						// would throw now that the reference is set.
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunNoticeObvoLio_NomCommun", Storage="_Matiere_NomCommun", ThisKey="IdNomCommun", OtherKey="Id", IsForeignKey=true)]
        public Matiere_NomCommun Matiere_NomCommun
		{
			get
			{
				return this._Matiere_NomCommun.Entity;
			}
			set
			{
				Matiere_NomCommun previousValue = this._Matiere_NomCommun.Entity;
				// Works like ObvoLio_Matiere: for example, assigning a Matiere_NomCommun with Id
				// 15 detaches any earlier heading, sets its back-reference to this row, and stores
				// 15 in _IdNomCommun. Assigning null stores 0.
				if (((previousValue != value) 
							|| (this._Matiere_NomCommun.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_NomCommun.Entity = null;
                        previousValue.Matiere_NomCommunNoticeObvoLio = null;
					}
					this._Matiere_NomCommun.Entity = value;
					if ((value != null))
					{
                        value.Matiere_NomCommunNoticeObvoLio = this;
						this._IdNomCommun = value.Id;
					}
					else
					{
						this._IdNomCommun = default(int);
					}
					this.SendPropertyChanged("Matiere_NomCommun");
				}
			}
        }
		#endregion Parents
		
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
