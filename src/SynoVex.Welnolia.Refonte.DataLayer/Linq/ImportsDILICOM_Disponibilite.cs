/*
 * Maps the ImportsDILICOM.Disponibilite lookup table, a one-character code with a label. It also
 * holds the ImportsDILICOM_Tarif rows whose Disponibilite column refers to that code. Attach and
 * detach callbacks keep the EntitySet's membership and each tarif's back-reference in step.
 */
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.Disponibilite")]
	public class ImportsDILICOM_Disponibilite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Code;
		
		private string _Libelle;
		
		private EntitySet<ImportsDILICOM_Tarif> _ImportsDILICOM_Tarif;
		
		public ImportsDILICOM_Disponibilite()
		{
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
		/// DeleteRule CASCADE describes the foreign key: deleting an availability code deletes the
		/// tarifs that refer to it. Diffusion uses SET NULL instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Tarif_Disponibilite", Storage="_ImportsDILICOM_Tarif", ThisKey="Code", OtherKey="Disponibilite", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_Tarif> ImportsDILICOM_Tarif
		{
			get
			{
				return this._ImportsDILICOM_Tarif;
			}
			set
			{
				// Assign replaces the set's contents, so each tarif that leaves or enters goes
				// through the detach or attach callback.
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
		
		/// <summary>
		/// Called when a tarif is added to the set. It raises PropertyChanging on this row, then
		/// points the tarif at it.
		/// </summary>
		private void attach_ImportsDILICOM_Tarif(ImportsDILICOM_Tarif entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_Disponibilite = this;
		}
		
		/// <summary>
		/// Called on removal. It clears the tarif's reference so it no longer points at this code.
		/// </summary>
		private void detach_ImportsDILICOM_Tarif(ImportsDILICOM_Tarif entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_Disponibilite = null;
		}
	}
}
