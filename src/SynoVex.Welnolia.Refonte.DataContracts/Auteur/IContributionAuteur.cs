/*
 * Describes an author contribution by its short contribution code and its translation language
 * ids, with a method that compares authors against another contribution and a paired hash method;
 * the derived interface adds a settable privilege flag.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataContracts.Auteur
{
    public interface IContributionAuteur
    {
        short IdCodeContribution { get; }
        IList<short> IdLanguesTraductionList { get; }

        bool HasSameAuteur(IContributionAuteur other);
        int GetHasSameAuteurHashCode();
    }

    public interface IContributionAuteurPrivilege : IContributionAuteur
    {
        bool Privilege { get; set; }
    }
}
