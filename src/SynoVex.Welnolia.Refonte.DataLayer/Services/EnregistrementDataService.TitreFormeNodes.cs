/*
 * Builds the TitreForme and Exposition nodes of a result tree from database rows, resolving ids to
 * labelled items through dictionaries and a lookup held in fields. Those fields are shared state:
 * they must be filled before either builder runs, and both builders read collectiviteDict.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>State and node builders shared by ConvertTitreFormeResult.</summary>
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>
        /// Maps an exposition id to the ids of its organising collectivities. For an id with no
        /// entry, the ILookup indexer yields an empty sequence, so that exposition gets an empty
        /// list.
        /// </summary>
        private ILookup<int, int> idCollectiviteOrganisatriceLookup;
        private Dictionary<int, IdCodeLibelle<int>> collectiviteDict;
        private Dictionary<int, IdCodeLibelle<int>> personneDict;
        private Dictionary<int, TitreFormeResultTree.TitreFormeNode> titreFormeNodeDict;
        private Dictionary<int, TitreFormeResultTree.ExpositionNode> expositionNodeDict;
        /// <summary>
        /// As a field, it gives TitreNorme a ref target inside an expression-bodied member, and
        /// whatever TitreNorme writes there stays until the next call.
        /// </summary>
        private int dummyTitlePrefix;

        /// <summary>
        /// Optional ids are resolved only when present; a null id leaves CollectiviteAccueil or
        /// Personne null without any dictionary lookup.
        /// </summary>
        private TitreFormeResultTree.TitreFormeNode CreateTitreFormeNode(TitreForme_TitreForme tf) => new TitreFormeResultTree.TitreFormeNode
        {
            IdTitreForme = tf.Id,
            Categorie = (Constants.TitreForme.Categorie)tf.IdCategorie,
            CollectiviteAccueil = tf.IdCollectiviteAccueil.HasValue ? collectiviteDict.ItemOrDefault(tf.IdCollectiviteAccueil.Value) : null,
            Ville = tf.Ville,
            Date = tf.Date,
            Personne = tf.IdPersonne.HasValue ? personneDict.ItemOrDefault(tf.IdPersonne.Value) : null,
            Etat = (Constants.Global.Etat)tf.IdEtat
        };

        private TitreFormeResultTree.ExpositionNode CreateExpositionNode(TitreForme_Exposition e) => new TitreFormeResultTree.ExpositionNode
        {
            IdExposition = e.Id,
            Titre = TitreCalipseUtils.TitreDetailsFromXml(e.Titre).TitreNorme(ref dummyTitlePrefix),
            CollectiviteOrganisatriceList = idCollectiviteOrganisatriceLookup[e.Id].Select(id => collectiviteDict.ItemOrDefault(id)).ToList(),
            Etat = (Constants.Global.Etat)e.IdEtat
        };
    }
}
