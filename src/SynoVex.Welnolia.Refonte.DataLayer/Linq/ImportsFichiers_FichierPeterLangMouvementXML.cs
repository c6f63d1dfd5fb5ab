/*
 * Maps the XML payload of one PeterLang movement, stored in its own row. The key
 * IdPeterLangMouvement is also the foreign key to the movement's Id, so each movement has at most
 * one such row. The association setter keeps the reference, the key column and the movement's own
 * XML property in step. Every setter raises PropertyChanging and PropertyChanged around a real
 * change. There is no child collection, so the constructor only sets up the single reference.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Xml.Linq;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierPeterLangMouvementXML")]
	public class ImportsFichiers_FichierPeterLangMouvementXML : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdPeterLangMouvement;

		private XElement _XML;

		private EntityRef<ImportsFichiers_FichierPeterLangMouvement> _ImportsFichiers_FichierPeterLangMouvement;

		public ImportsFichiers_FichierPeterLangMouvementXML()
		{
			// The reference starts with no entity and counts as not assigned. Until a movement is
			// assigned or loaded, the key can be set directly.
			this._ImportsFichiers_FichierPeterLangMouvement = default(EntityRef<ImportsFichiers_FichierPeterLangMouvement>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPeterLangMouvement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPeterLangMouvement
		{
			get
			{
				return this._IdPeterLangMouvement;
			}
			set
			{
				if ((this._IdPeterLangMouvement != value))
				{
					// For example, after the movement with Id 12 is assigned, setting
					// IdPeterLangMouvement to 13 throws. Reassigning the movement is the way to
					// change the key.
					if (this._ImportsFichiers_FichierPeterLangMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPeterLangMouvement = value;
					this.SendPropertyChanged("IdPeterLangMouvement");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this XML column out of the optimistic concurrency comparison on
		/// update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XML", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement XML
		{
			get
			{
				return this._XML;
			}
			set
			{
				// XElement has no equality overload, so this is a reference test. Editing the
				// stored element in place raises no event, and storing an equal copy raises both.
				if ((this._XML != value))
				{
					this.SendPropertyChanging();
					this._XML = value;
					this.SendPropertyChanged("XML");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierPeterLangMouvementXML_FichierONIXMouvement", Storage="_ImportsFichiers_FichierPeterLangMouvement", ThisKey="IdPeterLangMouvement", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_FichierPeterLangMouvement ImportsFichiers_FichierPeterLangMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierPeterLangMouvement.Entity;
			}
			set
			{
				ImportsFichiers_FichierPeterLangMouvement previousValue = this._ImportsFichiers_FichierPeterLangMouvement.Entity;
				// The second test lets the first assignment through even when it equals the
				// current value, such as null on a new row, so the reference becomes assigned.
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierPeterLangMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old movement is told, so a call back
						// into this setter with null is a no-op.
						this._ImportsFichiers_FichierPeterLangMouvement.Entity = null;
						previousValue.ImportsFichiers_FichierPeterLangMouvementXML = null;
					}
					this._ImportsFichiers_FichierPeterLangMouvement.Entity = value;
					if ((value != null))
					{
						// The reference already holds value at this point, so if the movement
						// assigns this row back to this setter, the guard above stops the
						// recursion.
						value.ImportsFichiers_FichierPeterLangMouvementXML = this;
						// The key is written to the field, because the key setter would throw now
						// that the reference is assigned. No separate event is raised for the key.
						this._IdPeterLangMouvement = value.Id;
					}
					else
					{
						// With no movement, the key falls back to 0, because the column is a
						// non-nullable int.
						this._IdPeterLangMouvement = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierPeterLangMouvement");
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
