/*
 * Turns a loosely typed command parameter into an EntiteReference and builds, per entity type, the
 * summary, header and tab title shown for it. PopupSynthese shows the summary built by GetSynthese
 * in a dialog. GetHeaderedSynthese hands GetHeaderSyntheseTitleWorker to a
 * HeaderedContentViewModel as a delegate, so loading happens when that view model invokes it
 * rather than at the call. Both builders catch every exception and return null, so an unknown type
 * or a service failure yields no view model instead of an error.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Matiere;
using SynoVex.Welnolia.Refonte.ViewModels.Oeuvre;
using SynoVex.Welnolia.Refonte.ViewModels.Serie;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.ViewModels.TitreForme;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using System;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public static class ViewModelExtensionMethods
    {
        /// <summary>
        /// Tries, in order: a direct EntiteReference, the EntiteReference held by an
        /// EntiteReferenceLibelle, then EntiteReference.TryParse on the parameter as a string. A
        /// parameter of any other type reaches TryParse as null.
        /// </summary>
        public static EntiteReference GetEntiteReferenceFromParameter(this object parameter)
        {
            EntiteReference entiteReference;

            entiteReference = parameter as EntiteReference;
            if (entiteReference != null)
            {
                return entiteReference;
            }

            {
                var entiteReferenceLibelle = parameter as EntiteReferenceLibelle;
                if (entiteReferenceLibelle != null)
                {
                    return entiteReferenceLibelle.EntiteReference;
                }
                EntiteReference result;
                EntiteReference.TryParse(parameter as string, out result);
                // The TryParse outcome is not checked; whatever it left in result is returned.
                return result;
            }
        }

        private static string GetDeletedEntiteReferenceString(EntiteReference entiteReference)
        {
            // Gives the text used as both title and number for a deleted entity. A null reference
            // gives the generic wording, without number or type.
            if (entiteReference == null)
            {
                return "Entité supprimée";
            }
            else
            {
                // Example: a reference with NoCalipse N1 gives "Entité N1 (T) supprimée", where T
                // is the type label from the global type list.
                return string.Format("Entité {0} ({1}) supprimée", entiteReference.NoCalipse, InstanceData.Instance.Global.GetTypeEntite(entiteReference.IdTypeEntite));
            }
        }

        public static void PopupSynthese(object sender, ExecutedRoutedEventArgs e)
        {
            // Routed-command form: the command parameter is converted first, then the summary
            // popup is shown for it.
            PopupSynthese(GetEntiteReferenceFromParameter(e.Parameter));
        }

        public static void PopupSynthese(this EntiteReference entiteReference)
        {
            var synthese = GetSynthese(entiteReference);
            // A null summary, from any failure in GetSynthese, means no dialog is shown and no
            // error is reported.
            if (synthese != null)
            {
                synthese.ExecuteDialog("PopupSynthese", "SyntheseDialogWindow", "Synthèse", 800, -1);
            }
        }

        /// <summary>
        /// Maps the entity type id to its summary view-model. The company types (acteur juridique to contact) all share the Societe
        /// summary. Any failure returns null, including an unknown type, a null reference or a
        /// service error.
        /// </summary>
        private static ViewModelBase GetSynthese(EntiteReference entiteReference)
        {
            try
            {
                // A null reference throws here and, like every other failure, is turned into null
                // by the catch below.
                switch (entiteReference.IdTypeEntite)
                {
                    case Constants.Global.TypeEntite.IdAuteur:
                        return new AuteurSyntheseViewModel(AuteurViewModel.FindOrCreate(entiteReference));
                    case Constants.Global.TypeEntite.IdEnregistrement:
                        return new EnregistrementSyntheseViewModel(EnregistrementViewModel.FindOrCreate(entiteReference, true));
                    case Constants.Global.TypeEntite.IdOeuvre:
                        // For this type FindOrCreate returns the summary view model itself, so no
                        // wrapper is built.
                        return OeuvreSyntheseViewModel.FindOrCreate(entiteReference);
                    case Constants.Global.TypeEntite.IdSerie:
                        {
                            var viewModel = SerieViewModel.FindOrCreate(entiteReference);
                            return new SerieSyntheseViewModel { Content = viewModel };
                        }
                    case Constants.Global.TypeEntite.IdActeurJuridique:
                    case Constants.Global.TypeEntite.IdDepartementCommercial:
                    case Constants.Global.TypeEntite.IdDepartementEditorial:
                    case Constants.Global.TypeEntite.IdMarque:
                    case Constants.Global.TypeEntite.IdContact:
                        return new SocieteSyntheseViewModel(SocieteViewModel.FindOrCreate(entiteReference));
                    case Constants.Global.TypeEntite.IdMatiereAutorite:
                        {
                            var viewModel = MatiereViewModel.FindOrCreate(entiteReference, false);
                            return new MatiereSyntheseViewModel { Content = viewModel };
                        }
                    // Expositions and title forms are read straight from the service each time rather than
                    // through a FindOrCreate cache.
                    case Constants.Global.TypeEntite.IdExposition:
                        {
                            ExpositionData data;
                            using (var serviceHolder = ServiceFactory.CreateService<ITitreFormeService>())
                            {
                                data = serviceHolder.Proxy.GetExpositionData(entiteReference.Id);
                            }
                            return new ExpositionSyntheseViewModel(data);
                        }
                    case Constants.Global.TypeEntite.IdTitreForme:
                        {
                            TitreFormeData data;
                            using (var serviceHolder = ServiceFactory.CreateService<ITitreFormeService>())
                            {
                                data = serviceHolder.Proxy.GetTitreFormeData(entiteReference.Id);
                            }
                            return new TitreFormeSyntheseViewModel(data);
                        }
                    default:
                        // Thrown only to be caught below, so an unknown type also ends as null.
                        throw new ArgumentException(string.Format("No viewmodel for {0}", entiteReference), "entiteReference");
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the header, summary and tab title as a tuple of objects, or null if anything
        /// fails. Failures include a service error, a null reference and an empty form list.
        /// </summary>
        private static Tuple<object, object, object> GetHeaderSyntheseTitleWorker(EntiteReference entiteReference)
        {
            try
            {
                // Both start empty, so each case only fills in what its data offers.
                string noCalipse = "";
                string title = "";
                ViewModelBase synthese;
                ViewModelBase header;
                switch (entiteReference.IdTypeEntite)
                {
                    case Constants.Global.TypeEntite.IdAuteur:
                        var auteurViewModel = AuteurViewModel.FindOrCreate(entiteReference);
                        if (auteurViewModel.IsDeleted)
                        {
                            // For a deleted entity, the same deleted-entity text serves as both
                            // title and number.
                            title = noCalipse = GetDeletedEntiteReferenceString(entiteReference);
                        }
                        else
                        {
                            title = auteurViewModel.Data.FormeAutorite;
                            noCalipse = auteurViewModel.Data.NoWelnolia;
                        }
                        header = new AuteurHeaderViewModel(auteurViewModel);
                        // The summary is wrapped in an edition overlay for the cached entity
                        // types. Expositions and title forms get their summary directly, with no overlay.
                        synthese = new EditionOverlayViewModel(new AuteurSyntheseViewModel(auteurViewModel), entiteReference);
                        break;
                    case Constants.Global.TypeEntite.IdEnregistrement:
                        var enregistrementViewModel = EnregistrementViewModel.FindOrCreate(entiteReference, true);
                        if (enregistrementViewModel.IsDeleted)
                        {
                            title = noCalipse = GetDeletedEntiteReferenceString(entiteReference);
                        }
                        else
                        {
                            title = enregistrementViewModel.Data.TitrailleNative;
                            noCalipse = enregistrementViewModel.Data.NoCalipse;
                        }
                        header = new EnregistrementHeaderViewModel(enregistrementViewModel);
                        synthese = new EditionOverlayViewModel(new EnregistrementSyntheseViewModel(enregistrementViewModel), entiteReference);
                        break;
                    case Constants.Global.TypeEntite.IdOeuvre:
                        // This type has no deletion check. The title comes from the header's
                        // ISBDZone7_4 value, and the number is derived from the entity id through
                        // the Oeuvre constants.
                        var oeuvreViewModel = OeuvreSyntheseViewModel.FindOrCreate(entiteReference);
                        title = oeuvreViewModel.Header.ISBDZone7_4;
                        noCalipse = SynoVex.Welnolia.Refonte.Constants.Oeuvre.Oeuvre.NoCalipse(entiteReference.Id);
                        synthese = new EditionOverlayViewModel(oeuvreViewModel, entiteReference);
                        // Reuses the header the summary already holds instead of building a new
                        // header view model.
                        header = oeuvreViewModel.Header;
                        break;
                    case Constants.Global.TypeEntite.IdSerie:
                        var serieViewModel = SerieViewModel.FindOrCreate(entiteReference);
                        if (serieViewModel.IsDeleted)
                        {
                            title = noCalipse = GetDeletedEntiteReferenceString(entiteReference);
                        }
                        else
                        {
                            title = serieViewModel.Data.TitreNorme;
                            noCalipse = serieViewModel.Data.NoCalipse;
                        }
                        header = new SerieHeaderViewModel(serieViewModel);
                        synthese = new EditionOverlayViewModel(new SerieSyntheseViewModel { Content = serieViewModel }, entiteReference);
                        break;
                    case Constants.Global.TypeEntite.IdActeurJuridique:
                    case Constants.Global.TypeEntite.IdDepartementCommercial:
                    case Constants.Global.TypeEntite.IdDepartementEditorial:
                    case Constants.Global.TypeEntite.IdMarque:
                    case Constants.Global.TypeEntite.IdContact:
                        // The company types have no deletion check; the title is the label carried
                        // in their data.
                        var societeViewModel = SocieteViewModel.FindOrCreate(entiteReference);
                        title = societeViewModel.Data.EntiteReferenceLibelle.Libelle;
                        noCalipse = societeViewModel.Data.NoCalipse;
                        header = new SocieteHeaderViewModel(societeViewModel);
                        synthese = new EditionOverlayViewModel(new SocieteSyntheseViewModel(societeViewModel), entiteReference);
                        break;
                    case Constants.Global.TypeEntite.IdMatiereAutorite:
                        var matiereViewModel = MatiereViewModel.FindOrCreate(entiteReference, false);
                        if (matiereViewModel.IsDeleted)
                        {
                            title = noCalipse = GetDeletedEntiteReferenceString(entiteReference);
                        }
                        else
                        {
                            // Takes the first authority form. An empty list throws, and the catch
                            // then returns null for the whole tuple.
                            title = matiereViewModel.Data.FormesAutorites[0];
                            noCalipse = matiereViewModel.Data.NoCalipse;
                        }
                        header = new MatiereHeaderViewModel(matiereViewModel);
                        synthese = new EditionOverlayViewModel(new MatiereSyntheseViewModel { Content = matiereViewModel }, entiteReference);
                        break;
                    case Constants.Global.TypeEntite.IdExposition:
                        ExpositionData expositionData;
                        using (var serviceHolder = ServiceFactory.CreateService<ITitreFormeService>())
                        {
                            // Read fresh from the service on every call; the proxy is disposed
                            // before the view models are built.
                            expositionData = serviceHolder.Proxy.GetExpositionData(entiteReference.Id);
                        }
                        noCalipse = expositionData.NoCalipse;
                        title = expositionData.EntiteReferenceLibelle.Libelle;
                        synthese = new ExpositionSyntheseViewModel(expositionData);
                        header = new ExpositionHeaderViewModel(expositionData);
                        break;
                    case Constants.Global.TypeEntite.IdTitreForme:
                        TitreFormeData titreFormeData;
                        using (var serviceHolder = ServiceFactory.CreateService<ITitreFormeService>())
                        {
                            titreFormeData = serviceHolder.Proxy.GetTitreFormeData(entiteReference.Id);
                        }
                        noCalipse = titreFormeData.NoCalipse;
                        title = titreFormeData.EntiteReferenceLibelle.Libelle;
                        synthese = new TitreFormeSyntheseViewModel(titreFormeData);
                        header = new TitreFormeHeaderViewModel(titreFormeData);
                        break;
                    default:
                        throw new ArgumentException(string.Format("No viewmodel for {0}", entiteReference), "entiteReference");
                }
                // The type label comes from the global type list and is placed in front of the
                // title in the tab header.
                string typeEntite = InstanceData.Instance.Global.GetTypeEntite(entiteReference.IdTypeEntite);
                // Example: with type label T, title "Le Titre" and number "N1", the tab header
                // reads "T: Le Titre «N1»". For a deleted entity, the deleted-entity text appears
                // both before and inside the guillemets.
                object tabHeader = string.Format("{0}: {1} «{2}»", typeEntite, title, noCalipse);
                return Tuple.Create<object, object, object>(header, synthese, tabHeader);
            }
            catch
            {
                return null;
            }
        }

        public static ViewModelBase GetHeaderedSynthese(this EntiteReference entiteReference)
        {
            // Only the delegate is stored here. The worker runs when HeaderedContentViewModel
            // invokes it, and a failure reaches that view model as a null tuple.
            return new HeaderedContentViewModel(() => GetHeaderSyntheseTitleWorker(entiteReference));
        }

    }
}
