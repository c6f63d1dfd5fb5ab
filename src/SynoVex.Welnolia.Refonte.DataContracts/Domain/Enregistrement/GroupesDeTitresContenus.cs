/*
 * Holds the title groups of an enregistrement, fixed by IdEnregistrement at ServerCreate, plus an
 * _FichesDialogueList. Each group has titles as IdLibelle entries, mentions and computed mentions.
 * PrepareForUpdate sets every group's _MentionsCalculees and the dialogue list to null, keeping
 * titles and mentions, so a serialized copy carries only those.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class GroupesDeTitresContenus : DomainBase
    {
        [DataMember]
        public int IdEnregistrement { get; private set; }

        [DataMember]
        public IList<GroupeDeTitre> GroupesDeTitres { get; private set; }
        [DataMember]
        public IList<EnregistrementFD> _FichesDialogueList { get; set; }


        public override void PrepareForUpdate()
        {
            // Needs GroupesDeTitres to be non-null, as a stream lacking the member would leave it,
            // since deserialization skips the constructor.
            foreach (var groupeDeTitre in GroupesDeTitres)
                groupeDeTitre._MentionsCalculees = null;
            _FichesDialogueList = null;
        }

        //.............................................................................
        // Server
        public static GroupesDeTitresContenus ServerCreate(int idEnregistrement)
        {
            return new GroupesDeTitresContenus(idEnregistrement);
        }

        private GroupesDeTitresContenus(int idEnregistrement)
        {
            IdEnregistrement = idEnregistrement;
            // GroupesDeTitres has a private setter, so groups are added to this list rather than
            // replacing it.
            GroupesDeTitres = new List<GroupeDeTitre>();
        }

        //=============================================================================
        [DataContract]
        public class GroupeDeTitre
        {
            [DataMember]
            public IList<IdLibelle<int>> Titres { get; set; }
            [DataMember]
            public IList<string> _MentionsCalculees { get; set; }

            [DataMember]
            public IList<string> Mentions { get; set; }
            

            //.............................................................................
            // Server
            public static GroupeDeTitre ServerCreate()
            {
                return new GroupeDeTitre();
            }

            /// <summary>
            /// Only Titres starts as an empty list; Mentions and _MentionsCalculees stay null until
            /// assigned.
            /// </summary>
            private GroupeDeTitre()
            {
                Titres = new List<IdLibelle<int>>();
            }
        }
    }


}
