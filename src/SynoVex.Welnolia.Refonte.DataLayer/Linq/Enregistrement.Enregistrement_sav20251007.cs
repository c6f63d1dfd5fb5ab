/*
 * Maps eleven columns of a table onto a plain entity with no associations and no events. Each
 * setter writes its field only when the new value differs, and every column is marked
 * UpdateCheck.Never, so none of them takes part in an optimistic concurrency check. The context
 * fills the fields through their Storage names when it reads rows.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;

	/// <summary>
	/// Backup copy of record rows. It has no change notification, so LINQ to SQL tracks changes by
	/// comparing against a stored original copy.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Enregistrement_sav20251007")]
	public class Enregistrement_Enregistrement_sav20251007 : EntityBase
	{
		/// <summary>
		/// Backing field for an identity column, which the database fills on insert.
		/// </summary>
		private int _Id;
		
		private System.Nullable<int> _IdLot;
		
		private System.Nullable<int> _IdPanier;
		
		private System.Nullable<int> _IdEnregistrementLie;
		
		/// <summary>
		/// SQL DateTime only holds dates from 1753 onward, so an earlier DateTime value cannot be
		/// stored in this column.
		/// </summary>
		private System.Nullable<System.DateTime> _QuandValidationRED;
		
		private System.Nullable<int> _IdUtilisateurValidationRED;
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new instance holds false here until the flag is
		/// set.
		/// </summary>
		private bool _FicheSupprime;
		
		private bool _EnregistrementLieSupprime;
		
		private System.Data.Linq.Binary _Version;
		
		private System.Nullable<double> _UO;
		
		/// <summary>
		/// TinyInt maps to byte, so the range is 0 to 255 and no negative type id can be stored.
		/// </summary>
		private System.Nullable<byte> _IdTypeEnregistrement;

		/// <summary>
		/// No EntitySet has to be built here because the class maps no associations.
		/// </summary>
		public Enregistrement_Enregistrement_sav20251007()
		{
		}
		
		/// <summary>
		/// No primary key is mapped, so the context can read these rows but cannot update or delete
		/// them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			// The column is database-generated, so a value written here is left out of an insert,
			// and AutoSync.Always replaces it with the value the database returns.
			set
			{
				// No events are raised, so the guard only skips a redundant write; the context
				// still finds changes by comparing against its own copy.
				if ((this._Id != value))
				{
					this._Id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLot", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdLot
		{
			get
			{
				return this._IdLot;
			}
			set
			{
				if ((this._IdLot != value))
				{
					this._IdLot = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPanier", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdPanier
		{
			get
			{
				return this._IdPanier;
			}
			set
			{
				if ((this._IdPanier != value))
				{
					this._IdPanier = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrementLie", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdEnregistrementLie
		{
			get
			{
				return this._IdEnregistrementLie;
			}
			set
			{
				if ((this._IdEnregistrementLie != value))
				{
					this._IdEnregistrementLie = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationRED", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationRED
		{
			get
			{
				return this._QuandValidationRED;
			}
			set
			{
				// Lifted comparison: null against null counts as equal and makes no write, while
				// null against a date counts as different and stores the new value.
				if ((this._QuandValidationRED != value))
				{
					this._QuandValidationRED = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationRED", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationRED
		{
			get
			{
				return this._IdUtilisateurValidationRED;
			}
			set
			{
				if ((this._IdUtilisateurValidationRED != value))
				{
					this._IdUtilisateurValidationRED = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FicheSupprime", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool FicheSupprime
		{
			get
			{
				return this._FicheSupprime;
			}
			set
			{
				if ((this._FicheSupprime != value))
				{
					this._FicheSupprime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnregistrementLieSupprime", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EnregistrementLieSupprime
		{
			get
			{
				return this._EnregistrementLieSupprime;
			}
			set
			{
				if ((this._EnregistrementLieSupprime != value))
				{
					this._EnregistrementLieSupprime = value;
				}
			}
		}
		
		/// <summary>
		/// The database sets rowversion on every write and AutoSync.Always reads it back after
		/// insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				// Binary compares by content, so assigning an equal byte sequence leaves the field
				// untouched.
				if ((this._Version != value))
				{
					this._Version = value;
				}
			}
		}
		
		/// <summary>
		/// Float maps to double, so stored values are approximate.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UO", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> UO
		{
			get
			{
				return this._UO;
			}
			set
			{
				// Nullable double uses IEEE comparison, so NaN never equals NaN; assigning NaN
				// over a stored NaN still passes the guard and rewrites the field.
				if ((this._UO != value))
				{
					this._UO = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEnregistrement", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdTypeEnregistrement
		{
			get
			{
				return this._IdTypeEnregistrement;
			}
			set
			{
				// Byte comparison is by value, so assigning 3 over a stored 3 skips the write,
				// while null over 3 stores null.
				if ((this._IdTypeEnregistrement != value))
				{
					this._IdTypeEnregistrement = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
