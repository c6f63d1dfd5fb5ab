/*
 * Maps rows of the LINQ to SQL table MigrationData.ttitre to objects, with one property per column
 * and a primary key made of three columns. Each setter compares the incoming value with its
 * private backing field and does nothing when they are equal. Otherwise it raises
 * PropertyChanging, stores the value, then raises PropertyChanged with the property name. The
 * Storage names in the column attributes point LINQ to SQL at the private fields, so rows it loads
 * fill the fields directly, without going through the setters or raising events. Because the class
 * implements INotifyPropertyChanging, a DataContext tracking an instance hears of each edit just
 * before it happens.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.ttitre")]
	public class MigrationData_Ttitre 
		: EntityBase
		, System.ComponentModel.INotifyPropertyChanging
		, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// A single static instance is shared by every object of this class and by every property,
		/// so raising PropertyChanging allocates nothing. It carries no property name, so changing
		/// handlers cannot tell which column is about to change.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private decimal _Ds_cnodoc;
		
		private int _Ti_iranggt;
		
		private int _Ti_irangti;
		
		private string _Ti_ctypgrtit;
		
		private string _Ti_ctyptitre;
		
		private short _Ti_nsignific;
		
		private string _Ti_clibelle;
		
		private string _Ti_ctermcach;
		
		private string _Ti_ctermreje;
		
		private System.Nullable<short> _Ti_nsignificST1;
		
		private string _Ti_clibelleST1;
		
		private string _Ti_ctermcachST1;
		
		private string _Ti_ctermrejeST1;
		
		private System.Nullable<short> _Ti_nsignificST2;
		
		private string _Ti_clibelleST2;
		
		private string _Ti_ctermcachST2;
		
		private string _Ti_ctermrejeST2;
		
		/// <summary>
		/// First of the three key columns, and Decimal(10,0), so it holds whole numbers of up to
		/// ten digits. Together with Ti_iranggt and Ti_irangti it identifies a row: LINQ to SQL's
		/// identity tracking treats two objects with the same three values as the same row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ds_cnodoc", Storage="_Ds_cnodoc", DbType="Decimal(10,0) NOT NULL", IsPrimaryKey=true)]
		public decimal Ds_cnodoc
		{
			get
			{
				return this._Ds_cnodoc;
			}
			set
			{
				// Decimal comparison is by numeric value, not by scale. With 5.0m stored,
				// assigning 5.00m counts as equal, so neither event fires and the stored 5.0m is
				// kept.
				if ((this._Ds_cnodoc != value))
				{
					// Changing is raised before the field is written, so a tracking DataContext
					// can still record the old value. Raising it after the assignment would lose
					// the original value that the change is measured against.
					this.SendPropertyChanging();
					this._Ds_cnodoc = value;
					this.SendPropertyChanged("Ds_cnodoc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_iranggt", Storage="_Ti_iranggt", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Ti_iranggt
		{
			get
			{
				return this._Ti_iranggt;
			}
			set
			{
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
		
		/// <summary>
		/// The mapping declares this column NOT NULL with CanBeNull=false, but the setter itself
		/// accepts null and does no length check. Both the null rule and the 3-character limit are
		/// left to the mapping and the database.
		/// </summary>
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
		
		/// <summary>
		/// SmallInt maps to short, with a range of -32768 to 32767. Unlike the ST1 and ST2 variants
		/// this column is NOT NULL, so a newly constructed object holds 0 here.
		/// </summary>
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
				// This is a lifted comparison on short?. Going from null to 7 counts as a change,
				// but null to null does not, so clearing an already-null value raises no events.
				if ((this._Ti_nsignificST1 != value))
				{
					this.SendPropertyChanging();
					this._Ti_nsignificST1 = value;
					this.SendPropertyChanged("Ti_nsignificST1");
				}
			}
		}
		
		/// <summary>
		/// This nullable text column sets no CanBeNull, so LINQ to SQL treats null as allowed,
		/// unlike the NOT NULL Ti_clibelle column of the same type and length.
		/// </summary>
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
		/// Raised by SendPropertyChanging before any column value changes; a DataContext tracking
		/// this object listens here.
		/// </summary>
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can intercept or extend the notification; when no handler is
		/// attached the call does nothing.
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
				// A new args object is built on every call because, unlike the changing
				// notification, it carries the name of the property that changed.
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

}
