/*
 * Serves stored images and argumentaire and table-des-matières XML from a separate blob database,
 * re-encodes images as maximum-quality JPEG, and builds enriched list entries for blob search
 * results. Each blob read opens its own connection from the "BlobData" connection string inside a
 * scope that suppresses any ambient transaction. GetBlobList handles images, argumentaires and
 * tables des matières in turn, querying ids in chunks and collecting per-type dictionaries of
 * BlobListData plus lookups from blob id to (EAN, enregistrement id, coffret flag). FillMarqueData
 * and then FillFichierData enrich those same BlobListData objects in place before they are
 * returned in search-result order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Utility;
using JetBrains.Annotations;
using SearchEntiteItem = SynoVex.Welnolia.Refonte.Search.EntiteItem;
using SearchResult = SynoVex.Welnolia.Refonte.Search.Result<SynoVex.Welnolia.Refonte.Search.EntiteItem>;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	/// <summary>
	/// Instance members use the injected factory and enregistrement service and a JPEG codec looked
	/// up once in the constructor; the static members can be used without an instance.
	/// </summary>
	public class BlobDataService
	{
		/// <summary>
		/// Set once by the static constructor; if the "BlobData" entry is absent from
		/// configuration, the indexer yields null and type initialization fails.
		/// </summary>
		static readonly string m_BlobConnectionString;

		/// <summary>
		/// Default timeout for the suppress scopes built by NewSuppressTransactionScope when no
		/// timeout is passed.
		/// </summary>
		static readonly TimeSpan ScopeTimeout = TimeSpan.FromMinutes(2);

		/// <summary>
		/// Upper bound on ids per chunk given to Contains(); LINQ to SQL turns each id into a SQL
		/// parameter, and SQL Server accepts about 2100 parameters per command.
		/// </summary>
		private const int m_MaxLINQContainsCount = 1024;

		internal BlobDataService(MentionsCalculeesFactory mentionsCalculeesFactory, EnregistrementDataService enregistrementDataService)
		{
			m_MentionsCalculeesFactory = mentionsCalculeesFactory;
			m_EnregistrementDataService = enregistrementDataService;
			// Throws InvalidOperationException here if GDI+ has no JPEG encoder, so construction
			// fails early rather than at the first save.
			m_JpegCodecInfo = GetJpegImageCodecInfo();
		}

		static BlobDataService()
		{
			m_BlobConnectionString = ConfigurationManager.ConnectionStrings["BlobData"].ConnectionString;
		}

		#region Images

		/// <summary>
		/// Pixel width above which GetImageByIdBlob shrinks an image when a thumbnail (imagette) is
		/// requested.
		/// </summary>
		private const int MaxImagetteWidth = 120;

		#endregion //Images

		/// <summary>
		/// The connection is returned already open; the caller owns it and must dispose it.
		/// </summary>
		public static SqlConnection NewBlobConnection()
		{
			var cnn = new SqlConnection(m_BlobConnectionString);
			cnn.Open();
			return cnn;
		}

		/// <summary>
		/// Never enlarges, and keeps the aspect ratio by scaling the height with maxWidth/width,
		/// truncating toward zero: 600x400 with maxWidth 120 gives 120x80, and 500x333 gives 120x79
		/// (333 × 0.24 = 79.92).
		/// </summary>
		private static Size ResizeWidth([NotNull]Size image, int maxWidth)
		{
			if (image.Width <= maxWidth)
				return image;
			return new Size(maxWidth, (int)(image.Height * ((float)maxWidth / image.Width)));
		}

		/// <summary>
		/// Always draws into a new bitmap, even when no shrinking is needed; the caller must
		/// dispose the returned Bitmap.
		/// </summary>
		public static Bitmap ResizeImageToBitmap([NotNull]Image image, int maxWidth)
		{
			var size = ResizeWidth(image.Size, maxWidth);
			var bm = new Bitmap(size.Width, size.Height);
			using (var graphics = Graphics.FromImage(bm))
			{
				graphics.CompositingQuality = CompositingQuality.HighQuality;
				graphics.SmoothingMode = SmoothingMode.HighQuality;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(image, new Rectangle(Point.Empty, size));
			}
			return bm;
		}
		
		/// <summary>
		/// Uses the cached JPEG codec at quality 100; the intermediate bitmap is disposed once the
		/// bytes have been produced.
		/// </summary>
		public byte[] ResizeImage(Image image, int maxWidth)
		{
			using (var resizedImage = ResizeImageToBitmap(image, maxWidth))
				return SaveToBlobAsHighQualityJpeg(resizedImage);
		}

		/// <summary>
		/// Lets the caller choose the codec and parameters; a dpi value sets both horizontal and
		/// vertical resolution metadata before encoding, without changing pixel size.
		/// </summary>
		public static byte[] ResizeImage([NotNull]Image image, int maxWidth, [NotNull]ImageCodecInfo imageCodecInfo, EncoderParameters encoderParameters = null, float? dpi = null)
		{
			using (var resizedImage = ResizeImageToBitmap(image, maxWidth))
			{
				if (dpi != null)
					resizedImage.SetResolution(dpi.Value, dpi.Value);
				return SaveToBlob(resizedImage, imageCodecInfo, encoderParameters);
			}
		}

		public static ImageCodecInfo GetJpegImageCodecInfo()
		{
			// SingleOrDefault also throws if more than one encoder reports the image/jpeg MIME
			// type.
			var result = ImageCodecInfo.GetImageEncoders().SingleOrDefault(imageCodecInfo => imageCodecInfo.MimeType == "image/jpeg");
			if (result == null)
				throw new InvalidOperationException("The image/jpeg encoder codec is not available");
			return result;
		}

		public static EncoderParameters NewJpegHighQualityEncoderParameters()
		{
			// A single quality parameter of 100, the top of the GDI+ 0–100 JPEG quality scale; the
			// caller disposes the returned parameters.
			var result = new EncoderParameters(1);
			result.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
			return result;
		}

		[NotNull]
		public byte[] SaveToBlobAsHighQualityJpeg([NotNull]Image image)
		{
			using (var encoderParameters = NewJpegHighQualityEncoderParameters())
				return SaveToBlob(image, m_JpegCodecInfo, encoderParameters);
		}

		[NotNull]
		public static byte[] SaveToBlob([NotNull]Image image, [NotNull]ImageCodecInfo imageCodecInfo, [CanBeNull]EncoderParameters encoderParameters)
		{
			using (var stream = new MemoryStream())
			{
				image.Save(stream, imageCodecInfo, encoderParameters);
				// ToArray copies the whole buffer regardless of stream position, so the bytes
				// written by Save are returned in full.
				stream.Flush();
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Returns null when no row matches (ExecuteScalar yields null) and when Data is NULL
		/// (DBNull); both end up as a null buffer.
		/// </summary>
		public byte[] GetImageByIdBlob(int idBlob, bool imagette)
		{
			byte[] buffer;
			// Keeps the separate blob connection out of any transaction the caller has open.
			using (NewSuppressTransactionScope())
			using (var cnn = NewBlobConnection())
			using (var cmd = new SqlCommand(@"SELECT Data FROM Image.Image WHERE Id=@Id", cnn))
			{
				cmd.Parameters.Add("@Id", SqlDbType.Int).Value = idBlob;
				var result = cmd.ExecuteScalar();
				buffer = result == DBNull.Value ? null : (byte[])result;
			}
			// Only images wider than 120 pixels are decoded and resized; narrower ones come back
			// as their original bytes, while resized ones always come back as JPEG whatever their
			// stored format.
			if (imagette && buffer != null)
			{
				// GDI+ needs the source stream open for the whole life of the Image, which is why
				// the stream is disposed after the image.
				using (var stream = new MemoryStream(buffer, false))
				using (var image = Image.FromStream(stream))
				{
					if (image.Width > MaxImagetteWidth)
						return ResizeImage(image, MaxImagetteWidth);
				}
			}
			return buffer;
		}

		public string GetArgumentaireByIdBlob(int idBlob)
		{
			var xElement = GetArgumentaireXmlByIdBlob(idBlob);
			// Serialised without indentation; null when there is no row or the XML column is null.
			return xElement == null ? null : xElement.ToString(SaveOptions.DisableFormatting);
		}

		public XElement GetArgumentaireXmlByIdBlob(int idBlob)
		{
			// SingleOrDefault yields null for an unknown id and throws if several rows share it.
			using (NewSuppressTransactionScope())
			using (var cnn = NewBlobConnection())
			using (var refBlobDc = new RefonteBlobsDataContext(cnn))
				return refBlobDc.Argumentaire_Argumentaire.Where(aa => aa.Id == idBlob).Select(aa => aa.XmlData).SingleOrDefault();
		}

		public string GetTableDesMatièresByIdBlob(int idBlob)
		{
			var xElement = GetTableDesMatièresXmlByIdBlob(idBlob);
			return xElement == null ? null : xElement.ToString(SaveOptions.DisableFormatting);
		}

		public XElement GetTableDesMatièresXmlByIdBlob(int idBlob)
		{
			using (NewSuppressTransactionScope())
			using (var cnn = NewBlobConnection())
			using (var refBlobDc = new RefonteBlobsDataContext(cnn))
				return refBlobDc.TableDesMatieres_TableDesMatieres.Where(tdmtdm => tdmtdm.Id == idBlob).Select(tdmtdm => tdmtdm.XmlData).SingleOrDefault();
		}

		/// <summary>
		/// Every search result must be an image, argumentaire or table des matières, otherwise
		/// InvalidOperationException is thrown before any query runs; the returned list keeps the
		/// result order and copies StartIndex and TotalCount for paging.
		/// </summary>
		public ResultList<BlobListData> GetBlobList([NotNull]SearchResult result, [NotNull]RefonteDataContext rdc)
		{
			var imageDataDict = new Dictionary<int, BlobListData>();
			var argumentaireDataDict = new Dictionary<int, BlobListData>();
			var tableDesMatieresDataDict = new Dictionary<int, BlobListData>();
			var perIdTypeEntiteDict = new Dictionary<byte, Dictionary<int, BlobListData>>
			{
				{ Constants.Global.TypeEntite.IdImage, imageDataDict }, //21
				{ Constants.Global.TypeEntite.IdArgumentaire, argumentaireDataDict }, //23
				{ Constants.Global.TypeEntite.IdTableDesMatieres, tableDesMatieresDataDict }, //22
			};
			if (result.Results.Any(ei => !perIdTypeEntiteDict.ContainsKey(ei.IdTypeEntite)))
				throw new InvalidOperationException();
			// One lookup instance per blob type: after each section the filled lookup is kept
			// under a per-type name and replaced by a fresh one, so equal ids of different types
			// do not mix their enregistrements.
			var idEnregistrementLookup = new LookupUsingList<int, Tuple<string, int, bool>>();
			ILookup<int, Tuple<string, int, bool>> idImageLookup;
			{
				// A deferred in-memory query, enumerated once for chunking and again by
				// EnsureKeysExist.
				IEnumerable<int> imageIdList = result.Results.Where(x => x.IdTypeEntite == Constants.Global.TypeEntite.IdImage).Select(x => x.Id);
				using (var chunkEnumerator = imageIdList.AsChunks(m_MaxLINQContainsCount).GetEnumerator())
				{
					while (chunkEnumerator.MoveNext())
					{
						var idImageChunk = chunkEnumerator.Current;
						// If this produces any subquery expressions, it means issues with DLINQ handling Contains()
						foreach (var blobListData in rdc.Blob_Image.Where(bi => idImageChunk.Contains(bi.Id)).Select(bi => NewBlobListData(Constants.Global.TypeEntite.IdImage, bi.Id, (TypeBlob)bi.IdTypeBlob, bi)))
							imageDataDict.Add(blobListData.EntiteReference.Id, blobListData);
						// One blob can map to several tuples, one per linked EAN, each carrying
						// that EAN's enregistrement id and its fiche's ContenuCoffret flag.
						idEnregistrementLookup.AddRange(rdc.Enregistrement_Image.Where(ei => idImageChunk.Contains(ei.IdImage)), ei => ei.IdImage, ei => Tuple.Create(ei.Enregistrement_EAN.EAN, ei.Enregistrement_EAN.IdEnregistrement, ei.Enregistrement_EAN.Enregistrement_Fiche.ContenuCoffret));
					}
				}
				// Requested ids that returned no row get a "Supprimé" placeholder dated with
				// rdc.Now.
				imageDataDict.EnsureKeysExist(imageIdList, id => NewSuppriméBlobListData(Constants.Global.TypeEntite.IdImage, id, TypeBlob.Couverture, rdc.Now));
				idImageLookup = idEnregistrementLookup;
				idEnregistrementLookup = new LookupUsingList<int, Tuple<string, int, bool>>();
			}
			ILookup<int, Tuple<string, int, bool>> idArgumentaireLookup;
			{
				IEnumerable<int> argumentaireIdList = result.Results.Where(x => x.IdTypeEntite == Constants.Global.TypeEntite.IdArgumentaire).Select(x => x.Id);
				using (var chunkEnumerator = argumentaireIdList.AsChunks(m_MaxLINQContainsCount).GetEnumerator())
				{
					while (chunkEnumerator.MoveNext())
					{
						var idArgumentaireChunk = chunkEnumerator.Current;
						// If this produces any subquery expressions, it means issues with DLINQ handling Contains()
						foreach (var blobListData in rdc.Blob_Argumentaire.Where(ba => idArgumentaireChunk.Contains(ba.Id)).Select(ba => NewBlobListData(Constants.Global.TypeEntite.IdArgumentaire, ba.Id, TypeBlob.Argumentaire, ba)))
							argumentaireDataDict.Add(blobListData.EntiteReference.Id, blobListData);
						idEnregistrementLookup.AddRange(
							rdc.Enregistrement_Argumentaire
							.Where(ea => idArgumentaireChunk.Contains(ea.IdArgumentaire)),
							ea => ea.IdArgumentaire,
							ea => Tuple.Create(ea.Enregistrement_EAN.EAN, ea.Enregistrement_EAN.IdEnregistrement, ea.Enregistrement_EAN.Enregistrement_Fiche.ContenuCoffret)
						);
					}
				}
				argumentaireDataDict.EnsureKeysExist(argumentaireIdList, id => NewSuppriméBlobListData(Constants.Global.TypeEntite.IdArgumentaire, id, TypeBlob.Argumentaire, rdc.Now));
				idArgumentaireLookup = idEnregistrementLookup;
				idEnregistrementLookup = new LookupUsingList<int, Tuple<string, int, bool>>();
			}
			ILookup<int, Tuple<string, int, bool>> idTableDesMatièresLookup;
			{
				IEnumerable<int> tableDesMatièresIdList = result.Results.Where(x => x.IdTypeEntite == Constants.Global.TypeEntite.IdTableDesMatieres).Select(x => x.Id);
				using (var chunkEnumerator = tableDesMatièresIdList.AsChunks(m_MaxLINQContainsCount).GetEnumerator())
				{
					while (chunkEnumerator.MoveNext())
					{
						var idTableDesMatièresChunk = chunkEnumerator.Current;
						// If this produces any subquery expressions, it means issues with DLINQ handling Contains()
						foreach (var blobListData in rdc.Blob_TableDesMatieres.Where(btdm => idTableDesMatièresChunk.Contains(btdm.Id)).Select(btdm => NewBlobListData(Constants.Global.TypeEntite.IdTableDesMatieres, btdm.Id, TypeBlob.TableDesMatières, btdm)))
							tableDesMatieresDataDict.Add(blobListData.EntiteReference.Id, blobListData);
						idEnregistrementLookup.AddRange(rdc.Enregistrement_TableDesMatieres.Where(etdm => idTableDesMatièresChunk.Contains(etdm.IdTableDesMatieres)), etdm => etdm.IdTableDesMatieres, etdm => Tuple.Create(etdm.Enregistrement_EAN.EAN, etdm.Enregistrement_EAN.IdEnregistrement, etdm.Enregistrement_EAN.Enregistrement_Fiche.ContenuCoffret));
					}
				}
				tableDesMatieresDataDict.EnsureKeysExist(tableDesMatièresIdList, id => NewSuppriméBlobListData(Constants.Global.TypeEntite.IdTableDesMatieres, id, TypeBlob.TableDesMatières, rdc.Now));
				idTableDesMatièresLookup = idEnregistrementLookup;
				// Runs only after all three lookups are built, because FillMarqueData loads
				// titrailles, formats and marques for the union of their enregistrement ids.
				FillMarqueData(perIdTypeEntiteDict, idImageLookup, idArgumentaireLookup, idTableDesMatièresLookup, rdc);
				// Indexes each per-type dictionary directly, so every result id must have an
				// entry, real or placeholder.
				var blobListDataList = result.Results.Select(ei => perIdTypeEntiteDict[ei.IdTypeEntite][ei.Id]).ToArray();
				FillFichierData(blobListDataList, rdc);
				return new ResultList<BlobListData>(blobListDataList) { From = result.StartIndex, TotalCount = result.TotalCount };
			}
		}

		private static BlobListData NewBlobListData(byte idTypeEntite, int id, TypeBlob typeBlob, [NotNull]IBlob dbBlob)
		{
			// String concatenation turns a null ValiseFilename into an empty string, giving
			// ":filename"; Valise starts with a name but no id, and FillFichierData fills in the
			// id when the file has a valise.
			return new BlobListData(idTypeEntite, dbBlob.Id, dbBlob.ValiseFilename + ":" + dbBlob.Filename)
			{
				CategorieBlob = (CategorieBlob)dbBlob.IdCategorie,
				Fournisseur = (SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur)dbBlob.IdFournisseur,
				QuandEnvoi = dbBlob.QuandEnvoi,
				Valise = dbBlob.ValiseFilename == null ? null : new IdLibelle<int?>(null, dbBlob.ValiseFilename),
				Fichier = IdLibelle.New(dbBlob.IdFichier, dbBlob.Filename),
				Ean = dbBlob.Ean,
				TypeBlob = typeBlob,
			};
		}

		private static BlobListData NewSuppriméBlobListData(byte idTypeEntite, int id, TypeBlob typeBlob, DateTime now)
		{
			// Placeholder for a blob id with no database row; FillMarqueData later replaces its
			// empty Marques with a new list, as it does for every entry.
			return new BlobListData(idTypeEntite, id, "Supprimé")
			{
				CategorieBlob = CategorieBlob.TechniqueDErreur,
				Fournisseur = SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur.Welnolia,
				QuandEnvoi = now,
				Valise = null,
				Fichier = IdLibelle<int?>.Default,
				IdLot = null,
				IdIsu = null,
				Ean = null,
				TypeBlob = typeBlob,
				Marques = CollectionUtils.EmptyReadOnlyList<IdLibelle<int>>(),
			};
		}

		private static void FillFichierData(BlobListData[] blobListDataList, [NotNull]RefonteDataContext rdc)
		{
			// Distinct file ids from all entries; with none, the method returns without querying.
			// These ids are not chunked.
			var idFichierList = blobListDataList.Where(bld => bld.Fichier.Id != null).Select(bld => bld.Fichier.Id).Distinct().ToList();
			if (idFichierList.Count == 0)
				return;
			var fichierRequestList =
				from iff in rdc.ImportsFichiers_Fichier
				where idFichierList.Contains(iff.Id)
				select new
				{
					iff,
					ifv = iff.ImportsFichiers_Valise
				};
			// Composed onto the previous IQueryable, so ToDictionary runs a single SQL query; the
			// linked ISU is the first non-null of the couverture, copies numériques and texte file
			// rows, and the linked lot likewise from the valise rows.
			var fichierResponseDict =
			(
				from x in fichierRequestList
				select new
				{
					IdFichier = x.iff.Id,
					NomFichier = x.iff.Nom,
					IdIsuLié = x.iff.ImportsFichiers_FichierCouvertures.IdIsuLie ?? x.iff.ImportsFichiers_FichierCopiesNumeriques.IdIsuLie ?? x.iff.ImportsFichiers_FichierTextes.IdIsuLie,
					IdValise = (int?)x.ifv.Id,
					NomValise = x.ifv.Nom,
					IdLotLié = x.ifv.ImportsFichiers_ValiseCouvertures.IdLotLie ?? x.ifv.ImportsFichiers_ValiseCopiesNumeriques.IdLotLie ?? x.ifv.ImportsFichiers_ValiseTextes.IdLotLie
				}
			).ToDictionary(x => x.IdFichier);
			foreach (var blobListData in blobListDataList)
			{
				if (blobListData.Fichier.Id == null)
					continue;
				var idFichier = blobListData.Fichier.Id.Value;
				var fichierResponse = fichierResponseDict.ItemOrDefault(idFichier);
				if (fichierResponse == null)
					continue; //shouldn't happen
				// IdIsu and IdLot are always overwritten, possibly with null, but Valise is
				// replaced only when the file has a valise, so otherwise the name-only valise set
				// earlier stays.
				blobListData.Fichier = new IdLibelle<int?>(fichierResponse.IdFichier, fichierResponse.NomFichier);
				blobListData.IdIsu = fichierResponse.IdIsuLié;
				if (fichierResponse.IdValise != null)
					blobListData.Valise = new IdLibelle<int?>(fichierResponse.IdValise.Value, fichierResponse.NomValise);
				blobListData.IdLot = fichierResponse.IdLotLié;
			}
		}

		private void FillMarqueData(Dictionary<byte, Dictionary<int, BlobListData>> perIdTypeEntiteDict, ILookup<int, Tuple<string, int, bool>> idImageLookup, ILookup<int, Tuple<string, int, bool>> idArgumentaireLookup, ILookup<int, Tuple<string, int, bool>> idTableDesMatièresLookup, RefonteDataContext rdc)
		{
			// Union removes duplicates, so an enregistrement linked to several blobs is queried
			// once; the sequence stays deferred until chunked.
			IEnumerable<int> idEnregistrementList =
				idImageLookup.SelectMany(g => g).Select(t => t.Item2).Union(
				idArgumentaireLookup.SelectMany(g => g).Select(t => t.Item2)).Union(
				idTableDesMatièresLookup.SelectMany(g => g).Select(t => t.Item2));
			var paramTitrailleNative = new Dictionary<int, Tuple<string, int>>();
			var idFormatFichierDict = new Dictionary<int, short>();
			var rdcREM = rdc.Enregistrement_RacineEditorialeMarque;
			var rdcF = rdc.Enregistrement_Fiche;
			var idEnregistrementToIdMarqueLookup = new LookupUsingList<int, int>();
			using (var chunkEnumerator = idEnregistrementList.AsChunks(m_MaxLINQContainsCount).GetEnumerator())
			{
				while (chunkEnumerator.MoveNext())
				{
					var idEnregistrementChunk = chunkEnumerator.Current;
					// Keyed by enregistrement id; indexer assignment lets chunks be merged without
					// duplicate-key errors.
					foreach (var kv in new EnregistrementTitrailleFactory(idEnregistrementChunk, false, m_MentionsCalculeesFactory, rdc).Generate(titrailleNative: true).TitrailleNative)
						paramTitrailleNative[kv.Key] = kv.Value;
					foreach (var kv in m_EnregistrementDataService.GetIdFormatFichier(idEnregistrementChunk, rdc))
						idFormatFichierDict[kv.Key] = kv.Value;
					// Links marques to fiches through their racine éditoriale and sorts by
					// enregistrement then Rang, so each enregistrement's marque ids are added in
					// rank order.
					idEnregistrementToIdMarqueLookup.AddRange(rdcREM.Join(rdcF, erem => erem.Enregistrement_RacineEditoriale.Id, ef => ef.IdRacineEditoriale, (erem, ef) => new
					{
						erem,
						ef,
					})
					.Where(x => idEnregistrementChunk.Contains(x.ef.IdEnregistrement))
					.OrderBy(x => x.ef.IdEnregistrement)
					.ThenBy(x => x.erem.Rang)
					.Select(x => new
					{
						IdEnregistrement = x.ef.IdEnregistrement,
						IdMarque = x.erem.IdMarque,
					}), x => x.IdEnregistrement, x => x.IdMarque);
				}
			}
			// Fetches long forms once for all distinct marque ids seen across the chunks.
			var idMarqueToFormeLongueLookup = MarqueDataService.GetFormeLongueReferenceActive(idEnregistrementToIdMarqueLookup.SelectMany(g => g).Distinct().ToList(), rdc);
			foreach (var entiteItem in new[] { Constants.Global.TypeEntite.IdImage, Constants.Global.TypeEntite.IdArgumentaire, Constants.Global.TypeEntite.IdTableDesMatieres })
			{
				ILookup<int, Tuple<string, int, bool>> idEnregistrementLookup;
				switch (entiteItem)
				{
					case Constants.Global.TypeEntite.IdImage:
						idEnregistrementLookup = idImageLookup;
						break;
					case Constants.Global.TypeEntite.IdArgumentaire:
						idEnregistrementLookup = idArgumentaireLookup;
						break;
					case Constants.Global.TypeEntite.IdTableDesMatieres:
						idEnregistrementLookup = idTableDesMatièresLookup;
						break;
					default:
						throw new NotSupportedException();
				}
				foreach (var blobListData in perIdTypeEntiteDict[entiteItem].Values)
				{
					int id = blobListData.EntiteReference.Id;
					blobListData.Marques = new List<IdLibelle<int>>();
					blobListData.EnregistrementLiéDataList = new List<BlobListData.EnregistrementLiéData>();
					var seenMarqueHashSet = new HashSet<int>();
					var seenEnregistrementHashSet = new HashSet<int>();
					var enregistrementDataDict = new Dictionary<int, BlobListData.EnregistrementLiéData>();
					// Sorted by EAN then id, so entries follow each enregistrement's smallest EAN:
					// tuples (B,1), (A,2), (C,1) give enregistrement 2 with [A], then 1 with [B,
					// C].
					foreach (var kv in idEnregistrementLookup[id].OrderBy(x => x.Item1).ThenBy(x => x.Item2))
					{
						string ean = kv.Item1;
						int idEnregistrement = kv.Item2;
						bool contenuCoffret = kv.Item3;
						// The first tuple for an enregistrement builds its entry and marques;
						// later tuples only append their EAN.
						if (seenEnregistrementHashSet.Add(idEnregistrement))
						{
							var enregistrementData = new BlobListData.EnregistrementLiéData
							{
								MarqueList = new List<IdLibelle<int>>(),
								EanList = new List<string> { ean },
								NoCalipse = Welnolia.Refonte.Constants.Enregistrement.Enregistrement.NoCalipse(idEnregistrement, contenuCoffret),
								Enregistrement = IdLibelle.New(idEnregistrement, paramTitrailleNative[idEnregistrement].Item1),
							};
							short idFormatFichier;
							// The format is optional and keeps its default when GetIdFormatFichier
							// returned none.
							if (idFormatFichierDict.TryGetValue(idEnregistrement, out idFormatFichier))
								enregistrementData.IdFormatFichier = idFormatFichier;
							blobListData.EnregistrementLiéDataList.Add(enregistrementData);
							enregistrementDataDict.Add(idEnregistrement, enregistrementData);
							foreach (var idMarque in idEnregistrementToIdMarqueLookup[idEnregistrement])
							{
								var idLibelle = IdLibelle.New(idMarque, idMarqueToFormeLongueLookup[idMarque]);
								enregistrementData.MarqueList.Add(idLibelle);
								// The blob-level Marques list holds each marque once in first-seen
								// order, while each enregistrement's MarqueList keeps all of its
								// marques.
								if (seenMarqueHashSet.Add(idMarque))
									blobListData.Marques.Add(idLibelle);
							}
						}
						else enregistrementDataDict[idEnregistrement].EanList.Add(ean);
					}
				}
			}
		}

		/// <summary>
		/// Throws InvalidOperationException when the class's two-minute default exceeds
		/// TransactionManager.MaximumTimeout; the returned scope must be disposed by the caller,
		/// usually through using.
		/// </summary>
		[NotNull]
		public static TransactionScope NewSuppressTransactionScope(TimeSpan? scopeTimeout = null)
		{
			if (ScopeTimeout > TransactionManager.MaximumTimeout)
				throw new InvalidOperationException(String.Format("{0} larger than machine maximum of {1}", ScopeTimeout, TransactionManager.MaximumTimeout));
			return new TransactionScope(
				TransactionScopeOption.Suppress,
				new TransactionOptions { Timeout = scopeTimeout ?? ScopeTimeout }
			);
		}

		/// <summary>
		/// Duplicate ids are dropped before chunking; ids with no matching valise are simply
		/// absent, and empty input gives an empty dictionary.
		/// </summary>
		public static Dictionary<int, string> GetValiseNames(IEnumerable<int> idValiseEnum, RefonteDataContext rdc)
		{
			var result = new Dictionary<int, string>();
			using (var chunkEnumerator = idValiseEnum.Distinct().AsChunks(m_MaxLINQContainsCount).GetEnumerator())
			{
				while (chunkEnumerator.MoveNext())
				{
					var idValiseChunk = chunkEnumerator.Current;
					foreach (var pair in rdc.ImportsFichiers_Valise.Where(ifv => idValiseChunk.Contains(ifv.Id)).Select(ifv => new { ifv.Id, ifv.Nom }))
						result[pair.Id] = pair.Nom;
				}
			}
			return result;
		}

		[NotNull]
		private readonly MentionsCalculeesFactory m_MentionsCalculeesFactory;
		[NotNull]
		private readonly EnregistrementDataService m_EnregistrementDataService;
		/// <summary>
		/// Set once in the constructor from GetJpegImageCodecInfo and reused by
		/// SaveToBlobAsHighQualityJpeg.
		/// </summary>
		[NotNull]
		private readonly ImageCodecInfo m_JpegCodecInfo;
	}
}
