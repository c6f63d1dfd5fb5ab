/*
 * LINQ to SQL entity for the LivresHebdo.PlanningLDM_sav table: one row per IdLivresHebdo key,
 * with a year, a month number and label, an optional issue label and a release date. Each setter
 * compares the new value with the field, then calls a Changing hook, stores the value and calls a
 * Changed hook. All hooks are partial methods, so they cost nothing unless another part of the
 * class implements them.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="LivresHebdo.PlanningLDM_sav")]
	public partial class LivresHebdo_PlanningLDM_sav : EntityBase
	{
		
		/// <summary>
		/// The key mapping has no IsDbGenerated, so the value assigned in code is the one inserted.
		/// </summary>
		private int _IdLivresHebdo;
		
		private short _Annee;
		
		/// <summary>
		/// Stored as TinyInt, so any value from 0 to 255 fits. Nothing here limits it to 1 to 12.
		/// </summary>
		private byte _Mois;
		
		private string _LibelleMois;
		
		private string _LibelleNumero;
		
		private System.DateTime _DateSortie;

		/// <summary>
		/// If no other part implements a partial method, the compiler drops its calls and their
		/// argument evaluation.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Changing hooks get the incoming value while the field still holds the old one, so both
		/// can be compared there.
		/// </summary>
		partial void OnIdLivresHebdoChanging(int value);
		partial void OnIdLivresHebdoChanged();
		partial void OnAnneeChanging(short value);
		partial void OnAnneeChanged();
		partial void OnMoisChanging(byte value);
		partial void OnMoisChanged();
		partial void OnLibelleMoisChanging(string value);
		partial void OnLibelleMoisChanged();
		partial void OnLibelleNumeroChanging(string value);
		partial void OnLibelleNumeroChanged();
		partial void OnDateSortieChanging(System.DateTime value);
		partial void OnDateSortieChanged();

	    public LivresHebdo_PlanningLDM_sav()
		{
			this.OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLivresHebdo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdLivresHebdo
		{
			get
			{
				return this._IdLivresHebdo;
			}
			set
			{
				// Assigning the current value fires no hooks; for example, setting 7 when the key
				// is already 7 does nothing.
				if ((this._IdLivresHebdo != value))
				{
					this.OnIdLivresHebdoChanging(value);
					this._IdLivresHebdo = value;
					this.OnIdLivresHebdoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Annee", DbType="SmallInt NOT NULL")]
		public short Annee
		{
			get
			{
				return this._Annee;
			}
			set
			{
				if ((this._Annee != value))
				{
					this.OnAnneeChanging(value);
					this._Annee = value;
					this.OnAnneeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mois", DbType="TinyInt NOT NULL")]
		public byte Mois
		{
			get
			{
				return this._Mois;
			}
			set
			{
				if ((this._Mois != value))
				{
					this.OnMoisChanging(value);
					this._Mois = value;
					this.OnMoisChanged();
				}
			}
		}
		
		/// <summary>
		/// The database column rejects null, but the setter does not, so a null only fails when the
		/// row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleMois", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string LibelleMois
		{
			get
			{
				return this._LibelleMois;
			}
			set
			{
				// String != compares contents, so an equal string from another source triggers no
				// hooks.
				if ((this._LibelleMois != value))
				{
					this.OnLibelleMoisChanging(value);
					this._LibelleMois = value;
					this.OnLibelleMoisChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the only nullable text column in this table; it is capped at 16 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleNumero", DbType="NVarChar(16)")]
		public string LibelleNumero
		{
			get
			{
				return this._LibelleNumero;
			}
			set
			{
				if ((this._LibelleNumero != value))
				{
					this.OnLibelleNumeroChanging(value);
					this._LibelleNumero = value;
					this.OnLibelleNumeroChanged();
				}
			}
		}
		
		/// <summary>
		/// The Date column keeps no time of day, so any time part set here is not stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateSortie", DbType="Date NOT NULL")]
		public System.DateTime DateSortie
		{
			get
			{
				return this._DateSortie;
			}
			set
			{
				if ((this._DateSortie != value))
				{
					this.OnDateSortieChanging(value);
					this._DateSortie = value;
					this.OnDateSortieChanged();
				}
			}
		}
	}

}
#pragma warning restore 1591
