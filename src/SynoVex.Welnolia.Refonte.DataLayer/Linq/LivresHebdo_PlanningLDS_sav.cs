/*
 * Maps a row of LivresHebdo.PlanningLDS_sav: a set of dates keyed by IdLivresHebdo and belonging
 * to one LivresHebdo_LivresHebdo_sav. Unlike the other entities here, it raises no change events
 * and has no partial hooks. Each setter only skips unchanged values and writes the field.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="LivresHebdo.PlanningLDS_sav")]
	public class LivresHebdo_PlanningLDS_sav : EntityBase
	{
		
		private int _IdLivresHebdo;
		
		private System.DateTime _DateEnvoi;
		
		private System.DateTime _FinDeSaisie;
		
		private System.DateTime _ParuDu;
		
		private System.DateTime _ParuAu;
		
		private System.Nullable<System.DateTime> _DateExport;

		private EntityRef<LivresHebdo_LivresHebdo_sav> _LivresHebdo_LivresHebdo_sav;

	    public LivresHebdo_PlanningLDS_sav()
		{
		}
		
		/// <summary>
		/// This column is both the primary key and the foreign key, and it is not
		/// database-generated. As a result, each saved issue can have at most one row here, and the
		/// value must be supplied.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLivresHebdo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdLivresHebdo
		{
			get
			{
				return this._IdLivresHebdo;
			}
			// Without PropertyChanging events, a DataContext tracking these rows can detect edits
			// only by comparing them with the values it loaded.
			set
			{
				if ((this._IdLivresHebdo != value))
				{
					this._IdLivresHebdo = value;
				}
			}
		}
		
		/// <summary>
		/// The Date columns drop the time of day in the database, whereas DateExport, mapped as
		/// DateTime, keeps it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateEnvoi", DbType="Date NOT NULL")]
		public System.DateTime DateEnvoi
		{
			get
			{
				return this._DateEnvoi;
			}
			set
			{
				if ((this._DateEnvoi != value))
				{
					this._DateEnvoi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinDeSaisie", DbType="Date NOT NULL")]
		public System.DateTime FinDeSaisie
		{
			get
			{
				return this._FinDeSaisie;
			}
			set
			{
				if ((this._FinDeSaisie != value))
				{
					this._FinDeSaisie = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParuDu", DbType="Date NOT NULL")]
		public System.DateTime ParuDu
		{
			get
			{
				return this._ParuDu;
			}
			set
			{
				if ((this._ParuDu != value))
				{
					this._ParuDu = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParuAu", DbType="Date NOT NULL")]
		public System.DateTime ParuAu
		{
			get
			{
				return this._ParuAu;
			}
			set
			{
				if ((this._ParuAu != value))
				{
					this._ParuAu = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateExport", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateExport
		{
			get
			{
				return this._DateExport;
			}
			set
			{
				// Nullable comparison treats two nulls as equal, so an unset DateExport stays
				// untouched when null is assigned again.
				if ((this._DateExport != value))
				{
					this._DateExport = value;
				}
			}
		}
		
		/// <summary>
		/// The saved issue these dates belong to: IdLivresHebdo is its Id (an identity), set from it when both are saved together.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PlanningLDS_sav_LivresHebdo_sav", Storage="_LivresHebdo_LivresHebdo_sav", ThisKey="IdLivresHebdo", OtherKey="Id", IsForeignKey=true)]
		public LivresHebdo_LivresHebdo_sav LivresHebdo_LivresHebdo_sav
		{
			get
			{
				return this._LivresHebdo_LivresHebdo_sav.Entity;
			}
			set
			{
				// Only Entity is written: this setter changes neither _IdLivresHebdo nor any
				// collection on the other side, and it raises no events.
				this._LivresHebdo_LivresHebdo_sav.Entity = value;
			}
		}
	}
}
#pragma warning restore 1591
