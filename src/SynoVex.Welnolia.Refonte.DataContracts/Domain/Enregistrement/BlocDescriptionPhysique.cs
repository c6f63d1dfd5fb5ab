/*
 * Serializable data contract for the physical-description block of one record, keyed by
 * IdEnregistrement. It holds the description data, the contained elements, a set of boolean flags,
 * and lists of open FD records and RDUE records. Instances come from ServerCreate, which fixes the
 * id. Every other member can be set afterward, and the lists stay null until a caller assigns
 * them.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class BlocDescriptionPhysique : DomainBase
    {
        [DataMember]
        public int IdEnregistrement { get; private set; }

        [DataMember]
        public DescriptionPhysiqueData DescriptionPhysiqueData { get; set; }

        [DataMember]
        public ElementsContenus ElementsContenus { get; set; }

        [DataMember]
        public bool LivreEnMain { get; set; }

        [DataMember]
        public bool POD { get; set; }

        [DataMember]
        public bool CNL { get; set; }

        [DataMember]
        public IList<EnregistrementFD> FichesDialogueOuvertes { get; set; }

        [DataMember]
        public IList<EnregistrementRDUE> EnregistrementsRDUE { get; set; }

        [DataMember]
        public bool EditionAutomatique { get; set; }


        [DataMember]
        public bool ContenuCoffret { get; set; }

        #region ServerCreate
        /// <summary>
        /// Private, so outside deserialization ServerCreate is the only way to build one. With the
        /// private setter, the record id cannot change after creation.
        /// </summary>
        private BlocDescriptionPhysique(int idEnregistrement)
        {
            IdEnregistrement = idEnregistrement;
        }

        public static BlocDescriptionPhysique ServerCreate(int idEnregistrement)
        {
            return new BlocDescriptionPhysique(idEnregistrement);
        }
        #endregion
    }
}
