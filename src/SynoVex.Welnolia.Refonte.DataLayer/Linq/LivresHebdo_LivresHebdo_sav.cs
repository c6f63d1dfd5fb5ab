/*
 * Maps rows of a table with an identity key, a number, a week value and a date, as a bare record
 * with no change notification and no related entities.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
    using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="LivresHebdo.LivresHebdo_sav")]
	public partial class LivresHebdo_LivresHebdo_sav : EntityBase
	{
		
		private int _Id;
		
		private int _NumeroLH;
		
		private byte _Semaine;
		
		private System.DateTime _Sortie;
		
		public LivresHebdo_LivresHebdo_sav()
		{
		}
		
		/// <summary>
		/// Database identity and the table's key; AutoSync.OnInsert reads the generated value back
		/// after an insert (a key takes no AutoSync.Always).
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
				// Setters only store a differing value. With no notification events, a DataContext
				// has to find edits by comparing against its own copy of the loaded values.
				if ((this._Id != value))
				{
					this._Id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroLH", DbType="Int NOT NULL")]
		public int NumeroLH
		{
			get
			{
				return this._NumeroLH;
			}
			set
			{
				if ((this._NumeroLH != value))
				{
					this._NumeroLH = value;
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so values run from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Semaine", DbType="TinyInt NOT NULL")]
		public byte Semaine
		{
			get
			{
				return this._Semaine;
			}
			set
			{
				if ((this._Semaine != value))
				{
					this._Semaine = value;
				}
			}
		}
		
		/// <summary>
		/// A Date column keeps no time of day, so any time part set here is not stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sortie", DbType="Date NOT NULL")]
		public System.DateTime Sortie
		{
			get
			{
				return this._Sortie;
			}
			set
			{
				if ((this._Sortie != value))
				{
					this._Sortie = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
