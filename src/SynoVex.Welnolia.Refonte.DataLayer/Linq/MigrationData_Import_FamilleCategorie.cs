using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Représente la table MigrationData.Import_FamilleCategorie
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_FamilleCategorie")]
	public class MigrationData_Import_FamilleCategorie : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args for PropertyChanging.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Zero until insert, then filled from the IDENTITY column.
		/// </summary>
		private int _Id;
		
		private string _CodeFamille;
		
		private string _Famille;
		
		private string _CodeCategorie;
		
		private string _Categorie;
		    
		public MigrationData_Import_FamilleCategorie()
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
		/// <remarks>Mappée sur la colonne : CodeFamille</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CodeFamille", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
		public string CodeFamille
		{
			get
			{
				return this._CodeFamille;
			}
			set
			{
				// The code columns are VarChar(10), while their labels are NVarChar(200).
				if ((this._CodeFamille != value))
				{
					this.SendPropertyChanging();
					this._CodeFamille = value;
					this.SendPropertyChanged("CodeFamille");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Famille</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Famille", DbType = "NVarChar(200) NOT NULL", CanBeNull = false)]
		public string Famille
		{
			get
			{
				return this._Famille;
			}
			set
			{
				if ((this._Famille != value))
				{
					this.SendPropertyChanging();
					this._Famille = value;
					this.SendPropertyChanged("Famille");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : CodeCategorie</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CodeCategorie", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
		public string CodeCategorie
		{
			get
			{
				return this._CodeCategorie;
			}
			set
			{
				if ((this._CodeCategorie != value))
				{
					this.SendPropertyChanging();
					this._CodeCategorie = value;
					this.SendPropertyChanged("CodeCategorie");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Categorie</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Categorie", DbType = "NVarChar(200) NOT NULL", CanBeNull = false)]
		public string Categorie
		{
			get
			{
				return this._Categorie;
			}
			set
			{
				if ((this._Categorie != value))
				{
					this.SendPropertyChanging();
					this._Categorie = value;
					this.SendPropertyChanged("Categorie");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before the field changes so the original value is preserved for updates.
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
