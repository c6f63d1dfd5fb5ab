/*
 * Maps the ImportsFichiers.FichierONIXMouvementXML table, which stores one XML fragment per
 * movement. IdMouvement is both its primary key and its foreign key to the movement's Id, so each
 * movement has at most one such row. The association setter keeps IdMouvement and the movement's
 * single back reference in step. The IdMouvement setter throws once that association is loaded or
 * assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
using System.Data;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierONIXMouvementXML")]
	public class ImportsFichiers_FichierONIXMouvementXML : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key and foreign key at once. Change it through the
		/// ImportsFichiers_FichierONIXMouvement property once that reference is set.
		/// </summary>
		private int _IdMouvement;
		
		/// <summary>
		/// Compared by reference in the setter, so editing the held element in place raises no
		/// change. UpdateCheck.Never keeps it out of concurrency checks.
		/// </summary>
		private System.Xml.Linq.XElement _XML;
		
		private EntityRef<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;
		
		public ImportsFichiers_FichierONIXMouvementXML()
		{
			this._ImportsFichiers_FichierONIXMouvement = default(EntityRef<ImportsFichiers_FichierONIXMouvement>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMouvement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdMouvement
		{
			get
			{
				return this._IdMouvement;
			}
			set
			{
				if ((this._IdMouvement != value))
				{
					// Throws ForeignKeyReferenceAlreadyHasValueException rather than letting the
					// key diverge from an already loaded or assigned movement.
					if (this._ImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMouvement = value;
					this.SendPropertyChanged("IdMouvement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XML", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement XML
		{
			get
			{
				return this._XML;
			}
			set
			{
				if ((this._XML != value))
				{
					this.SendPropertyChanging();
					this._XML = value;
					this.SendPropertyChanged("XML");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXMouvementXML_FichierONIXMouvement", Storage="_ImportsFichiers_FichierONIXMouvement", ThisKey="IdMouvement", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_FichierONIXMouvement ImportsFichiers_FichierONIXMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXMouvement.Entity;
			}
			set
			{
				// The block also runs for an unchanged value when nothing was loaded or assigned
				// yet, which marks the reference as assigned.
				ImportsFichiers_FichierONIXMouvement previousValue = this._ImportsFichiers_FichierONIXMouvement.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierONIXMouvement.Entity = null;
						// The old movement's single XML reference is cleared after this side's
						// Entity is nulled, so a re-entrant call back into this setter finds
						// nothing to change.
						previousValue.ImportsFichiers_FichierONIXMouvementXML = null;
					}
					this._ImportsFichiers_FichierONIXMouvement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierONIXMouvementXML = this;
						// For example, a movement with Id 1234 sets IdMouvement to 1234. The field
						// is written directly because the key setter would now throw.
						this._IdMouvement = value.Id;
					}
					else
					{
						// The key is a non-nullable int, so clearing the reference sets
						// IdMouvement to 0.
						this._IdMouvement = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierONIXMouvement");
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
