/*
 * Holds the searchable forms of an entity: sort keys, a list of forms with their source and
 * qualifiers, a composite flag and the source of the authority form. The subclass PersonneForme
 * adds name-specific fields, so the forms list can hold plain and person forms together.
 */
using System.Collections.Generic;
using Global = SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class SearchFormes
    {
        /// <summary>
        /// Only searchFormes is created by the constructor; this list stays null until the caller
        /// sets it.
        /// </summary>
        public IList<string> sortFormes;
        public IList<Forme> searchFormes;
        public bool isComposite;
        public Global.Source sourceFormeAutorité;

        public SearchFormes()
        {
            searchFormes = new List<Forme>();
        }

        public class Forme
        {
            public int idForme;
            public byte idTypeForme;
            public Global.Source source;
            public string forme;
            /// <summary>
            /// Not set by any constructor, so a form has null qualifiers unless the caller assigns
            /// a list.
            /// </summary>
            public IList<Qualificatif> qualificatifs;
        }

        // Forme d'un auteur
        public class PersonneForme : Forme
        {
            public byte? idTypeNom;
            public byte? idFormeNom;
            public string patronyme;
            public string nomDirect;
        }

        public class Qualificatif
        {
            public byte idTypeQualificatif;
            public string qualificatif;
        }
    }
}
