/*
 * Maps the ImportsFichiers.FichierONIXClassement lookup table: a tinyint key, a French label and
 * the set of movement rows whose IdClassement points at it. Adding a movement to the set or
 * removing one from it updates that movement's back reference through the attach and detach
 * callbacks. Every setter raises PropertyChanging before and PropertyChanged after writing, so a
 * DataContext can track edits.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierONIXClassement")]
	public class ImportsFichiers_FichierONIXClassement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// TinyInt maps to byte, so keys range from 0 to 255.
		/// </summary>
		private byte _Id;
		
		private string _LibelleFr;
		
		private EntitySet<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;
		
		public ImportsFichiers_FichierONIXClassement()
		{
			// The callbacks fire on add and remove and keep each movement's
			// ImportsFichiers_FichierONIXClassement in step with the set.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(50) NOT NULL is enforced only by the database; the setter checks nothing.
		/// </summary>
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
		
		/// <summary>
		/// Matches this Id against the movement's IdClassement. With NO ACTION, deleting a
		/// classement does not remove its movements.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXMouvement_FichierONIXClassement", Storage="_ImportsFichiers_FichierONIXMouvement", ThisKey="Id", OtherKey="IdClassement", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIXMouvement> ImportsFichiers_FichierONIXMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXMouvement;
			}
			set
			{
				// Assign swaps the whole contents, running detach for rows dropped and attach for
				// rows added.
				this._ImportsFichiers_FichierONIXMouvement.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
				
		/// <summary>
		/// Uses the shared args instance and does nothing without subscribers.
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
		
		/// <summary>
		/// Raises PropertyChanging on the classement, then points the movement at it.
		/// </summary>
		private void attach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierONIXClassement = this;
		}
		
		private void detach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierONIXClassement = null;
		}
	}
}
#pragma warning restore 1591
