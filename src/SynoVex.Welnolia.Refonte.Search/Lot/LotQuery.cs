/*
 * Holds the criteria for a lot search as a data contract: IdPanier and IdLot as strings, a user
 * id, EAN and ISBN13 text, closed and scan-mode flags, and one chosen value per Ventilation
 * member. Clone calls the copy constructor, which copies each member declared here one by one.
 * Because all of them are strings or value types, the clone shares no mutable member declared in
 * this class with the original.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Lot
{
	[DataContract]
	public class LotQuery : QueryBase
	{
		#region Constructeurs

		public LotQuery()
		{
			// Both flags start false: IsScanMode explicitly here, and IncludeClosed by the default
			// of bool.
			this.IsScanMode = false;
		}

		/// <summary>
		/// Copy constructor used by Clone. ISBN13 is copied along with the other criteria.
		/// </summary>
		public LotQuery(LotQuery original)
			: base(original)
		{
			this.IdPanier = original.IdPanier;
            this.IdLot = original.IdLot;
			this.IdUtilisateur = original.IdUtilisateur;
            this.EAN = original.EAN;
            this.ISBN13 = original.ISBN13;
			this.IncludeClosed = original.IncludeClosed;
			this.IsScanMode = original.IsScanMode;
			this.VentilationIdType = original.VentilationIdType;
			this.VentilationIdEtat = original.VentilationIdEtat;
			this.VentilationIdPanier = original.VentilationIdPanier;
			this.VentilationIdUtilisateurCreation = original.VentilationIdUtilisateurCreation;
			this.VentilationIdPoleRedaction = original.VentilationIdPoleRedaction;
			this.VentilationDateLivraisonPrevu = original.VentilationDateLivraisonPrevu;
		}

		#endregion

		#region Query members

		/// <summary>
		/// IdPanier and IdLot are strings here, while the matching VentilationIdPanier and
		/// IsuQuery's IdLot are nullable ints.
		/// </summary>
		[DataMember]
		public string IdPanier { get; set; }

        [DataMember]
        public string IdLot { get; set; }

		[DataMember]
		public int IdUtilisateur { get; set; }

        [DataMember]
        public string EAN { get; set; }

        [DataMember]
        public string ISBN13 { get; set; }

		[DataMember]
		public bool IncludeClosed { get; set; }

		[DataMember]
		public bool IsScanMode { get; set; }

		#endregion

		#region Ventilation members

		[DataMember]
		public Byte? VentilationIdType { get; set; }

		[DataMember]
		public Byte? VentilationIdEtat { get; set; }

		[DataMember]
		public int? VentilationIdPanier { get; set; }

		[DataMember]
		public int? VentilationIdUtilisateurCreation { get; set; }

		[DataMember]
		public Int16? VentilationIdPoleRedaction { get; set; }

		[DataMember]
		public DateTime? VentilationDateLivraisonPrevu { get; set; }

		#endregion


		public override IQueryBase Clone()
		{
			return new LotQuery(this);
		}
    }
}
