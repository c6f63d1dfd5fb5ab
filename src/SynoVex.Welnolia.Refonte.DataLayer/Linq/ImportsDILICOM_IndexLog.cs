/*
 * Maps one row of ImportsDILICOM.IndexLog to a change-tracked object linked to its
 * ImportsDILICOM_FichierImport through IdFichierImport. Setting the file reference rewrites the
 * key and moves this row between the files' ImportsDILICOM_IndexLog collections. Writing the key
 * directly is refused once the reference is loaded or assigned. With DeleteOnNull on the
 * association, setting the reference to null marks this row for deletion at the next
 * SubmitChanges.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// A log row of a DILICOM import file; deleted with its file.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.IndexLog")]
	public partial class ImportsDILICOM_IndexLog : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFichierImport;
		
		private EntityRef<ImportsDILICOM_FichierImport> _ImportsDILICOM_FichierImport;
		
		public ImportsDILICOM_IndexLog()
		{
			this._ImportsDILICOM_FichierImport = default(EntityRef<ImportsDILICOM_FichierImport>);
		}
		
		/// <summary>
		/// The database identity fills Id: the column is left out of the INSERT and its value
		/// copied back into _Id after it.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichierImport", DbType="Int NOT NULL")]
		public int IdFichierImport
		{
			get
			{
				return this._IdFichierImport;
			}
			set
			{
				if ((this._IdFichierImport != value))
				{
					// The key can be written directly only while the file reference is neither
					// loaded nor assigned; after that it changes through
					// ImportsDILICOM_FichierImport, and this throws.
					if (this._ImportsDILICOM_FichierImport.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFichierImport = value;
					this.SendPropertyChanged("IdFichierImport");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_IndexLog_FichierImport", Storage="_ImportsDILICOM_FichierImport", ThisKey="IdFichierImport", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsDILICOM_FichierImport ImportsDILICOM_FichierImport
		{
			get
			{
				return this._ImportsDILICOM_FichierImport.Entity;
			}
			set
			{
				ImportsDILICOM_FichierImport previousValue = this._ImportsDILICOM_FichierImport.Entity;
				if (((previousValue != value) 
					|| (this._ImportsDILICOM_FichierImport.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_FichierImport.Entity = null;
						// Clearing the reference before Remove lets a removal callback that sets
						// this property to null find nothing to change, ending the recursion.
						previousValue.ImportsDILICOM_IndexLog.Remove(this);
					}
					this._ImportsDILICOM_FichierImport.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_IndexLog.Add(this);
						// A file with Id 12 sets IdFichierImport to 12; null below resets it to 0,
						// and DeleteOnNull has the context delete this row on submit.
						this._IdFichierImport = value.Id;
					}
					else
					{
						this._IdFichierImport = default(int);
					}
					this.SendPropertyChanged("ImportsDILICOM_FichierImport");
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
