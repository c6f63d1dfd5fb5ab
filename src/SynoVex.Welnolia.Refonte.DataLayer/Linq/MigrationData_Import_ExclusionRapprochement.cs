using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Représente la table MigrationData.Import_ExclusionRapprochement
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_ExclusionRapprochement")]
	public class MigrationData_Import_ExclusionRapprochement : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args for PropertyChanging.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The surrogate IDENTITY key, separate from IdWelnolia.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// Decimal(10,0) holds whole numbers of up to 10 digits. Fractional values are not
		/// representable in the column.
		/// </summary>
		private decimal _IdWelnolia;
		    
		public MigrationData_Import_ExclusionRapprochement()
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
		/// <remarks>Mappée sur la colonne : IdWelnolia</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdWelnolia", DbType = "Decimal(10,0) NOT NULL")]
		public decimal IdWelnolia
		{
			get
			{
				return this._IdWelnolia;
			}
			set
			{
				// Decimal comparison is numeric, so 5 and 5.0 count as equal and raise nothing.
				if ((this._IdWelnolia != value))
				{
					this.SendPropertyChanging();
					this._IdWelnolia = value;
					this.SendPropertyChanged("IdWelnolia");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Must fire before the write so the tracker keeps the original value.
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
