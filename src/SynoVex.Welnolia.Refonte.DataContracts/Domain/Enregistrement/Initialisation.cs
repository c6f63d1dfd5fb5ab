/*
 * Carries the data for initialising an enregistrement from an ISU, fixed by IdIsu at ServerCreate.
 * One group of members says whether initialisation can proceed and gives the optional IdOeuvre,
 * IdOeuvreOpp, IdSerieRevue, IdEnregistrementLie and IdEnregistrementClone. The other group is the
 * flags for creating a volume, copying another edition, the digital case and whether the oeuvre,
 * revue or product is new.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class Initialisation : DomainBase
    {
        //Données générées par le serveur qui permettent de rendre le contrôle client simple et rapide
        [DataMember]
        public int IdIsu { get; private set; }

        [DataMember]
        public bool _CanBeInitialised { get; set; }

        [DataMember]
        public int? IdOeuvre { get; set; }

        [DataMember]
        public int? IdOeuvreOpp { get; set; }

        [DataMember]
        public int? IdSerieRevue { get; set; }

        [DataMember]
        public int? IdEnregistrementLie { get; set; }

        [DataMember]
        public int? IdEnregistrementClone { get; set; }

        //Données du client vers le serveur
        [DataMember]
        public bool CréerUnVolume { get; set; }

        [DataMember]
        public bool CopierAutreÉdition { get; set; }

        [DataMember]
        public bool CasNumérique { get; set; }

        [DataMember]
        public bool IsNewOeuvre { get; set; }

        [DataMember]
        public bool IsNewRevue { get; set; }

        [DataMember]
        public bool IsNewProduit { get; set; }

        //.............................................................................
        // Server
        public static Initialisation ServerCreate(int idIsu)
        {
            return new Initialisation(idIsu);
        }

        /// <summary>
        /// Only IdIsu is set, so every flag starts false and every optional id starts null.
        /// </summary>
        private Initialisation(int idIsu)
        {
            IdIsu = idIsu;
        }
    }
}
