/*
 * Maps its FluxAuto table as a flat LINQ to SQL row of nullable integer identifiers and short text
 * codes tied to an EAN. No column is marked as primary key and the class raises no change events,
 * so it has none of the identity or notification handling of the Export entities; each setter just
 * stores the value when it differs.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// With no IsPrimaryKey column, LINQ to SQL can read these rows but cannot insert, update or
	/// delete them through SubmitChanges.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.20231206_Notices_BTLF_HistoriqueV2_IdIndexationWelnolia")]
	public class FluxAuto_20231206_Notices_BTLF_HistoriqueV2_IdIndexationWelnolia : EntityBase
	{
		
		/// <summary>
		/// Every column is nullable in both the mapping and the field type, so any of them may come
		/// back null for a given row.
		/// </summary>
		private System.Nullable<int> _IdNoticeBTLF;
		
		private string _EAN;
		
		private System.Nullable<int> _IndexationTheme_Id;
		
		private System.Nullable<int> _Indexation_Genre_Id;
		
		private System.Nullable<int> _Indexation_Public_Id;
		
		private System.Nullable<int> _Indexation_Dewey_Id;
		
		private string _IndexationDewey_CodePaysLitterature;
		
		private string _IndexationDewey_OeuvreOuCritique;
		
		public FluxAuto_20231206_Notices_BTLF_HistoriqueV2_IdIndexationWelnolia()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNoticeBTLF", DbType="Int")]
		public System.Nullable<int> IdNoticeBTLF
		{
			get
			{
				return this._IdNoticeBTLF;
			}
			set
			{
				// Nullable comparison is lifted: null against null counts as equal and skips the
				// write, while null against 5 differs and stores 5.
				if ((this._IdNoticeBTLF != value))
				{
					this._IdNoticeBTLF = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) is non-Unicode, unlike the NVarChar columns of the Export tables, so
		/// characters outside the database code page may not survive a round trip.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN", DbType="VarChar(50)")]
		public string EAN
		{
			get
			{
				return this._EAN;
			}
			set
			{
				if ((this._EAN != value))
				{
					this._EAN = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IndexationTheme_Id", DbType="Int")]
		public System.Nullable<int> IndexationTheme_Id
		{
			get
			{
				return this._IndexationTheme_Id;
			}
			set
			{
				if ((this._IndexationTheme_Id != value))
				{
					this._IndexationTheme_Id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indexation_Genre_Id", DbType="Int")]
		public System.Nullable<int> Indexation_Genre_Id
		{
			get
			{
				return this._Indexation_Genre_Id;
			}
			set
			{
				if ((this._Indexation_Genre_Id != value))
				{
					this._Indexation_Genre_Id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indexation_Public_Id", DbType="Int")]
		public System.Nullable<int> Indexation_Public_Id
		{
			get
			{
				return this._Indexation_Public_Id;
			}
			set
			{
				if ((this._Indexation_Public_Id != value))
				{
					this._Indexation_Public_Id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indexation_Dewey_Id", DbType="Int")]
		public System.Nullable<int> Indexation_Dewey_Id
		{
			get
			{
				return this._Indexation_Dewey_Id;
			}
			set
			{
				if ((this._Indexation_Dewey_Id != value))
				{
					this._Indexation_Dewey_Id = value;
				}
			}
		}
		
		/// <summary>
		/// Both Dewey strings are held as raw VarChar(50) values; nothing in this class checks
		/// their content or length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IndexationDewey_CodePaysLitterature", DbType="VarChar(50)")]
		public string IndexationDewey_CodePaysLitterature
		{
			get
			{
				return this._IndexationDewey_CodePaysLitterature;
			}
			set
			{
				if ((this._IndexationDewey_CodePaysLitterature != value))
				{
					this._IndexationDewey_CodePaysLitterature = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IndexationDewey_OeuvreOuCritique", DbType="VarChar(50)")]
		public string IndexationDewey_OeuvreOuCritique
		{
			get
			{
				return this._IndexationDewey_OeuvreOuCritique;
			}
			set
			{
				if ((this._IndexationDewey_OeuvreOuCritique != value))
				{
					this._IndexationDewey_OeuvreOuCritique = value;
				}
			}
		}
	}
}
