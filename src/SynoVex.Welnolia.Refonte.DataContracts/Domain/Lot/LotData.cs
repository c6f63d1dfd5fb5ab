using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot
{
	/// <summary>
	/// Le but de la classe est de retourner les infos de gestion pour mettre à jour la vue et gérerCanValidate
	/// </summary>
	[DataContract]
	public class LotGestion : DomainBase
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int IdLot { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public IdLibelle<byte> Etat { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public QuandQui Creation { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public QuandQui Nommage { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public QuandQui ValidationCRE { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public QuandQui ValidationSCAN { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public QuandQui ImportImages { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public QuandQui ImportXML { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public QuandQui ValidationCOE { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public QuandQui ValidationCRED { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public QuandQui ValidationCCRE { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool CanValidate { get; set; }		

		/// <summary>
		/// 
		/// </summary>
		/// <param name="idLot"></param>
		/// <returns></returns>
		public static LotGestion ServerCreate(int idLot)
		{
			// Factory kept for the server, since the constructor is private; clients get instances
			// only by deserialization.
			return new LotGestion(idLot);
		}

		private LotGestion(int idLot)
		{
			IdLot = idLot;
		}
	}

	/// <summary>
	/// Data pour afficher un Isu correctement et suivant le flux (fiche ou lien TDM...)
	/// </summary>
	[DataContract]
	public class DescriptionListData
	{
		/// <summary>
		/// Null pour un flux LIENTDM
		/// </summary>
		[DataMember]
		public int? IdIsu { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int? IdLot { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string EanNatif { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int? IdMarque { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool HasMarques { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int? IdEnregistrement { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool HasEnregistrements { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool HasTDM { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool HasCouverture { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool HasCommunication { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public byte IdFlux { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int IdUtilisateurCreation { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool FicheOuLienSupprime { get; set; }
		/// <summary>
		/// Date Scan - ou null si pas encore fait
		/// </summary>
		[DataMember]
		public DateTime? QuandScan { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool HasFiche { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool IsDeletable { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public CouvertureData CouvertureViaEan { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public DateTime DateLivraisonPrevueRedaction { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public DateTime? DateParutionRedaction { get; set; }
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool IsScanDirect { get; set; }
	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class LotDescription
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int IdLot { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public byte IdEtat { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool HaveDescription { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public List<DescriptionListData> Isus { get; set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="idLot"></param>
		/// <returns></returns>
		public static LotDescription ServerCreate(int idLot)
		{
			// Server-side factory; Isus stays null until the server fills it.
			return new LotDescription(idLot);
		}

		private LotDescription(int idLot)
		{
			IdLot = idLot;
		}
	}

	/// <summary>
	/// Le but de la classe est de pouvoir vérifier la coherence du contenu du lot 
	/// et de mettre à jour l'état du lot de manière cohérente.
	/// </summary>
	[DataContract]
	public class LotNommage : DomainBase
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int IdLot { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public byte IdEtat { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public bool HaveDescription { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public byte IdType { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string Emetteur { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string Commentaire { get; set; }

		/// <summary>
		/// Pour le bandeau
		/// </summary>
		[DataMember]
		public string Consignes { get; set; }

		/// <summary>
		/// Pour la liste des ISU
		/// </summary>
		[DataMember]
		public string ConsignesEmetteur { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public byte IdFlux { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public DateTime? DateLivraisonPrevue { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Int16? IdPoleRedacteur { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Int16? IdPoleScan { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Int16? IdPoleSaisie { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public DateTime? DateEmbargo { get; set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="idLot"></param>
		/// <returns></returns>
		public static LotNommage ServerCreate(int idLot)
		{
			// Server-side factory; every optional field, dates and poles included, starts null.
			return new LotNommage(idLot);
		}

		private LotNommage(int idLot)
		{
			IdLot = idLot;
		}

		/// <summary>
		/// Pour vérifier la validation des DateParutionSouhaitee, DateLivraison, Pole Redacteur/Scan/Saisie
		/// </summary>
		/// <param name="idCategorie"></param>
		/// <returns></returns>
		public bool IsValid(byte idCategorie)
		{
			// A planned delivery date is required for every category.
			if (!(DateLivraisonPrevue.HasValue))
			{
				return false;
			}

			// The document category also needs a writing pole; scan and entry poles are not checked for it.
			if (idCategorie == Constants.Lot.Categorie.IdDocument)
			{
				if (!(IdPoleRedacteur.HasValue))
				{
					return false;
				}
			}

			// The article category needs both a scan pole and an entry pole; a missing one fails validation.
			if (idCategorie == Constants.Lot.Categorie.IdArticle)
			{
				if (!IdPoleScan.HasValue || !IdPoleSaisie.HasValue)
				{
					return false;
				}
			}
            // Any other category value passes once the delivery date is set.
            return true;
		}
	}
}
