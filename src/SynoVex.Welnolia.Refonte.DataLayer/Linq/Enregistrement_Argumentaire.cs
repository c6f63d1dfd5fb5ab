/*
 * Maps the Enregistrement.Argumentaire table, whose rows link an EAN record to an argumentaire
 * blob from a start date and have a database-generated key. Each link exists twice: as a raw key
 * column and as an EntityRef association. The association setters keep both sides consistent by
 * updating the other entity's Enregistrement_Argumentaire collection and copying its Id into the
 * key field. Once an association is loaded or assigned, its raw key can no longer be changed
 * directly, and the association property must be used instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Transactions;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = "Enregistrement.Argumentaire")]
	public class Enregistrement_Argumentaire : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _Id;
		
		private int _IdEAN;
		
		private System.DateTime _DateDebut;
		
		private int _IdArgumentaire;
		
		private EntityRef<Blob_Argumentaire> _Blob_Argumentaire;
		
		private EntityRef<Enregistrement_EAN> _Enregistrement_EAN;
		
    public Enregistrement_Argumentaire()
		{
			this._Blob_Argumentaire = default(EntityRef<Blob_Argumentaire>);
			this._Enregistrement_EAN = default(EntityRef<Enregistrement_EAN>);
		}
		
		/// <summary>
		/// IDENTITY with AutoSync.OnInsert means the database chooses the value on insert and it is
		/// read back into this property afterwards. A new, unsaved entity therefore still holds the
		/// int default of 0.
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[Column(Storage="_IdEAN", DbType="Int NOT NULL")]
		public int IdEAN
		{
			get
			{
				return this._IdEAN;
			}
			set
			{
				if ((this._IdEAN != value))
				{
					// Writing the raw key while the referenced EAN entity is loaded or assigned
					// would make the key and the reference disagree, so the setter throws instead.
					if (this._Enregistrement_EAN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEAN = value;
					this.SendPropertyChanged("IdEAN");
				}
			}
		}
		
		[Column(Storage="_DateDebut", DbType="DateTime NOT NULL")]
		public System.DateTime DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				// DateTime equality compares ticks only, so a value that differs just in Kind
				// counts as unchanged and raises no events.
				if ((this._DateDebut != value))
				{
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}
		
		[Column(Storage="_IdArgumentaire", DbType="Int NOT NULL")]
		public int IdArgumentaire
		{
			get
			{
				return this._IdArgumentaire;
			}
			set
			{
				if ((this._IdArgumentaire != value))
				{
					if (this._Blob_Argumentaire.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdArgumentaire = value;
					this.SendPropertyChanged("IdArgumentaire");
				}
			}
		}
		
		[Association(Name="FK_Argumentaire_Argumentaire", Storage="_Blob_Argumentaire", ThisKey="IdArgumentaire", OtherKey="Id", IsForeignKey=true)]
		public Blob_Argumentaire Blob_Argumentaire
		{
			get
			{
				return this._Blob_Argumentaire.Entity;
			}
			set
			{
				Blob_Argumentaire previousValue = this._Blob_Argumentaire.Entity;
				// The setter also runs when the value is unchanged but the reference was never
				// loaded or assigned, so even a first assignment of null marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Blob_Argumentaire.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old blob's
						// collection. If that removal sets this property to null again, the
						// re-entered setter finds previousValue and value both null and the
						// reference already assigned, so it does nothing.
						this._Blob_Argumentaire.Entity = null;
						previousValue.Enregistrement_Argumentaire.Remove(this);
					}
					this._Blob_Argumentaire.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Argumentaire.Add(this);
						// The key is copied from the new blob: a blob with Id 42 leaves
						// IdArgumentaire at 42. Clearing the link resets the key to 0.
						this._IdArgumentaire = value.Id;
					}
					else
					{
						this._IdArgumentaire = default(int);
					}
					this.SendPropertyChanged("Blob_Argumentaire");
				}
			}
		}
		
		[Association(Name="FK_Argumentaire_EAN", Storage="_Enregistrement_EAN", ThisKey="IdEAN", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_EAN Enregistrement_EAN
		{
			get
			{
				return this._Enregistrement_EAN.Entity;
			}
			set
			{
				Enregistrement_EAN previousValue = this._Enregistrement_EAN.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_EAN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_EAN.Entity = null;
						previousValue.Enregistrement_Argumentaire.Remove(this);
					}
					this._Enregistrement_EAN.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Argumentaire.Add(this);
						this._IdEAN = value.Id;
					}
					else
					{
						this._IdEAN = default(int);
					}
					this.SendPropertyChanged("Enregistrement_EAN");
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
