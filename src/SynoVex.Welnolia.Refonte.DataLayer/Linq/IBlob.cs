/*
 * Read-write contract for a file record: int and byte keys, nullable IdFichier, a DateTime, Ean,
 * two file names and an int Size.
 */
using System;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	public interface IBlob
	{
		int Id { get; set; }
		byte IdCategorie { get; set; }
		int? IdFichier { get; set; }
		byte IdFournisseur { get; set; }
		DateTime QuandEnvoi { get; set; }
		string Ean { get; set; }
		string ValiseFilename { get; set; }
		string Filename { get; set; }
		int Size { get; set; }
	}
}
