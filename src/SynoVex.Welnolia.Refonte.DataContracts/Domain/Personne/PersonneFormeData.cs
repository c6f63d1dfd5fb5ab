using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Extensions;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne
{
	/// <summary>
	/// Category 1 is set on every new name form of a person; the copy constructor leaves it to the
	/// base copy.
	/// </summary>
	[DataContract]
	public class PersonneFormeData : MatiereFormePersonneData
	{
		/// <summary>
		/// With no id, the form starts as a new form from the Welnolia source.
		/// </summary>
		public PersonneFormeData() : base(null, Source.Welnolia.GetId())
		{
			IdCategorie = Constants.Auteur.Categorie.IdPersonnePhysique;
		}

		public PersonneFormeData(int? id, byte idSource) : base(id, idSource)
		{
			IdCategorie = Constants.Auteur.Categorie.IdPersonnePhysique;
		}

		public PersonneFormeData(PersonneFormeData data) : base(data)
		{ }
	}
}
