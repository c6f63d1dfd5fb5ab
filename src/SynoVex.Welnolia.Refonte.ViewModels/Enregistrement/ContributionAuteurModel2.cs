/*
 * Wraps a contribution record for editing and lets the contributor be described by at most one
 * free-text form instead of an authority id: a natural person, a collectivity or a congress. The
 * three form properties exclude each other. Assigning one clears the ids and nulls the other two,
 * and while a form is attached its PropertyChanged copies its FormeNormee and FormeNominale into
 * FormeNormeeAuteur and FormeNominaleAuteur. The constructor rebuilds whichever proposition form
 * the record carries, and GetData writes a form back only when no id is set. HasSameAuteur and its
 * hash compare contributors by id first, then by normalized form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using SynoVex.Welnolia.Refonte.DataContracts.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class ContributionAuteurModel2 : ContributionAuteurModel, IContributionAuteurPrivilege, IContributionAuteur
    {
        /// <summary>
        /// When set through the properties, at most one of these three fields is non-null, and this
        /// object is subscribed to that form's PropertyChanged.
        /// </summary>
        private FormePersonnePhysiqueViewModel m_FormePersonnePhysiqueViewModel;
        private FormeCollectiviteViewModel m_FormeCollectiviteViewModel;
        private FormeCongresViewModel m_FormeCongresViewModel;

        public FormePersonnePhysiqueViewModel FormePersonnePhysiqueViewModel
        {
            get { return m_FormePersonnePhysiqueViewModel; }
            set
            {
                // Reassigning the same instance does nothing, so there is no second subscription
                // and no id reset.
                if (value != m_FormePersonnePhysiqueViewModel)
                {
                    // The outgoing form is detached so it no longer overwrites the author forms.
                    if (m_FormePersonnePhysiqueViewModel != null)
                        m_FormePersonnePhysiqueViewModel.PropertyChanged -= FormePersonnePhysiqueViewModel_PropertyChanged;

                    m_FormePersonnePhysiqueViewModel = value;

                    // Setting null only detaches and notifies; the ids and the copied
                    // FormeNormeeAuteur and FormeNominaleAuteur keep their values.
                    if (m_FormePersonnePhysiqueViewModel != null)
                    {
                        ClearIds();

                        // Nulling the siblings runs their setters, which detach them; because the
                        // value passed is null, they skip their own clearing branch and do not
                        // call back into this setter.
                        FormeCollectiviteViewModel = null;
                        FormeCongresViewModel = null;

                        m_FormePersonnePhysiqueViewModel.PropertyChanged += FormePersonnePhysiqueViewModel_PropertyChanged;
                        // The handler is called once by hand so the author forms match the new
                        // form at once, not only after its next change.
                        FormePersonnePhysiqueViewModel_PropertyChanged();
                    }

                    OnPropertyChanged("FormePersonnePhysiqueViewModel");
                }
            }
        }

        /// <summary>
        /// Clears the four authority ids, for a form that now describes the contributor.
        /// </summary>
        private void ClearIds()
        {
            IdAuteur = null;
            IdPersonne = null;
            IdCollectivite = null;
            IdCongres = null;
        }

        /// <summary>
        /// The optional parameters let the setter call this without an event; it copies both values
        /// whichever property changed.
        /// </summary>
        private void FormePersonnePhysiqueViewModel_PropertyChanged(object sender = null, PropertyChangedEventArgs e = null)
        {
            FormeNormeeAuteur = m_FormePersonnePhysiqueViewModel.FormeNormee;
            FormeNominaleAuteur = m_FormePersonnePhysiqueViewModel.FormeNominale;
        }

        public FormeCollectiviteViewModel FormeCollectiviteViewModel
        {
            get { return m_FormeCollectiviteViewModel; }
            set
            {
                if (value != m_FormeCollectiviteViewModel)
                {
                    if (m_FormeCollectiviteViewModel != null)
                        m_FormeCollectiviteViewModel.PropertyChanged -= FormeCollectiviteViewModel_PropertyChanged;

                    m_FormeCollectiviteViewModel = value;

                    if (m_FormeCollectiviteViewModel != null)
                    {
                        ClearIds();

                        // Same exclusivity as for the person form: the other two forms are
                        // detached.
                        FormePersonnePhysiqueViewModel = null;
                        FormeCongresViewModel = null;

                        m_FormeCollectiviteViewModel.PropertyChanged += FormeCollectiviteViewModel_PropertyChanged;
                        FormeCollectiviteViewModel_PropertyChanged();
                    }

                    OnPropertyChanged("FormeCollectiviteViewModel");
                }
            }
        }

        private void FormeCollectiviteViewModel_PropertyChanged(object sender = null, PropertyChangedEventArgs e = null)
        {
            FormeNormeeAuteur = m_FormeCollectiviteViewModel.FormeNormee;
            FormeNominaleAuteur = m_FormeCollectiviteViewModel.FormeNominale;
        }

        public FormeCongresViewModel FormeCongresViewModel
        {
            get { return m_FormeCongresViewModel; }
            set
            {
                if (value != m_FormeCongresViewModel)
                {
                    if (m_FormeCongresViewModel != null)
                        m_FormeCongresViewModel.PropertyChanged -= FormeCongresViewModel_PropertyChanged;

                    m_FormeCongresViewModel = value;

                    if (m_FormeCongresViewModel != null)
                    {
                        ClearIds();

                        FormePersonnePhysiqueViewModel = null;
                        FormeCollectiviteViewModel = null;

                        m_FormeCongresViewModel.PropertyChanged += FormeCongresViewModel_PropertyChanged;
                        FormeCongresViewModel_PropertyChanged();
                    }

                    OnPropertyChanged("FormeCongresViewModel");
                }
            }
        }

        private void FormeCongresViewModel_PropertyChanged(object sender = null, PropertyChangedEventArgs e = null)
        {
            FormeNormeeAuteur = m_FormeCongresViewModel.FormeNormee;
            FormeNominaleAuteur = m_FormeCongresViewModel.FormeNominale;
        }

        /// <summary>
        /// Each non-null proposition form goes through its property setter, which also clears any
        /// ids the base constructor left set, so a record carrying a form loads without ids.
        /// </summary>
        public ContributionAuteurModel2(ContributionAuteur contributionAuteur, IModelMapper modelMapper = null)
            : base(contributionAuteur)
        {
            // Without a mapper, a StrongReferenceModelMapper is created for this call.
            modelMapper = modelMapper ?? new StrongReferenceModelMapper();

            if (contributionAuteur.PropositionPersonneForme != null)
            {
                // A record with two or more proposition forms is rejected with
                // InvalidOperationException: person plus congress throws here, collectivity plus
                // congress throws below.
                if (contributionAuteur.PropositionCollectiviteForme != null
                    || contributionAuteur.PropositionCongresForme != null)
                    throw new InvalidOperationException();

                // The mapper supplies the form view model for this data, using the factory given
                // here, which builds one with a null second argument.
                FormePersonnePhysiqueViewModel = modelMapper.Get<PersonneFormeData, FormePersonnePhysiqueViewModel>(contributionAuteur.PropositionPersonneForme
                        , data => new FormePersonnePhysiqueViewModel(data, null));
            }
            else if (contributionAuteur.PropositionCollectiviteForme != null)
            {
                if (contributionAuteur.PropositionCongresForme != null)
                    throw new InvalidOperationException();

                FormeCollectiviteViewModel = modelMapper.Get<CollectiviteFormeData, FormeCollectiviteViewModel>(contributionAuteur.PropositionCollectiviteForme
                        , data => new FormeCollectiviteViewModel(data, null));
            }
            else if (contributionAuteur.PropositionCongresForme != null)
            {
                FormeCongresViewModel = modelMapper.Get<CongresFormeData, FormeCongresViewModel>(contributionAuteur.PropositionCongresForme
                        , data => new FormeCongresViewModel(data, null));
            }
        }

        public override ContributionAuteur GetData()
        {
            ContributionAuteur data = base.GetData();
            // All three proposition fields are reset first, so the result carries at most one
            // whatever the base copied.
            data.PropositionPersonneForme = null;
            data.PropositionCollectiviteForme = null;
            data.PropositionCongresForme = null;

            // A form is exported only when the contributor has no id at all; with IdPersonne set,
            // for example, the record holds just that id and no form.
            if (IdAuteur == null && IdPersonne == null && IdCollectivite == null && IdCongres == null)
            {
                if (m_FormePersonnePhysiqueViewModel != null)
                    data.PropositionPersonneForme = m_FormePersonnePhysiqueViewModel.ExtModel;
                else if (m_FormeCollectiviteViewModel != null)
                    data.PropositionCollectiviteForme = m_FormeCollectiviteViewModel.ExtModel;
                else if (m_FormeCongresViewModel != null)
                    data.PropositionCongresForme = m_FormeCongresViewModel.ExtModel;
            }

            return data;
        }

        #region IContributionAuteur members

        /// <summary>
        /// Exposes IdLangueTraductionList under the interface's plural name.
        /// </summary>
        public IList<short> IdLanguesTraductionList
        {
            get { return IdLangueTraductionList; }
        }

        /// <summary>
        /// The explicit interface members forward to the inherited properties.
        /// </summary>
        bool IContributionAuteurPrivilege.Privilege
        {
            get { return Privilege; }
            set { Privilege = value; }
        }

        short IContributionAuteur.IdCodeContribution
        {
            get { return IdCodeContribution; }
        }

        public bool HasSameAuteur(IContributionAuteur other)
        {
            // The other contributor must be a ContributionAuteurModel2; any other implementation
            // throws InvalidCastException.
            var otherT = (ContributionAuteurModel2)other;

            // The first id kind set on either side decides the result: with IdAuteur 5 here and
            // null there, the result is false even if both have IdPersonne 5.
            if (IdAuteur != null || otherT.IdAuteur != null)
                return IdAuteur == otherT.IdAuteur;
            if (IdPersonne != null || otherT.IdPersonne != null)
                return IdPersonne == otherT.IdPersonne;
            if (IdCollectivite != null || otherT.IdCollectivite != null)
                return IdCollectivite == otherT.IdCollectivite;
            if (IdCongres != null || otherT.IdCongres != null)
                return IdCongres == otherT.IdCongres;
            // With no id on either side, contributors match by normalized form, so two forms with
            // the same FormeNormeeAuteur count as the same author.
            return FormeNormeeAuteur == otherT.FormeNormeeAuteur;
        }

        /// <summary>
        /// For example, IdAuteur null and IdPersonne 42 give 42, the same value as any contributor
        /// that HasSameAuteur matches with it through IdPersonne.
        /// </summary>
        public int GetHasSameAuteurHashCode()
        {
            // Must stay consistent with HasSameAuteur and use the same priority order. Equal
            // contributors give equal hashes because the first non-null id is the one compared
            // there. With no id at all and no FormeNormeeAuteur, the hash is 0.
            return IdAuteur ?? IdPersonne ?? IdCollectivite ?? IdCongres ?? (FormeNormeeAuteur == null ? 0 : FormeNormeeAuteur.GetHashCode());
        }
        #endregion
    }
}
