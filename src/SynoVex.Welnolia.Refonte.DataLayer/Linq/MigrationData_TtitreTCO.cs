/*
 * Maps rows of the LINQ to SQL table MigrationData.ttitreTCO to objects. Its columns, types,
 * lengths and three-part primary key match those of MigrationData_Ttitre, so values can be carried
 * between the two classes property by property. Each setter ignores an assignment equal to the
 * current value; otherwise it raises PropertyChanging, writes the backing field and raises
 * PropertyChanged naming the property, in that order. LINQ to SQL writes loaded rows straight into
 * the private fields named by Storage, so loading a row raises neither event.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.ttitreTCO")]
	public class MigrationData_TtitreTCO 
		: EntityBase
		, System.ComponentModel.INotifyPropertyChanging
		, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// This object is static and shared: every PropertyChanging raised by any instance passes
		/// this same object, whose property name is empty.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The backing fields below are written by the setters or, through the Storage mapping, by
		/// LINQ to SQL itself. Writing one directly from inside the class would skip both
		/// notifications.
		/// </summary>
		private decimal _Ds_cnodoc;
		
		private int _Ti_iranggt;
		
		private int _Ti_irangti;
		
		private string _Ti_ctypgrtit;
		
		private string _Ti_ctyptitre;
		
		private short _Ti_nsignific;
		
		private string _Ti_clibelle;
		
		private string _Ti_ctermcach;
		
		private string _Ti_ctermreje;
		
		/// <summary>
		/// Nullable because the ti_nsignificST1 column allows NULL; a loaded row with no value
		/// leaves HasValue false.
		/// </summary>
		private System.Nullable<short> _Ti_nsignificST1;
		
		private string _Ti_clibelleST1;
		
		private string _Ti_ctermcachST1;
		
		private string _Ti_ctermrejeST1;
		
		private System.Nullable<short> _Ti_nsignificST2;
		
		private string _Ti_clibelleST2;
		
		private string _Ti_ctermcachST2;
		
		private string _Ti_ctermrejeST2;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ds_cnodoc", Storage="_Ds_cnodoc", DbType="Decimal(10,0) NOT NULL", IsPrimaryKey=true)]
		public decimal Ds_cnodoc
		{
			get
			{
				return this._Ds_cnodoc;
			}
			set
			{
				if ((this._Ds_cnodoc != value))
				{
					this.SendPropertyChanging();
					this._Ds_cnodoc = value;
					this.SendPropertyChanged("Ds_cnodoc");
				}
			}
		}
		
		/// <summary>
		/// Ti_iranggt and Ti_irangti are the second and third key columns. A row is identified only
		/// by both of them together with Ds_cnodoc, so no single one needs to be unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_iranggt", Storage="_Ti_iranggt", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Ti_iranggt
		{
			get
			{
				return this._Ti_iranggt;
			}
			set
			{
				// Int comparison: assigning the same number again returns straight away, with no
				// events and no tracked change.
				if ((this._Ti_iranggt != value))
				{
					this.SendPropertyChanging();
					this._Ti_iranggt = value;
					this.SendPropertyChanged("Ti_iranggt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_irangti", Storage="_Ti_irangti", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Ti_irangti
		{
			get
			{
				return this._Ti_irangti;
			}
			set
			{
				if ((this._Ti_irangti != value))
				{
					this.SendPropertyChanging();
					this._Ti_irangti = value;
					this.SendPropertyChanged("Ti_irangti");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_ctypgrtit", Storage="_Ti_ctypgrtit", DbType="VarChar(3) NOT NULL", CanBeNull=false)]
		public string Ti_ctypgrtit
		{
			get
			{
				return this._Ti_ctypgrtit;
			}
			set
			{
				if ((this._Ti_ctypgrtit != value))
				{
					this.SendPropertyChanging();
					this._Ti_ctypgrtit = value;
					this.SendPropertyChanged("Ti_ctypgrtit");
				}
			}
		}
		
		/// <summary>
		/// The column is VarChar(3) NOT NULL, yet the setter stores a four-character string such as
		/// "ABCD" without complaint. Enforcing the length limit is left to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_ctyptitre", Storage="_Ti_ctyptitre", DbType="VarChar(3) NOT NULL", CanBeNull=false)]
		public string Ti_ctyptitre
		{
			get
			{
				return this._Ti_ctyptitre;
			}
			set
			{
				if ((this._Ti_ctyptitre != value))
				{
					this.SendPropertyChanging();
					this._Ti_ctyptitre = value;
					this.SendPropertyChanged("Ti_ctyptitre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_nsignific", Storage="_Ti_nsignific", DbType="SmallInt NOT NULL")]
		public short Ti_nsignific
		{
			get
			{
				return this._Ti_nsignific;
			}
			set
			{
				if ((this._Ti_nsignific != value))
				{
					this.SendPropertyChanging();
					this._Ti_nsignific = value;
					this.SendPropertyChanged("Ti_nsignific");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_clibelle", Storage="_Ti_clibelle", DbType="VarChar(280) NOT NULL", CanBeNull=false)]
		public string Ti_clibelle
		{
			get
			{
				return this._Ti_clibelle;
			}
			set
			{
				// String comparison with != is ordinal and case-sensitive, so replacing "abc" with
				// "ABC" counts as a change and raises both events.
				if ((this._Ti_clibelle != value))
				{
					this.SendPropertyChanging();
					this._Ti_clibelle = value;
					this.SendPropertyChanged("Ti_clibelle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_ctermcach", Storage="_Ti_ctermcach", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Ti_ctermcach
		{
			get
			{
				return this._Ti_ctermcach;
			}
			set
			{
				if ((this._Ti_ctermcach != value))
				{
					this.SendPropertyChanging();
					this._Ti_ctermcach = value;
					this.SendPropertyChanged("Ti_ctermcach");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_ctermreje", Storage="_Ti_ctermreje", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string Ti_ctermreje
		{
			get
			{
				return this._Ti_ctermreje;
			}
			set
			{
				if ((this._Ti_ctermreje != value))
				{
					// PropertyChanging comes first and the assignment second. At this point the
					// DataContext relies on seeing the old value, so it can keep the row's
					// original state for the update.
					this.SendPropertyChanging();
					this._Ti_ctermreje = value;
					this.SendPropertyChanged("Ti_ctermreje");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_nsignificST1", Storage="_Ti_nsignificST1", DbType="SmallInt")]
		public System.Nullable<short> Ti_nsignificST1
		{
			get
			{
				return this._Ti_nsignificST1;
			}
			set
			{
				if ((this._Ti_nsignificST1 != value))
				{
					this.SendPropertyChanging();
					this._Ti_nsignificST1 = value;
					this.SendPropertyChanged("Ti_nsignificST1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_clibelleST1", Storage="_Ti_clibelleST1", DbType="VarChar(280)")]
		public string Ti_clibelleST1
		{
			get
			{
				return this._Ti_clibelleST1;
			}
			set
			{
				if ((this._Ti_clibelleST1 != value))
				{
					this.SendPropertyChanging();
					this._Ti_clibelleST1 = value;
					this.SendPropertyChanged("Ti_clibelleST1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_ctermcachST1", Storage="_Ti_ctermcachST1", DbType="VarChar(40)")]
		public string Ti_ctermcachST1
		{
			get
			{
				return this._Ti_ctermcachST1;
			}
			set
			{
				if ((this._Ti_ctermcachST1 != value))
				{
					this.SendPropertyChanging();
					this._Ti_ctermcachST1 = value;
					this.SendPropertyChanged("Ti_ctermcachST1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_ctermrejeST1", Storage="_Ti_ctermrejeST1", DbType="VarChar(15)")]
		public string Ti_ctermrejeST1
		{
			get
			{
				return this._Ti_ctermrejeST1;
			}
			set
			{
				if ((this._Ti_ctermrejeST1 != value))
				{
					this.SendPropertyChanging();
					this._Ti_ctermrejeST1 = value;
					this.SendPropertyChanged("Ti_ctermrejeST1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_nsignificST2", Storage="_Ti_nsignificST2", DbType="SmallInt")]
		public System.Nullable<short> Ti_nsignificST2
		{
			get
			{
				return this._Ti_nsignificST2;
			}
			set
			{
				// Comparing two short? values: going from 3 to null, or from null to 3, is a
				// change, but null to null is not.
				if ((this._Ti_nsignificST2 != value))
				{
					this.SendPropertyChanging();
					this._Ti_nsignificST2 = value;
					this.SendPropertyChanged("Ti_nsignificST2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_clibelleST2", Storage="_Ti_clibelleST2", DbType="VarChar(280)")]
		public string Ti_clibelleST2
		{
			get
			{
				return this._Ti_clibelleST2;
			}
			set
			{
				if ((this._Ti_clibelleST2 != value))
				{
					this.SendPropertyChanging();
					this._Ti_clibelleST2 = value;
					this.SendPropertyChanged("Ti_clibelleST2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_ctermcachST2", Storage="_Ti_ctermcachST2", DbType="VarChar(40)")]
		public string Ti_ctermcachST2
		{
			get
			{
				return this._Ti_ctermcachST2;
			}
			set
			{
				if ((this._Ti_ctermcachST2 != value))
				{
					this.SendPropertyChanging();
					this._Ti_ctermcachST2 = value;
					this.SendPropertyChanged("Ti_ctermcachST2");
				}
			}
		}
		
		/// <summary>
		/// This is the last of the ST2 columns. The ST2 columns mirror the ST1 set and the NOT NULL
		/// base set in type and length, with null allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_ctermrejeST2", Storage="_Ti_ctermrejeST2", DbType="VarChar(15)")]
		public string Ti_ctermrejeST2
		{
			get
			{
				return this._Ti_ctermrejeST2;
			}
			set
			{
				if ((this._Ti_ctermrejeST2 != value))
				{
					this.SendPropertyChanging();
					this._Ti_ctermrejeST2 = value;
					this.SendPropertyChanged("Ti_ctermrejeST2");
				}
			}
		}
		
		/// <summary>
		/// Handlers here see the object before an edit but receive no property name, since every
		/// raise uses the shared empty args.
		/// </summary>
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checks for handlers first, because invoking an event with no subscribers would throw a
		/// NullReferenceException.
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
				// Passes the exact property name given by the setter, so that name must match the
				// property for bound listeners to react.
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

}
