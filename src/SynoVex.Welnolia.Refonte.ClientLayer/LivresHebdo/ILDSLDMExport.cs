/*
 * Declares an export sink with paired start and end callbacks for Dewey sections, records, titles,
 * title info and abstracts, plus string callbacks for authors, publisher, prices and ISBN. The
 * record callbacks receive the ISBDGenerator.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public interface ILDSLDMExport
	{
		void StartOutputDewey(string code, string libelle);
		void EndOutputDewey();
		/// <summary>
		/// Takes an index string alongside the generator.
		/// </summary>
		void OutputStartRecord(ISBDGenerator generator, string index);
		void OutputPhysAuthors(string auteurs);
		void OutputMoralAuthors(string auteurs);
		void OutputStartTitle();
		void OutputTitleMain(string titleMain);
		void OutputStartTitleInfo();
		void OutputTitleInfo(string titleInfo);
		void OutputMentionsEdition(string mentions);
		void OutputMarque(string marque);
		/// <summary>
		/// Italics for marque output are set as a state switch, not passed with each call.
		/// </summary>
		void SwitchMarqueItalic(bool italic);
		void OutputCollation(string collation);
		void OutputElementsContenusAndZone6(string zone6);
		void OutputEndTitleInfo();
		void OutputEndTitle();
		void OutputPublisher(string publisher);
		void OutputStartAbstract();
		/// <summary>
		/// Unlike SwitchMarqueItalic, the italics flag is passed with each part.
		/// </summary>
		void OutputAbstractPart(string @abstract, bool italics);
		void OutputPublic(string prefix, string @public);
		void OutputEndAbstract();
		void OutputPrix(string prix);
		void OutputPrixDeLancement(string prix);
		void OutputISBN(string isbn);
		void OutputEndRecord(ISBDGenerator generator);
	}
}
