/*
 * Maps the ImportsFichiers.FichierONIXEtatMouvement lookup table: a tinyint key, a French label of
 * up to 80 characters and the set of movement rows whose IdEtat points at it. The set's attach and
 * detach callbacks keep each movement's ImportsFichiers_FichierONIXEtatMouvement reference
 * consistent with membership. Setters raise PropertyChanging before writing and PropertyChanged
 * after, which a tracking DataContext relies on to record original values.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierONIXEtatMouvement")]
	public class ImportsFichiers_FichierONIXEtatMouvement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Byte key mapped from TinyInt, so at most 256 distinct states fit.
		/// </summary>
		private byte _Id;
		
		private string _LibelleFr;
		
		private EntitySet<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;
		
		public ImportsFichiers_FichierONIXEtatMouvement()
		{
			// Add and remove on the set call the callbacks below, which set or clear the
			// movement's reference to this state.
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
		/// The 80-character limit comes from the column type only; the setter does not check
		/// length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(80) NOT NULL", CanBeNull=false)]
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
		/// This Id is matched against the movement's IdEtat. Deleting a state does not cascade to
		/// movements because of NO ACTION.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXMouvement_FichierONIXEtatMouvement", Storage="_ImportsFichiers_FichierONIXMouvement", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIXMouvement> ImportsFichiers_FichierONIXMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXMouvement;
			}
			set
			{
				// Assign replaces the contents, firing detach and attach for the rows that leave
				// and join.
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
		
		/// <summary>
		/// Signals a pending change on this state, then sets the added movement's state reference
		/// to it.
		/// </summary>
		private void attach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierONIXEtatMouvement = this;
		}
		
		/// <summary>
		/// Clears the removed movement's state reference after signalling the pending change.
		/// </summary>
		private void detach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierONIXEtatMouvement = null;
		}
	}
}
#pragma warning restore 1591
