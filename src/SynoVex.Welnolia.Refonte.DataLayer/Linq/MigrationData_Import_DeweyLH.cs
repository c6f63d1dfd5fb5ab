using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Représente la table MigrationData.Import_DeweyLH
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_DeweyLH")]
	public class MigrationData_Import_DeweyLH : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args for PropertyChanging.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Zero until inserted, then synced from the IDENTITY column.
		/// </summary>
		private int _Id;
		
		private string _DeweyLH;
		
		private string _Libelle;
		    
		public MigrationData_Import_DeweyLH()
		{
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Id</remarks>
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
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : DeweyLH</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DeweyLH", DbType = "VarChar(7) NOT NULL", CanBeNull = false)]
		public string DeweyLH
		{
			get
			{
				return this._DeweyLH;
			}
			set
			{
				// DeweyLH is VarChar(7) here, while the genre table stores DeweyLH as VarChar(60).
				if ((this._DeweyLH != value))
				{
					this.SendPropertyChanging();
					this._DeweyLH = value;
					this.SendPropertyChanged("DeweyLH");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Libelle</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Libelle", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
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
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Must raise before the assignment for change tracking.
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
