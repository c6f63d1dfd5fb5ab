/*
 * Binds an IsuValidation for validating a record: Valide and DateEmbargo write through to it,
 * while DateEmbargoLot and the missing conditions are read once at construction. The constructor
 * turns the missing-condition values into display labels using the fixed ConditionData table. It
 * falls back to the enum name for values the table lacks, or to a single "Aucune" entry when none
 * are missing. The indexer flags Valide as invalid when conditions are missing, and Error reports
 * that for the whole object.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
    public class IsuValidationModel : ObservableObject, IDataErrorInfo
    {
        #region IsuValidation
        public IsuValidation IsuValidation { get; private set; } 
        #endregion

        #region DateEmbargoLot
        /// <summary>
        /// Copied from _DateEmbargoLot at construction and not updated afterwards.
        /// </summary>
        public DateTime? DateEmbargoLot { get; private set; } 
        #endregion

        #region DateEmbargo
        public DateTime? DateEmbargo { 
            get { return IsuValidation.DateEmbargo; }
            set
            {
                if (IsuValidation.DateEmbargo != value)
                {
                    IsuValidation.DateEmbargo = value;
                    OnPropertyChanged("DateEmbargo");
                }
            }
        }
        #endregion

        #region Valide
        public bool Valide
        {
            get { return IsuValidation.Valide; }
            set
            {
                if (value != IsuValidation.Valide) 
                { 
                    IsuValidation.Valide = value; 
                    OnPropertyChanged("Valide");
                }
            }
        }
        #endregion

        #region HasConditionsManquantes
        /// <summary>
        /// True when the contract's missing-condition collection is not empty at construction;
        /// later changes to that collection are not reflected here.
        /// </summary>
        public bool HasConditionsManquantes { get; private set; }
        #endregion

        #region ConditionManquanteList
        /// <summary>
        /// Labels in ConditionData order, then any unlisted conditions by enum name, or the single
        /// entry "Aucune" when nothing is missing, so the list is never empty.
        /// </summary>
        public IList<string> ConditionManquanteList { get; private set; }
        #endregion

        #region ConditionData
        /// <summary>
        /// Initialisation en dur et manuelle
        /// </summary>
        private static IList<IdLibelle<IsuValidation.ConditionManquante>> ConditionData =
            new List<IdLibelle<IsuValidation.ConditionManquante>>()
            {
                IdLibelle.New(IsuValidation.ConditionManquante.LienVersOeuvreOuProduit, "Lien vers une œuvre ou un produit"),
                IdLibelle.New(IsuValidation.ConditionManquante.LienVersMarque, "Lien vers une marque"),
                IdLibelle.New(IsuValidation.ConditionManquante.PresenceEAN, "Présence d'un EAN"),
                IdLibelle.New(IsuValidation.ConditionManquante.DateParutionRenseignee, "Date de parution renseignée"),
                IdLibelle.New(IsuValidation.ConditionManquante.IndexationTheme, "Indexation Thème"),
                IdLibelle.New(IsuValidation.ConditionManquante.IndexationGenre, "Indexation Genre"),
                IdLibelle.New(IsuValidation.ConditionManquante.IndexationPublic, "Indexation Public"),
                IdLibelle.New(IsuValidation.ConditionManquante.IndexationDewey, "Indexation Dewey"),
                IdLibelle.New(IsuValidation.ConditionManquante.Disponible, "Disponibilité"),
                IdLibelle.New(IsuValidation.ConditionManquante.ControleActionBlocquant, "Contrôle/Action bloquant"),
                IdLibelle.New(IsuValidation.ConditionManquante.ProduitNonSignificatifNeedsContenuSameFamille, "Un produit avec titre non significatif doit avoir des éléments contenus de la même famille"),
                IdLibelle.New(IsuValidation.ConditionManquante.ValidationOuAnnulationTitres, "Validation ou annulation des titres de l'oeuvre-produit"),
                IdLibelle.New(IsuValidation.ConditionManquante.DescriptionPhysique, "Description physique non définie"),
                IdLibelle.New(IsuValidation.ConditionManquante.IncompatibilitéŒuvreProduitEtPremièreSérie, "Incompatibilité Œuvre-Produit et première Série"),

            }; 
        #endregion

        #region Error
        public string Error
        {
            // Only the Valide column feeds the object-level error, since DateEmbargo never has
            // one.
            get { return this.ConcatenatedColumnErrors("Valide"); }
        }
        #endregion

        #region this[string columnName]
        public string this[string columnName]
        {
            get {
                switch (columnName)
                {
                    case "Valide":
                        // Example: setting Valide to true while one condition is missing returns
                        // this message. The setter still stores true, so the value is marked
                        // invalid rather than refused.
                        if (Valide && HasConditionsManquantes)
                            return "Impossible de valider en cas de conditions manquantes";
                        else
                            return null;
                    case "DateEmbargo":
                        return null;
                    default:
                        // Column names other than Valide and DateEmbargo throw
                        // NotImplementedException.
                        throw new NotImplementedException();
                }
            }
        }
        #endregion

        #region Ctor
        internal IsuValidationModel(IsuValidation isuValidation)
        {
            this.IsuValidation = isuValidation;
            this.DateEmbargoLot = isuValidation._DateEmbargoLot;
            // Counts the contract's collection once here; the model keeps a reference to
            // isuValidation itself.
            this.HasConditionsManquantes = isuValidation._ConditionManquanteCollection.Count > 0;

            if (HasConditionsManquantes)
            {
                this.ConditionManquanteList = new List<string>();
                // Records which conditions received a label, so the Except below yields only
                // values ConditionData lacks.
                var removeHelper = new HashSet<IsuValidation.ConditionManquante>();
                // Walking the table rather than the collection puts labels in table order; missing
                // IndexationGenre and LienVersMarque give "Lien vers une marque" and then
                // "Indexation Genre".
                foreach (var cm in ConditionData)
                {
                    if (isuValidation._ConditionManquanteCollection.Contains(cm.Id))
                    {
                        removeHelper.Add(cm.Id);
                        ConditionManquanteList.Add(cm.Libelle);
                    }
                }
                // Conditions outside the table still appear, by the enum value's ToString name.
                // Except also drops repeats, so each unlisted value appears once.
                foreach (var manquanteNonPrevue in isuValidation._ConditionManquanteCollection.Except(removeHelper))
                    ConditionManquanteList.Add(manquanteNonPrevue.ToString());
            }
            else
                ConditionManquanteList = new string[] { "Aucune" };

         } 
        #endregion
    }
}
