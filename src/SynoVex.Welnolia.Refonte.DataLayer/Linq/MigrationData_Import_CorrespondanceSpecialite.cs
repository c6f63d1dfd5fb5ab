using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Représente la table MigrationData.Import_CorrespondanceSpecialite
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_CorrespondanceSpecialite")]
	public class MigrationData_Import_CorrespondanceSpecialite : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args for PropertyChanging on this type.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Zero until insert. The IDENTITY value is synced back automatically.
		/// </summary>
		private int _Id;
		
		private string _CodeCible;
		
		private string _LibelleSociete;
		
		private bool _Enr;
		
		private string _Ensembles;
		
		private string _Dewey1;
		
		private string _LibelleIngres;
		    
		public MigrationData_Import_CorrespondanceSpecialite()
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
		/// <remarks>Mappée sur la colonne : CodeCible</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CodeCible", DbType = "NVarChar(10) NOT NULL", CanBeNull = false)]
		public string CodeCible
		{
			get
			{
				return this._CodeCible;
			}
			set
			{
				// NVarChar(10) NOT NULL. Null or longer text fails at submit, not here.
				if ((this._CodeCible != value))
				{
					this.SendPropertyChanging();
					this._CodeCible = value;
					this.SendPropertyChanged("CodeCible");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : LibelleSociete</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LibelleSociete", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
		public string LibelleSociete
		{
			get
			{
				return this._LibelleSociete;
			}
			set
			{
				if ((this._LibelleSociete != value))
				{
					this.SendPropertyChanging();
					this._LibelleSociete = value;
					this.SendPropertyChanged("LibelleSociete");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Enr</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Enr", DbType = "Bit NOT NULL")]
		public bool Enr
		{
			get
			{
				return this._Enr;
			}
			set
			{
				// A bool guard. Assigning the current value raises no events.
				if ((this._Enr != value))
				{
					this.SendPropertyChanging();
					this._Enr = value;
					this.SendPropertyChanged("Enr");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Ensembles</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Ensembles", DbType = "NVarChar(3) NOT NULL", CanBeNull = false)]
		public string Ensembles
		{
			get
			{
				return this._Ensembles;
			}
			set
			{
				// Ensembles and Dewey1 hold at most 3 characters each in the database.
				if ((this._Ensembles != value))
				{
					this.SendPropertyChanging();
					this._Ensembles = value;
					this.SendPropertyChanged("Ensembles");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Dewey1</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Dewey1", DbType = "NVarChar(3) NOT NULL", CanBeNull = false)]
		public string Dewey1
		{
			get
			{
				return this._Dewey1;
			}
			set
			{
				if ((this._Dewey1 != value))
				{
					this.SendPropertyChanging();
					this._Dewey1 = value;
					this.SendPropertyChanged("Dewey1");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : LibelleIngres</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LibelleIngres", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
		public string LibelleIngres
		{
			get
			{
				return this._LibelleIngres;
			}
			set
			{
				if ((this._LibelleIngres != value))
				{
					this.SendPropertyChanging();
					this._LibelleIngres = value;
					this.SendPropertyChanged("LibelleIngres");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The changing event is raised before the write so the tracker keeps the old value.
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
