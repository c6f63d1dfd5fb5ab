using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Représente la table MigrationData.Import_DeweyLHCalcul
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_DeweyLHCalcul")]
	public class MigrationData_Import_DeweyLHCalcul : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args for PropertyChanging.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Database-generated key, zero before insert.
		/// </summary>
		private int _Id;
		
		private string _CodeTheme;
		
		private string _CodeGenre;
		
		private string _CodeGenreSauf;
		
		private string _DeweyLH;
		    
		public MigrationData_Import_DeweyLHCalcul()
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
		/// <remarks>Mappée sur la colonne : CodeTheme</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CodeTheme", DbType = "VarChar(7) NOT NULL", CanBeNull = false)]
		public string CodeTheme
		{
			get
			{
				return this._CodeTheme;
			}
			set
			{
				if ((this._CodeTheme != value))
				{
					this.SendPropertyChanging();
					this._CodeTheme = value;
					this.SendPropertyChanged("CodeTheme");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : CodeGenre</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CodeGenre", DbType = "VarChar(7) NOT NULL", CanBeNull = false)]
		public string CodeGenre
		{
			get
			{
				return this._CodeGenre;
			}
			set
			{
				if ((this._CodeGenre != value))
				{
					this.SendPropertyChanging();
					this._CodeGenre = value;
					this.SendPropertyChanged("CodeGenre");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : CodeGenreSauf</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CodeGenreSauf", DbType = "VarChar(7) NOT NULL", CanBeNull = false)]
		public string CodeGenreSauf
		{
			get
			{
				return this._CodeGenreSauf;
			}
			set
			{
				// NOT NULL, so a row with no value for this column needs an empty string rather
				// than null.
				if ((this._CodeGenreSauf != value))
				{
					this.SendPropertyChanging();
					this._CodeGenreSauf = value;
					this.SendPropertyChanged("CodeGenreSauf");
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
				// VarChar(7), the same width as DeweyLH in the DeweyLH label table.
				if ((this._DeweyLH != value))
				{
					this.SendPropertyChanging();
					this._DeweyLH = value;
					this.SendPropertyChanged("DeweyLH");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This is raised before each field write so the old value can be captured.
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
