/*
 * Builds read-only view models for an exposition from its ExpositionData.
 * ExpositionHeaderViewModel formats two header strings once, in its constructor.
 * ExpositionSyntheseViewModel holds the data and its normalised title. It either takes the data
 * directly or, through an obsolete constructor, fetches it from the title-form service by entity
 * reference.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using System;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.TitreForme
{
    public class ExpositionHeaderViewModel : ViewModelBase
    {
        public ExpositionHeaderViewModel(ExpositionData expositionData)
        {
            this.Data = expositionData;

            // One builder serves both strings; the Clear between them keeps the state label out of
            // the right-hand text.
            var valueStringBuilder = new NameValueStringBuilder { Separator = " - ", NameValueSeparator = ": " };
            // The state label is looked up in the global EtatData table from Data.Etat.
            valueStringBuilder.AppendValueIf(InstanceData.Instance.Global.EtatData.GetLibelle(Data.Etat));
            // Computed once: Data can only be set in this constructor, so the header strings never
            // need recomputing.
            this.HeaderBottomLeft = valueStringBuilder.ToString();

            valueStringBuilder.Clear();
            valueStringBuilder.AppendNameValueIf("N°Calipse", Data.NoCalipse);
            this.HeaderBottomRight = valueStringBuilder.ToString();
        }

        public ExpositionData Data
        {
            get;
            private set;
        }

        public string HeaderBottomLeft
        {
            get;
            private set;
        }

        public string HeaderBottomRight
        {
            get;
            private set;
        }

    }

    public class ExpositionSyntheseViewModel : ViewModelBase
    {
        /// <summary>
        /// Fetches the data itself, opening one service connection per instance; the other
        /// constructor takes data that is already loaded.
        /// </summary>
        [Obsolete]
        public ExpositionSyntheseViewModel(EntiteReference entiteReference)
        {
            // Only the exposition entity type is accepted here, which is the same id GetSynthese maps to this
            // view-model.
            if (entiteReference.IdTypeEntite != TypeEntite.IdExposition)
            {
                throw new ArgumentException();
            }
            using (var serviceHolder = ServiceFactory.CreateService<ITitreFormeService>())
            {
                // The proxy is disposed as soon as the data is read; the title is then computed
                // from the local copy.
                this.Data = serviceHolder.Proxy.GetExpositionData(entiteReference.Id);
            }
            this.Titre = this.Data.Titre.TitreNorme();
        }

        public ExpositionSyntheseViewModel(ExpositionData expositionData)
        {
            this.Data = expositionData;
            // Titre is derived once from Data.Titre through TitreNorme and is not recomputed.
            this.Titre = this.Data.Titre.TitreNorme();
        }

        public ExpositionData Data
        {
            get;
            private set;
        }

        public string Titre
        {
            get;
            private set;
        }

    }
}
