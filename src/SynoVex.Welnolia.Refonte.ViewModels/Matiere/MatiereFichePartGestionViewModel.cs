/*
 * Loads and saves the administrative details of a subject record, and lets the user share person
 * or organisation subjects as author records. The constructor stores the MatiereData and then
 * reloads. Reloading and saving both switch on Data.IdCategorie to pick the subject, person or
 * organisation domain service, and each call opens its own service holder in a using block.
 * Reloading wraps the fetched EntiteGestion in a new EntiteGestionEditViewModel held in Content,
 * and saving reads Content.Model.EntiteGestion back, so a save depends on an earlier reload.
 * MsgPartage and PeutEtreMixte are computed from Data on every read, and RendreMixte signals a
 * change when sharing succeeds.
 */
using System;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.Models;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;

using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

using SynoVex.Welnolia.Refonte.ServiceContracts;

using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.Constants.Matiere;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    /// <summary>
    /// Administrative-details part of a subject record; the service used for reading and saving
    /// depends on the record's category.
    /// </summary>
    public class MatiereFichePartGestionViewModel : FichePartEditModelViewModelBase<EntiteGestionEditViewModel>
    {

        /// <summary>
        /// Only the constructor assigns this. Its category selects the service, and its
        /// category-specific id selects the record to fetch.
        /// </summary>
        public MatiereData Data { get; private set; }

        /// <summary>
        /// The constructor binds this to RendreMixte through a DelegateCommand that has no
        /// availability predicate of its own.
        /// </summary>
        public ICommand MixteCommand { get; set; }

        public MatiereFichePartGestionViewModel(MatiereData matiereData)
        {
            this.Data = matiereData;
            // Data must be assigned before this call, because loading in this class switches on
            // Data.IdCategorie and reads the typed ids from it.
            Reload();
            MixteCommand = new DelegateCommand(RendreMixte);
        }

        /// <summary>
        /// For example, a person subject with no subdivision and a null IdAuteur gives the
        /// shareable message. The same subject with an IdAuteur gives the mixed message. A series
        /// subject gives "Fiche matière uniquement".
        /// </summary>
        public String MsgPartage
        {
            get
            {

                // Only person or organisation subjects with no subdivision on the authority can be
                // shared as an author record.
                if ((Data.IdCategorie == Constants.Matiere.Categorie.IdNomPersonne || Data.IdCategorie == Constants.Matiere.Categorie.IdCollectivite) && !Data.ExisteSubdivisionSurAutorite)
                {
                    // A record that already has an author id is shown as shared (mixed) rather
                    // than shareable.
                    return Data.IdAuteur == null  ? "Cette fiche peut être partagée comme auteur." : "Cette fiche est mixte.";
                }
                else
                {
                    // This branch covers every other category, and also person or organisation
                    // subjects whose authority has a subdivision.
                    return "Fiche matière uniquement";
                }
            }
        }

        /// <summary>
        /// This is true in exactly the case where MsgPartage returns the shareable message. For
        /// example, an organisation subject that already has an IdAuteur yields false.
        /// </summary>
        public bool PeutEtreMixte
        {
            get
            {

                if ((Data.IdCategorie == Constants.Matiere.Categorie.IdNomPersonne || Data.IdCategorie == Constants.Matiere.Categorie.IdCollectivite)
                    && !Data.ExisteSubdivisionSurAutorite)
                {
                    // Must use the same rule as MsgPartage so the command's availability matches
                    // the message shown.
                    return Data.IdAuteur == null;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Calls the subject service with Data.IdMatiere, and the holder is disposed before any
        /// message box is shown. The outcome is judged only by whether the returned name is null.
        /// </summary>
        public void RendreMixte()
        {
            // The empty initial value is always overwritten by the service result. A returned
            // empty string would count as success and show a blank name.
            string m = String.Empty;
            using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
            {
                // The service returns the new author record's name, or null when none was created.
                m = matiereService.Proxy.PartagerCommeAuteur(Data.IdMatiere);
            }

            if (m != null)
            {
                // The returned name is placed in the confirmation text.
                UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, $"La fiche auteur {m} a été créée", "Partage de fiche");
                // FicheChanged is raised only on success, so the record reloads only when sharing
                // actually happened.
                SignalFicheChanged(null);
            }
            else
            {
                // On failure, nothing is signalled and Data is left as it was.
                UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, $"La fiche auteur n'a pas été créée", "Partage de fiche");
            }
        }
   

        /// <summary>
        /// Sends the edited details to the service that matches the record's category. A service
        /// exception propagates out of its using block after the holder is disposed.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            // This is the object built by the last reload and edited through Content, not a fresh
            // copy from the service.
            EntiteGestion portableEntiteGestion = this.Content.Model.EntiteGestion;

            // PrepareForUpdate runs before the category switch so every branch sends a prepared
            // object.
            portableEntiteGestion.PrepareForUpdate();

            // These cases must mirror ReloadImplementation, so the details go back to the same
            // service and entity type they were read from.
            switch (this.Data.IdCategorie)
            {

                case Constants.Matiere.Categorie.IdNomCommun:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        // For this category the subject service receives the same prepared object
                        // that every other branch sends.
                        matiereService.Proxy.UpdateMatiereNomCommunGestion(portableEntiteGestion);    
                    }
                    break;
                case Constants.Matiere.Categorie.IdGenreForme:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        matiereService.Proxy.UpdateMatiereGenreFormeGestion(portableEntiteGestion);
                    }
                    break;
                // Person and organisation subjects keep their administrative details through the
                // person and organisation services, not the subject service.
                case Constants.Matiere.Categorie.IdNomPersonne:
                    using (ServiceHolder<IPersonneDomainService> personneService = ServiceFactory.CreateService<IPersonneDomainService>())
                    {
                        personneService.Proxy.UpdatePersonneGestion(portableEntiteGestion);
                    }
                    break;
                case Constants.Matiere.Categorie.IdCollectivite:
                    using (ServiceHolder<ICollectiviteDomainService> collectiviteService = ServiceFactory.CreateService<ICollectiviteDomainService>())
                    {
                        collectiviteService.Proxy.UpdateCollectiviteGestion(portableEntiteGestion);
                    }
                    break;
                case Constants.Matiere.Categorie.IdNomGeographique:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        matiereService.Proxy.UpdateMatiereNomGeographiqueGestion(portableEntiteGestion);
                    }
                    break;
                case Constants.Matiere.Categorie.IdChronologique:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        matiereService.Proxy.UpdateMatiereChronologiqueGestion(portableEntiteGestion);
                    }
                    break;
                case Constants.Matiere.Categorie.IdOeuvre:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        matiereService.Proxy.UpdateMatiereOeuvreGestion(portableEntiteGestion);
                    }
                    break;
                case Constants.Matiere.Categorie.IdSerie:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        matiereService.Proxy.UpdateMatiereSerieGestion(portableEntiteGestion);
                    }
                    break;
                // Any category not listed here cannot be saved and throws instead of being
                // skipped.
                default:
                    throw new NotImplementedException();
            }

            // Every branch that does not throw returns null, so no event arguments are produced
            // for the save.
            return null;
        }

        /// <summary>
        /// Fetches by the id that belongs to the category rather than by IdMatiere. For example,
        /// when IdCategorie is IdCollectivite, Data.IdCollectivite is passed to the organisation
        /// service.
        /// </summary>
        protected override bool ReloadImplementation()
        {
            // Each case assigns this variable and the default case throws, so it is definitely
            // assigned after the switch.
            EntiteGestion portableEntiteGestion;

            switch (this.Data.IdCategorie)
            {

                case Constants.Matiere.Categorie.IdNomCommun:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        // Each cast assumes the id matching the category is set; a null id throws
                        // InvalidOperationException.
                        portableEntiteGestion = matiereService.Proxy.GetMatiereNomCommunGestion((int)Data.IdNomCommun);
                    }
                    break;
                case Constants.Matiere.Categorie.IdGenreForme:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        portableEntiteGestion = matiereService.Proxy.GetMatiereGenreFormeGestion((int)Data.IdGenreForme);
                    }
                    break;
                case Constants.Matiere.Categorie.IdNomPersonne:
                    using (ServiceHolder<IPersonneDomainService> personneService = ServiceFactory.CreateService<IPersonneDomainService>())
                    {
                        // Person subjects are read through the person service, which matches the
                        // save path.
                        portableEntiteGestion = personneService.Proxy.GetPersonneGestion((int)Data.IdPersonne);
                    }
                    break;
                case Constants.Matiere.Categorie.IdCollectivite:
                    using (ServiceHolder<ICollectiviteDomainService> collectiviteService = ServiceFactory.CreateService<ICollectiviteDomainService>())
                    {
                        // Organisation subjects are read through the organisation service, which
                        // matches the save path.
                        portableEntiteGestion = collectiviteService.Proxy.GetCollectiviteGestion((int)Data.IdCollectivite);
                    }
                    break;
                case Constants.Matiere.Categorie.IdNomGeographique:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        portableEntiteGestion = matiereService.Proxy.GetMatiereNomGeographiqueGestion((int)Data.IdGeographique);
                    }
                    break;
                case Constants.Matiere.Categorie.IdChronologique:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        portableEntiteGestion = matiereService.Proxy.GetMatiereChronologiqueGestion((int)Data.IdChronologique);
                    }
                    break;
                case Constants.Matiere.Categorie.IdOeuvre:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        portableEntiteGestion = matiereService.Proxy.GetMatiereOeuvreGestion((int)Data.IdOeuvre);
                    }
                    break;
                case Constants.Matiere.Categorie.IdSerie:
                    using (ServiceHolder<IMatiereDomainService> matiereService = ServiceFactory.CreateService<IMatiereDomainService>())
                    {
                        portableEntiteGestion = matiereService.Proxy.GetMatiereSerieGestion((int)Data.IdSerie);
                    }
                    break;
                // An unsupported category fails here as well as on save, and that can happen
                // during construction because the constructor reloads.
                default:
                    throw new NotImplementedException();
            }

            // The model is rebuilt from the fetched data on every reload, so edits not yet saved
            // are discarded.
            ModelFactory modelFactory = new StrongReferenceModelFactory();

            // Replacing Content gives SaveImplementation the new model to read from, and the
            // previous edit view model is no longer referenced here.
            this.Content = new EntiteGestionEditViewModel(modelFactory.GetModel(portableEntiteGestion));

            // Every path that does not throw returns true.
            return true;
        }
  
    }
}
