/*
 * Data contract for an editorial department record, extending CommonData with an entity reference
 * of type IdDepartementEditorial. It gathers the Appellations, an ActeurJuridique as an IdLibelle
 * pair, contact and liaison data, commercialisation data, and a Marques list of
 * ActeurJuridiqueData.MarqueLie.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
    [DataContract]
    public class DepartementEditorialData : CommonData
    {
        [DataMember]
        public int IdDepartementEditorial { get; private set; }
        [DataMember]
        public IList<AppellationData> Appellations { get; private set; } 
        [DataMember]
        public IdLibelle<int> ActeurJuridique { get; set; }
        [DataMember]
        public string DateDebut { get; set; }
        [DataMember]
        public string CnufEditeur { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public string CommentaireEditorial { get; set; }
        [DataMember]
        public MoyenDeLiaisonData MoyenDeLiaisonData { get; set; }
        [DataMember]
        public LienContactData LienContactData { get; set; }
        [DataMember] 
        public CommercialisationParData CommercialisationParData { get; set; }
        [DataMember]
        public IList<ActeurJuridiqueData.MarqueLie> Marques { get; set; }
        
        [DataMember]
        public int? Ingres_so_irefsocie { get; set; }

        /// <summary>
        /// Only Appellations is initialized, and every other reference member starts null.
        /// Deserialization bypasses this constructor, so Appellations then depends on the
        /// serialized data.
        /// </summary>
        public DepartementEditorialData(int idDepartementEditorial)
            : base(new EntiteReference(Constants.Global.TypeEntite.IdDepartementEditorial, idDepartementEditorial))
        {
            IdDepartementEditorial = idDepartementEditorial;
            Appellations = new List<AppellationData>();
        }
    }
}
