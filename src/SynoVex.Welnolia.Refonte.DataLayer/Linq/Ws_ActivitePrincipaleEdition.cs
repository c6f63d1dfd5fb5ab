/*
 * Maps a row of Ws.ActivitePrincipaleEdition for LINQ to SQL; the row is a pair of smallint ids
 * linking a Societe_ActivitePrincipale to a Societe_ActiviteEdition. The row has no other columns,
 * so the two ids are both the primary key and the whole record. Each id is kept equal to the Id of
 * its EntityRef. The association setters move this row between the related entities'
 * Ws_ActivitePrincipaleEdition collections and write the key, and the key setters throw once the
 * matching reference has been loaded or assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Ws.ActivitePrincipaleEdition")]
	public class Ws_ActivitePrincipaleEdition : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private short 									_IdActivitePrincipale;
		private short 									_IdActiviteEdition;
		private EntityRef<Societe_ActiviteEdition> 		_Societe_ActiviteEdition = default(EntityRef<Societe_ActiviteEdition>);
		private EntityRef<Societe_ActivitePrincipale> 	_Societe_ActivitePrincipale = default(EntityRef<Societe_ActivitePrincipale>);

		public Ws_ActivitePrincipaleEdition()
		{
			_Societe_ActiviteEdition = default(EntityRef<Societe_ActiviteEdition>);
			_Societe_ActivitePrincipale = default(EntityRef<Societe_ActivitePrincipale>);
		}

		/// <summary>
		/// Both key columns are SmallInt, held as short. The association setters copy value.Id
		/// straight into these fields, so the related Id is a short as well.
		/// </summary>
		[Column(Storage="_IdActivitePrincipale", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdActivitePrincipale
		{
			get
			{
				return this._IdActivitePrincipale;
			}
			set
			{
				if ((this._IdActivitePrincipale != value))
				{
					// Once Societe_ActivitePrincipale has been loaded or assigned, changing only
					// the key would split it from the reference, so the setter throws.
					// Re-assigning the same value is skipped by the outer check.
					if (this._Societe_ActivitePrincipale.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActivitePrincipale = value;
					this.SendPropertyChanged("IdActivitePrincipale");
				}
			}
		}

		[Column(Storage="_IdActiviteEdition", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdActiviteEdition
		{
			get
			{
				return this._IdActiviteEdition;
			}
			set
			{
				if ((this._IdActiviteEdition != value))
				{
					if (this._Societe_ActiviteEdition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActiviteEdition = value;
					this.SendPropertyChanged("IdActiviteEdition");
				}
			}
		}

		[Association(Name="FK_ActivitePrincipaleEdition_ActiviteEdition", Storage="_Societe_ActiviteEdition", ThisKey="IdActiviteEdition", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActiviteEdition Societe_ActiviteEdition
		{
			get
			{
				return this._Societe_ActiviteEdition.Entity;
			}
			set
			{
				Societe_ActiviteEdition previousValue = this._Societe_ActiviteEdition.Entity;
				// The body also runs on a first assignment of a reference that was never loaded,
				// even with null. That assignment marks the reference as assigned, after which the
				// key setter locks.
				if (((previousValue != value) 
							|| (this._Societe_ActiviteEdition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove is called, so any call back into
						// this setter with null finds previousValue already null and stops at the
						// guard.
						this._Societe_ActiviteEdition.Entity = null;
						previousValue.Ws_ActivitePrincipaleEdition.Remove(this);
					}
					this._Societe_ActiviteEdition.Entity = value;
					if ((value != null))
					{
						value.Ws_ActivitePrincipaleEdition.Add(this);
						this._IdActiviteEdition = value.Id;
					}
					else
					{
						// Assigning null resets the key to default(short), which is 0, so the row
						// is no longer linked by key to the previous Societe_ActiviteEdition.
						this._IdActiviteEdition = default(short);
					}
					this.SendPropertyChanged("Societe_ActiviteEdition");
				}
			}
		}

		[Association(Name="FK_ActivitePrincipaleEdition_ActivitePrincipale", Storage="_Societe_ActivitePrincipale", ThisKey="IdActivitePrincipale", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActivitePrincipale Societe_ActivitePrincipale
		{
			get
			{
				return this._Societe_ActivitePrincipale.Entity;
			}
			set
			{
				Societe_ActivitePrincipale previousValue = this._Societe_ActivitePrincipale.Entity;
				if (((previousValue != value) 
							|| (this._Societe_ActivitePrincipale.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_ActivitePrincipale.Entity = null;
						previousValue.Ws_ActivitePrincipaleEdition.Remove(this);
					}
					this._Societe_ActivitePrincipale.Entity = value;
					if ((value != null))
					{
						value.Ws_ActivitePrincipaleEdition.Add(this);
						this._IdActivitePrincipale = value.Id;
					}
					else
					{
						this._IdActivitePrincipale = default(short);
					}
					this.SendPropertyChanged("Societe_ActivitePrincipale");
				}
			}
		}

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires with one shared, empty-name argument instance, so listeners learn that the entity
		/// is changing but not which property.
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);
	}
}
