/*
 * Applies one state change to a batch of selected authors. BeginModify creates four id lists,
 * Modify is called once per selected line to collect the author id and, by category, the id of its
 * person, collectivity or congress record, and EndModify sends all lists with IdEtat in a single
 * ModificationGroupee call through IAuteurDomainService. Calls must follow that order, since the
 * lists exist only after BeginModify.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class ModificationGroupeeViewModel : ModificationEtatGroupeeViewModel<AuteurListData>
    {
        #region private members

        private List<int> m_IdsAuteur;
        private List<int> m_IdsPersonne;
        private List<int> m_IdsCongres;
        private List<int> m_IdsCollectivite;

        #endregion private members

        #region ModificationGroupeeBegin

        public override void BeginModify(int count)
        {
            // Fresh lists for each batch, so ids from an earlier run are not sent again.
            this.m_IdsAuteur = new List<int>();
            this.m_IdsPersonne = new List<int>();
            this.m_IdsCollectivite = new List<int>();
            this.m_IdsCongres = new List<int>();
        }

        #endregion ModificationGroupeeBegin

        #region Accumulateur

        public override void Modify(CommonLineViewModel<AuteurListData> item)
        {
            // Every line contributes its author id, whatever its category.
            this.m_IdsAuteur.Add(item.EntiteReference.Id);

            // A line with IdCategorie 0 ends up in IdsAuteur alone; an unknown category stops the
            // batch with NotImplementedException before anything is sent.
            switch (item.Content.IdCategorie)
            {
                case Constants.Auteur.Categorie.IdPersonnePhysique: this.m_IdsPersonne.Add(item.Content.IdPersonne); break;
                case Constants.Auteur.Categorie.IdCollectivite: this.m_IdsCollectivite.Add(item.Content.IdCollectivite); break;
                case Constants.Auteur.Categorie.IdCongres: this.m_IdsCongres.Add(item.Content.IdCongres); break;
                default: throw new System.NotImplementedException(string.Format("IdCategorie {0} n'est pas défini pour IdAuteur {1}", item.Content.IdCategorie, item.Content.EntiteReference.Id));
                case 0: break;
            }
        }

        #endregion Accumulateur

        #region ModificationGroupeeEnd

        public override void EndModify()
        {
            // Trims spare capacity before the lists are handed to the request object.
            this.m_IdsAuteur.TrimExcess();
            this.m_IdsPersonne.TrimExcess();
            this.m_IdsCollectivite.TrimExcess();
            this.m_IdsCongres.TrimExcess();

            var modificationGroupeeParameters = new ModificationGroupee
            {
                IdsAuteur = this.m_IdsAuteur,
                IdsPersonne = this.m_IdsPersonne,
                IdsCollectivite = this.m_IdsCollectivite,
                IdsCongres = this.m_IdsCongres,
                IdEtat = IdEtat
            };

            using (var svc = ServiceFactory.CreateService<IAuteurDomainService>())
            {
                // One service call carries the whole batch and the target IdEtat.
                svc.Proxy.ModificationGroupee(modificationGroupeeParameters);
            }
        }

        #endregion ModificationGroupeeEnd

        #region PostProcess

        public override bool PostProcess(bool cancelled)
        {
            // Reports success whether or not the run was cancelled.
            return true;
        }

        #endregion PostProcess
    }
}
