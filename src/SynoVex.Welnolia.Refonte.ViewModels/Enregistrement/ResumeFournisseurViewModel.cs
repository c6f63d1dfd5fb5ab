/*
 * Shows a supplier's summary in plain and HTML forms, with a title built from the supplier label
 * looked up in the shared instance data.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class ResumeFournisseurViewModel : TitledViewModel
    {
        int m_IdEnregistrement;
        public int IdEnregistrement { set { m_IdEnregistrement = value; } }

        Welnolia.Refonte.DataContracts.Data.Enregistrement.ResumeFournisseurData m_Model;

        public ResumeFournisseurViewModel(ResumeFournisseurData data)
        {
            m_Model = data;
            // The title reads data.IdFournisseur, so the constructor needs a non-null data.
            Title = string.Format("Résumé {0}", SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Systeme.Fournisseur.GetLibelle(data.IdFournisseur));
        }

        public string Resume
        {
            // Without a model both forms return null, and otherwise the plain form passes Resume
            // through NotNull.
            get { return (m_Model == null) ? null : m_Model.Resume.NotNull(); }
        }

        public string ResumeHtml
        {
            get { 
                if (m_Model == null)
                {
                    return null;
                }
                // Resume is inserted unchanged into a minimal page whose meta tag declares UTF-8.
                return "<html><head><meta http-equiv='Content-Type' content='text/html;charset=UTF-8' /></head><body>" + m_Model.Resume + "</body></html>";
            }
        }
    }
}
