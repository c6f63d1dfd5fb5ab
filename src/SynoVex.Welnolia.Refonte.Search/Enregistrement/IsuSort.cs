/*
 * Holds one sort column and a direction for ISU results. It parses them from request strings and
 * renders them back as text.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Enregistrement
{
    [DataContract]
    public class IsuSort
    {
        public enum OrderBy
        {
            QuandLivraisonPrevu,
            IdIsu,
            IdLot,
            TypeLot,
            Carton,
            Emetteur,
            Pole,
            Titre,
            Marque,
            Etat,
            UtilisateurCreationLot,
            UtilisateurRedacteur,
            EanNatif,
            IdEnregistrement,
            TypeRejet,
            RaisonInaccessibilité,
            Distributeur,
            Plateforme,
            PNB,
        }

        [DataMember]
        public OrderBy Sort { get; set; }

        [DataMember]
        public bool Descending { get; set; }

        public override string ToString()
        {
            var result = Sort.ToString();
            // Example: Sort = Titre with Descending = true gives "Titre desc", and with false
            // gives just "Titre".
            return Descending ? result + " desc" : result;
        }

        public static IsuSort ParseRequest(string orderBy, bool descending)
        {
            // With a string argument, Enum.IsDefined matches member names exactly and is
            // case-sensitive. So "titre" or a numeric string such as "3" returns null instead of a
            // sort. The guard also means Enum.Parse below only ever receives a valid name, so it
            // cannot throw.
            if (string.IsNullOrEmpty(orderBy) || !Enum.IsDefined(typeof(OrderBy), orderBy))
            {
                return null;
            }
            return new IsuSort { Sort = (OrderBy)Enum.Parse(typeof(OrderBy), orderBy), Descending = descending };
        }
    }
}
