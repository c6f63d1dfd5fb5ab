/*
 * Maps rows of the LINQ to SQL table MigrationData.ttyvoie and has the same shape as
 * MigrationData_Ttyactsoc. Its only key is a three-character Unicode code, alongside a
 * twenty-character label, an integer and a bool mapped from a bit column. Each setter returns
 * early on an equal value; otherwise it raises PropertyChanging, assigns and raises
 * PropertyChanged, so edits reach any tracking DataContext in that order.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.ttyvoie")]
	public class MigrationData_Ttyvoie 
		: EntityBase
		, System.ComponentModel.INotifyPropertyChanging
		, System.ComponentModel.INotifyPropertyChanged
	{
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private string _Ad_ctypvoie;
		
		private string _Ad_clibtypvo;
		
		private int _Ad_nnum;
		
		private bool _Cible;
		
		/// <summary>
		/// Key column: LINQ to SQL tracks each loaded object by this code, so it identifies the row
		/// when updates or deletes are generated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ad_ctypvoie", Storage="_Ad_ctypvoie", DbType="NVarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Ad_ctypvoie
		{
			get
			{
				return this._Ad_ctypvoie;
			}
			set
			{
				if ((this._Ad_ctypvoie != value))
				{
					this.SendPropertyChanging();
					this._Ad_ctypvoie = value;
					this.SendPropertyChanged("Ad_ctypvoie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ad_clibtypvo", Storage="_Ad_clibtypvo", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Ad_clibtypvo
		{
			get
			{
				return this._Ad_clibtypvo;
			}
			set
			{
				// This check is case-sensitive: "ab" to "AB" is a change, but "ab" to "ab" is not.
				if ((this._Ad_clibtypvo != value))
				{
					this.SendPropertyChanging();
					this._Ad_clibtypvo = value;
					this.SendPropertyChanged("Ad_clibtypvo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ad_nnum", Storage="_Ad_nnum", DbType="Int NOT NULL")]
		public int Ad_nnum
		{
			get
			{
				return this._Ad_nnum;
			}
			set
			{
				if ((this._Ad_nnum != value))
				{
					this.SendPropertyChanging();
					this._Ad_nnum = value;
					this.SendPropertyChanged("Ad_nnum");
				}
			}
		}
		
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
		
		/// <summary>
		/// Sends the one shared args instance, so handlers learn that some column of this object is
		/// about to change, but not which one.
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

}
