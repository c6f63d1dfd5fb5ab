/*
 * Maps the MigrationData.CongresObvoLioLiaisonCollectiviteObvoLio table for LINQ to SQL. Each row
 * pairs an IdObvoLioCongres with an IdObvoLioCollectivite. Both setters raise PropertyChanging,
 * write the field and raise PropertyChanged, and do so only when the value actually changes.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;

	/// <summary>
	/// Each congress is linked to at most one corporate body, because only IdObvoLioCongres is the key;
	/// a corporate body may have many congresses.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.CongresObvoLioLiaisonCollectiviteObvoLio")]
	public class MigrationData_CongresObvoLioLiaisonCollectiviteObvoLio : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdObvoLioCongres;
		
		private string _IdObvoLioCollectivite;
		
		public MigrationData_CongresObvoLioLiaisonCollectiviteObvoLio()
		{
		}
		
		/// <summary>
		/// Char(8) pads shorter values with trailing spaces. A key such as "C12" comes back as
		/// "C12" plus five spaces, so comparing it with the unpadded string in C# fails. Because
		/// this is the key, LINQ to SQL refuses to save a tracked row whose IdObvoLioCongres has
		/// been changed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdObvoLioCongres", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdObvoLioCongres
		{
			get
			{
				return this._IdObvoLioCongres;
			}
			set
			{
				if ((this._IdObvoLioCongres != value))
				{
					this.SendPropertyChanging();
					this._IdObvoLioCongres = value;
					this.SendPropertyChanged("IdObvoLioCongres");
				}
			}
		}
		
		/// <summary>
		/// Also Char(8) NOT NULL, so the same trailing-space padding applies, and a null value
		/// fails on save.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdObvoLioCollectivite", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdObvoLioCollectivite
		{
			get
			{
				return this._IdObvoLioCollectivite;
			}
			set
			{
				if ((this._IdObvoLioCollectivite != value))
				{
					this.SendPropertyChanging();
					this._IdObvoLioCollectivite = value;
					this.SendPropertyChanged("IdObvoLioCollectivite");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// This passes the shared empty-named arguments, so a handler cannot tell which of
				// the two properties is about to change.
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
#pragma warning restore 1591
