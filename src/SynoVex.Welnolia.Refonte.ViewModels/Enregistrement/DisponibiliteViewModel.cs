/*
 * Turns a nullable availability id into five colour flags and a tooltip for display. The id is the
 * only state. The flags and the tooltip are computed on each read, and the IdDisponibilite setter
 * raises change notifications for all of them together. With no id, every flag is false and the
 * tooltip is empty; otherwise the tooltip label is looked up in
 * InstanceData.Instance.Enregistrement.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class DisponibiliteViewModel : ViewModelBase
    {
        private byte? m_IdDisponibilite;
        /// <summary>
        /// The constructor writes the field directly, so no change notification is raised for the
        /// initial id.
        /// </summary>
        public DisponibiliteViewModel(byte? idDisponibilite = null)
            : base()
        {
            m_IdDisponibilite = idDisponibilite;
        }
        public byte? IdDisponibilite
        {
            get
            {
                return m_IdDisponibilite;
            }
            set
            {
                // Null versus a value counts as a change. Every derived
                // icon flag and the tooltip are re-notified because they all depend on this one
                // id.
                if (value != m_IdDisponibilite)
                {
                    m_IdDisponibilite = value;
                    OnPropertyChanged("IdDisponibilite");
                    OnPropertyChanged("IconDisponibiliteVertVisible");
                    OnPropertyChanged("IconDisponibiliteBleuVisible");
                    OnPropertyChanged("IconDisponibiliteOrangeVisible");
                    OnPropertyChanged("IconDisponibiliteRougeVisible");
                    OnPropertyChanged("IconDisponibiliteNoirVisible");
                    OnPropertyChanged("TooltipDisponibilite");
                }
            }
        }

        /// <summary>
        /// True only for Disponible; a null id returns false before any comparison is made.
        /// </summary>
        public bool IconDisponibiliteVertVisible
        {
            get
            {
                if (m_IdDisponibilite.HasValue)
                    return IdDisponibilite == Disponibilite.Disponible.GetId();
                else
                    return false;
            }
        }
        /// <summary>
        /// True only for AParaitre.
        /// </summary>
        public bool IconDisponibiliteBleuVisible
        {
            get
            {
                if (m_IdDisponibilite.HasValue)
                    return IdDisponibilite == Disponibilite.AParaitre.GetId();
                else
                    return false;
            }
        }
        /// <summary>
        /// Orange covers two states, Reimpression and Manque.
        /// </summary>
        public bool IconDisponibiliteOrangeVisible
        {
            get
            {
                if (m_IdDisponibilite.HasValue)
                    return IdDisponibilite == Disponibilite.Reimpression.GetId() || IdDisponibilite == Disponibilite.Manque.GetId();
                else
                    return false;
            }
        }
        /// <summary>
        /// Red covers four states: Epuise, Arret, NeSeraPlusDistribue and AReparaitre.
        /// </summary>
        public bool IconDisponibiliteRougeVisible
        {
            get
            {
                if (m_IdDisponibilite.HasValue)
                    return IdDisponibilite == Disponibilite.Epuise.GetId() || IdDisponibilite == Disponibilite.Arret.GetId() || IdDisponibilite == Disponibilite.NeSeraPlusDistribue.GetId() || IdDisponibilite == Disponibilite.AReparaitre.GetId();
                else
                    return false;
            }
        }
        /// <summary>
        /// True only for ParutionAnnulée.
        /// </summary>
        public bool IconDisponibiliteNoirVisible
        {
            get
            {
                if (m_IdDisponibilite.HasValue)
                    return IdDisponibilite == Disponibilite.ParutionAnnulée.GetId();
                else
                    return false;
            }
        }

        /// <summary>
        /// The label is fetched from the shared instance data on every read. A null id yields an
        /// empty string rather than null.
        /// </summary>
        public string TooltipDisponibilite
        {
            get
            {
                if (m_IdDisponibilite.HasValue)
                    return InstanceData.Instance.Enregistrement.GetDisponibiliteLibelle(IdDisponibilite.Value);
                else
                    return "";
            }
        }
    }
}
