/*
 * Holds one author contribution to a record: a contribution code, translation languages, a
 * privilege flag, proposed name forms, and an author identified by one of several optional ids or
 * by a normalized name form. The copy constructor gives the copy its own language list and its own
 * proposition form objects. HasSameAuteur and GetHasSameAuteurHashCode form a matching equality
 * and hash pair. Both walk the same keys in the same priority order: author, person, collectivity,
 * congress, then normalized form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class ContributionAuteur : IContributionAuteurPrivilege, IContributionAuteur
    {
        /// <summary>
        /// The person, collectivity and congress ids and the proposition forms stay null;
        /// FormeNormeeAuteur starts empty so the last fallback in HasSameAuteur and in the hash has
        /// a string to use.
        /// </summary>
        public ContributionAuteur()
        {
            this.Id = null;
            this.IdCodeContribution = 0;
            this.IdLanguesTraduction = null;
            this.IdAuteur = null;
            this.IsAuteurInconnu = false;
            this.FormeNormeeAuteur = "";
            this.FormeNominaleAuteur = "";
            this.Privilege = false;
        }

        public ContributionAuteur(ContributionAuteur other)
        {
            this.Id = other.Id;
            this.IdCodeContribution = other.IdCodeContribution;
            // ToList builds a new list, so adding or removing languages on the copy does not touch
            // the source's list.
            this.IdLanguesTraduction = other.IdLanguesTraduction == null ? (IList<short>)null : other.IdLanguesTraduction.ToList<short>();
            this.IdAuteur = other.IdAuteur;
            this.IsAuteurInconnu = other.IsAuteurInconnu;
            this.IdPersonne = other.IdPersonne;
            this.IdCollectivite = other.IdCollectivite;
            this.IdCongres = other.IdCongres;
            this.FormeNormeeAuteur = other.FormeNormeeAuteur;
            this.FormeNominaleAuteur = other.FormeNominaleAuteur;
            this.Privilege = other.Privilege;
            this.PropositionPersonneForme = other.PropositionPersonneForme == null ? null : new PersonneFormeData(other.PropositionPersonneForme);
            this.PropositionCollectiviteForme = other.PropositionCollectiviteForme == null ? null : new CollectiviteFormeData(other.PropositionCollectiviteForme);
            this.PropositionCongresForme = other.PropositionCongresForme == null ? null : new CongresFormeData(other.PropositionCongresForme);
        }

        [DataMember]
        public int? Id { get; set; }
        [DataMember]
        public short IdCodeContribution { get; set; }
        [DataMember]
        public IList<short> IdLanguesTraduction { get; set; }
        [DataMember]
        public int? IdAuteur { get; set; }
        [DataMember]
        public bool IsAuteurInconnu { get; set; }
        [DataMember]
        public int? IdPersonne { get; set; }
        [DataMember]
        public int? IdCollectivite { get; set; }
        [DataMember]
        public int? IdCongres { get; set; }
        [DataMember]
        public string FormeNormeeAuteur { get; set; }
        [DataMember]
        public string FormeNominaleAuteur { get; set; }
        [DataMember]
        public bool Privilege { get; set; }
        [DataMember]
        public PersonneFormeData PropositionPersonneForme { get; set; }
        [DataMember]
        public CollectiviteFormeData PropositionCollectiviteForme { get; set; }
        [DataMember]
        public CongresFormeData PropositionCongresForme { get; set; }

        public void PrepareForUpdate()
        {
        }

        public static ContributionAuteur ServerCreate(int id)
        {
            return new ContributionAuteur(id);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the defaults are set before Id.
        /// </summary>
        private ContributionAuteur(int id)
          : this()
        {
            this.Id = new int?(id);
        }

        #region Implementation de l'interface IContributionAuteurPrivilege

        /// <summary>
        /// Returns the same list instance as IdLanguesTraduction, so changes made through it show
        /// in both.
        /// </summary>
        public IList<short> IdLanguesTraductionList
        {
            get { return IdLanguesTraduction; }
        }

        public bool HasSameAuteur(IContributionAuteur other)
        {
            // other must be a ContributionAuteur; any other implementation makes this cast throw.
            var otherContribAuthor = (ContributionAuteur)other;
            // The first key present on either side decides alone. If a has IdAuteur 4 and b has
            // none, the result is false even when their IdPersonne match; if both have only
            // IdPersonne 7, the result is true whatever their IdCollectivite.
            if (IdAuteur != null || otherContribAuthor.IdAuteur != null)
                return IdAuteur == otherContribAuthor.IdAuteur;

            if (IdPersonne != null || otherContribAuthor.IdPersonne != null)
                return IdPersonne == otherContribAuthor.IdPersonne;

            if (IdCollectivite != null || otherContribAuthor.IdCollectivite != null)
                return IdCollectivite == otherContribAuthor.IdCollectivite;

            if (IdCongres != null || otherContribAuthor.IdCongres != null)
                return IdCongres == otherContribAuthor.IdCongres;

            return FormeNormeeAuteur.Equals(otherContribAuthor.FormeNormeeAuteur);
        }

        public int GetHasSameAuteurHashCode()
        {
            // Returns the first key set, in the same order as HasSameAuteur, so equal
            // contributions get equal codes; an author id 7 and a person id 7 collide, and
            // HasSameAuteur then tells them apart.
            if (IdAuteur.HasValue) return IdAuteur.Value;
            if (IdPersonne.HasValue) return IdPersonne.Value;
            if (IdCollectivite.HasValue) return IdCollectivite.Value;
            if (IdCongres.HasValue) return IdCongres.Value;

            return FormeNormeeAuteur.GetHashCode();
        }
        #endregion
    }
}
