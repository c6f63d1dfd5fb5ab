/*
 * Presents one Evenement for binding. TypeEvenement and Quand read from and write into the wrapped
 * event, calling OnPropertyChanged only when a value actually changes, and the event's links are
 * exposed as an observable collection.
 */
using System.Collections.ObjectModel;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using System;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
    public class EvenementModel : ObservableObject
    {
        private readonly Evenement m_Evenement;

        /// <summary>
        /// Internal, so only code in this assembly can build one, as the events block model does
        /// for each of its events.
        /// </summary>
        internal EvenementModel(Evenement evenement)
        {
            m_Evenement = evenement;
            // The collection is a copy taken once. With no source list it stays null, and adding
            // or removing links here does not change the event's own list.
            if (m_Evenement.LienEnregistrementList != null)
                LienEnregistrementList = new ObservableCollection<Evenement.LienEnregistrement>(m_Evenement.LienEnregistrementList);
        }

        public TypeEvenement TypeEvenement
        {
            get { return m_Evenement.TypeEvenement; }
            set { 
                if (value != m_Evenement.TypeEvenement)
                {
                    m_Evenement.TypeEvenement = value;
                    OnPropertyChanged("TypeEvenement");
                }
            }
        }

        public DateTime Quand
        {
            get { return m_Evenement.Quand; }
            set
            {
                if (value != m_Evenement.Quand)
                {
                    m_Evenement.Quand = value;
                    OnPropertyChanged("Quand");
                }
            }
        }

        public ObservableCollection<Evenement.LienEnregistrement> LienEnregistrementList { get; private set; }
    }
}
