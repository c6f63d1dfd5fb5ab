/*
 * Holds a reduced author record built from fields that also exist on AuteurData, and it reuses
 * AuteurData's nested Note type. The public parameterless constructor creates all four lists
 * empty, so readers can add to them at once.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur
{
    [DataContract]
    public class AuteurDataObvoLio
    {
        [DataMember]
        public string NoObvoLio { get; set; }


        [DataMember]
        public string FormeAutorite { get; set; }

        [DataMember]
        public string CategorieAuteur { get; set; }

        /// <summary>
        /// The setter is private, so callers fill this list in place; FormesParalleles and Notes
        /// work the same way.
        /// </summary>
        [DataMember]
        public IList<string> FormesRejetees { get; private set; }

        [DataMember]
        public IList<string> FormesParalleles { get; private set; }

        [DataMember]
        public string Sexe { get; set; }

        [DataMember]
        public string GenreCollectivite { get; set; }

        [DataMember]
        public string GenreCongres { get; set; }

        [DataMember]
        public string Nationalite { get; set; }

        [DataMember]
        public string DateDebutTexte { get; set; }

        [DataMember]
        public string DateDebut { get; set; }

        [DataMember]
        public string DateFinTexte { get; set; }

        [DataMember]
        public string DateFin { get; set; }

        [DataMember]
        public string LanguesEcriture { get; set; }

        [DataMember]
        public string LanguesTraduction { get; set; }

        /// <summary>
        /// Unlike the other lists here, AuteursLiees has a public setter, so a caller may replace
        /// the list made in the constructor or set it to null.
        /// </summary>
        [DataMember]
        public IList<IdLibelle<int>> AuteursLiees { get; set; }

        [DataMember]
        public string CreationObvoLioQuand { get; set; }

        [DataMember]
        public IList<AuteurData.Note> Notes { get; private set; }

        public AuteurDataObvoLio()
        {
            FormesRejetees = new List<string>();
            FormesParalleles = new List<string>();
            AuteursLiees = new List<IdLibelle<int>>();
            Notes = new List<AuteurData.Note>();
        }
    }
}
