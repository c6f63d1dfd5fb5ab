/*
 * Lets LINQ to SQL load and track one table row while reporting each real property change through
 * INotifyPropertyChanging before the field is written and INotifyPropertyChanged after it. Every
 * setter follows the same path: compare with the stored value, raise the changing event, store the
 * value, then raise the changed event with the property name. Getters read the backing fields
 * directly, and LINQ to SQL fills those fields through each column's Storage name when it loads
 * rows.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Maps one row of MigrationData.tdmsuchroObvoLio. The notice number is the only key, so a notice
	/// has at most one matching identifier and one rejection flag here.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmsuchroObvoLio")]
	public class MigrationData_TdmsuchroObvoLio : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{		
		/// <summary>
		/// One shared instance with an empty property name is reused for every changing
		/// notification, so no arguments object is allocated per assignment.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Dm_cnonotice;
		
		private string _IdRapprochementObvoLio;
		
		private bool _SurRejetee;
		
		public MigrationData_TdmsuchroObvoLio()
		{
		}
		
		/// <summary>
		/// Char(10) is fixed width, so stored values come back space-padded to ten characters, and
		/// the ordinal != in the setter treats an unpadded string as a different value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRapprochementObvoLio", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdRapprochementObvoLio
		{
			get
			{
				return this._IdRapprochementObvoLio;
			}
			set
			{
				if ((this._IdRapprochementObvoLio != value))
				{
					this.SendPropertyChanging();
					this._IdRapprochementObvoLio = value;
					this.SendPropertyChanged("IdRapprochementObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SurRejetee", DbType="Bit NOT NULL")]
		public bool SurRejetee
		{
			get
			{
				return this._SurRejetee;
			}
			set
			{
				if ((this._SurRejetee != value))
				{
					this.SendPropertyChanging();
					this._SurRejetee = value;
					this.SendPropertyChanged("SurRejetee");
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
