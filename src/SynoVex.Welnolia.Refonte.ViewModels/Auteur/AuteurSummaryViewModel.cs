/*
 * Turns one author list entry into fixed display strings: nationality text, birth country, writing
 * and translation languages, and labels whose wording depends on the author's category. Each value
 * is resolved through lookups on the shared instance data while the constructor runs. All
 * properties have private setters and raise no change notification, so a new instance must be
 * built to show different data.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using System.Windows.Controls;
using System;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurSummaryViewModel : ViewModelBase
    {
        private readonly bool m_ShowFormeNominale;

        public AuteurSummaryViewModel(AuteurListData model, bool showFormeNominale)
        {
            m_ShowFormeNominale = showFormeNominale;

            Fiche = model;
            Nationalite = InstanceData.Instance.Global.GetLocaliteIf(model.IdNationalite);
            string nationalite2 = InstanceData.Instance.Global.GetLocaliteIf(model.IdNationalite2);
            if (!String.IsNullOrEmpty(nationalite2))
                Nationalite += String.Format(", {0}", nationalite2);
            PaysDeNaissance = InstanceData.Instance.Global.GetLocaliteIf(model.IdPaysNaissance);
            LangueEcriture = InstanceData.Instance.Global.IdLanguesToString(model.IdLangueEcritureList);
            LangueTraduction = InstanceData.Instance.Global.IdLanguesToString(model.IdLangueTraductionList);
            // These labels suit collectives and congresses; only the physical-person case below
            // replaces them.
            DateDebutPrefix = "Date de création";
            DateFinPrefix="Date de fin";

            // A category matching no case keeps GenrePrefix, Genre and Sexe null and the
            // creation/end date labels.
            switch (model.IdCategorie)
            {
                case Constants.Auteur.Categorie.IdPersonnePhysique:
                    // Persons get an empty Genre but no GenrePrefix, which stays null.
                    Genre = "";
                    Sexe = InstanceData.Instance.Global.GetSexeIf(model.Sexe);
                    DateDebutPrefix = "Date de naissance";
                    DateFinPrefix = "Date de mort";
                    break;
                
                case Constants.Auteur.Categorie.IdCollectivite:
                    GenrePrefix = "Genre de collectivité:";
                    Genre = InstanceData.Instance.Collectivite.GetGenreIf(model.IdGenreCollectivite);
                    break;
                
                case Constants.Auteur.Categorie.IdCongres:
                    GenrePrefix = "Genre de congrès:";
                    // Congresses read their genre from the same IdGenreCollectivite field but
                    // resolve it through the congress table, using GetGenre rather than the
                    // GetGenreIf used for collectives.
                    Genre = InstanceData.Instance.Congres.GetGenre(model.IdGenreCollectivite);
                    break;
            }
        }

        public AuteurListData Fiche { get; private set; }
        public string GenrePrefix { get; private set; }
        public string Genre { get; private set; }
        public string Sexe { get; private set; }
        public string Nationalite { get; private set; }
        public string PaysDeNaissance { get; private set; }
        public string DateDebutPrefix { get; private set; }
        public string DateFinPrefix { get; private set; }
        public string LangueEcriture { get; private set; }
        public string LangueTraduction { get; private set; }

        public bool ShowFormeNominale { get { return m_ShowFormeNominale; } }
    }
}
