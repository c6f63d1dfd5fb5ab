/*
 * Fetches the details of one control action from a service and wraps them in a view model chosen
 * by the runtime type of the returned data. DetailsViewModel.Create opens an
 * IControleActionService proxy, asks for the details of parent.Id, disposes the holder, then tests
 * the result against a chain of type checks. It returns the first matching view model, an
 * UnavailableDetailsViewModel when nothing came back, or throws when no check matches. The base
 * class keeps the parent CAViewModel and the raw data, and DetailsViewModel<T> casts that stored
 * data back to its concrete type for typed access.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using MajcomData = SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM;

namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details
{
    /// <summary>
    /// Base of the detail view models. The constructor is protected, so instances are made only
    /// through subclasses, which Create picks.
    /// </summary>
    public class DetailsViewModel : ViewModelBase
    {
        /// <summary>
        /// Owning control-action view model. Libelle is read from it on every access.
        /// </summary>
        private readonly CAViewModel m_Parent;
        /// <summary>
        /// Protected so DetailsViewModel&lt;T&gt;.Data can cast it back to T. It may be null
        /// because the constructor does not check it, and MouvementsAffectes guards against that
        /// case.
        /// </summary>
        protected readonly ControleActionRowDetailsData m_Data;

        /// <summary>
        /// Stores both references as given, with no validation. Because the fields are readonly,
        /// these are the only values the instance ever holds.
        /// </summary>
        protected DetailsViewModel(CAViewModel parent, ControleActionRowDetailsData data)
        {
            m_Parent = parent;
            m_Data = data;
        }

        public CAViewModel Parent
        {
            get { return m_Parent; }
        }

        /// <summary>
        /// Not cached, so it follows any change in the parent's label. A null parent would throw
        /// NullReferenceException here.
        /// </summary>
        public String Libelle
        {
            get { return Parent.Libelle; }
        }

        public int MouvementsAffectes
        {
            // Falls back to 0 when there is no data, so views bound to it never see a null.
            get { return m_Data != null ? m_Data.MouvementsAffectes : 0; }
        }

        //Command(s)
        public System.Windows.Input.ICommand CreateEntityFicheCommand
        {
            // Exposes a shared command from GlobalCommands. Every details view model returns the
            // same instance rather than owning one.
            get { return GlobalCommands.CreateEntityFicheCommand; }
        }


        /// <summary>
        /// Factory behind every details view model: one service round trip, then type dispatch.
        /// Service errors are not caught and reach the caller.
        /// </summary>
        internal static DetailsViewModel Create(CAViewModel parent)
        {
            ControleActionRowDetailsData data;
            // The using block disposes the service holder as soon as the call returns.
            // Construction of the view model therefore happens outside the service session.
            using (var svcHolder = ServiceFactory.CreateService<IControleActionService>())
            {
                data = svcHolder.Proxy.GetControleActionDetails(parent.Id);
            }

            // A null result is not an error. It yields a placeholder view model that carries only
            // the parent.
            if (data == null) { return new UnavailableDetailsViewModel(parent); }

            // Order matters because "is" also matches derived types. If one data type inherited
            // from another listed here, the first test in this chain would win. A new subtype must
            // therefore be tested above its base.
            if (data is EntiteControleActionRowDetailsData)
                return new EntiteDetailsViewModel(parent, (EntiteControleActionRowDetailsData)data);

            if (data is EnregistrementFDControleActionRowDetailsData)
                return new EnregistrementFDDetailsViewModel(parent, (EnregistrementFDControleActionRowDetailsData)data);

            if (data is GenericControleActionRowDetailsData)
                return new GenericDetailsViewModel(parent, (GenericControleActionRowDetailsData)data);

            if (data is FichierControleActionRowDetailsData)
                return new FichierDetailsViewModel(parent, (FichierControleActionRowDetailsData)data);

            if (data is ValiseControleActionRowDetailsData)
                return new ValiseDetailsViewModel(parent, (ValiseControleActionRowDetailsData)data);

            if (data is ChangementDeCollectionRowDetailsData)
                return new ChangementDeCollectionDetailsViewModel(parent, (ChangementDeCollectionRowDetailsData) data);

            if (data is ChangementDeDistributeurRowDetailsData)
                return new ChangementDeDistributeurDetailsViewModel(parent, (ChangementDeDistributeurRowDetailsData)data);

            if (data is ChangementDeTitreRowDetailsData)
                return new ChangementDeTitreDetailsViewModel(parent, (ChangementDeTitreRowDetailsData)data);

            if (data is ChangementExclusiviteRowDetailsData)
                return new ChangementExclusiviteDetailsViewModel(parent, (ChangementExclusiviteRowDetailsData)data);

            if (data is DistributeurAbsentRowDetailsData)
                return new DistributeurAbsentDetailsViewModel(parent, (DistributeurAbsentRowDetailsData)data);

            if (data is DistributeurAmbiguRowDetailsData)
                return new DistributeurAmbiguDetailsViewModel(parent, (DistributeurAmbiguRowDetailsData)data);

            if (data is DistributeurNonActifRowDetailsData)
                return new DistributeurNonActifDetailsViewModel(parent, (DistributeurNonActifRowDetailsData) data);

            if (data is EAN13AbsentRowDetailsData)
                return new EAN13AbsentDetailsViewModel(parent, (EAN13AbsentRowDetailsData)data);

            if (data is EAN13AmbiguRowDetailsData)
                return new EAN13AmbiguDetailsViewModel(parent, (EAN13AmbiguRowDetailsData)data);

            if (data is EAN13AncienneEditionAbsentRowDetailsData)
                return new EAN13AncienneEditionAbsentDetailsViewModel(parent, (EAN13AncienneEditionAbsentRowDetailsData)data);

            if (data is EAN13AncienneEditionAmbiguRowDetailsData)
                return new EAN13AncienneEditionAmbiguDetailsViewModel(parent, (EAN13AncienneEditionAmbiguRowDetailsData)data);

            if (data is EAN13NouvelleEditionAbsentRowDetailsData)
                return new EAN13NouvelleEditionAbsentDetailsViewModel(parent, (EAN13NouvelleEditionAbsentRowDetailsData) data);

            if (data is EAN13NouvelleEditionAmbiguRowDetailsData)
                return new EAN13NouvelleEditionAmbiguDetailsViewModel(parent, (EAN13NouvelleEditionAmbiguRowDetailsData) data);

            if (data is EanGencodAmbigusRowDetailsData)
                return new EanGencodAmbigusDetailsViewModel(parent, (EanGencodAmbigusRowDetailsData) data);

            if (data is NeSeraPlusDistribueRowDetailsData)
                return new NeSeraPlusDistribueDetailsViewModel(parent, (NeSeraPlusDistribueRowDetailsData)data);

            if (data is PrixDeCessionLibrairesRowDetailsData)
                return new PrixDeCessionLibrairesDetailsViewModel(parent, (PrixDeCessionLibrairesRowDetailsData) data);

            if (data is SuppressionRowDetailsData)
                return new SuppressionRowDetailsViewModel(parent, (SuppressionRowDetailsData) data);

            if (data is SuspicionAbandonProjetRowDetailsData)
                return new SuspicionAbandonProjetDetailsViewModel(parent, (SuspicionAbandonProjetRowDetailsData)data);

            if (data is TransitionVersAParaitreRowDetailsData)
                return new TransitionVersAParaitreDetailsViewModel(parent, (TransitionVersAParaitreRowDetailsData)data);

            if (data is TransitionDeAParaitreRowDetailsData)
                return new TransitionDeAParaitreDetailsViewModel(parent, (TransitionDeAParaitreRowDetailsData)data);

            if (data is NeSeraPlusDistribueDeAPRowDetailsData)
                return new NeSeraPlusDistribueDeAPDetailsViewModel(parent, (NeSeraPlusDistribueDeAPRowDetailsData)data);

            if (data is PrixAbsentSurDisponibleRowDetailsData)
                return new PrixAbsentSurDisponibleDetailsViewModel(parent, (PrixAbsentSurDisponibleRowDetailsData)data);

            if (data is EnregistrementAmbiguïtéAbandonProjetRowDetailsData)
                return new EnregistrementAmbiguïtéAbandonProjetDetailsViewModel(parent, (EnregistrementAmbiguïtéAbandonProjetRowDetailsData)data);

            if (data is ParuEnAbandonDeProjetRowDetailsData)
                return new ParuEnAbandonDeProjetDetailsViewModel(parent, (ParuEnAbandonDeProjetRowDetailsData)data);
            
            if (data is ImpressionDemandeRowDetailsData)
                return new ImpressionDemandeDetailsViewModel(parent, (ImpressionDemandeRowDetailsData)data);

            if (data is MouvementApresAbandonProjetRowDetailsData)
                return new MouvementApresAbandonProjetDetailsViewModel(parent, (MouvementApresAbandonProjetRowDetailsData)data);

            if (data is RejetDateParutionSurAPDetailsData)
                return new RejetDateParutionSurAPDetailsViewModel(parent, (RejetDateParutionSurAPDetailsData)data);

            // The MajcomData alias and the MAJCOM view-model namespace keep these apart from the
            // same-named types tested above. For example, EAN13AbsentRowDetailsData appears both
            // unqualified and as MajcomData.EAN13AbsentRowDetailsData, and each maps to its own
            // view model.
            if (data is MajcomData.DateParutionDisponibleRowDetailsData)
                return new MAJCOM.DateParutionDisponibleDetailsViewModel(parent, (MajcomData.DateParutionDisponibleRowDetailsData) data);

            if (data is MajcomData.DistributionAbsenteRowDetailsData)
                return new MAJCOM.DistributionAbsenteDetailsViewModel(parent, (MajcomData.DistributionAbsenteRowDetailsData) data);

            if (data is MajcomData.DistributionAmbigueRowDetailsData)
                return new MAJCOM.DistributionAmbigueDetailsViewModel(parent, (MajcomData.DistributionAmbigueRowDetailsData) data);

            if (data is MajcomData.EAN13AbsentRowDetailsData)
                return new MAJCOM.EAN13AbsentDetailsViewModel(parent, (MajcomData.EAN13AbsentRowDetailsData) data);

            if (data is MajcomData.EAN13AmbiguRowDetailsData)
                return new MAJCOM.EAN13AmbiguDetailsViewModel(parent, (MajcomData.EAN13AmbiguRowDetailsData) data);

            if (data is MajcomData.EAN13AncienneEditionAbsentRowDetailsData)
                return new MAJCOM.EAN13AncienneEditionAbsentDetailsViewModel(parent, (MajcomData.EAN13AncienneEditionAbsentRowDetailsData) data);

            if (data is MajcomData.EAN13ForIsbn10AbsentRowDetailsData)
                return new MAJCOM.EAN13ForIsbn10AbsentDetailsViewModel(parent, (MajcomData.EAN13ForIsbn10AbsentRowDetailsData) data);

            if (data is MajcomData.EAN13ForIsbn10AmbiguRowDetailsData)
                return new MAJCOM.EAN13ForIsbn10AmbiguDetailsViewModel(parent, (MajcomData.EAN13ForIsbn10AmbiguRowDetailsData) data);

            if (data is MajcomData.InformationPrixAbsenteRowDetailsData)
                return new MAJCOM.InformationPrixAbsenteDetailsViewModel(parent, (MajcomData.InformationPrixAbsenteRowDetailsData) data);

            if (data is MajcomData.Isbn10AbsentRowDetailsData)
                return new MAJCOM.Isbn10AbsentDetailsViewModel(parent, (MajcomData.Isbn10AbsentRowDetailsData) data);

            if (data is MajcomData.Isbn10AmbiguRowDetailsData)
                return new MAJCOM.Isbn10AmbiguDetailsViewModel(parent, (MajcomData.Isbn10AmbiguRowDetailsData) data);

            if (data is MajcomData.ModifLivreEnMainRowDetailsData)
                return new MAJCOM.ModifLivreEnMainDetailsViewModel(parent, (MajcomData.ModifLivreEnMainRowDetailsData) data);

            if (data is MajcomData.NoNoticeAbsentRowDetailsData)
                return new MAJCOM.NoNoticeAbsentDetailsViewModel(parent, (MajcomData.NoNoticeAbsentRowDetailsData) data);

            if (data is MajcomData.NoNoticeAmbiguRowDetailsData)
                return new MAJCOM.NoNoticeAmbiguDetailsViewModel(parent, (MajcomData.NoNoticeAmbiguRowDetailsData) data);

            if (data is MajcomData.TransitionVersAParaitreRowDetailsData)
                return new MAJCOM.TransitionVersAParaitreDetailsViewModel(parent, (MajcomData.TransitionVersAParaitreRowDetailsData) data);

            if (data is MajcomData.PrixAbsentSurDisponibleRowDetailsData)
                return new MAJCOM.PrixAbsentSurDisponibleDetailsViewModel(parent, (MajcomData.PrixAbsentSurDisponibleRowDetailsData) data);

            // Reached only for a non-null data object whose type none of the checks above matched.
            // The message names the runtime type and the parent id; with parent.Id = 42 it ends
            // with "of CA42". Adding a new detail data type without a branch here ends in this
            // exception.
            throw new NotImplementedException(String.Format("Unable to create a viewmodel for type {0} of CA{1}", data.GetType(), parent.Id));
        }
    }

    /// <summary>
    /// Typed layer for the concrete detail view models. The constraint keeps T within the detail
    /// data hierarchy, so the base constructor accepts the value unchanged.
    /// </summary>
    public class DetailsViewModel<T> : DetailsViewModel where T : ControleActionRowDetailsData
    {
        /// <summary>
        /// Taking T rather than the base data type ensures that m_Data holds a T or null for every
        /// instance of this class.
        /// </summary>
        protected DetailsViewModel(CAViewModel parent, T data) : base(parent, data)
        {
        }

        public T Data
        {
            // The cast cannot fail. m_Data is readonly and set only by the base constructor, which
            // this class always feeds with a T. A null stored value is returned as null.
            get { return (T)m_Data; }
        }
    }
}
