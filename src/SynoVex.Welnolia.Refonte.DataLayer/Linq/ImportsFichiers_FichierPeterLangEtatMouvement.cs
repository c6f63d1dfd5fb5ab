/*
 * Maps one row of the lookup table of PeterLang movement states: a tinyint key and a French label
 * of at most 80 characters. It also holds the collection of movements whose IdEtat column refers
 * to this state. Setters raise PropertyChanging and PropertyChanged only when the value actually
 * differs. Adding a movement to the collection, or removing one from it, sets or clears that
 * movement's state reference through the attach and detach callbacks.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierPeterLangEtatMouvement")]
	public class ImportsFichiers_FichierPeterLangEtatMouvement : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private byte _Id;

		private string _LibelleFr;

		private EntitySet<ImportsFichiers_FichierPeterLangMouvement> _ImportsFichiers_FichierPeterLangMouvement;

		public ImportsFichiers_FichierPeterLangEtatMouvement()
		{
			// Binding the callbacks here means a movement added to the set is pointed at this
			// state, and a movement removed from it is unlinked.
			this._ImportsFichiers_FichierPeterLangMouvement = new EntitySet<ImportsFichiers_FichierPeterLangMouvement>(new Action<ImportsFichiers_FichierPeterLangMouvement>(this.attach_ImportsFichiers_FichierPeterLangMouvement), new Action<ImportsFichiers_FichierPeterLangMouvement>(this.detach_ImportsFichiers_FichierPeterLangMouvement));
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
				// Changing the id here does not rewrite the IdEtat of movements already loaded
				// into the collection.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(80) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string held in a
				// different instance raises no events. The length limit of the column is not
				// checked here.
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		/// <summary>
		/// The join pairs this Id with each movement's IdEtat. For example, a state with Id 3 lists
		/// the movements whose IdEtat is 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierPeterLangMouvement_FichierPeterLangEtatMouvement", Storage="_ImportsFichiers_FichierPeterLangMouvement", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierPeterLangMouvement> ImportsFichiers_FichierPeterLangMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierPeterLangMouvement;
			}
			set
			{
				// Assign refills the set in place, so the attach and detach callbacks still run
				// for each movement it adds or drops.
				this._ImportsFichiers_FichierPeterLangMouvement.Assign(value);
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
		
		private void attach_ImportsFichiers_FichierPeterLangMouvement(ImportsFichiers_FichierPeterLangMouvement entity)
		{
			// The change is announced on this state before the movement's reference moves to it.
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierPeterLangEtatMouvement = this;
		}
		
		private void detach_ImportsFichiers_FichierPeterLangMouvement(ImportsFichiers_FichierPeterLangMouvement entity)
		{
			this.SendPropertyChanging();
			// Clearing the reference on detach stops a movement removed from this set from still
			// pointing at this state.
			entity.ImportsFichiers_FichierPeterLangEtatMouvement = null;
		}
	}
}
#pragma warning restore 1591
