/*
 * Congress form data builds on the collectivity form and adds a separate congress name, Congres,
 * which every constructor sets to a non-null Nom. Validation always checks that name. It consults
 * the inherited collectivity checks only through IsValid(bool) with true, for a congress tied to
 * an organising collectivity.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Extensions;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres
{
	[DataContract]
	public class CongresFormeData : MatiereFormeCollectiviteData
	{
		public CongresFormeData() : base(null, Source.Welnolia.GetId())
		{
			IdCategorie = Constants.Auteur.Categorie.IdCongres;
			// A fresh Nom here means IsValid never meets a null Congres on an object built by
			// these constructors.
			Congres = new MatiereFormeCollectiviteData.Nom();
		}

		public CongresFormeData(int? id, byte idSource) : base(id, idSource)
		{
			IdCategorie = Constants.Auteur.Categorie.IdCongres;
			Congres = new MatiereFormeCollectiviteData.Nom();
		}

		public CongresFormeData(CongresFormeData data) : base(data)
		{
			// The copy gets its own Nom built from the source's name, so the two objects do not
			// share one reference.
			Congres = new MatiereFormeCollectiviteData.Nom(data.Congres);
		}

		[DataMember]
		public MatiereFormeCollectiviteData.Nom Congres { get; set; }

		/// <summary>
		/// Only the congress name is checked here. The base collectivity checks are not consulted.
		/// </summary>
		public override bool IsValid()
		{
			if (!Congres.IsValid()) return false;
			return true;
		}

		/// <summary>
		/// With false the result matches IsValid(). With true, a valid congress name must also pass
		/// the base checks.
		/// </summary>
		public bool IsValid(bool deCollectiviteOrganisatrice)
		{
			if (!Congres.IsValid()) return false;
			if (!deCollectiviteOrganisatrice) return true;
			return base.IsValid();
		}
	}
}
