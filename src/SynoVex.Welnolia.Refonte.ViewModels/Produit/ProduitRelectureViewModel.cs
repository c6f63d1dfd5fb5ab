/*
 * Builds a proofreading printout for one result id: GetAllEnregistrementISBDData fetches the
 * records for that id from IProduitService, and GenerateDocument writes them as flow-document XML
 * into a MemoryStream that it returns. Each record becomes one paragraph with its authors, its
 * italic title, its summary, and a line for each sale price found under its EANs. GetNewMarques
 * yields an empty read-only list and GetIdEnregistrementSet throws NotSupportedException, so the
 * record set comes only from the result id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo;
using SynoVex.Utility;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Produit
{
    public class ProduitRelectureViewModel : EnregistrementPrintViewModel
    {
        /// <summary>
        /// Id of the result whose records are printed, fixed at construction.
        /// </summary>
        private int m_IdResultat;

        public ProduitRelectureViewModel(int idResultat) : base(true, null)
        {
            m_IdResultat = idResultat;
        }

        protected override ICollection<int> GetIdEnregistrementSet()
        {
            throw new NotSupportedException();
        }

        protected override IList<EnregistrementISBDData> GetAllEnregistrementISBDData()
        {
            using (ServiceHolder<IProduitService> client = ServiceFactory.CreateService<IProduitService>())
            {
                return client.Proxy.GetResultsForRelecture(m_IdResultat);
            }
        }

        protected override Stream GenerateDocument(IEnumerable<EnregistrementISBDData> isbdDataList, IList<string> newMarques)
        {
            MemoryStream stream = new MemoryStream();

            using (var builder = new FlowDocumentXmlBuilder(stream))
            {
                // Styles are written once, inside the resource element, before any paragraph.
                builder.BeginDocument();
                builder.WriteStartResourceElement();
                builder.WriteCommonStyles();
                builder.WriteEndElement();

                foreach (EnregistrementISBDData isbdData in isbdDataList)
                {
                    builder.WriteStartElement(FlowElement.Paragraph);
                    builder.WriteString("  ");
                    // Despite its name, the flag turns true after the first author, so ", " goes
                    // before every author but the first, giving A, B, C.
                    bool first = false;

                    foreach (EnregistrementData.LocalAuteurData auteur in isbdData.Auteurs)
                    {
                        if (first)
                            builder.WriteString(", ");
                        else
                            first = true;

                        builder.WriteString(auteur.FormeAutorite);
                    }

                    builder.WriteLineBreak();

                    builder.WriteStartElement(FlowElement.Italic);
                    builder.WriteString(StringTitrailleFactory.GenerateTitraille(isbdData.TitrailleDetails, null));
                    builder.WriteEndElement();

                    builder.WriteLineBreak();

                    builder.WriteString(isbdData.Resume);

                    // Walks the EAN, market, distribution and price levels; only prices whose type
                    // is IdPrixVente produce output.
                    foreach (EnregistrementISBDData.EanData ean in isbdData.Eans)
                    {
                        foreach (EnregistrementISBDData.EanData.MarcheData marche in ean.Marches)
                        {
                            foreach (EnregistrementISBDData.EanData.MarcheData.DistributionData distribution in marche.Distributions)
                            {
                                foreach (EnregistrementISBDData.EanData.MarcheData.DistributionData.PrixData prix in distribution.Prix)
                                {
                                    if (prix.IdTypePrix == Constants.Enregistrement.TypePrix.IdPrixVente)
                                    {
                                        // Each matching price starts its own line, and the
                                        // physical description, when present, is repeated before
                                        // every such price.
                                        builder.WriteLineBreak();

                                        if (isbdData.DescriptionPhysiqueData != null)
                                        {
                                            builder.WriteString("{0} ", new DescriptionPhysiqueViewModel(isbdData.DescriptionPhysiqueData, null, null, true, false, isbdData.DescriptionPhysiqueData.IdCategorie).ProfilViewModel.DescriptionSommaire);
                                        }

                                        // The symbol depends on the market's currency, so prices
                                        // from different markets keep their own symbols.
                                        string symbole = GlobalTableData.DeviseSymbol(ClientLayer.InstanceData.Instance.Global.GetDeviseCode(marche.IdDevise));

                                        // PrixTtc is shown with exactly two decimals: 12.5 prints
                                        // as 12.50, followed by a space and the symbol.
                                        builder.WriteString("{0:0.00} {1}", prix.PrixTtc, symbole);
                                    }
                                }
                            }
                        }
                    }

                    // Ends the record with a line break before the paragraph element closes.
                    builder.WriteLineBreak();

                    builder.WriteEndElement();
                }

                builder.EndDocument();
            }

            return stream;
        }

        protected override IList<string> GetNewMarques()
        {
            return CollectionUtils.EmptyReadOnlyList<string>();
        }
    }
}
