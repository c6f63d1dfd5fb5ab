/*
 * Holds commercialisation links, each paired with its list of EntiteReferenceLibelle entries, for
 * data contract serialization; the constructor starts the list empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation
{
    [DataContract]
    public class CommercialisationData
    {
		[DataMember]
		public IList<KeyValuePair<LienCommercialisation, IList<EntiteReferenceLibelle>>> Liens { get; private set; }

		public CommercialisationData()
		{
			Liens = new List<KeyValuePair<LienCommercialisation, IList<EntiteReferenceLibelle>>>();
		}
	}
}
