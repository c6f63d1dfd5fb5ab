/*
 * Groups the AuteurOeuvre links of one author. The constructor fixes the author id through a
 * private setter. Oeuvres starts empty and can be filled or replaced.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur
{
    [DataContract]
    public class AuteurLiaisonOeuvreData
    {
        [DataMember]
        public int IdAuteur { get; private set; }
        
        [DataMember]
        public IList<AuteurOeuvre> Oeuvres { get; set; }

        public AuteurLiaisonOeuvreData(int idAuteur)
        {
            this.IdAuteur = idAuteur;
            this.Oeuvres = new List<AuteurOeuvre>();
        }
    }
}
