using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Représente la table MigrationData.Import_CorrespondanceGenre
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_CorrespondanceGenre")]
	public class MigrationData_Import_CorrespondanceGenre : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args for every PropertyChanging raise on this type.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Database-generated key, synced back after insert. It stays zero on unsaved instances.
		/// </summary>
		private int _Id;
		
		private string _Code;
		
		private string _Ensemble;
		
		private string _DeweyLH;
		
		private string _Dewey2;
		
		private string _Supports;
		
		private string _CodeList;
		    
		public MigrationData_Import_CorrespondanceGenre()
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
				// The value check keeps identical assignments from raising events or marking the
				// row dirty.
				if ((this._Id != value))
				{
					// This must fire before the assignment so the tracker can capture the original
					// value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Code</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Code", DbType = "VarChar(7) NOT NULL", CanBeNull = false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// Code is VarChar(7). Longer values pass here and fail only when changes are
				// submitted.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Ensemble</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Ensemble", DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
		public string Ensemble
		{
			get
			{
				return this._Ensemble;
			}
			set
			{
				if ((this._Ensemble != value))
				{
					this.SendPropertyChanging();
					this._Ensemble = value;
					this.SendPropertyChanged("Ensemble");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : DeweyLH</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DeweyLH", DbType = "VarChar(60) NOT NULL", CanBeNull = false)]
		public string DeweyLH
		{
			get
			{
				return this._DeweyLH;
			}
			set
			{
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
		/// <remarks>Mappée sur la colonne : Dewey2</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Dewey2", DbType = "VarChar(60) NOT NULL", CanBeNull = false)]
		public string Dewey2
		{
			get
			{
				return this._Dewey2;
			}
			set
			{
				if ((this._Dewey2 != value))
				{
					this.SendPropertyChanging();
					this._Dewey2 = value;
					this.SendPropertyChanged("Dewey2");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Supports</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Supports", DbType = "VarChar(200) NOT NULL", CanBeNull = false)]
		public string Supports
		{
			get
			{
				return this._Supports;
			}
			set
			{
				if ((this._Supports != value))
				{
					this.SendPropertyChanging();
					this._Supports = value;
					this.SendPropertyChanged("Supports");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : CodeList</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CodeList", DbType = "NVarChar(1000) NOT NULL", CanBeNull = false)]
		public string CodeList
		{
			get
			{
				return this._CodeList;
			}
			set
			{
				// This CodeList column is NVarChar(1000), so it keeps Unicode, whereas the Dewey
				// table's CodeList is VarChar.
				if ((this._CodeList != value))
				{
					this.SendPropertyChanging();
					this._CodeList = value;
					this.SendPropertyChanged("CodeList");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// An override must still raise the event, or pending changes go untracked.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
				
		/// <summary>
		/// Listeners get the exact column property name. Renaming a property without this literal
		/// silently breaks bindings.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
