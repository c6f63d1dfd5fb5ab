/*
 * Maps ImportsDILICOM.FichierImport, one row per import file with its name and processing start
 * time. It owns two child collections, ImportsDILICOM_IndexLog and
 * ImportsDILICOM_MouvementArticle. Both are joined on IdFichierImport and both are declared with
 * cascade delete. Each EntitySet has attach and detach callbacks: adding a child sets the child's
 * ImportsDILICOM_FichierImport to this file, and removing it sets that reference to null. The
 * database generates the file's Id, which is read back after insert.
 */
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.FichierImport")]
	public class ImportsDILICOM_FichierImport : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _NomFichier;
		
		private System.DateTime _DateDebutTraitement;
		
		private EntitySet<ImportsDILICOM_IndexLog> _ImportsDILICOM_IndexLog;
		
		private EntitySet<ImportsDILICOM_MouvementArticle> _ImportsDILICOM_MouvementArticle;
		
		public ImportsDILICOM_FichierImport()
		{
			// Both sets are created once here. Their setters below only Assign new contents, so
			// these instances and callbacks stay in place for the object's lifetime.
			this._ImportsDILICOM_IndexLog = new EntitySet<ImportsDILICOM_IndexLog>(new Action<ImportsDILICOM_IndexLog>(this.attach_ImportsDILICOM_IndexLog), new Action<ImportsDILICOM_IndexLog>(this.detach_ImportsDILICOM_IndexLog));
			this._ImportsDILICOM_MouvementArticle = new EntitySet<ImportsDILICOM_MouvementArticle>(new Action<ImportsDILICOM_MouvementArticle>(this.attach_ImportsDILICOM_MouvementArticle), new Action<ImportsDILICOM_MouvementArticle>(this.detach_ImportsDILICOM_MouvementArticle));
		}
		
		/// <summary>
		/// Identity column: the database assigns the value on insert and AutoSync.OnInsert copies
		/// it back into _Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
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
		/// The column is NVarChar(260) and not nullable, so a name must be set before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NomFichier", DbType="NVarChar(260) NOT NULL", CanBeNull=false)]
		public string NomFichier
		{
			get
			{
				return this._NomFichier;
			}
			set
			{
				if ((this._NomFichier != value))
				{
					this.SendPropertyChanging();
					this._NomFichier = value;
					this.SendPropertyChanged("NomFichier");
				}
			}
		}
		
		/// <summary>
		/// SQL Server DateTime cannot store DateTime.MinValue, the default of an unset field, so
		/// this must be set before the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebutTraitement", DbType="DateTime NOT NULL")]
		public System.DateTime DateDebutTraitement
		{
			get
			{
				return this._DateDebutTraitement;
			}
			set
			{
				if ((this._DateDebutTraitement != value))
				{
					this.SendPropertyChanging();
					this._DateDebutTraitement = value;
					this.SendPropertyChanged("DateDebutTraitement");
				}
			}
		}
		
		/// <summary>
		/// CASCADE: deleting the file deletes its index log rows in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_IndexLog_FichierImport", Storage="_ImportsDILICOM_IndexLog", ThisKey="Id", OtherKey="IdFichierImport", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_IndexLog> ImportsDILICOM_IndexLog
		{
			get
			{
				return this._ImportsDILICOM_IndexLog;
			}
			set
			{
				this._ImportsDILICOM_IndexLog.Assign(value);
			}
		}
		
		/// <summary>
		/// The article movements of the file have the same cascade rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_MouvementArticle_FichierImport", Storage="_ImportsDILICOM_MouvementArticle", ThisKey="Id", OtherKey="IdFichierImport", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_MouvementArticle> ImportsDILICOM_MouvementArticle
		{
			get
			{
				return this._ImportsDILICOM_MouvementArticle;
			}
			set
			{
				this._ImportsDILICOM_MouvementArticle.Assign(value);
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
		/// Runs when a log entry is added to ImportsDILICOM_IndexLog. It raises a change on this
		/// file, then points the entry back at it.
		/// </summary>
		private void attach_ImportsDILICOM_IndexLog(ImportsDILICOM_IndexLog entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_FichierImport = this;
		}
		
		private void detach_ImportsDILICOM_IndexLog(ImportsDILICOM_IndexLog entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_FichierImport = null;
		}
		
		/// <summary>
		/// Article movements follow the same pattern: membership in the set and the movement's
		/// back-reference change together.
		/// </summary>
		private void attach_ImportsDILICOM_MouvementArticle(ImportsDILICOM_MouvementArticle entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_FichierImport = this;
		}
		
		private void detach_ImportsDILICOM_MouvementArticle(ImportsDILICOM_MouvementArticle entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_FichierImport = null;
		}
	}
}
