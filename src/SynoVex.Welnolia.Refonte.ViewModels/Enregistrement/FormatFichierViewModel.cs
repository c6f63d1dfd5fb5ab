/*
 * Turns an optional file format id into visibility flags for format icons and a tooltip label. The
 * id is the only state. Changing it raises notification for every property, because each flag and
 * the tooltip are derived from it on read. Most flags compare the id to one named constant. The
 * EPUB flag accepts two ids, and the audio flag delegates to FormatFichier.IsAudio. With a null
 * id, every equality flag is false and the tooltip is null.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class FormatFichierViewModel : ViewModelBase
    {
        #region Privates

        /// <summary>
        /// Format ids compared against in the icon flags below.
        /// </summary>
        private const short IdPDF = 4;

        private const short IdEPUB = 8;

        private const short IdOEB12 = 9;

        private const short IdMobipocket = 28;

        private const short IdIFS = 38;

        private const short IdIFM = 39;

        private const short IdIFD1 = 44;

        private short? m_IdFormatFichier;
     
        #endregion

        #region Constructor

        public FormatFichierViewModel(short? idFormatFichier = null)
        {
            m_IdFormatFichier = idFormatFichier;
        }

        #endregion

        #region Public properties

        public short? IdFormatFichier
        {
            get { return m_IdFormatFichier; }
            set
            {
                // Notifies only on an actual change. Setting the same id twice notifies once.
                if(IdFormatFichier != value)
                {
                    m_IdFormatFichier = value;
                    OnAllPropertiesChanged();
                }
            }
        }

        public bool IconNumeriquePDFVisible
        {
            get
            {
                return IdFormatFichier == IdPDF;
            }
        }

        public bool IconNumeriqueEPUBVisible
        {
            get
            {
                // The EPUB icon is shown for both IdEPUB and IdIFD1.
                return IdFormatFichier == IdEPUB ||
                       IdFormatFichier == IdIFD1;
            }
        }

        public bool IconNumeriqueOEBVisible
        {
            get
            {
                return IdFormatFichier == IdOEB12;
            }
        }

        public bool IconNumeriqueMobipocketVisible
        {
            get
            {
                return IdFormatFichier == IdMobipocket;
            }
        }

        public bool IconNumeriqueIFSVisible
        {
            get
            {
                return IdFormatFichier == IdIFS;
            }
        }

        public bool IconNumeriqueIFMVisible
        {
            get
            {
                return IdFormatFichier == IdIFM;
            }
        }

        public bool IconNumeriqueIFAVisible
        {
            get
            {
                // The nullable id is passed as is, so the null case is decided by IsAudio.
                return Constants.DescriptionPhysique.FormatFichier.IsAudio(IdFormatFichier);
            }
        }

        public string TooltipFormatFichier
        {
            get
            {
                // Null when no format is set. Otherwise the label is looked up from the shared
                // instance data.
                return IdFormatFichier == null ? null : InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(IdFormatFichier.Value);
            }
        }

        #endregion
    }
}
