/*
 * Loads and saves the management data (EntiteGestion) of one author record, and lets the user
 * share a person or collectivité record as a matière. Data.IdCategorie picks the domain service:
 * person, collectivité or congrès. ReloadImplementation fetches the entity and wraps it in
 * Content, and SaveImplementation later reads Content.Model back and sends it to the same kind of
 * service. The constructor calls Reload before wiring MixteCommand to RendreMixte. MsgPartage and
 * PeutEtreMixte apply the same category and IdMatiere test, so the text shown agrees with whether
 * sharing is offered.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Models;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurFichePartGestionViewModel : FichePartEditModelViewModelBase<EntiteGestionEditViewModel>
    {
        public AuteurData Data { get; private set; }

        public System.Windows.Input.ICommand MixteCommand { get; set; }
        public AuteurFichePartGestionViewModel(AuteurData auteurData)
        {
            this.Data = auteurData;
            Reload();

            MixteCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(this.RendreMixte);
        }

        public string MsgPartage
        {
            get
            {
                // Categories other than physical person and collectivité can never be shared; for
                // example, a congrès record always gets the first message whatever its IdMatiere.
                if (Data.IdCategorie != Constants.Auteur.Categorie.IdPersonnePhysique && Data.IdCategorie != Constants.Auteur.Categorie.IdCollectivite)
                    return "Fiche auteur uniquement";
                // No IdMatiere means the record is not yet shared, so it can still become mixed;
                // with an IdMatiere it already is.
                if (!Data.IdMatiere.HasValue)
                    return "Cette fiche peut être partagée comme matière.";
                return "Cette fiche est mixte.";
            }
        }

        public bool PeutEtreMixte
        {
            get
            {
                if (Data.IdCategorie != Constants.Auteur.Categorie.IdPersonnePhysique && Data.IdCategorie != Constants.Auteur.Categorie.IdCollectivite)
                    return false;
                // Mirrors MsgPartage: true only for a physical person or collectivité that has no
                // IdMatiere yet.
                return !Data.IdMatiere.HasValue;
            }
        }
        
        public void RendreMixte()
        {
            String keyOrFailed = String.Empty;
            // The service holder is disposed at the end of the using block, before any message box
            // is shown.
            using (ServiceHolder<IAuteurDomainService> auteurService = ServiceFactory.CreateService<IAuteurDomainService>())
            {
                // The call returns the key of the created matière record, or null when nothing was
                // created.
                keyOrFailed = auteurService.Proxy.PartagerCommeMatiere(Data.EntiteReferenceLibelle.EntiteReference.Id);
            }
            if (keyOrFailed != null)
            {
                UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Information, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK,
                    string.Format("La fiche matière {0} a été créée", keyOrFailed), "Partage de fiche");
                // Raised only after a successful share, with null as its argument.
                SignalFicheChanged(null);
            }
            else
            {
                UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Error, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK,
                    string.Format("La fiche matière n'a pas été créée", keyOrFailed), "Partage de fiche");                    
            }
        }

        protected override EventArgs SaveImplementation()
        {
            EntiteGestion entiteGestion = Content.Model.EntiteGestion;
            // The entity is prepared for update before it goes to the service that matches the
            // category.
            entiteGestion.PrepareForUpdate();

            switch (Data.IdCategorie)
            {
                case Constants.Auteur.Categorie.IdPersonnePhysique:
                    using (ServiceHolder<IPersonneDomainService> personneService = ServiceFactory.CreateService<IPersonneDomainService>())
                    {
                        personneService.Proxy.UpdatePersonneGestion(entiteGestion);
                    }
                    break;
                case Constants.Auteur.Categorie.IdCollectivite:
                    using (ServiceHolder<ICollectiviteDomainService> collectiviteService = ServiceFactory.CreateService<ICollectiviteDomainService>())
                    {
                        collectiviteService.Proxy.UpdateCollectiviteGestion(entiteGestion);
                    }
                    break;
                case Constants.Auteur.Categorie.IdCongres:
                    using (ServiceHolder<ICongresDomainService> congresService = ServiceFactory.CreateService<ICongresDomainService>())
                    {
                        congresService.Proxy.UpdateCongresGestion(entiteGestion);                            
                    }
                    break;                      
                default:
                    // Any category other than the three handled ones cannot be saved through this
                    // part.
                    throw new NotImplementedException();
            }

            // Save yields no event arguments.
            return null;

        }

        protected override bool ReloadImplementation()
        {
            EntiteGestion entiteGestion;
            switch (Data.IdCategorie)
            {
                case Constants.Auteur.Categorie.IdPersonnePhysique:                 
                    using (ServiceHolder<IPersonneDomainService> service = ServiceFactory.CreateService<IPersonneDomainService>())
                    {
                        // IdPersonne must have a value for a physical person; otherwise Value
                        // throws InvalidOperationException. The same holds for IdCollectivite and
                        // IdCongres below.
                        entiteGestion = service.Proxy.GetPersonneGestion(Data.IdPersonne.Value);
                    }
                    break;
                case Constants.Auteur.Categorie.IdCollectivite:
                    using (ServiceHolder<ICollectiviteDomainService> service = ServiceFactory.CreateService<ICollectiviteDomainService>())
                    {
                        entiteGestion = service.Proxy.GetCollectiviteGestion(Data.IdCollectivite.Value);
                    }
                    break;
                case Constants.Auteur.Categorie.IdCongres:
                    using (ServiceHolder<ICongresDomainService> service = ServiceFactory.CreateService<ICongresDomainService>())
                    {
                        entiteGestion = service.Proxy.GetCongresGestion(Data.IdCongres.Value);
                    }
                    break;      
                default:
                    // Any other category cannot be loaded, so construction of this view model
                    // fails for it, because the constructor calls Reload.
                    throw new NotImplementedException();
            }
            ModelFactory factory = new StrongReferenceModelFactory();
            // Content is replaced with a fresh wrapper around the fetched entity, and
            // SaveImplementation later reads the entity back from it.
            this.Content = new EntiteGestionEditViewModel(factory.GetModel(entiteGestion));

            return true;
        }
    }
}
