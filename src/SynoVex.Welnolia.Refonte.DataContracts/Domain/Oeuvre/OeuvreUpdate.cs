/*
 * Update request for one work: title details, author contributions, record ids and forms before
 * and after the edit, an optional work to merge into it, and a flag for updating native forms.
 * ServerCreate fixes IdOeuvre and starts the three lists empty. _OeuvreTreeInfo holds a search
 * tree node, which PrepareForUpdate removes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre
{
    [DataContract]
    public class OeuvreUpdate : DomainBase
    {
        [DataMember]
        public int IdOeuvre { get; private set; }

        /// <summary>
        /// Nullable; null carries no second work id.
        /// </summary>
        [DataMember]
        public int? IdOeuvreToMerge { get; set; }

        [DataMember]
        public TitreDetails TitreDetails { get; set; }

        /// <summary>
        /// Private setter: callers fill the list the constructor created. DataContractSerializer
        /// does not run the constructor when it builds an instance, so the list is then whatever
        /// the payload holds.
        /// </summary>
        [DataMember]
        public IList<ContributionAuteur> ContributionsAuteurs { get; private set; }

        /// <summary>
        /// ID et formes des enregistrements du formulaire AVANT update
        /// </summary>
        [DataMember]
        public IList<IdLibelle<int>> EnregistrementsSrc { get; private set; }

        /// <summary>
        /// ID et formes des enregistrements du formulaire APRÈS update
        /// </summary>
        [DataMember]
        public IList<IdLibelle<int>> EnregistrementsDst { get; private set; }

        [DataMember]
        public bool UpdateFormesNatives { get; set; }

        public override void PrepareForUpdate()
        {
            _OeuvreTreeInfo = null;
        }

        public static OeuvreUpdate ServerCreate(int idOeuvre)
        {
            return new OeuvreUpdate(idOeuvre);
        }

        private OeuvreUpdate(int idOeuvre)
        {
            IdOeuvre = idOeuvre;
            ContributionsAuteurs = new List<ContributionAuteur>();
            EnregistrementsSrc = new List<IdLibelle<int>>();
            EnregistrementsDst = new List<IdLibelle<int>>();
        }

        [DataMember]
        public RechercheControleResultTree.OeuvreNode _OeuvreTreeInfo { get; set; }
    }
}
