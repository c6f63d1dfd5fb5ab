/*
 * Maps one row of a lookup table of rejection types to an object, and links it one-to-many to the
 * ONIX movement rows that point at it through their IdTypeRejet column. Each property setter
 * raises PropertyChanging before a real change and PropertyChanged after it, and does nothing when
 * the new value equals the old one. Adding a movement to the collection, or removing one from it,
 * runs the attach or detach callback. That callback sets or clears the movement's back-reference
 * to this row.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierONIXTypeRejet")]
	public class ImportsFichiers_FichierONIXTypeRejet : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by all rows. Its property name is empty, so a PropertyChanging
		/// listener learns only that something on this row is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private byte _Id;

		private string _LibelleFr;

		private EntitySet<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;

		public ImportsFichiers_FichierONIXTypeRejet()
		{
			// The callbacks are bound once, here. From then on every Add or Remove on the set,
			// including those done by Assign, keeps each movement's reference in step with the
			// collection.
			this._ImportsFichiers_FichierONIXMouvement = new EntitySet<ImportsFichiers_FichierONIXMouvement>(new Action<ImportsFichiers_FichierONIXMouvement>(this.attach_ImportsFichiers_FichierONIXMouvement), new Action<ImportsFichiers_FichierONIXMouvement>(this.detach_ImportsFichiers_FichierONIXMouvement));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Ids are bytes to match TinyInt, so they range from 0 to 255. Assigning the
				// current id again raises no events.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXMouvement_FichierONIXTypeRejet", Storage="_ImportsFichiers_FichierONIXMouvement", ThisKey="Id", OtherKey="IdTypeRejet", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIXMouvement> ImportsFichiers_FichierONIXMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXMouvement;
			}
			set
			{
				// Assign refills the existing set instead of replacing the field. The callbacks
				// bound in the constructor therefore keep running for every movement added or
				// removed.
				this._ImportsFichiers_FichierONIXMouvement.Assign(value);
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
		
		private void attach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			// The parent announces a change before the movement's reference is pointed at it, so
			// listeners see this row as modified as well.
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierONIXTypeRejet = this;
		}
		
		private void detach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			// Clearing the reference on detach stops a movement removed from this set from still
			// pointing at this rejection type.
			entity.ImportsFichiers_FichierONIXTypeRejet = null;
		}
	}
}
#pragma warning restore 1591
