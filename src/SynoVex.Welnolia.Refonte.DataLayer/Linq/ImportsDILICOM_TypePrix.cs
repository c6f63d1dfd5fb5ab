/*
 * Maps the ImportsDILICOM.TypePrix table, a one-character Code with a label of up to 50
 * characters, and exposes the Tarif rows whose TypePrix column holds that Code. The Tarif set is
 * built with attach and detach callbacks that set or clear each Tarif's ImportsDILICOM_TypePrix,
 * whose setter in turn updates that Tarif's TypePrix key. Setters raise PropertyChanging and then
 * PropertyChanged around each real change.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.TypePrix")]
	public class ImportsDILICOM_TypePrix : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Code;
		
		private string _Libelle;

        private EntitySet<ImportsDILICOM_Tarif> _ImportsDILICOM_Tarif;
		
		public ImportsDILICOM_TypePrix()
		{
			// Created in the constructor so the property getter never returns null.
			this._ImportsDILICOM_Tarif = new EntitySet<ImportsDILICOM_Tarif>(new Action<ImportsDILICOM_Tarif>(this.attach_ImportsDILICOM_Tarif), new Action<ImportsDILICOM_Tarif>(this.detach_ImportsDILICOM_Tarif));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(1) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// Changing Code does not rewrite the TypePrix column of Tarif rows already in the
				// set.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		/// <summary>
		/// CASCADE describes the database rule that deleting a TypePrix row deletes its Tarif rows,
		/// matching DeleteOnNull on the Tarif side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Tarif_TypePrix", Storage="_ImportsDILICOM_Tarif", ThisKey="Code", OtherKey="TypePrix", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_Tarif> ImportsDILICOM_Tarif
		{
			get
			{
				return this._ImportsDILICOM_Tarif;
			}
			set
			{
				this._ImportsDILICOM_Tarif.Assign(value);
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
		
		private void attach_ImportsDILICOM_Tarif(ImportsDILICOM_Tarif entity)
		{
			// Example: typePrix.ImportsDILICOM_Tarif.Add(t) comes here, and the assignment below
			// sets t.TypePrix to this Code.
			this.SendPropertyChanging();
			entity.ImportsDILICOM_TypePrix = this;
		}

        private void detach_ImportsDILICOM_Tarif(ImportsDILICOM_Tarif entity)
        {
            // Clearing the reference also sets the Tarif's TypePrix key to null, which under
            // DeleteOnNull marks that Tarif for deletion.
            this.SendPropertyChanging();
            entity.ImportsDILICOM_TypePrix = null;
        }
	}
}
#pragma warning restore 1591
