/*
 * Renders a grouped set of catalogue records as export output by walking the grouping tree as a
 * visitor and sending each piece of text to an IAPExport writer. Publisher, publication-date and
 * classification groups each emit a header and then let the base visitor descend into their
 * contents, so every header precedes the records it covers. Each record goes through a fixed
 * sequence of writer calls, from OutputStartRecord to OutputEndRecord, and the punctuation between
 * fields is built here rather than by the writer.
 */
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public class APExportFormatter : GroupingBaseVisitor
	{

		#region Fields

		/// <summary>
		/// Receives every fragment; the formatter keeps no other state, so the output order is
		/// exactly the order of the calls made below.
		/// </summary>
		private readonly IAPExport m_Writer;

		#endregion Fields

		public APExportFormatter ( IAPExport writer )
		{
			m_Writer = writer;
		}


		public override void Visit ( MarqueGrouping marqueGrouping )
		{
			m_Writer.OutputEditeurHeader ( marqueGrouping.Marque );
			// Runs after the header so that the group's contents are written beneath it.
			base.Visit ( marqueGrouping );
		}

		public override void Visit ( DateParutionGrouping dateParutionGrouping )
		{
			m_Writer.OutputDateHeader ( dateParutionGrouping.DateHeader );
			base.Visit ( dateParutionGrouping );
		}

		public override void Visit ( DeweyLHGrouping deweyLHGrouping )
		{
			m_Writer.OutputClassificationHeader ( deweyLHGrouping.DeweyLHLibelle );
			base.Visit ( deweyLHGrouping );
		}

		protected override void Visit ( EnregistrementISBDData enregistrement )
		{
			m_Writer.OutputStartRecord ( enregistrement );

			string titraille, auteurs;
			// Splits the record into title text and author text; the author part may come back
			// empty.
			LHExportUtils.BreakupTitraille ( enregistrement, out titraille, out auteurs, true );

			m_Writer.OutputOuvrage ( titraille );


			// Authors follow the title after a comma only when present, so "X" becomes ", X";
			// otherwise an empty string is still sent, so the writer receives every field.
			m_Writer.OutputAuteurs ( string.IsNullOrEmpty ( auteurs ) ? string.Empty : string.Format ( ", {0}", auteurs ) );


			StringBuilder bld = new StringBuilder();

			// The mentions field always starts with ". ", even when the record has no edition
			// mentions; each mention after the first is preceded by ", ", so mentions A and B give
			// ". A, B".
			bld.Append( ". " );

			if ( enregistrement.MentionsEditions != null && enregistrement.MentionsEditions.Count > 0 )
			{
				bool first = false;
				foreach ( string mentionsEditions in enregistrement.MentionsEditions )
				{
					if ( first )
						bld.Append( ", " );
					else
						first = true;
					bld.Append( mentionsEditions );
				}
			}

			m_Writer.OutputMentions ( bld.ToString() );

			// Only identifiers whose Type is "n" are used, and when several match, the first one
			// wins.
			var isbn = enregistrement.Isbn13s.FirstOrDefault ( isbn13 => isbn13.Type == "n" );
			var ean = enregistrement.Eans.FirstOrDefault ( eanData => eanData.Type == "n" );

			if ( enregistrement.Series != null && enregistrement.Series.Count > 0 )
			{
				StringBuilder bldTomaison = new StringBuilder();
				foreach ( var serie in enregistrement.Series )
				{
					// Each collection series adds " (title)" and other series are skipped; if none
					// qualify, nothing is written.
					if ( LHExportUtils.IsCollection ( serie ) )
					{
						bldTomaison.Append( " (" );
						bldTomaison.Append( serie.GetTitle ( false ) );
						bldTomaison.Append ( ')' );
					}
				}
				if ( bldTomaison.Length > 0 )
				{
					// Adds a separating space only when an ISBN or EAN line will follow.
					if ( isbn != null || ean != null )
						bldTomaison.Append ( " " );
					m_Writer.OutputCollections ( bldTomaison.ToString() );
				}
			}

			// An ISBN takes precedence, and the EAN is written only when no matching ISBN exists,
			// so at most one identifier appears.
			if ( isbn != null )
			{
				m_Writer.OutputISBN ( string.Format("ISBN {0}", isbn.Value) );
			}
			else if ( ean != null )
			{
				m_Writer.OutputEAN ( string.Format ( "EAN {0}", ean.Value ) );
			}


			if ( enregistrement.DescriptionPhysiqueData != null )
			{

				// Binding is written only for printed-book physical profiles; a missing packaging
				// is passed as 0 to the binding calculation.
				if ( enregistrement.DescriptionPhysiqueData.Profil is SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_PhysiqueLivres physique )
				{
					var reliure = ReliureCalculee.GetReliureCalculee (
							physique.IdTypeCouverture, physique.IdMateriel, physique.IdAssemblage, physique.IdReliure, (physique.Packaging == null ? (byte) 0 : physique.Packaging.IdTypePackaging), enregistrement.DescriptionPhysiqueData.IdCategorie );

					m_Writer.OutputReliure ( string.Format ( " {0}", ClientLayer.InstanceData.Instance.DescriptionPhysique.ReliureCalculee[reliure].Abbrev ) );
				}
			}

			StringBuilder bldPrix = new StringBuilder();

			// Every sale price above zero, across all EANs, markets and distributions, is appended
			// as " amount symbol" with the currency taken from its market, so a record can list
			// several prices or none; an empty string is still sent.
			foreach ( var eanData in enregistrement.Eans )
			{
				foreach ( var march in eanData.Marches )
				{
					foreach ( var distribution in march.Distributions )
					{
						foreach ( var prix in distribution.Prix )
						{
							if ( prix.IdTypePrix == Constants.Enregistrement.TypePrix.IdPrixVente && prix.PrixTtc > 0 )
							{
								bldPrix.Append ( ' ' ).Append ( Shared.TableData.GlobalTableData.ToDisplayPrix ( prix.PrixTtc ) ).Append ( ' ' ).Append ( Shared.TableData.GlobalTableData.DeviseSymbol ( ClientLayer.InstanceData.Instance.Global.GetDeviseCode ( march.IdDevise ) ) );
							}
						}
					}
				}
			}

			m_Writer.OutputPrix ( bldPrix.ToString() );
			m_Writer.OutputEndRecord ( enregistrement );
		}

	}
}
