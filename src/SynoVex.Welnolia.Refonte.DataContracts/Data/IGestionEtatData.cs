/*
 * Four separate interfaces each expose a settable Etat and a getter-only history of Etat and
 * QuandQui pairs. The later interfaces add a Source, a Statut with its own history, or both plus
 * an ObvoLio link level and a boolean matching history. None inherits from another, so each one
 * repeats the shared members.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data
{
    public interface IGestionEtatData
    {
        Etat Etat { get; set; }           
        /// <summary>
        /// The history is a list of pairs, not a dictionary, so the same Etat may recur; because it
        /// is getter-only, the list cannot be replaced through the interface.
        /// </summary>
        IList<KeyValuePair<Etat, QuandQui>> EtatHistorique { get; }
    }

    public interface IGestionEtatSourceData
    {
        Etat Etat { get; set; }
        IList<KeyValuePair<Etat, QuandQui>> EtatHistorique { get; }
        Source Source { get; set; }
    }

    public interface IGestionEtatStatutData
    {
        Etat Etat { get; set; }
        IList<KeyValuePair<Etat, QuandQui>> EtatHistorique { get; }
        Statut Statut { get; set; }
        IList<KeyValuePair<Statut, QuandQui>> StatutHistorique { get; }
    }

    public interface IGestionEtatStatutSourceNiveauLiaisonObvoLioData
    {
        Etat Etat { get; set; }
        IList<KeyValuePair<Etat, QuandQui>> EtatHistorique { get; }
        Statut Statut { get; set; }
        IList<KeyValuePair<Statut, QuandQui>> StatutHistorique { get; }
        Source Source { get; set; }

        /// <summary>
        /// Byte level of the link with ObvoLio; RapprochementHistorique tracks each time the matching
        /// flag was set or cleared.
        /// </summary>
        byte NiveauLiaisonObvoLio { get; set; }
        IList<KeyValuePair<bool, QuandQui>> RapprochementHistorique { get; }
    }
}
