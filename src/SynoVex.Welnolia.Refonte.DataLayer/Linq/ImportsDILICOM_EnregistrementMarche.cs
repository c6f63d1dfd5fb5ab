/*
 * Maps ImportsDILICOM.EnregistrementMarche, which assigns one Enregistrement_Marche to an
 * Enregistrement_EAN. IdEan alone is the primary key, so each EAN has at most one row here. The
 * EAN link is one-to-one: the EAN side holds a single reference back, not a collection. The market
 * link is one-to-many, so rows are added to and removed from the market's collection. Both key
 * integers are guarded: once the matching association is loaded or assigned, they change only
 * through the association setter, which copies the parent's Id.
 */
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.EnregistrementMarche")]
	public class ImportsDILICOM_EnregistrementMarche : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// This is both the primary key and the foreign key to Enregistrement_EAN.
		/// </summary>
		private int _IdEan;
		
		private int _IdMarche;
		
		private EntityRef<Enregistrement_EAN> _Enregistrement_EAN;
		
		private EntityRef<Enregistrement_Marche> _Enregistrement_Marche;
		
		public ImportsDILICOM_EnregistrementMarche()
		{
			this._Enregistrement_EAN = default(EntityRef<Enregistrement_EAN>);
			this._Enregistrement_Marche = default(EntityRef<Enregistrement_Marche>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEan", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdEan
		{
			get
			{
				return this._IdEan;
			}
			set
			{
				if ((this._IdEan != value))
				{
					// Setting IdEan directly after Enregistrement_EAN is loaded or assigned
					// throws, since the key would no longer match the reference.
					if (this._Enregistrement_EAN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEan = value;
					this.SendPropertyChanged("IdEan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarche", DbType="Int NOT NULL")]
		public int IdMarche
		{
			get
			{
				return this._IdMarche;
			}
			set
			{
				if ((this._IdMarche != value))
				{
					if (this._Enregistrement_Marche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMarche = value;
					this.SendPropertyChanged("IdMarche");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull: clearing Enregistrement_EAN marks this row for deletion on SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_EnregistrementMarche_EAN", Storage="_Enregistrement_EAN", ThisKey="IdEan", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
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
						// The link is one-to-one, so the old EAN's single back-reference is nulled
						// rather than this row being removed from a collection. The reference was
						// cleared on the line above, so a call back into this setter finds nothing
						// to undo.
						previousValue.ImportsDILICOM_EnregistrementMarche = null;
					}
					this._Enregistrement_EAN.Entity = value;
					if ((value != null))
					{
						// Points the new EAN at this row, then copies its Id. For example, an EAN
						// with Id 12 gives IdEan 12, and assigning null resets IdEan to 0.
						value.ImportsDILICOM_EnregistrementMarche = this;
                        this._IdEan = value.Id;
					}
					else
					{
						this._IdEan = default(int);
					}
					this.SendPropertyChanged("Enregistrement_EAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_EnregistrementMarche_Marche", Storage="_Enregistrement_Marche", ThisKey="IdMarche", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Enregistrement_Marche Enregistrement_Marche
		{
			get
			{
				return this._Enregistrement_Marche.Entity;
			}
			set
			{
				Enregistrement_Marche previousValue = this._Enregistrement_Marche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Marche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Marche.Entity = null;
						// The market side is one-to-many, so this row is removed from the old
						// market's collection here and added to the new one's below.
						previousValue.ImportsDILICOM_EnregistrementMarche.Remove(this);
					}
					this._Enregistrement_Marche.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_EnregistrementMarche.Add(this);
                        // This writes the field, so the IdMarche setter's guard is not triggered.
                        this._IdMarche = value.Id;
					}
					else
					{
						this._IdMarche = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Marche");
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
