using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Représente la table MigrationData.Import_Dewey
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_Dewey")]
	public class MigrationData_Import_Dewey : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args for PropertyChanging.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The IDENTITY key is populated after insert through AutoSync.OnInsert.
		/// </summary>
		private int _Id;
		
		private string _Indice;
		
		private string _Libelle;
		
		private string _Complement;
		
		private string _Note;
		    
		public MigrationData_Import_Dewey()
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
		/// <remarks>Mappée sur la colonne : Indice</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Indice", DbType = "VarChar(30) NOT NULL", CanBeNull = false)]
		public string Indice
		{
			get
			{
				return this._Indice;
			}
			set
			{
				// The Indice length matches the Indice column of the Dewey correspondence table
				// (VarChar(30)).
				if ((this._Indice != value))
				{
					this.SendPropertyChanging();
					this._Indice = value;
					this.SendPropertyChanged("Indice");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Libelle</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Libelle", DbType = "NVarChar(300) NOT NULL", CanBeNull = false)]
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
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Complement</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Complement", DbType = "NVarChar(200) NOT NULL", CanBeNull = false)]
		public string Complement
		{
			get
			{
				return this._Complement;
			}
			set
			{
				if ((this._Complement != value))
				{
					this.SendPropertyChanging();
					this._Complement = value;
					this.SendPropertyChanged("Complement");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Note</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Note", DbType = "NVarChar(600) NOT NULL", CanBeNull = false)]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				// Note allows up to 600 Unicode characters, and NOT NULL means an empty string
				// must be used for "no note".
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called before every field change. Skipping it loses original values for updates.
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
