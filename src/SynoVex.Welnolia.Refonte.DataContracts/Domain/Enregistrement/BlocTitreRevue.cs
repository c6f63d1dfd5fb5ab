/*
 * Carries one journal-title block of a record across a data-contract boundary: the record and
 * block ids, the title details, author contributions, series links and dialogue cards. Instances
 * are built through static ServerCreate factories over private constructors, and the nested link
 * type works the same way. PrepareForUpdate clears the dialogue-card list before an update.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class BlocTitreRevue : DomainBase
    {
        [DataMember]
        public int IdEnregistrement { get; private set; }
        [DataMember]
        public long IdBlocTitre { get; private set; } // donné par l'entité Bloc-Titre
        [DataMember]
        public TitreRevueDetails TitreRevueDetails { get; private set; }
        [DataMember]
        public IList<ContributionAuteur> ContributionsAuteurs { get; private set; }

        [DataMember] // n'est utile que pour l'UI : à la saisie
        public IList<LiaisonSerieRevue> LiaisonSerieRevueList { get; private set; }

        [DataContract]
        public class LiaisonSerieRevue
        {
            /// <summary>
            /// Gives a new link empty strings and a fresh TitreDetails, so input code can bind to
            /// them without null checks; both ids start unset.
            /// </summary>
            public LiaisonSerieRevue()
            {
                IdBlocTitre = null;
                IdSerieRevue = null;
                _Titre = "";
                PropositionSerieRevue = new TitreDetails();
                Numerotation = "";
            }

            [DataMember]
            public long? IdBlocTitre { get; private set; }

            [DataMember]
            public int? IdSerieRevue { get; set; }

            [DataMember]
            public string _Titre { get; set; }

            [DataMember]
            public TitreDetails PropositionSerieRevue { get; set; }

            [DataMember]
            public string Numerotation { get; set; }

            public static BlocTitreRevue.LiaisonSerieRevue ServerCreate(long idBlocTitre)
            {
                return new LiaisonSerieRevue(idBlocTitre);
            }

            /// <summary>
            /// Does not chain to the public constructor, so a server-made link keeps _Titre,
            /// Numerotation and PropositionSerieRevue null.
            /// </summary>
            private LiaisonSerieRevue(long idBlocTitre)
            {
                IdBlocTitre = idBlocTitre;
            }
        }
        [DataMember]
        public IList<EnregistrementFD> _FichesDialogueList { get; set; }

        /// <summary>
        /// Sets the list to null instead of emptying it, so code that reads _FichesDialogueList
        /// afterwards must allow for null.
        /// </summary>
        public override void PrepareForUpdate()
        {
            _FichesDialogueList = null;
        }

        public static BlocTitreRevue ServerCreate(int idEnregistrement, long idBlocTitre, TitreRevueDetails titreRevueDetails)
        {
            return new BlocTitreRevue(idEnregistrement, idBlocTitre, titreRevueDetails);
        }

        /// <summary>
        /// Both lists start empty so contributions and links can be added at once;
        /// _FichesDialogueList is left null.
        /// </summary>
        private BlocTitreRevue(int idEnregistrement, long idBlocTitre, TitreRevueDetails titreRevueDetails)
        {
            IdEnregistrement = idEnregistrement;
            IdBlocTitre = idBlocTitre;
            this.TitreRevueDetails = titreRevueDetails;
            this.ContributionsAuteurs = new List<ContributionAuteur>();

            LiaisonSerieRevueList = new List<BlocTitreRevue.LiaisonSerieRevue>();

        }
    }
}
