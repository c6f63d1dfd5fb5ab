/*
 * LINQ to SQL entity for a row of the Global.TypeLocalite table, with an identity key, two text
 * columns and one collection of Global_Localite rows joined on their IdTypeLocalite column.
 * Setters raise PropertyChanging before and PropertyChanged after each real change. The
 * collection's callbacks set or clear each locality's Global_TypeLocalite reference as it is added
 * or removed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;


namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.TypeLocalite")]
	public class Global_TypeLocalite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private EntitySet<Global_Localite> _Global_Localite;

		public Global_TypeLocalite()
		{
			this._Global_Localite = new EntitySet<Global_Localite>(new Action<Global_Localite>(this.attach_Global_Localite), new Action<Global_Localite>(this.detach_Global_Localite));
		}

		/// <summary>
		/// The database assigns this key as an identity, and AutoSync.OnInsert reads it back into
		/// _Id after the insert. Any value set beforehand is therefore not what gets stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="TinyInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public byte Id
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
		/// Code is the one column here mapped without NOT NULL, so null is allowed. The setter does
		/// not check the 16-character limit either.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(16)")]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		/// <summary>
		/// Children are Global_Localite rows whose IdTypeLocalite equals this Id. With NO ACTION,
		/// deleting this row does not cascade to them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Localite_TypeLocalite", Storage="_Global_Localite", ThisKey="Id", OtherKey="IdTypeLocalite", DeleteRule="NO ACTION")]
		public EntitySet<Global_Localite> Global_Localite
		{
			get
			{
				return this._Global_Localite;
			}
			set
			{
				// Assign refills the existing set, so its attach and detach callbacks keep
				// working.
				this._Global_Localite.Assign(value);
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called when a locality joins the set. It raises PropertyChanging on this row, then
		/// points the locality at it.
		/// </summary>
		private void attach_Global_Localite(Global_Localite entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeLocalite = this;
		}
		
		private void detach_Global_Localite(Global_Localite entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeLocalite = null;
		}
	}
}
