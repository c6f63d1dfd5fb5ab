/*
 * Declares an export sink in three groups: class headings that take a class number and a text for
 * each grouping field, collection-level details passed as strings, and per-record callbacks with
 * start and end calls that receive the Enregistrement.ISBDGenerator. In the class methods the
 * number arrives separately from the text.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public interface IDossierLHExport
	{
		void OutputClassAuteur(int classNumber, string value);
		void OutputClassDateParution(int classNumber, string value);
		void OutputClassDewey(int classNumber, string value);
		void OutputClassDeweyLH(int classNumber, string value);
		void OutputClassDisponibilite(int classNumber, string value);
		void OutputClassGenre(int classNumber, string value);
		void OutputClassMarque(int classNumber, string value);
		void OutputClassPublic(int classNumber, string value);
		void OutputClassTheme(int classNumber, string value);
		void OutputClassTitre(int classNumber, string value);
		void OutputClassCollection(int classNumber, string value);
		void OutputCollectionCreation(string creation);
		void OutputCollectionCollation(string collation);
		void OutputCollectionPublic(string publicVisé);
		void OutputCollectionISSN(string issn);
		void OutputCollectionPresentation(string presentation);
		void OutputStartRecord(Enregistrement.ISBDGenerator generator);
		void OutputOuvrage(string ouvrage);
		void OutputAuteurs(string auteurs);
		void OutputResume(string resume);
		/// <summary>
		/// Marques and editeur collections arrive as two separate strings, and combining them is
		/// left to the implementation.
		/// </summary>
		void OutputEditeurCollections(string marques, string editeurCollections);
		void OutputPrixParution(string prixParution);
		void OutputIdWelnolia(string idWelnolia);
		void OutputEndRecord(Enregistrement.ISBDGenerator generator);
	}
}
