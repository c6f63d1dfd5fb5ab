/*
 * Collects a grouped change for several series: which of state, status and category to change, and
 * their new values. The choice is validated through the column indexer and Error. The calls must
 * come in order: BeginModify, then Modify for each selected line, then EndModify. This is because
 * BeginModify creates the id list that Modify fills. EndModify sends all collected ids, flags and
 * values in a single ModificationGroupee request to the series domain service.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class ModificationGroupeeViewModel : ModificationEtatGroupeeViewModel<SerieListData>
    {
        private Constants.Global.Statut m_IdStatut;
        /// <summary>
        /// Zero stands for no category chosen. Validation rejects it only when ChangeCategorie is
        /// set.
        /// </summary>
        private byte m_IdCategorie;
        private bool m_ChangeEtat;
        private bool m_ChangeStatut;
        private bool m_ChangeCategorie;
        private List<int> m_IdsSerie;

        public ModificationGroupeeViewModel()
        {
            // All three flags start off, so Error stays non-empty until the user ticks at least
            // one parameter.
            m_ChangeCategorie=m_ChangeEtat=m_ChangeStatut = false;
        }

        public bool ChangeEtat
        {
            get { return m_ChangeEtat; }
            set
            {
                if (value != m_ChangeEtat)
                {
                    m_ChangeEtat = value;
                    OnPropertyChanged("ChangeEtat");
                }
            }
        }
        public bool ChangeStatut
        {
            get { return m_ChangeStatut; }
            set
            {
                if (value != m_ChangeStatut)
                {
                    m_ChangeStatut = value;
                    OnPropertyChanged("ChangeStatut");
                }
            }
        }
        public bool ChangeCategorie
        {
            get { return m_ChangeCategorie; }
            set
            {
                if (value != m_ChangeCategorie)
                {
                    m_ChangeCategorie = value;
                    OnPropertyChanged("ChangeCategorie");
                }
            }
        }

        public Constants.Global.Statut IdStatut
        {
            get
            {
                return m_IdStatut;
            }
            set
            {
                if (value != m_IdStatut)
                {
                    m_IdStatut = value;
                    OnPropertiesChanged("IdStatut");
                }
            }
        }

        public System.Collections.Generic.ICollection<IdLibelle<Constants.Global.Statut>> StatutList
        {
            get
            {
                return InstanceData.Instance.Global.StatutData.List;
            }
        }

        public byte IdCategorie
        {
            get
            {
                return m_IdCategorie;
            }
            set
            {
                if (value != m_IdCategorie)
                {
                    m_IdCategorie = value;
                    OnPropertiesChanged("IdCategorie");
                }
            }
        }

        public System.Collections.Generic.ICollection<IdLibelle<byte>> CategorieList
        {
            get
            {
                return InstanceData.Instance.Serie.CategorieList;
            }
        }

        public override string Error
        {
            get
            {
                // With no flag set, a fixed message keeps the form invalid. Otherwise the messages
                // of the three columns are combined from the indexer below.
                if (ChangeEtat || ChangeStatut || ChangeCategorie)
                    return this.ConcatenatedColumnErrors("IdEtat", "IdStatut", "IdCategorie");
                else
                    return "Choisissez au moins un paramètre à changer";
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Each check applies only when its flag is set, so an unticked parameter never
                // blocks the form. For example, ChangeStatut true with IdStatut Inconnu gives an
                // error, while ChangeStatut false gives null whatever the status is. IdEtat defers
                // to the base validation.
                if (columnName == "IdEtat")
                {
                    if (ChangeEtat)
                        return base[columnName];
                }
                else if (columnName == "IdStatut")
                {
                    if (ChangeStatut && IdStatut == Constants.Global.Statut.Inconnu)
                        return "Un statut valide doit être renseigné";
                }
                else if (columnName == "IdCategorie")
                {
                    if (ChangeCategorie && IdCategorie == 0)
                        return "Une catégorie valide doit être renseigné";
                }
                // Reached by valid columns, unticked parameters and any other column name.
                return null;
            }
        }

        /// <summary>
        /// The count only sets the initial capacity. A new list replaces the ids collected by any
        /// earlier run.
        /// </summary>
        public override void BeginModify(int count)
        {
            m_IdsSerie = new List<int>(count);
        }

        public override void Modify(CommonLineViewModel<SerieListData> item)
        {
            // Takes the id from the line's EntiteReference. Duplicate lines are not filtered.
            m_IdsSerie.Add(item.Content.EntiteReference.Id);
        }

        public override void EndModify()
        {
            // Shrinks the capacity to the actual count before the list goes into the request.
            m_IdsSerie.TrimExcess();

            // Every value is sent together with its flag, including values whose flag is off.
            var data = new SynoVex.Welnolia.Refonte.DataContracts.Serie.ModificationGroupee()
            {
                IdsSerie = m_IdsSerie,
                ChangeEtat = ChangeEtat,
                IdEtat = IdEtat,
                ChangeStatut = ChangeStatut,
                IdStatut = IdStatut,
                ChangeCategorie = ChangeCategorie,
                IdCategorie = IdCategorie
            };
            // The service is disposed right after the single call.
            using (var serv = ServiceFactory.CreateService<ISerieDomainService>())
                serv.Proxy.ModificationGroupee(data);
        }

        /// <summary>
        /// Reports success whether or not the run was cancelled.
        /// </summary>
        public override bool PostProcess(bool cancelled)
        {
            return true;
        }
    }
}
