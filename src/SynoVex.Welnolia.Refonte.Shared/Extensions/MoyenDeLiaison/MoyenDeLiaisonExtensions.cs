/*
 * Builds one-line text for contact means and tests an address for emptiness. Address and
 * telecoordinate formatting look ids up through the table data to get type, service and country
 * labels. Each part is then passed, in a fixed order, to AppendWithSeparatorIf together with the
 * separator meant to go before it.
 */
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.Extensions.MoyenDeLiaison
{
    public static class MoyenDeLiaisonExtensions
    {

        public static string CompleteAdresseAsString(this Adresse adresse, GlobalTableData globalTableData, MoyenDeLiaisonTableData moyenDeLiaisonTableData)
        {
            StringBuilder sb = new StringBuilder(64);
            // The street type and the country are looked up once, up front; the street type label
            // then decides which separator goes before the street name.
            string typeVoie = moyenDeLiaisonTableData.GetTypeVoieIf(adresse.IdTypeVoie);
            string localitePays = globalTableData.GetLocaliteIf(adresse.IdLocalitePays);
            sb.AppendWithSeparatorIf(", ", adresse.ComplementsLocalisation);
            sb.AppendWithSeparatorIf(", ", adresse.NumeroVoie);
            sb.AppendWithSeparatorIf(", ", typeVoie);
            // With a type label, the name is passed a single space so that type and name read
            // together as one phrase; without one, the name is passed the usual ", ".
            string separator = typeVoie == null ? ", " : " ";   // Séparateur si type de voie vide.
            sb.AppendWithSeparatorIf(separator, adresse.NomVoie);
            sb.AppendWithSeparatorIf(", ", adresse.ComplementsAdresse);
            sb.AppendWithSeparatorIf(", ", adresse.CodePostal);
            sb.AppendWithSeparatorIf(", ", adresse.Ville);
            sb.AppendWithSeparatorIf(", ", adresse.DepartementEtatProvince);
            sb.AppendWithSeparatorIf(", ", localitePays);
            
            return sb.ToString();
        }

        /// <summary> Champs de l'adresse tous à zéro sauf idTypeAdresse. </summary>
        public static bool IsEmpty(this Adresse adresse)
        {
            // IdTypeAdresse is not tested, so an address with only a type set is empty.
            return adresse.ComplementsLocalisation.IsNullOrWhiteSpace()
                   && adresse.NumeroVoie.IsNullOrWhiteSpace()
                   && adresse.IdTypeVoie == 0
                   && adresse.NomVoie.IsNullOrWhiteSpace()
                   && adresse.ComplementsAdresse.IsNullOrWhiteSpace()
                   && adresse.CodePostal.IsNullOrWhiteSpace()
                   && adresse.Ville.IsNullOrWhiteSpace()
                   && adresse.DepartementEtatProvince.IsNullOrWhiteSpace()
                   && adresse.IdLocalitePays == 0
                   && !adresse.DateValiditeDebut.HasValue
                   && !adresse.DateValiditeFin.HasValue;
        }

        public static string CompleteTelecoordonneeAsString(this Telecoordonnee telecoordonnee, MoyenDeLiaisonTableData moyenDeLiaisonTableData)
        {
            StringBuilder sb = new StringBuilder(64);
            // The result starts with the type label and a colon, followed by the dialling prefix
            // passed with " +", the value passed with a space, and the service label passed with
            // ", ".
            string typeTelecoordonnee = moyenDeLiaisonTableData.GetTypeTelecoordonnee(telecoordonnee.IdTypeTelecoordonnee);
            string typeService = moyenDeLiaisonTableData.GetTypeServiceIf(telecoordonnee.IdTypeService);
            sb.Append(typeTelecoordonnee);
            sb.Append(':');
            sb.AppendWithSeparatorIf(" +", telecoordonnee.Indicatif);

            sb.AppendWithSeparatorIf(" ", telecoordonnee.Valeur);
            sb.AppendWithSeparatorIf(", ", typeService);
            
            return sb.ToString();
        }
    }
}
