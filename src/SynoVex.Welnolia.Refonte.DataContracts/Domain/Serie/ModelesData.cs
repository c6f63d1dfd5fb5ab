/*
 * Groups a series' modèles and accompanying materials under IdSerie. The constructor starts both
 * lists empty so callers can add to them directly.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class ModelesData : DomainBase {
        #region Membres

        [DataMember]
        public int IdSerie { get; set; }
        [DataMember]
        public IList<MaterielData> MaterielsAccompagnement { get; set; }
        [DataMember]
        public IList<ModeleBaseData> Modeles { get; set; }

        #endregion Membres

        /// <summary>
        /// No parameterless constructor is declared, so code that builds one must supply idSerie.
        /// </summary>
        public ModelesData(int idSerie) {
            IdSerie = idSerie;
            MaterielsAccompagnement = new List<MaterielData>();
            Modeles = new List<ModeleBaseData>();
        }
    }
}
