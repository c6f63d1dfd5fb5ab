/*
 * Maps a row of ImportsFichiers.FichierClientEtatMouvement, a state keyed by a TinyInt Id with a
 * label, and exposes every ImportsFichiers_FichierClientMouvement whose IdEtat equals that Id.
 * Setters raise PropertyChanging and PropertyChanged around each store. The attach and detach
 * callbacks keep each mouvement's state reference, and therefore its IdEtat, in step with this
 * set.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierClientEtatMouvement")]
	public class ImportsFichiers_FichierClientEtatMouvement : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// TinyInt maps to byte, so Ids range from 0 to 255.
		/// </summary>
		private byte _Id;
		
		private string _LibelleFr;
		
		private EntitySet<ImportsFichiers_FichierClientMouvement> _ImportsFichiers_FichierClientMouvement;
		
		public ImportsFichiers_FichierClientEtatMouvement()
		{
			this._ImportsFichiers_FichierClientMouvement = new EntitySet<ImportsFichiers_FichierClientMouvement>(new Action<ImportsFichiers_FichierClientMouvement>(this.attach_ImportsFichiers_FichierClientMouvement), new Action<ImportsFichiers_FichierClientMouvement>(this.detach_ImportsFichiers_FichierClientMouvement));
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
				// No foreign-key guard appears here, because this class declares no foreign-key
				// association of its own.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the NVarChar(80) column as required in the mapping.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierClientMouvement_FichierClientEtatMouvement", Storage="_ImportsFichiers_FichierClientMouvement", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierClientMouvement> ImportsFichiers_FichierClientMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierClientMouvement;
			}
			set
			{
				// Assign replaces the set's contents in place, so the detach and attach callbacks
				// fire for each mouvement that leaves or joins.
				this._ImportsFichiers_FichierClientMouvement.Assign(value);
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
		
		private void attach_ImportsFichiers_FichierClientMouvement(ImportsFichiers_FichierClientMouvement entity)
		{
			this.SendPropertyChanging();
			// Setting the mouvement's state reference also copies this Id into its IdEtat, so
			// adding a mouvement to this set is enough to change its state key.
			entity.ImportsFichiers_FichierClientEtatMouvement = this;
		}
		
		private void detach_ImportsFichiers_FichierClientMouvement(ImportsFichiers_FichierClientMouvement entity)
		{
			this.SendPropertyChanging();
			// Through the mouvement's reference setter this leaves its IdEtat at 0.
			entity.ImportsFichiers_FichierClientEtatMouvement = null;
		}
	}
}
