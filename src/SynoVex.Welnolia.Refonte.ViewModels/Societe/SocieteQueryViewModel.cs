/*
 * Holds the criteria of a society search and keeps them in a SocieteQuery model, which is its only
 * state: every bound property reads and writes Model directly, and setters notify only on a real
 * change. Text and yes/no/any fields map one to one onto model fields, while the single-choice
 * nationality and legal form and the legal-category check boxes are projected onto model
 * collections. The overrides turn the same properties into a readable summary, test whether any
 * criterion is set, clear them all, or load them from a saved query; clearing and loading both go
 * through the setters so bound controls are notified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    /// <summary>
    /// Search criteria for societies; every bound property writes directly into the SocieteQuery
    /// model and raises a change notification only when the value actually changes.
    /// </summary>
    public class SocieteQueryViewModel : CommonQueryViewModel<SocieteQuery>
    {
        /// <summary>
        /// A null model is replaced by an empty query, so Model is never null.
        /// </summary>
        public SocieteQueryViewModel(SocieteQuery model)
            : base(model ?? new SocieteQuery(), false)
        {
        }

        #region Bind

        #region Identification
        #region IdExterneVelralor
        public string IdExterneVelralor
        {
            // Reads the model each time; the view model keeps no copy, so a change made to Model
            // elsewhere shows here but raises no notification from this class.
            get { return Model.IdExterneVelralor; }
            set
            {
                // Strings compare by value, so assigning equal text does nothing; null and the
                // empty string count as different, so a reset turns a null field into "" and
                // notifies.
                if (value == Model.IdExterneVelralor)
                    return;
                Model.IdExterneVelralor = value;
                OnPropertyChanged("IdExterneVelralor");
            }
        }
        #endregion 

        #region CnufEditeur
        public string CnufEditeur
        {
            get { return Model.CnufEditeur; }
            set
            {
                if (value == Model.CnufEditeur)
                    return;
                Model.CnufEditeur = value;
                OnPropertyChanged("CnufEditeur");
            }
        }
        #endregion 

        #region Rapide
        /// <summary>
        /// Free text of the quick search; it is the first value passed to the summary in
        /// GetSearchExpressionText.
        /// </summary>
        public string Rapide
        {
            get { return Model.Rapide; }
            set
            {
                if (value == Model.Rapide)
                    return;
                Model.Rapide = value;
                OnPropertyChanged("Rapide");
            }
        }
        #endregion    

        #region Libelle
        public string Libelle
        {
            get { return Model.Libelle; }
            set
            {
                if (value == Model.Libelle)
                    return;
                Model.Libelle = value;
                OnPropertyChanged("Libelle");
            }
        }
        #endregion

        #region DateDebutDe
        /// <summary>
        /// Start of the date range, kept as raw text; no parsing or range check is done here, and
        /// the summary labels it "de " and DateDebutA "à ".
        /// </summary>
        public string DateDebutDe
        {
            get { return Model.DateDebutDe; }
            set
            {
                if (value == Model.DateDebutDe)
                    return;
                Model.DateDebutDe = value;
                OnPropertyChanged("DateDebutDe");
            }
        }
        #endregion

        #region DateDebutA
        public string DateDebutA
        {
            get { return Model.DateDebutA; }
            set
            {
                if (value == Model.DateDebutA)
                    return;
                Model.DateDebutA = value;
                OnPropertyChanged("DateDebutA");
            }
        }
        #endregion

        #region CNUF
        public string CNUF
        {
            get { return Model.CNUF; }
            set
            {
                if (value == Model.CNUF)
                    return;
                Model.CNUF = value;
                OnPropertyChanged("CNUF");
            }
        }
        #endregion

        #region IdentifiantNational
        public string IdentifiantNational
        {
            get { return Model.IdentifiantNational; }
            set
            {
                if (value == Model.IdentifiantNational)
                    return;
                Model.IdentifiantNational = value;
                OnPropertyChanged("IdentifiantNational");
            }
        }
        #endregion

        #region NoCalipse
        public string NoCalipse
        {
            get { return Model.NoCalipse; }
            set
            {
                if (value == Model.NoCalipse)
                    return;
                Model.NoCalipse = value;
                OnPropertyChanged("NoCalipse");
            }
        }
        #endregion

        #region SegmentIsbn
        public string SegmentIsbn
        {
            get { return Model.SegmentIsbn; }
            set
            {
                if (value == Model.SegmentIsbn)
                    return;
                Model.SegmentIsbn = value;
                OnPropertyChanged("SegmentIsbn");
            }
        }
        #endregion
        #endregion
        #region Options
        #region BasLimiter
        #region LimiterAppellationsActives
        /// <summary>
        /// The two Appellations check boxes are independent; both can be set, and the summary then
        /// lists both in one brace group.
        /// </summary>
        public bool LimiterAppellationsActives
        {
            get { return Model.LimiterAppellationsActives; }
            set
            {
                if (value == Model.LimiterAppellationsActives)
                    return;
                Model.LimiterAppellationsActives = value;
                OnPropertyChanged("LimiterAppellationsActives");
            }
        }
        #endregion

        #region LimiterAppellationsPassees
        public bool LimiterAppellationsPassees
        {
            get { return Model.LimiterAppellationsPassees; }
            set
            {
                if (value == Model.LimiterAppellationsPassees)
                    return;
                Model.LimiterAppellationsPassees = value;
                OnPropertyChanged("LimiterAppellationsPassees");
            }
        }
        #endregion

        #region LimiterAnnonceurLH
        /// <summary>
        /// The three-state filters use null for "no filter"; true and false add a positive or a
        /// negated criterion to the search summary.
        /// </summary>
        public bool? LimiterAnnonceurLH
        {
            get { return Model.AnnonceurLH; }
            set
            {
                // Lifted comparison on bool?: null equals null, so setting null twice raises
                // nothing, while going from null to false is a change.
                if (value == Model.AnnonceurLH)
                    return;
                Model.AnnonceurLH = value;
                // The notified name is that of the view-model property, not of the AnnonceurLH
                // model property it wraps.
                OnPropertyChanged("LimiterAnnonceurLH");
            }
        }
        #endregion

        #region LimiterRecenseWelnolia
        public bool? LimiterRecenseWelnolia
        {
            get { return Model.RecenseWelnolia; }
            set
            {
                if (value == Model.RecenseWelnolia)
                    return;
                Model.RecenseWelnolia = value;
                OnPropertyChanged("LimiterRecenseWelnolia");
            }
        }

        #endregion

        #region LimiterPerimetreWelnolia
        public bool? LimiterPerimetreWelnolia
        {
            get { return Model.PerimetreWelnolia; }
            set
            {
                if (value == Model.PerimetreWelnolia)
                    return;
                Model.PerimetreWelnolia = value;
                OnPropertyChanged("LimiterPerimetreWelnolia");
            }
        }
        #endregion
        #endregion
        #region Country
        /// <summary>
        /// Single-choice binding over a multi-value model field; Undefined stands for "no choice",
        /// and -1 is the value ReinitInternal assigns to clear it.
        /// </summary>
        public int IdNationalite
        {
            // The value is recomputed from the model collection on every read; the Undefined
            // helpers convert between the collection and one value in both directions.
            get { return Undefined.GetSingleValue(Model.IdNationalite); }
            set
            {
                // Compares with the getter's value instead of the raw model, because the model
                // holds a collection.
                if (value == IdNationalite)
                    return;
                // Model.IdNationalite itself is not reassigned here; the helper is handed the
                // existing collection.
                Undefined.SetSingleValue(Model.IdNationalite, value);
                OnPropertyChanged("IdNationalite");
            }
        }
        #endregion
        #region IdCategorieJuridique
        /// <summary>
        /// Each check box adds or removes its own legal category in the shared IdCategorieJuridique
        /// set, so several categories can be selected together.
        /// </summary>
        public bool StructureCommercialePrive
        {
            // Contains tests membership only, so other categories in the set do not affect this
            // check box.
            get { return Model.IdCategorieJuridique.Contains(Constants.Societe.CategorieJuridique.IdStructureCommercialePrive); }
            set
            {
                if (value == StructureCommercialePrive)
                    return;
                // Update receives the wanted state; the equality test above ensures it is called
                // only when the check box actually changes.
                Model.IdCategorieJuridique.Update(Constants.Societe.CategorieJuridique.IdStructureCommercialePrive, value);
                OnPropertyChanged("StructureCommercialePrive");
            }
        }
        public bool OrganismeDroitPublic
        {
            get { return Model.IdCategorieJuridique.Contains(Constants.Societe.CategorieJuridique.IdOrganismeDroitPublic); }
            set
            {
                if (value == OrganismeDroitPublic)
                    return;
                Model.IdCategorieJuridique.Update(Constants.Societe.CategorieJuridique.IdOrganismeDroitPublic, value);
                OnPropertyChanged("OrganismeDroitPublic");
            }
        }
        public bool StructureAssociativePrive
        {
            get { return Model.IdCategorieJuridique.Contains(Constants.Societe.CategorieJuridique.IdStructureAssociativePrive); }
            set
            {
                if (value == StructureAssociativePrive)
                    return;
                Model.IdCategorieJuridique.Update(Constants.Societe.CategorieJuridique.IdStructureAssociativePrive, value);
                OnPropertyChanged("StructureAssociativePrive");
            }
        }
        public bool PersonnesPhysiques
        {
            get { return Model.IdCategorieJuridique.Contains(Constants.Societe.CategorieJuridique.IdPersonnesPhysiques); }
            set
            {
                if (value == PersonnesPhysiques)
                    return;
                Model.IdCategorieJuridique.Update(Constants.Societe.CategorieJuridique.IdPersonnesPhysiques, value);
                OnPropertyChanged("PersonnesPhysiques");
            }
        }
        #endregion

        #region IdFormeJuridique
        public short IdFormeJuridique
        {
            // Same single-value projection as IdNationalite, over the legal-form collection with
            // short values.
            get { return Undefined.GetSingleValue(Model.IdFormeJuridique); }
            set
            {
                if (value == IdFormeJuridique)
                    return;
                Undefined.SetSingleValue(Model.IdFormeJuridique, value);
                OnPropertyChanged("IdFormeJuridique");
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Lookup lists are read from the shared InstanceData.Instance on every get; nothing is
        /// cached or notified here.
        /// </summary>
        public IList<FormeJuridiqueData> FormeJuridiqueList
        {
            get { return InstanceData.Instance.ActeurJuridique.FormeJuridiqueDataList; }
        }

        public IList<DataContracts.IdLibelle<int>> NationaliteList
        {
            get { return InstanceData.Instance.Global.NationaliteList; }
        }

        /// <summary>
        /// These collections are the model's own instances with no setter; adding or removing items
        /// changes the query directly and raises no notification from this class.
        /// </summary>
        public ICollection<byte> IdTypeEntite
        {
            get { return Model.IdTypeEntite; }
        }

        public ICollection<short> IdActiviteDepartementCommercial
        {
            get { return Model.IdActiviteDepartementCommercial; }
        }

        public ICollection<short> IdActiviteCommerciale
        {
            get { return Model.IdActiviteCommerciale; }
        }
        #endregion

        /// <summary>
        /// Builds the readable summary of the criteria. Each group of check boxes is written as
        /// "{a,b}": every item is appended with a leading comma, and that first comma is then
        /// replaced by the opening brace. For example, two legal categories give "{Structure
        /// commerciale de droit privé,Organisme de droit public}".
        /// </summary>
        protected override void GetSearchExpressionText(StringBuilder rootSpan)
        {
            // The order of the calls below fixes the order of the parts in the summary.
            var instanceData = InstanceData.Instance;
            // rootSpan is only passed to the SearchExpressionUtils helpers; this method writes to
            // it through nothing else.
            SearchExpressionUtils.AddQuotedValueIf(rootSpan, Rapide);
            SearchExpressionUtils.AddQuotedValueIf(rootSpan, Libelle);
            // This guard ensures at least one item was appended, so that wordsSpan[0] exists when
            // it is overwritten; without it, an empty builder would throw.
            if (StructureCommercialePrive || OrganismeDroitPublic || StructureAssociativePrive || PersonnesPhysiques)
            {
                // A fresh builder per group, so its first character is always the leading comma of
                // that group's own first item.
                var wordsSpan = new StringBuilder();
                if (StructureCommercialePrive)
                    wordsSpan.Append(",Structure commerciale de droit privé");
                if (OrganismeDroitPublic)
                    wordsSpan.Append(",Organisme de droit public");
                if (StructureAssociativePrive)
                    wordsSpan.Append(",Structure associative de droit privé");
                if (PersonnesPhysiques)
                    wordsSpan.Append(",Personne(s) physique(s)");
                // Example: with only OrganismeDroitPublic set, ",Organisme de droit public"
                // becomes "{Organisme de droit public}".
                wordsSpan[0] = '{';
                wordsSpan.Append('}');
                SearchExpressionUtils.AddValue(rootSpan, wordsSpan.ToString());
            }
            // An undefined legal form is looked up like any other id and is added only if the
            // lookup returns a value.
            SearchExpressionUtils.AddValueIf(rootSpan, instanceData.ActeurJuridique.GetFormeJuridique(IdFormeJuridique));
            // Same brace-group technique; both boxes checked give "{Appellations
            // actives,Appellations passées}".
            if (LimiterAppellationsActives || LimiterAppellationsPassees)
            {
                var wordsSpan = new StringBuilder();
                if (LimiterAppellationsActives)
                    wordsSpan.Append(",Appellations actives");
                if (LimiterAppellationsPassees)
                    wordsSpan.Append(",Appellations passées");
                wordsSpan[0] = '{';
                wordsSpan.Append('}');
                SearchExpressionUtils.AddValue(rootSpan, wordsSpan.ToString());
            }
            // Each non-null three-state flag adds its positive or negated wording. Example:
            // AnnonceurLH false and RecenseWelnolia true build ",Pas annonceur LH,Recensé
            // Welnolia", which becomes "{Pas annonceur LH,Recensé Welnolia}".
            if (LimiterAnnonceurLH != null || LimiterRecenseWelnolia != null || LimiterPerimetreWelnolia != null)
            {
                var wordsSpan = new StringBuilder();
                if (LimiterAnnonceurLH != null)
                    wordsSpan.Append(LimiterAnnonceurLH.Value ? ",Annonceur LH" : ",Pas annonceur LH");
                if (LimiterRecenseWelnolia != null)
                    wordsSpan.Append(LimiterRecenseWelnolia.Value ? ",Recensé Welnolia" : ",Pas recensé Welnolia");
                if (LimiterPerimetreWelnolia != null)
                    wordsSpan.Append(LimiterPerimetreWelnolia.Value ? ",Périmètre Welnolia" : ",Pas périmètre Welnolia");
                wordsSpan[0] = '{';
                wordsSpan.Append('}');
                SearchExpressionUtils.AddValue(rootSpan, wordsSpan.ToString());
            }
            // The two date bounds are passed separately, each with its own label.
            SearchExpressionUtils.AddNameValueIf(rootSpan, "de ", DateDebutDe);
            SearchExpressionUtils.AddNameValueIf(rootSpan, "à ", DateDebutA);
            // The nationality text comes from the global GetLocalite lookup on the id, which may
            // be the undefined value.
            SearchExpressionUtils.AddValueIf(rootSpan, instanceData.Global.GetLocalite(IdNationalite));
            // The identifiers follow, each with a fixed label prefix, in this order.
            SearchExpressionUtils.AddNameValueIf(rootSpan, "CNUF ", CNUF);
            SearchExpressionUtils.AddNameValueIf(rootSpan, "SIREN/SIRET ", IdentifiantNational);
            SearchExpressionUtils.AddNameValueIf(rootSpan, "N°Calipse ", NoCalipse);
            SearchExpressionUtils.AddNameValueIf(rootSpan, "ISBN ", SegmentIsbn);
            SearchExpressionUtils.AddNameValueIf(rootSpan, "IdEterne (VELRALOR) ", IdExterneVelralor);
            SearchExpressionUtils.AddNameValueIf(rootSpan, "Cnuf Editeur ", CnufEditeur);
        }

        /// <summary>
        /// True as soon as any criterion listed here is set. The two "Appellations" check boxes,
        /// the legal categories and the activity lists are not part of this test, so on their own
        /// they do not count as a value.
        /// </summary>
        protected override bool HasValueInternal
        {
            get
            {
                // There is a value unless every listed field is empty, undefined or null; text
                // holding only whitespace counts as empty. Example: after RapideQueryViewModel's
                // reset adds its six entity types, IdTypeEntite.Count is 6, so this returns true
                // with every text field empty.
                return
                    !(
                     StringUtils.IsNullOrWhiteSpace(Rapide) &&
                     StringUtils.IsNullOrWhiteSpace(Libelle) &&
                     StringUtils.IsNullOrWhiteSpace(DateDebutDe) &&
                     StringUtils.IsNullOrWhiteSpace(DateDebutA) &&
                     StringUtils.IsNullOrWhiteSpace(CNUF) &&
                     StringUtils.IsNullOrWhiteSpace(IdentifiantNational) &&
                     StringUtils.IsNullOrWhiteSpace(NoCalipse) &&
                     StringUtils.IsNullOrWhiteSpace(SegmentIsbn) &&
                     Undefined.IsUndefined(IdNationalite) &&
                     Undefined.IsUndefined(IdFormeJuridique) &&
                     LimiterAnnonceurLH == null &&
                     LimiterRecenseWelnolia == null &&
                     LimiterPerimetreWelnolia == null &&
                     IdTypeEntite.Count <= 0 &&
                     StringUtils.IsNullOrWhiteSpace(IdExterneVelralor) &&
                     StringUtils.IsNullOrWhiteSpace(CnufEditeur)
                    );
            }
        }

        /// <summary>
        /// Clears every criterion through the property setters, so that bound controls get
        /// notified; -1 puts the single-choice fields back to their undefined state.
        /// </summary>
        protected override void ReinitInternal()
        {
            // Each assignment goes through its setter, which notifies only if the value differs,
            // so only the fields that actually change raise a notification.
            Rapide = string.Empty;
            Libelle = string.Empty;
            DateDebutDe = string.Empty;
            DateDebutA = string.Empty;
            CNUF = string.Empty;
            IdentifiantNational = string.Empty;
            NoCalipse = string.Empty;
            SegmentIsbn = string.Empty;
            LimiterAppellationsActives = false;
            LimiterAppellationsPassees = false;
            LimiterAnnonceurLH = null;
            LimiterRecenseWelnolia = null;
            LimiterPerimetreWelnolia = null;
            IdNationalite = -1;
            StructureCommercialePrive = false;
            OrganismeDroitPublic = false;
            StructureAssociativePrive = false;
            PersonnesPhysiques = false;
            IdFormeJuridique = -1;
            // These collections have no setter, so they are emptied in place; Clear raises no
            // notification from this class.
            IdTypeEntite.Clear();
            IdActiviteDepartementCommercial.Clear();
            IdActiviteCommerciale.Clear();
            IdExterneVelralor = string.Empty;
            CnufEditeur = string.Empty;
        }
        /// <summary>
        /// Copies a saved query into the current model through the setters. The follow-up user ids
        /// are assigned directly into the model because no bound property wraps them, and the
        /// distributor and diffuser breakdown lists are always emptied instead of being copied.
        /// </summary>
        protected override void ReinitInternal(SocieteQuery query)
        {
            // Values are copied field by field; the query is only read, never kept, so later
            // changes to it do not reach this view model.
            Rapide = query.Rapide;
            Libelle = query.Libelle;
            DateDebutDe = query.DateDebutDe;
            DateDebutA = query.DateDebutA;
            CNUF = query.CNUF;
            IdentifiantNational = query.IdentifiantNational;
            NoCalipse = query.NoCalipse;
            SegmentIsbn = query.SegmentIsbn;
            LimiterAppellationsActives = query.LimiterAppellationsActives;
            LimiterAppellationsPassees = query.LimiterAppellationsPassees;
            // The yes/no/any fields are read from the model names AnnonceurLH, RecenseWelnolia and
            // PerimetreWelnolia, which the Limiter properties wrap.
            LimiterAnnonceurLH = query.AnnonceurLH;
            LimiterRecenseWelnolia = query.RecenseWelnolia;
            LimiterPerimetreWelnolia = query.PerimetreWelnolia;
            // The saved collection is reduced to one value with the same helper the getter uses,
            // then written through the setter.
            IdNationalite = Undefined.GetSingleValue(query.IdNationalite);
            // Each check box is set from membership in the saved set; categories without a check
            // box here are not copied.
            StructureCommercialePrive = query.IdCategorieJuridique.Contains(Constants.Societe.CategorieJuridique.IdStructureCommercialePrive);
            OrganismeDroitPublic = query.IdCategorieJuridique.Contains(Constants.Societe.CategorieJuridique.IdOrganismeDroitPublic);
            StructureAssociativePrive = query.IdCategorieJuridique.Contains(Constants.Societe.CategorieJuridique.IdStructureAssociativePrive);
            PersonnesPhysiques = query.IdCategorieJuridique.Contains(Constants.Societe.CategorieJuridique.IdPersonnesPhysiques);
            IdFormeJuridique = Undefined.GetSingleValue(query.IdFormeJuridique);
            // Collections are copied into the model's existing instances, so bindings that hold
            // those collections stay valid.
            query.IdTypeEntite.AssignTo(IdTypeEntite);
            query.IdActiviteDepartementCommercial.AssignTo(IdActiviteDepartementCommercial);
            query.IdActiviteCommerciale.AssignTo(IdActiviteCommerciale);
            // Written into Model directly, since this class exposes no property for it; no
            // notification is raised.
            query.IdUtilisateurSuiviPar.AssignTo(Model.IdUtilisateurSuiviPar);
            Model.VentilationIdDiffuseur.Clear();
            Model.VentilationIdDistributeur.Clear();
            // These two text fields are loaded last, after the collections, through their setters.
            IdExterneVelralor = query.IdExterneVelralor;
            CnufEditeur = query.CnufEditeur;
        }

    }
}
