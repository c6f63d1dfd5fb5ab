/*
 * Maps one row of the MigrationData.BTLF table to an object that LINQ to SQL can load, track and
 * save. Each mapped property reads and writes the private field named in its Storage setting. Its
 * setter raises PropertyChanging before the write and PropertyChanged after it, and only when the
 * new value differs from the stored one. A tracking DataContext relies on that order to record a
 * row's original values before they change. The database fills in Id on insert. The other columns
 * are IdNotice, a byte Code, an XML Forme, FormeNormee and twelve optional VarChar columns.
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
	using System.Xml.Linq;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.BTLF")]
	public class MigrationData_BTLF : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every instance and every setter share this one object. Its property name is empty, so a
		/// PropertyChanging handler learns that some property of the sender is about to change, but
		/// not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _IdNotice;
		
		private byte _Code;
		
		private XElement _Forme;
		
		private string _FormeNormee;
		
		private string _PersonneAObvoLio;
		
		private string _CollectiviteAObvoLio;
		
		private string _CongresAObvoLio;
		
		private string _PersonneRObvoLio;
		
		private string _CollectiviteRObvoLio;
		
		private string _CongresRObvoLio;
		
		private string _PersonneAWelnolia;
		
		private string _CollectiviteAWelnolia;
		
		private string _CongresAWelnolia;
		
		private string _PersonneRWelnolia;
		
		private string _CollectiviteRWelnolia;
		
		private string _CongresRWelnolia;
		
		public MigrationData_BTLF()
		{
		}
		
		/// <summary>
		/// The database assigns this identity value. LINQ to SQL leaves the column out of the
		/// INSERT and, with AutoSync.OnInsert, reads the generated number back into _Id through the
		/// Storage field. A value set here before insertion is therefore not the one stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the value already held raises no events: with _Id at 5, setting 5 does
				// nothing.
				if ((this._Id != value))
				{
					// This must come before the assignment. The change tracker listens for this
					// event to copy the original values while they are still unchanged. Raising it
					// after the write would record the new value as the original.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Char(10) is fixed-length, so SQL Server pads shorter values with trailing spaces. For
		/// example, "AB12" is read back as "AB12" plus six spaces, and comparing it with the
		/// unpadded string finds them different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(10) NOT NULL", CanBeNull=false)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				if ((this._IdNotice != value))
				{
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}
		
		/// <summary>
		/// TinyInt holds 0 to 255, the same range as byte, so any byte value can be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="TinyInt NOT NULL")]
		public byte Code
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
		
		/// <summary>
		/// UpdateCheck.Never leaves this XML column out of the optimistic concurrency check on
		/// update and delete. A concurrent change to Forme alone therefore does not make a save
		/// fail with a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Forme", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public XElement Forme
		{
			get
			{
				return this._Forme;
			}
			set
			{
				// XElement does not overload !=, so this test compares references. Assigning a
				// different element with identical content still raises both events, while editing
				// the held element in place never passes through this setter.
				if ((this._Forme != value))
				{
					this.SendPropertyChanging();
					this._Forme = value;
					this.SendPropertyChanged("Forme");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(300) keeps Unicode text, unlike the VarChar columns below, and holds at most
		/// 300 characters. The column is NOT NULL, so saving with FormeNormee left null fails.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormeNormee", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
		public string FormeNormee
		{
			get
			{
				return this._FormeNormee;
			}
			set
			{
				if ((this._FormeNormee != value))
				{
					this.SendPropertyChanging();
					this._FormeNormee = value;
					this.SendPropertyChanged("FormeNormee");
				}
			}
		}
		
		/// <summary>
		/// The six ObvoLio columns and six Welnolia columns are optional VarChar, not NVarChar;
		/// characters outside the database code page may be altered on save.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonneAObvoLio", DbType="VarChar(200)")]
		public string PersonneAObvoLio
		{
			get
			{
				return this._PersonneAObvoLio;
			}
			set
			{
				// Null is allowed in this column. Null and an empty string compare as different,
				// so switching between them raises both events.
				if ((this._PersonneAObvoLio != value))
				{
					this.SendPropertyChanging();
					this._PersonneAObvoLio = value;
					this.SendPropertyChanged("PersonneAObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CollectiviteAObvoLio", DbType="VarChar(200)")]
		public string CollectiviteAObvoLio
		{
			get
			{
				return this._CollectiviteAObvoLio;
			}
			set
			{
				if ((this._CollectiviteAObvoLio != value))
				{
					this.SendPropertyChanging();
					this._CollectiviteAObvoLio = value;
					this.SendPropertyChanged("CollectiviteAObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CongresAObvoLio", DbType="VarChar(200)")]
		public string CongresAObvoLio
		{
			get
			{
				return this._CongresAObvoLio;
			}
			set
			{
				if ((this._CongresAObvoLio != value))
				{
					this.SendPropertyChanging();
					this._CongresAObvoLio = value;
					this.SendPropertyChanged("CongresAObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonneRObvoLio", DbType="VarChar(200)")]
		public string PersonneRObvoLio
		{
			get
			{
				return this._PersonneRObvoLio;
			}
			set
			{
				if ((this._PersonneRObvoLio != value))
				{
					this.SendPropertyChanging();
					this._PersonneRObvoLio = value;
					this.SendPropertyChanged("PersonneRObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CollectiviteRObvoLio", DbType="VarChar(200)")]
		public string CollectiviteRObvoLio
		{
			get
			{
				return this._CollectiviteRObvoLio;
			}
			set
			{
				if ((this._CollectiviteRObvoLio != value))
				{
					this.SendPropertyChanging();
					this._CollectiviteRObvoLio = value;
					this.SendPropertyChanged("CollectiviteRObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CongresRObvoLio", DbType="VarChar(200)")]
		public string CongresRObvoLio
		{
			get
			{
				return this._CongresRObvoLio;
			}
			set
			{
				if ((this._CongresRObvoLio != value))
				{
					this.SendPropertyChanging();
					this._CongresRObvoLio = value;
					this.SendPropertyChanged("CongresRObvoLio");
				}
			}
		}
		
		/// <summary>
		/// Mirrors the ObvoLio column set with the Welnolia values; each is capped at 200 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonneAWelnolia", DbType="VarChar(200)")]
		public string PersonneAWelnolia
		{
			get
			{
				return this._PersonneAWelnolia;
			}
			set
			{
				if ((this._PersonneAWelnolia != value))
				{
					this.SendPropertyChanging();
					this._PersonneAWelnolia = value;
					this.SendPropertyChanged("PersonneAWelnolia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CollectiviteAWelnolia", DbType="VarChar(200)")]
		public string CollectiviteAWelnolia
		{
			get
			{
				return this._CollectiviteAWelnolia;
			}
			set
			{
				if ((this._CollectiviteAWelnolia != value))
				{
					this.SendPropertyChanging();
					this._CollectiviteAWelnolia = value;
					this.SendPropertyChanged("CollectiviteAWelnolia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CongresAWelnolia", DbType="VarChar(200)")]
		public string CongresAWelnolia
		{
			get
			{
				return this._CongresAWelnolia;
			}
			set
			{
				if ((this._CongresAWelnolia != value))
				{
					this.SendPropertyChanging();
					this._CongresAWelnolia = value;
					this.SendPropertyChanged("CongresAWelnolia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonneRWelnolia", DbType="VarChar(200)")]
		public string PersonneRWelnolia
		{
			get
			{
				return this._PersonneRWelnolia;
			}
			set
			{
				if ((this._PersonneRWelnolia != value))
				{
					this.SendPropertyChanging();
					this._PersonneRWelnolia = value;
					this.SendPropertyChanged("PersonneRWelnolia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CollectiviteRWelnolia", DbType="VarChar(200)")]
		public string CollectiviteRWelnolia
		{
			get
			{
				return this._CollectiviteRWelnolia;
			}
			set
			{
				if ((this._CollectiviteRWelnolia != value))
				{
					this.SendPropertyChanging();
					this._CollectiviteRWelnolia = value;
					this.SendPropertyChanged("CollectiviteRWelnolia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CongresRWelnolia", DbType="VarChar(200)")]
		public string CongresRWelnolia
		{
			get
			{
				return this._CongresRWelnolia;
			}
			set
			{
				if ((this._CongresRWelnolia != value))
				{
					this.SendPropertyChanging();
					this._CongresRWelnolia = value;
					this.SendPropertyChanged("CongresRWelnolia");
				}
			}
		}
		
		/// <summary>
		/// When a DataContext tracks this object, it subscribes here to learn of pending changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Being protected and virtual, this lets a derived class change how notifications go out.
		/// It raises nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call allocates a fresh argument object carrying the property name, unlike
		/// SendPropertyChanging, which reuses the shared instance.
		/// </summary>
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
