/*
 * Holds the data for a legal actor created from scratch, exchanged through its [DataMember]
 * properties. The constructor gives every member except Source a starting value: a private
 * commercial structure category, no legal form, empty texts, unknown status and activities,
 * locality 0 and an empty identifier list. DataContractSerializer does not run constructors, so a
 * deserialized instance holds only what the stream carries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using Statut = SynoVex.Welnolia.Refonte.Constants.Global.Statut;
using Source = SynoVex.Welnolia.Refonte.Constants.Global.Source;


namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique
{
    [DataContract]
    public class ActeurJuridiqueExNihilo : DomainBase, IActeurJuridiqueActivitéCommon
    {
        public ActeurJuridiqueExNihilo()
        {
            // The constant must fit in a byte, since IdCategorieJuridique is declared as byte.
            IdCategorieJuridique = Constants.Societe.CategorieJuridique.IdStructureCommercialePrive;
            // Starts with no legal form, which the nullable short allows.
            IdFormeJuridique = null;
            FormeLongue = string.Empty;
            FormeClassement = string.Empty;
            DateDebut = string.Empty;
            Statut = Statut.Inconnu;
            IdLocaliteNationalite = 0;
            // GetId returns these ids as short.
            IdActivitePrincipale = Constants.Societe.ActivitePrincipale.Inconnu.GetId();
            IdActiviteEdition = Constants.Societe.ActiviteEdition.Inconnu.GetId();
            TermeRejete = string.Empty;
            // Starts as an empty list so identifiers can be added without a null check.
            IdentifiantNationalList = new List<ActeurJuridiqueSignaletique.LocalIdentifiantNational>();
        }

        [DataMember]
        public byte IdCategorieJuridique { get; set; }

        [DataMember]
        public short? IdFormeJuridique { get; set; }     //short? pour 25958

        [DataMember]
        public string FormeLongue { get; set; }

        [DataMember]
        public string FormeClassement { get; set; }

        [DataMember]
        public string DateDebut { get; set; }

        [DataMember]
        public Statut Statut { get; set; }

        /// <summary>
        /// Source is not set by the constructor, so it holds the enum's zero value until assigned.
        /// </summary>
        [DataMember]
        public Source Source { get; set; }

        [DataMember]
        public int IdLocaliteNationalite { get; set; }

        [DataMember]
        public short IdActivitePrincipale { get; set; }

        [DataMember]
        public short IdActiviteEdition { get; set; }

        [DataMember]
        public string TermeRejete { get; set; }

        [DataMember]
        public IList<ActeurJuridiqueSignaletique.LocalIdentifiantNational> IdentifiantNationalList { get; set; }
    }
}
