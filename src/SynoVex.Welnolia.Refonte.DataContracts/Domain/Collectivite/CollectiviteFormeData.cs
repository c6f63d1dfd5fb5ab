/*
 * Collectivity form data: the no-argument and id/source constructors tag the form with the
 * collectivity author category. The copy constructor sets no category itself and leaves all
 * copying to the base copy constructor.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Extensions;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite
{
	[DataContract]
	public class CollectiviteFormeData : MatiereFormeCollectiviteData
	{
		/// <summary>
		/// With no arguments the form has no id and takes the Welnolia source id.
		/// </summary>
		public CollectiviteFormeData() : base(null, Source.Welnolia.GetId())
		{
			IdCategorie = Constants.Auteur.Categorie.IdCollectivite;
		}

		public CollectiviteFormeData(int? id, byte idSource) : base(id, idSource)
		{
			IdCategorie = Constants.Auteur.Categorie.IdCollectivite;
		}

		public CollectiviteFormeData(CollectiviteFormeData data) : base(data)
		{ }
	}
}
