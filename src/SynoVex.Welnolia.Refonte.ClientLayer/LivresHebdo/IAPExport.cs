/*
 * Declares an export sink with three header callbacks, start and end callbacks that receive the
 * EnregistrementISBDData record, and string callbacks for each descriptive zone, such as authors,
 * ISBN, EAN and price. The interface itself enforces no call order.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public interface IAPExport
	{
		void OutputEditeurHeader(string editeur);
		void OutputDateHeader(string date);
		void OutputClassificationHeader(string classification);
		void OutputStartRecord(EnregistrementISBDData enregistrement);
		void OutputOuvrage(string ouvrage);
		void OutputAuteurs(string auteurs);
		void OutputMentions(string mentions);
		void OutputCollections(string collections);
		void OutputISBN(string isbn);
		void OutputEAN(string ean);
		void OutputReliure(string reliure);
		void OutputPrix(string prix);
		void OutputEndRecord(EnregistrementISBDData enregistrement);
	}
}
