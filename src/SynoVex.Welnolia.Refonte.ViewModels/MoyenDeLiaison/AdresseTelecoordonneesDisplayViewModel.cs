/*
 * Builds read-only display text for an address and its telecoordinates once, at construction,
 * using the shared instance lookup data. Later changes to the address are not reflected. With a
 * null address all three lists and strings are null, and a separate telecoordinate list can be
 * supplied in place of the address's own.
 */
using System.Linq;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared.Extensions.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.ViewModels.MoyenDeLiaison
{
	public class AdresseTelecoordonneesDisplayViewModel
	{
		// *** Properties ***

		public List<string> TypeAdresseList { get; private set; }

		public string AdresseComplete { get; private set; }

		public List<string> TelecoordonneeCompleteList { get; private set; }

		internal Adresse AdresseModel { get; private set; }



		// *** Constructor ***

		public AdresseTelecoordonneesDisplayViewModel(Adresse adresse)
			: this(adresse, adresse == null ? null : adresse.TelecoordonneeList)
		{
		}

		/// <summary>
		/// Each output is null when its source is null, so views must cope with null rather than
		/// empty values.
		/// </summary>
		public AdresseTelecoordonneesDisplayViewModel(Adresse adresse, IEnumerable<Telecoordonnee> telecoordonneeList)
		{
			AdresseModel = adresse;

			InstanceData instanceData = InstanceData.Instance;

			TypeAdresseList = adresse == null ? null : adresse.IdTypeAdresse.Select(idTypeAdresse => instanceData.MoyenDeLiaison.GetTypeAdresse(idTypeAdresse)).ToList();
			AdresseComplete = adresse == null ? null : adresse.CompleteAdresseAsString(instanceData.Global, instanceData.MoyenDeLiaison);
			TelecoordonneeCompleteList = telecoordonneeList == null ? null : telecoordonneeList.Select(tc => tc.CompleteTelecoordonneeAsString(instanceData.MoyenDeLiaison)).ToList();
		}
	}
}
