/*
 * Backs the creation form for a new acteur juridique. The form's fields go into one
 * ActeurJuridiqueExNihilo object, partly through the properties here and partly through
 * ActeurJuridiqueActivitéCommon, which is handed that object. ClearImplementation fills in
 * defaults, and the indexer and Error validate. SaveImplementation sends the object to the domain
 * service's CreateExNihilo and returns a CreatedExNihilo notice carrying the new id. The start
 * date is the one field held outside the object until save.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.Constants.Extensions;
    using SynoVex.Welnolia.Refonte.Constants.Global;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Welnolia.Refonte.Shared;
    using SynoVex.Utility;
    using SynoVex.Utility.WCF;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    
    public class ActeurJuridiqueExNihiloViewModel : FichePartEditViewModelBase
    {
        /// <summary>
        /// Holds InstanceData.Instance, which supplies the lists passed to
        /// ActeurJuridiqueActivitéCommon and StatutList.
        /// </summary>
        public InstanceData m_InstanceData;
        private ObvoLioDateViewModel m_DateDebut;
        public ObvoLioDateViewModel DateDebut
        {
            get
            {
                return m_DateDebut;
            }
            // Moves the PropertyChanged subscription from the old date to the new one, so edits
            // inside the date view model re-raise DateDebut and refresh validation. DateDebut is
            // raised even when the same instance is assigned.
            private set
            {
                if (m_DateDebut != null)
                    m_DateDebut.PropertyChanged -= DateDebut_PropertyChanged;

                m_DateDebut = value;

                if (m_DateDebut != null)
                    m_DateDebut.PropertyChanged += DateDebut_PropertyChanged;
                OnPropertyChanged("DateDebut");
            }
        }

        public Statut Statut
        {
            get
            {
                return this.m_ActeurJuridiqueExNihilo.Statut;
            }
            set
            {
                // Writes through to the creation object and notifies only on a real change.
                // FormeLongue and FormeClassement follow the same rule.
                if (value != this.m_ActeurJuridiqueExNihilo.Statut)
                {
                    this.m_ActeurJuridiqueExNihilo.Statut = value;
                    OnPropertyChanged("Statut");
                }
            }
        }
        public IList<IdLibelle<Statut>> StatutList { get; private set; }

        public string FormeLongue
        {
            get
            {
                return this.m_ActeurJuridiqueExNihilo.FormeLongue;
            }
            set
            {
                if (value != this.m_ActeurJuridiqueExNihilo.FormeLongue)
                {
                    this.m_ActeurJuridiqueExNihilo.FormeLongue = value;
                    OnPropertyChanged("FormeLongue");
                }
            }
        }

        public string FormeClassement
        {
            get
            {
                return this.m_ActeurJuridiqueExNihilo.FormeClassement;
            }
            set
            {
                if (value != this.m_ActeurJuridiqueExNihilo.FormeClassement)
                {
                    this.m_ActeurJuridiqueExNihilo.FormeClassement = value;
                    OnPropertyChanged("FormeClassement");
                }
            }
        }
        
        public ActeurJuridiqueActivitéCommonViewModel ActeurJuridiqueActivitéCommon { get; private set; }

        /// <summary>
        /// Source is always set to Welnolia for entities created from this form.
        /// </summary>
        private readonly ActeurJuridiqueExNihilo m_ActeurJuridiqueExNihilo = new ActeurJuridiqueExNihilo { Source = Source.Welnolia };

        public ActeurJuridiqueExNihiloViewModel()
        {
            m_InstanceData = InstanceData.Instance;
            ActeurJuridiqueActivitéCommon = new ActeurJuridiqueActivitéCommonViewModel(m_ActeurJuridiqueExNihilo, m_InstanceData.ActeurJuridique, m_InstanceData.Global.NationaliteList, false, false, false, false, false);
            StatutList = m_InstanceData.Global.StatutData.List;
            this.Reload();
        }

        /// <summary>
        /// Joins the messages of nine checks with a newline between them. Five come from
        /// ActeurJuridiqueActivitéCommon and four from this class's indexer.
        /// </summary>
        public override string Error
        {
            get
            {
                return StringUtils.IdsToString(new[] { ActeurJuridiqueActivitéCommon["IdLocaliteNationalite"], ActeurJuridiqueActivitéCommon["IdCategorieJuridique"], ActeurJuridiqueActivitéCommon["IdFormeJuridique"], this["FormeLongue"], this["FormeClassement"], this["DateDebut"], this["Statut"], ActeurJuridiqueActivitéCommon["IdActivitePrincipale"], ActeurJuridiqueActivitéCommon["IdActiviteEdition"] }, id => id, "\n");
            }
        }

        /// <summary>
        /// Handles only the four names that Error asks of this class, and any other name throws
        /// NotSupportedException. The two forme fields fail when null, empty or whitespace, and
        /// Statut never fails. DateDebut defers to its date view model, which ClearImplementation
        /// must already have set.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "FormeLongue":
                        if (!FormeLongue.IsNullOrWhiteSpace())
                            return null;
                        return "La forme longue est obligatoire";

                    case "FormeClassement":
                        if (!FormeClassement.IsNullOrWhiteSpace())
                            return null;
                        return "La forme classement est obligatoire";

                    case "DateDebut":
                        return DateDebut.Error;

                    case "Statut":
                        return null;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        protected override EventArgs SaveImplementation()
        {
            // The date lives in its own view model and is copied into the creation object only
            // now, just before the service call.
            this.m_ActeurJuridiqueExNihilo.DateDebut = m_DateDebut.Date;
            int id;
            // The service wrapper is disposed right after CreateExNihilo returns the new id.
            using (var service = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
                id = service.Proxy.CreateExNihilo(m_ActeurJuridiqueExNihilo);
            // ActeurJuridiqueEditViewModel handles this notice by binding to the new id and
            // building its parts.
            return new FicheChangedExtraInfo { Change = FicheChangedExtraInfo.ChangeType.CreatedExNihilo, IdCreatedExNihilo = id };
        }

        protected override bool ReloadImplementation()
        {
            // There is nothing to load for an entity that does not exist yet.
            return true;
        }

        /// <summary>
        /// Sets defaults for a blank form: France, StructureCommercialePrive, SA, Statut Actif,
        /// today's date with CanBeUncertain and CanBeBC off, activité principale Inconnu and
        /// activité d'édition Edition. FormeLongue and FormeClassement start empty, so the form
        /// fails validation until both are filled.
        /// </summary>
        protected override void ClearImplementation()
        {
            ActeurJuridiqueActivitéCommon.IdLocaliteNationalite = Constants.Global.Localite.IdFrance;
            ActeurJuridiqueActivitéCommon.IdCategorieJuridique = Constants.Societe.CategorieJuridique.IdStructureCommercialePrive;
            ActeurJuridiqueActivitéCommon.IdFormeJuridique = Constants.Societe.FormeJuridique.IdSA;
            FormeLongue = "";
            FormeClassement = "";
            DateDebut = new ObvoLioDateViewModel(DateUtils.ToObvoLioDate(DateTime.Now)) { CanBeUncertain = false, CanBeBC = false };
            Statut = Statut.Actif;
            ActeurJuridiqueActivitéCommon.IdActivitePrincipale = SynoVex.Welnolia.Refonte.Constants.Societe.ActivitePrincipale.Inconnu.GetId();
            ActeurJuridiqueActivitéCommon.IdActiviteEdition = SynoVex.Welnolia.Refonte.Constants.Societe.ActiviteEdition.Edition.GetId();
        }

        /// <summary>
        /// Forwards any change inside the date view model as a DateDebut change, so bindings and
        /// validation on DateDebut update.
        /// </summary>
        void DateDebut_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("DateDebut");
        }
    }
}
