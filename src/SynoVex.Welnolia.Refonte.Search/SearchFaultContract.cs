using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Contrat de défaut en cas d'erreur lors de la recherche.
    /// </summary>
    [DataContract]
    public class SearchFaultContract
    {
        /// <summary>
        /// Le flag de l'erreur indiquant s'il s'agit d'une erreur de parsing de la requête.
        /// </summary>
        [DataMember]
        public bool IsQueryParserException { get; set; }

        /// <summary>
        /// Le message décrivant l'erreur.
        /// </summary>
        [DataMember]
        public string Message { get; set; }
    }
}
