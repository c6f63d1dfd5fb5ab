/*
 * Bundles what is needed to create a company: a new legal actor, addresses, a personal-contact
 * flag, brand data, commercial links and contact links. The constructor builds every member, so a
 * fresh instance has no null parts. Most members have private setters, so callers fill the
 * collections in place. IsReference = true makes DataContractSerializer keep object identity,
 * writing shared instances once with reference ids.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe
{
    [DataContract(IsReference = true)]
    public class VelralorCreationSociete
    {
        [DataMember]
        public ActeurJuridiqueExNihilo ActeurJuridique { get; private set; }

        [DataMember]
        public IList<Adresse> AdresseList { get; private set; }

        [DataMember]
        public bool CoordonnéesPersonnelles { get; set; }
        
        [DataMember]
        public VelralorMarqueData Marque { get; private set; }

        /// <summary>
        /// The one collection with a public setter, so it can be replaced outright and may be set
        /// to null.
        /// </summary>
        [DataMember]
        public IList<LienWithC15n> LienWithC15nList { get; set; }

        [DataMember]
        public IList<LienWithContact> ContactLienContactList { get; private set; }

        public VelralorCreationSociete()
        {
            // A new legal actor built here is always tagged with the Velralor source; callers that
            // need another source must overwrite it after construction.
            ActeurJuridique = new ActeurJuridiqueExNihilo
            {
                Source = Source.Velralor
            };
            AdresseList = new List<Adresse>();
            CoordonnéesPersonnelles = false;
            Marque = new VelralorMarqueData();
            LienWithC15nList = new List<LienWithC15n>();
            ContactLienContactList = new List<LienWithContact>();
        }
    }

    /// <summary>
    /// Brand data for the new company. Its constructor starts the three strings empty and
    /// IdProduitSet as an empty List, which does not reject duplicate ids.
    /// </summary>
    public class VelralorMarqueData
    {
        [DataMember]
        public string Appellation { get; set; }

        [DataMember]
        public string Sigle { get; set; }

        [DataMember]
        public string LieuDePublication { get; set; }

        [DataMember]
        public ICollection<short> IdProduitSet { get; set; }

        public VelralorMarqueData()
        {
            Appellation = "";
            Sigle = "";
            LieuDePublication = "";
            IdProduitSet = new List<short>();
        }
    }
}
