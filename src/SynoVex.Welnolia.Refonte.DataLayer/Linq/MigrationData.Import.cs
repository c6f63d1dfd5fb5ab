/*
 * Maps eight staging tables of the MigrationData schema to LINQ to SQL entity classes, one class
 * per table, where each instance is one row with a database-generated integer Id and typed
 * columns. Every property setter follows the same path: it compares the new value with the stored
 * field and, only when they differ, raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property's name. The classes share no state with one another; each
 * class keeps a single static PropertyChangingEventArgs with an empty name and reuses it for every
 * change. The column attributes on the properties carry the SQL types, keys and nullability that a
 * DataContext uses to read and write rows.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared;


namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// A DataContext builds rows of this table through the parameterless constructor and writes
	/// column values straight into the private fields named by each Storage setting, so loading
	/// rows raises neither change event.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_Genres")]
	public class MigrationData_Import_Genres : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Holds 0 on a new object until the DataContext reads the generated identity back after
		/// the insert.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// Like the other string fields here, this stays null until assigned, and the NOT NULL
		/// column then refuses the insert.
		/// </summary>
		private string _Code;
		
		private string _Genre;
		
		private string _SousGenre;
		
		/// <summary>
		/// short covers the same range as SmallInt, -32768 to 32767, so every stored value maps
		/// without overflow.
		/// </summary>
		private short _Rang;
		
		/// <summary>
		/// Both flags default to false, and an unassigned flag is written as false.
		/// </summary>
		private bool _Enr;
		
		private bool _Soc;
		
		private string _Note;
		
		/// <summary>
		/// GenreCA and SousGenreCA have the same type and 100-character limit as Genre and
		/// SousGenre.
		/// </summary>
		private string _GenreCA;
		
		private string _SousGenreCA;

		/// <summary>
		/// Leaves every field at its default: Id and Rang 0, both flags false and all five strings
		/// null.
		/// </summary>
		public MigrationData_Import_Genres()
		{
		}
		
		/// <summary>
		/// IsDbGenerated keeps Id out of the INSERT statement, and AutoSync.OnInsert copies the
		/// identity value into _Id right after the insert, so a value set beforehand is replaced.
		/// As the primary key, Id also tells the DataContext which tracked object a loaded row
		/// belongs to.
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
				// The test makes assigning the value already held a no-op: no event fires, so the
				// change tracker has nothing to record.
				if ((this._Id != value))
				{
					// PropertyChanging fires before the field changes, so listeners can still read
					// the old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Char(7) is fixed length: SQL Server pads shorter values with trailing spaces, so "AB"
		/// reads back as "AB" plus five spaces, and the server rejects values longer than seven
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// String != compares by value and ordinally, so "abc" replacing "ABC" counts as a
				// change and raises both events.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Genre", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Genre
		{
			get
			{
				return this._Genre;
			}
			set
			{
				if ((this._Genre != value))
				{
					this.SendPropertyChanging();
					this._Genre = value;
					this.SendPropertyChanged("Genre");
				}
			}
		}
		
		/// <summary>
		/// The NVarChar(100) limit counts characters, not bytes, so any Unicode text up to 100
		/// characters fits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousGenre", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SousGenre
		{
			get
			{
				return this._SousGenre;
			}
			set
			{
				if ((this._SousGenre != value))
				{
					this.SendPropertyChanging();
					this._SousGenre = value;
					this.SendPropertyChanged("SousGenre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Enr", DbType="Bit NOT NULL")]
		public bool Enr
		{
			get
			{
				return this._Enr;
			}
			set
			{
				if ((this._Enr != value))
				{
					this.SendPropertyChanging();
					this._Enr = value;
					this.SendPropertyChanged("Enr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Soc", DbType="Bit NOT NULL")]
		public bool Soc
		{
			get
			{
				return this._Soc;
			}
			set
			{
				if ((this._Soc != value))
				{
					this.SendPropertyChanging();
					this._Soc = value;
					this.SendPropertyChanged("Soc");
				}
			}
		}
		
		/// <summary>
		/// At up to 500 characters this is the widest column of the class; even an absent note must
		/// be a non-null string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GenreCA", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string GenreCA
		{
			get
			{
				return this._GenreCA;
			}
			set
			{
				if ((this._GenreCA != value))
				{
					this.SendPropertyChanging();
					this._GenreCA = value;
					this.SendPropertyChanged("GenreCA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousGenreCA", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SousGenreCA
		{
			get
			{
				return this._SousGenreCA;
			}
			set
			{
				if ((this._SousGenreCA != value))
				{
					this.SendPropertyChanging();
					this._SousGenreCA = value;
					this.SendPropertyChanged("SousGenreCA");
				}
			}
		}

		/// <summary>
		/// A DataContext subscribes to PropertyChanging on entities that implement
		/// INotifyPropertyChanging, and uses it to copy an entity's original values just before its
		/// first modification.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Passes the shared args with an empty name, so a PropertyChanging handler cannot tell
		/// which property is about to change; only PropertyChanged carries the name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the event field is null, and this test turns the notification
			// into nothing instead of a NullReferenceException.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args on each call, carrying the literal name passed by the setter; that
		/// literal must match the property's name for listeners that filter by name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Being static, this is created once for the class before any instance exists, so its
		/// place at the end of the class does not matter.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Each row pairs a Code, Genre and SousGenre with one Public value; no association attributes
	/// link it to the genre or public tables, so any join has to be written in the query.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_GenresPublicsLiens")]
	public class MigrationData_Import_GenresPublicsLiens : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private int _Id;
		
		/// <summary>
		/// Same Char(7) type as the genre table's Code, with the same trailing-space padding of
		/// shorter values.
		/// </summary>
		private string _Code;
		
		private string _Genre;
		
		private string _SousGenre;
		
		/// <summary>
		/// Backs the Public property, which is mapped to VarChar rather than NVarChar.
		/// </summary>
		private string _Public;

		/// <summary>
		/// All five fields start at their defaults: Id 0 and the four strings null.
		/// </summary>
		public MigrationData_Import_GenresPublicsLiens()
		{
		}
		
		/// <summary>
		/// Database-generated like every Id in this file; it is read back after the insert and not
		/// sent with it.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(7) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// An ordinal comparison, so trailing spaces left by Char padding make "AB" and the
				// padded form differ.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Genre", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Genre
		{
			get
			{
				return this._Genre;
			}
			set
			{
				if ((this._Genre != value))
				{
					this.SendPropertyChanging();
					this._Genre = value;
					this.SendPropertyChanged("Genre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SousGenre", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SousGenre
		{
			get
			{
				return this._SousGenre;
			}
			set
			{
				if ((this._SousGenre != value))
				{
					this.SendPropertyChanging();
					this._SousGenre = value;
					this.SendPropertyChanged("SousGenre");
				}
			}
		}
		
		/// <summary>
		/// VarChar stores non-Unicode text in the code page of the column's collation, so
		/// characters outside that code page may not survive a round trip, unlike the NVarChar
		/// columns beside it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Public", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Public
		{
			get
			{
				return this._Public;
			}
			set
			{
				if ((this._Public != value))
				{
					this.SendPropertyChanging();
					this._Public = value;
					this.SendPropertyChanged("Public");
				}
			}
		}

		/// <summary>
		/// Same event pair as the other classes; each class raises its own events, and no instance
		/// shares subscribers with another.
		/// </summary>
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
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Each row links one decimal identifier to one eight-character identifier, with nothing beyond
	/// the generated Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_LeveeAmbiguite")]
	public class MigrationData_Import_LeveeAmbiguite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private int _Id;
		
		/// <summary>
		/// Decimal(10,0) holds whole numbers up to 9,999,999,999, beyond int.MaxValue of
		/// 2,147,483,647, so converting this value to int can overflow.
		/// </summary>
		private decimal _IdWelnolia;
		
		private string _IdObvoLio;

		/// <summary>
		/// On a new object IdWelnolia is 0 and IdObvoLio is null.
		/// </summary>
		public MigrationData_Import_LeveeAmbiguite()
		{
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdWelnolia", DbType="Decimal(10,0) NOT NULL")]
		public decimal IdWelnolia
		{
			get
			{
				return this._IdWelnolia;
			}
			set
			{
				// Decimal comparison ignores trailing zeros, so setting 5.0m over a stored 5m
				// raises no event.
				if ((this._IdWelnolia != value))
				{
					this.SendPropertyChanging();
					this._IdWelnolia = value;
					this.SendPropertyChanged("IdWelnolia");
				}
			}
		}
		
		/// <summary>
		/// Fixed at eight characters; a shorter value comes back padded with spaces to length
		/// eight.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdObvoLio", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdObvoLio
		{
			get
			{
				return this._IdObvoLio;
			}
			set
			{
				if ((this._IdObvoLio != value))
				{
					this.SendPropertyChanging();
					this._IdObvoLio = value;
					this.SendPropertyChanged("IdObvoLio");
				}
			}
		}

		/// <summary>
		/// PropertyChanging here is fed by the same shared empty-named args as in the other
		/// classes.
		/// </summary>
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
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Each row holds a Champ, a Terme, a Descripteur, an NA flag and an Etat, all required.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_Lexique")]
	public class MigrationData_Import_Lexique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _Id;
		
		private string _Champ;
		
		private string _Terme;
		
		private string _Descripteur;
		
		/// <summary>
		/// Defaults to false on a new object and is stored as a Bit.
		/// </summary>
		private bool _NA;
		
		private string _Etat;

		/// <summary>
		/// Strings start null and NA false; all four strings need values before insertion.
		/// </summary>
		public MigrationData_Import_Lexique()
		{
		}
		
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
		/// Champ and Terme share the NVarChar(200) limit, while Descripteur allows 500 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Champ", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Champ
		{
			get
			{
				return this._Champ;
			}
			set
			{
				if ((this._Champ != value))
				{
					this.SendPropertyChanging();
					this._Champ = value;
					this.SendPropertyChanged("Champ");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Terme", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Terme
		{
			get
			{
				return this._Terme;
			}
			set
			{
				if ((this._Terme != value))
				{
					this.SendPropertyChanging();
					this._Terme = value;
					this.SendPropertyChanged("Terme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripteur", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string Descripteur
		{
			get
			{
				return this._Descripteur;
			}
			set
			{
				if ((this._Descripteur != value))
				{
					this.SendPropertyChanging();
					this._Descripteur = value;
					this.SendPropertyChanged("Descripteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NA", DbType="Bit NOT NULL")]
		public bool NA
		{
			get
			{
				return this._NA;
			}
			set
			{
				if ((this._NA != value))
				{
					this.SendPropertyChanging();
					this._NA = value;
					this.SendPropertyChanged("NA");
				}
			}
		}
		
		/// <summary>
		/// The shortest string column of the class at 30 characters; longer values are rejected by
		/// the server.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Etat", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string Etat
		{
			get
			{
				return this._Etat;
			}
			set
			{
				if ((this._Etat != value))
				{
					this.SendPropertyChanging();
					this._Etat = value;
					this.SendPropertyChanged("Etat");
				}
			}
		}
		
		/// <summary>
		/// Raised only from the setters, never while rows are loaded, because loading writes to the
		/// fields directly.
		/// </summary>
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
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// The widest class of the file, with thirteen columns; four PourSauf columns alternate with
	/// ZoneGeo, ReseauVente, TypeProduit and Catalogue, each 20 characters long, and Collections
	/// ends the row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_LiensDeComm")]
	public class MigrationData_Import_LiensDeComm : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private int _Id;
		
		/// <summary>
		/// Unlike Id, No is a plain Int column, so the caller must supply it and it is sent with
		/// the insert.
		/// </summary>
		private int _No;
		
		private string _Cg_ccible;
		
		private string _Migre;
		
		private string _PourSauf1;
		
		private string _ZoneGeo;
		
		private string _PourSauf2;
		
		private string _ReseauVente;
		
		private string _PourSauf3;
		
		private string _TypeProduit;
		
		private string _PourSauf4;
		
		private string _Catalogue;
		
		private string _Collections;

		/// <summary>
		/// Leaves Id and No at 0 and all eleven strings null.
		/// </summary>
		public MigrationData_Import_LiensDeComm()
		{
		}
		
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
		/// Not a key and not generated: duplicate No values are allowed as far as this mapping
		/// goes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_No", DbType="Int NOT NULL")]
		public int No
		{
			get
			{
				return this._No;
			}
			set
			{
				if ((this._No != value))
				{
					this.SendPropertyChanging();
					this._No = value;
					this.SendPropertyChanged("No");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cg_ccible", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Cg_ccible
		{
			get
			{
				return this._Cg_ccible;
			}
			set
			{
				if ((this._Cg_ccible != value))
				{
					this.SendPropertyChanging();
					this._Cg_ccible = value;
					this.SendPropertyChanged("Cg_ccible");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(1) holds a single character; a two-character string is rejected on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migre", DbType="NVarChar(1) NOT NULL", CanBeNull=false)]
		public string Migre
		{
			get
			{
				return this._Migre;
			}
			set
			{
				if ((this._Migre != value))
				{
					this.SendPropertyChanging();
					this._Migre = value;
					this.SendPropertyChanged("Migre");
				}
			}
		}
		
		/// <summary>
		/// PourSauf1 to PourSauf4 share the NVarChar(20) limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PourSauf1", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string PourSauf1
		{
			get
			{
				return this._PourSauf1;
			}
			set
			{
				if ((this._PourSauf1 != value))
				{
					this.SendPropertyChanging();
					this._PourSauf1 = value;
					this.SendPropertyChanged("PourSauf1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZoneGeo", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ZoneGeo
		{
			get
			{
				return this._ZoneGeo;
			}
			set
			{
				if ((this._ZoneGeo != value))
				{
					this.SendPropertyChanging();
					this._ZoneGeo = value;
					this.SendPropertyChanged("ZoneGeo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PourSauf2", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string PourSauf2
		{
			get
			{
				return this._PourSauf2;
			}
			set
			{
				if ((this._PourSauf2 != value))
				{
					this.SendPropertyChanging();
					this._PourSauf2 = value;
					this.SendPropertyChanged("PourSauf2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReseauVente", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string ReseauVente
		{
			get
			{
				return this._ReseauVente;
			}
			set
			{
				if ((this._ReseauVente != value))
				{
					this.SendPropertyChanging();
					this._ReseauVente = value;
					this.SendPropertyChanged("ReseauVente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PourSauf3", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string PourSauf3
		{
			get
			{
				return this._PourSauf3;
			}
			set
			{
				if ((this._PourSauf3 != value))
				{
					this.SendPropertyChanging();
					this._PourSauf3 = value;
					this.SendPropertyChanged("PourSauf3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeProduit", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string TypeProduit
		{
			get
			{
				return this._TypeProduit;
			}
			set
			{
				if ((this._TypeProduit != value))
				{
					this.SendPropertyChanging();
					this._TypeProduit = value;
					this.SendPropertyChanged("TypeProduit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PourSauf4", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string PourSauf4
		{
			get
			{
				return this._PourSauf4;
			}
			set
			{
				if ((this._PourSauf4 != value))
				{
					this.SendPropertyChanging();
					this._PourSauf4 = value;
					this.SendPropertyChanged("PourSauf4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Catalogue", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Catalogue
		{
			get
			{
				return this._Catalogue;
			}
			set
			{
				if ((this._Catalogue != value))
				{
					this.SendPropertyChanging();
					this._Catalogue = value;
					this.SendPropertyChanged("Catalogue");
				}
			}
		}
		
		/// <summary>
		/// Collections and Catalogue share the NVarChar(50) limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Collections", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Collections
		{
			get
			{
				return this._Collections;
			}
			set
			{
				if ((this._Collections != value))
				{
					this.SendPropertyChanging();
					this._Collections = value;
					this.SendPropertyChanged("Collections");
				}
			}
		}

		/// <summary>
		/// Same event pair and notification path as the other classes in this file.
		/// </summary>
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
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Each row pairs two decimal values, Manifestation and Collectivite, with no association to
	/// other tables.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_ManifColl")]
	public class MigrationData_Import_ManifColl : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Generated on insert like the other Id columns.
		/// </summary>
		private int _Id;
		
		private decimal _Manifestation;
		
		private decimal _Collectivite;

		/// <summary>
		/// Both decimals start at 0, which is a valid value for their NOT NULL columns, so an
		/// unassigned row still inserts.
		/// </summary>
		public MigrationData_Import_ManifColl()
		{
		}
		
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
		/// Like IdWelnolia, this column has scale 0 with up to ten digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Manifestation", DbType="Decimal(10,0) NOT NULL")]
		public decimal Manifestation
		{
			get
			{
				return this._Manifestation;
			}
			set
			{
				if ((this._Manifestation != value))
				{
					this.SendPropertyChanging();
					this._Manifestation = value;
					this.SendPropertyChanged("Manifestation");
				}
			}
		}
		
		/// <summary>
		/// Same type and range as Manifestation, so values up to 9,999,999,999 fit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Collectivite", DbType="Decimal(10,0) NOT NULL")]
		public decimal Collectivite
		{
			get
			{
				return this._Collectivite;
			}
			set
			{
				// Compares decimal values, not their scale, so 7m and 7.00m count as equal.
				if ((this._Collectivite != value))
				{
					this.SendPropertyChanging();
					this._Collectivite = value;
					this.SendPropertyChanged("Collectivite");
				}
			}
		}
		
		/// <summary>
		/// Declared here without a blank line, but the notification path is the same as in the
		/// other classes.
		/// </summary>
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
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Each row holds an Indice code, two labels, an Indexable flag, a note and an NGSource value.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_NotationGeo")]
	public class MigrationData_Import_NotationGeo : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _Id;
		
		/// <summary>
		/// VarChar(8) is variable length, so unlike the Char codes a short Indice reads back
		/// without padding.
		/// </summary>
		private string _Indice;
		
		private string _Libelle;
		
		private string _LibelleRegr;
		
		private bool _Indexable;
		
		private string _Note;
		
		private string _NGSource;

		/// <summary>
		/// Indexable starts false and the five strings start null.
		/// </summary>
		public MigrationData_Import_NotationGeo()
		{
		}		
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indice", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string Indice
		{
			get
			{
				return this._Indice;
			}
			set
			{
				if ((this._Indice != value))
				{
					this.SendPropertyChanging();
					this._Indice = value;
					this.SendPropertyChanged("Indice");
				}
			}
		}
		
		/// <summary>
		/// Libelle and Note both allow 400 characters, twice the 200 allowed for LibelleRegr.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(400) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleRegr", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string LibelleRegr
		{
			get
			{
				return this._LibelleRegr;
			}
			set
			{
				if ((this._LibelleRegr != value))
				{
					this.SendPropertyChanging();
					this._LibelleRegr = value;
					this.SendPropertyChanged("LibelleRegr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indexable", DbType="Bit NOT NULL")]
		public bool Indexable
		{
			get
			{
				return this._Indexable;
			}
			set
			{
				if ((this._Indexable != value))
				{
					this.SendPropertyChanging();
					this._Indexable = value;
					this.SendPropertyChanged("Indexable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(400) NOT NULL", CanBeNull=false)]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
		/// <summary>
		/// Non-Unicode like Indice, limited to 20 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NGSource", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string NGSource
		{
			get
			{
				return this._NGSource;
			}
			set
			{
				if ((this._NGSource != value))
				{
					this.SendPropertyChanging();
					this._NGSource = value;
					this.SendPropertyChanged("NGSource");
				}
			}
		}

		/// <summary>
		/// Same event pair, raised only from the setters.
		/// </summary>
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
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Each row holds a six-character Code, three labels, an Indexable flag and three further
	/// labels with the same limits.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_Publics")]
	public class MigrationData_Import_Publics : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private int _Id;
		
		/// <summary>
		/// Char(6), one character shorter than the genre codes; shorter values come back padded to
		/// six.
		/// </summary>
		private string _Code;
		
		private string _LibellePere;
		
		private string _LibelleFils;
		
		private string _Precision;
		
		private bool _Indexable;
		
		private string _LibellePereCA;
		
		private string _LibelleFilsCA;
		
		private string _PrecisionCA;

		/// <summary>
		/// Indexable starts false and all seven strings start null.
		/// </summary>
		public MigrationData_Import_Publics()
		{
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(6) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibellePere", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibellePere
		{
			get
			{
				return this._LibellePere;
			}
			set
			{
				if ((this._LibellePere != value))
				{
					this.SendPropertyChanging();
					this._LibellePere = value;
					this.SendPropertyChanged("LibellePere");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFils", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibelleFils
		{
			get
			{
				return this._LibelleFils;
			}
			set
			{
				if ((this._LibelleFils != value))
				{
					this.SendPropertyChanging();
					this._LibelleFils = value;
					this.SendPropertyChanged("LibelleFils");
				}
			}
		}
		
		/// <summary>
		/// Precision and PrecisionCA share the NVarChar(100) limit of the label columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Precision", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Precision
		{
			get
			{
				return this._Precision;
			}
			set
			{
				if ((this._Precision != value))
				{
					this.SendPropertyChanging();
					this._Precision = value;
					this.SendPropertyChanged("Precision");
				}
			}
		}
		
		/// <summary>
		/// Same Bit mapping as Indexable in the geographic notation table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indexable", DbType="Bit NOT NULL")]
		public bool Indexable
		{
			get
			{
				return this._Indexable;
			}
			set
			{
				if ((this._Indexable != value))
				{
					this.SendPropertyChanging();
					this._Indexable = value;
					this.SendPropertyChanged("Indexable");
				}
			}
		}
		
		/// <summary>
		/// LibellePereCA, LibelleFilsCA and PrecisionCA have the same type and limit as
		/// LibellePere, LibelleFils and Precision.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibellePereCA", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibellePereCA
		{
			get
			{
				return this._LibellePereCA;
			}
			set
			{
				if ((this._LibellePereCA != value))
				{
					this.SendPropertyChanging();
					this._LibellePereCA = value;
					this.SendPropertyChanged("LibellePereCA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFilsCA", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibelleFilsCA
		{
			get
			{
				return this._LibelleFilsCA;
			}
			set
			{
				if ((this._LibelleFilsCA != value))
				{
					this.SendPropertyChanging();
					this._LibelleFilsCA = value;
					this.SendPropertyChanged("LibelleFilsCA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrecisionCA", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string PrecisionCA
		{
			get
			{
				return this._PrecisionCA;
			}
			set
			{
				if ((this._PrecisionCA != value))
				{
					this.SendPropertyChanging();
					this._PrecisionCA = value;
					this.SendPropertyChanged("PrecisionCA");
				}
			}
		}

		/// <summary>
		/// Same event pair as every other class; each instance notifies only its own subscribers.
		/// </summary>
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
		/// <summary>
		/// One shared empty-named args instance per class, reused by every setter's
		/// PropertyChanging call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
