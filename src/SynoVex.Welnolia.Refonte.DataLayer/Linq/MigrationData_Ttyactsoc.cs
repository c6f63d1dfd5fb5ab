/*
 * Maps rows of the LINQ to SQL table MigrationData.ttyactsoc, keyed by a single three-character
 * code, with a twenty-character label, an integer and a bit column read as bool. Setters skip
 * unchanged values. Otherwise they raise PropertyChanging, store the value and raise
 * PropertyChanged, which lets a tracking DataContext record the original value before each edit.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.ttyactsoc")]
	public class MigrationData_Ttyactsoc 
		: EntityBase
		, System.ComponentModel.INotifyPropertyChanging
		, System.ComponentModel.INotifyPropertyChanged
	{
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private string _As_ctypactiv;
		
		private string _As_clibtypac;
		
		private int _As_nnum;
		
		private bool _Cible;
		
		/// <summary>
		/// This is the only primary key column, so two objects with the same code are the same row
		/// to a DataContext. NVarChar holds Unicode text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="as_ctypactiv", Storage="_As_ctypactiv", DbType="NVarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string As_ctypactiv
		{
			get
			{
				return this._As_ctypactiv;
			}
			set
			{
				if ((this._As_ctypactiv != value))
				{
					this.SendPropertyChanging();
					this._As_ctypactiv = value;
					this.SendPropertyChanged("As_ctypactiv");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="as_clibtypac", Storage="_As_clibtypac", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string As_clibtypac
		{
			get
			{
				return this._As_clibtypac;
			}
			set
			{
				if ((this._As_clibtypac != value))
				{
					this.SendPropertyChanging();
					this._As_clibtypac = value;
					this.SendPropertyChanged("As_clibtypac");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL and not part of the key, so as far as this mapping is concerned its values
		/// may repeat across rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="as_nnum", Storage="_As_nnum", DbType="Int NOT NULL")]
		public int As_nnum
		{
			get
			{
				return this._As_nnum;
			}
			set
			{
				if ((this._As_nnum != value))
				{
					this.SendPropertyChanging();
					this._As_nnum = value;
					this.SendPropertyChanged("As_nnum");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to bool, so a new object starts as false and a stored bit of 1 loads
		/// as true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cible", Storage="_Cible", DbType="Bit NOT NULL")]
		public bool Cible
		{
			get
			{
				return this._Cible;
			}
			set
			{
				if ((this._Cible != value))
				{
					this.SendPropertyChanging();
					this._Cible = value;
					this.SendPropertyChanged("Cible");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Does nothing without subscribers; otherwise it sends a fresh args object carrying the
		/// column's property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

}
