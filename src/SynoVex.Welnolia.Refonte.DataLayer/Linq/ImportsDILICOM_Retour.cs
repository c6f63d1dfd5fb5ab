/*
 * Maps one row of the ImportsDILICOM.Retour table, keyed by a one-character Code, and holds the
 * set of ImportsDILICOM_Tarif rows whose Retour column points at it. Each setter raises
 * PropertyChanging before writing and PropertyChanged after, so a LINQ to SQL DataContext can take
 * a copy of the original values before the first edit. Adding or removing a Tarif in the set runs
 * the attach or detach callback, which rewrites that Tarif's ImportsDILICOM_Retour reference so
 * both ends stay in step.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.Retour")]
	public class ImportsDILICOM_Retour : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every change notification from this type; the empty property name says the
		/// entity as a whole is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Code;
		
		private string _Libelle;
		
		private EntitySet<ImportsDILICOM_Tarif> _ImportsDILICOM_Tarif;
		
		public ImportsDILICOM_Retour()
		{
			// Wiring the callbacks here means every Add, Remove or Assign on the set also updates
			// the child's reference.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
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
		/// SET NULL describes the database rule: deleting a Retour row clears the Retour column of
		/// its Tarif rows rather than deleting them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Tarif_Retour", Storage="_ImportsDILICOM_Tarif", ThisKey="Code", OtherKey="Retour", DeleteRule="SET NULL")]
		public EntitySet<ImportsDILICOM_Tarif> ImportsDILICOM_Tarif
		{
			get
			{
				return this._ImportsDILICOM_Tarif;
			}
			set
			{
				// Assign replaces the set's contents with value, running detach for removed items
				// and attach for added ones.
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
			this.SendPropertyChanging();
			entity.ImportsDILICOM_Retour = this;
		}
		
		private void detach_ImportsDILICOM_Tarif(ImportsDILICOM_Tarif entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_Retour = null;
		}
	}
}
#pragma warning restore 1591
