/*
 * DTOs for ISBN segments, the ranges (plages) taken from them, segment proposals and brand
 * creation input, exchanged through data contract serialization. SegmentISBNData owns a list of
 * PlageISBNData, and its CopyTo clones each range through PlageISBNData.CopyTo, so the copy and
 * the source share no range objects. Reste works out how many numbers are still free in a segment
 * from the length of its code and the counts of its ranges. The public constructors leave ids null
 * for new items, while the ServerCreate factories go through private constructors to set a known
 * id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque
{
    /// <summary>
    /// Représente un DTO mappé sur le résultat de la sélection d'un segment avec ses plages et aggregats d'ISBNs associés à ce segments
    /// </summary>
    [DataContract]
	public class SegmentISBNData
	{
        [DataMember]
        public int? IdSegmentISBN { get; private set; }

        [DataMember]
        public string SegmentCode { get; set; }

        [DataMember]
        public string SegmentAffichage { get; set; }

        [DataMember]
        public short? IdSequence { get; set; }

        [DataMember]
        public bool SequencePourVelralor { get; set; }

        [DataMember]
        public bool AttributionVelralor { get; set; }

        [DataMember]
        public bool ReAttributionVelralor { get; set; }

        [DataMember]
        public DateTime? Date { get; set; }

        [DataMember]
        public bool EnvoyerAgenceInternationale { get; set; }

		[DataMember]
        public IList<PlageISBNData> PlagesISBN { get; set; }

		[DataMember]
		public int NbLiaisonSegment { get; set; }

		[DataMember]
		public bool HasVelralorData { get; set; }

		/// <summary>
		/// Copies every field into dst, including the id, whose setter is private but reachable
		/// here from the same class; dst's previous range list is discarded rather than merged.
		/// </summary>
		public void CopyTo(SegmentISBNData dst)
		{
			dst.IdSegmentISBN = IdSegmentISBN;
			dst.SegmentCode = SegmentCode;
			dst.SegmentAffichage = SegmentAffichage;
			dst.Date = Date;
			dst.PlagesISBN = new List<PlageISBNData>();
			// A null source list leaves dst with the empty list created above, not null.
			if (PlagesISBN != null)
			{
				foreach (var plage in PlagesISBN)
				{
					PlageISBNData plageClone = new PlageISBNData();
					plage.CopyTo(plageClone);
					dst.PlagesISBN.Add(plageClone);
				}
			}
			dst.IdSequence = IdSequence;
			dst.SequencePourVelralor = SequencePourVelralor;
			dst.AttributionVelralor = AttributionVelralor;
			dst.ReAttributionVelralor = ReAttributionVelralor;
			dst.EnvoyerAgenceInternationale = EnvoyerAgenceInternationale;

			dst.NbLiaisonSegment = NbLiaisonSegment;
			dst.HasVelralorData = HasVelralorData;
		}

		/// <summary>
		/// A segment built here has no id yet and an empty range list, so Reste and CopyTo can loop
		/// over PlagesISBN without a null check.
		/// </summary>
		public SegmentISBNData()
		{
			IdSegmentISBN = null;
			PlagesISBN = new List<PlageISBNData>();
		}


		/// <summary>
		/// 
		/// </summary>
		public int Reste
		{
			get
			{
				// The capacity is ten to the power of the digits left after the segment code, with
				// the code length capped at twelve, and each range's Nombre is then subtracted.
				// For example, a 9-character code gives 10^3 = 1000, and ranges of 100 and 250
				// leave 650. A code of 12 or more characters gives 1. SegmentCode must be set
				// before reading, as its Length is taken.
				int  nbReste = (int)(Math.Pow(10,(12 - Math.Min(SegmentCode.Length, 12))))    ;
				foreach (var itemPlage in PlagesISBN)
				{
					nbReste = nbReste - itemPlage.Nombre;
				}
				return nbReste;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="idSegmentISBN"></param>
		/// <returns></returns>
		public static SegmentISBNData ServerCreate(int idSegmentISBN)
		{
			return new SegmentISBNData(idSegmentISBN);
		}

		private SegmentISBNData(int idSegmentISBN)
		{
			// Sets the range list as the public constructor does, so server-created segments also
			// start with an empty list.
			IdSegmentISBN = idSegmentISBN;
			PlagesISBN = new List<PlageISBNData>();
		}
	}

	[DataContract]
	public class SegmentISBNPropositionData
	{
		[DataMember]
		public short IdSequence { get; set; }

		[DataMember]
		public string SegmentAttribue { get; set; }

		[DataMember]
		public string SegmentDebut { get; set; }

		[DataMember]
		public string SegmentFin { get; set; }

		[DataMember]
		public string DernierAttribue { get; set; }

		[DataMember]
		public string Commentaire { get; set; }

		[DataMember]
		public int Nombre { get; set; }

		[DataMember]
		public string SegmentVoulu { get; set; }

		[DataMember]
		public bool SequencePourVELRALOR { get; set; }

		[DataMember]
		public string GroupeCode { get; set; }

		[DataMember]
		public string GroupeAffichage { get; set; }

		[DataMember]
		public bool AncienVelralor { get; set; }
	}

	[DataContract]
	public class SegmentsISBNPropositionData
	{
		[DataMember]
		public IList<SegmentISBNPropositionData> Segment { get; set; }

		public SegmentsISBNPropositionData()
		{
			// Starts with an empty list so callers can add proposals without a null check.
			Segment = new List<SegmentISBNPropositionData>();
		}
	}

	/// <summary>
	/// Représente un DTO mappé sur les infos des plages
	/// </summary>
	[DataContract]
	public class PlageISBNData
	{
		public PlageISBNData()
		{
		}

		[DataMember]
		public int? Id { get; private set; }

		[DataMember]
		public DateTime Date { get; set; }

		[DataMember]
		public string NumeroDebut { get; set; }

		[DataMember]
		public byte IdExtension { get; set; }

		[DataMember]
		public string NumeroFin { get; set; }

		[DataMember]
		public int Nombre { get; set; }

		/// <summary>
		/// Copies each field, including the private-setter Id, into an existing instance;
		/// SegmentISBNData.CopyTo uses it to clone ranges one by one.
		/// </summary>
		public void CopyTo(PlageISBNData dst)
		{
			dst.Id = Id;
			dst.Date = Date;
			dst.NumeroDebut = NumeroDebut;
			dst.NumeroFin = NumeroFin;
			dst.Nombre = Nombre;
			dst.IdExtension = IdExtension;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static PlageISBNData ServerCreate(int id)
		{
			return new PlageISBNData(id);
		}

		private PlageISBNData(int id)
		{
			Id = id;
		}
	}

	[DataContract]
	public class MarqueCreation
	{
		[DataMember]
		public int IdActeurJuridique { get; set; }

		[DataMember]
		public int? IdDepartementEditorial { get; set; }

		[DataMember]
		public string FormeLongueReference { get; set; }

		[DataMember]
		public string FormeNormeeReference { get; set; }

		[DataMember]
		public string FormeClassement { get; set; }

		[DataMember]
		public string FormeLongueAssociee { get; set; }

		[DataMember]
		public string FormeNormeeAssociee { get; set; }

		[DataMember]
		public ICollection<short> IdProduitSet { get; set; }

		[DataMember]
		public string DateDebut { get; set; }

		[DataMember]
		public byte IdStatut { get; set; }

		[DataMember]
		public string LieuDePublication { get; set; }
	}
}
