/*
 * Wraps one IsuListData row for the ISU list grid and its export. Most properties read a field of
 * Content and turn null or absent values into empty strings. When the row has a cover, the
 * constructor builds a small paginating image view. A command then opens the same image, loaded
 * through the full-size loader, in a shared named window.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Blob;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
	public class IsuLineViewModel : CommonLineViewModel<IsuListData>
	{
		private const String s_ElementsDeCouvertureWindowName = "isuListImageWindow";

		private String m_RaisonInaccessibilitéAsString;

		public string NoCalipse
		{
			get { return Constants.Lot.Isu.NoCalipse(Content.EntiteReference.Id); }
		}
		
		/// <summary>
		/// Empty when the ISU's own reference id equals its enregistrement id. Otherwise the
		/// enregistrement number is formatted with the second argument false.
		/// </summary>
		public string EnregistrementNoCalipse
		{
			get { return Content.EntiteReference.Id == Content.IdEnregistrement ? "" : SynoVex.Welnolia.Refonte.Constants.Enregistrement.Enregistrement.NoCalipse(Content.IdEnregistrement, false); }
		}

		public IsuLineViewModel(int index, ICommand openLinkCommand, IsuListData data)
			: base(index, openLinkCommand, data, GetRowDetails)
		{
			// Without a cover, HasImagette stays false and ShowInExtraWindowCommand stays null, so
			// bindings must handle a null command.
			if (data.Couverture != null)
			{
				var imageBlobModel = new ImageBlobModel(data.Couverture, ImageBlobLoader.DefaultImagetteBlobLoader);
				Imagette = new PaginatingImageBlobViewModel(imageBlobModel, 755.9055118110236, 755.9055118110236, false);
				HasImagette = true;
				ShowInExtraWindowCommand = new DelegateCommand(ShowInExtraWindow);
			}
		}

		/// <summary>
		/// Builds a new ImageBlobModel from the thumbnail's image id and provider, using
		/// DefaultImageBlobLoader in place of the thumbnail loader. The last argument is true here
		/// and false in the constructor. Each call reuses the window named by
		/// s_ElementsDeCouvertureWindowName and replaces its content. The title is the ISU number,
		/// a colon and a space, then the native EAN.
		/// </summary>
		void ShowInExtraWindow()
		{
			WindowViewModel window = UIVisualizerService.GetNamedWindow(s_ElementsDeCouvertureWindowName, "WindowView", null, null, true);
			window.Title = NoCalipse + ": " + Content.EanNatif;
			var imageBlobModel = new ImageBlobModel(Imagette.ImageBlobModel.IdImage, Imagette.ImageBlobModel.Fournisseur, ImageBlobLoader.DefaultImageBlobLoader);
			window.Content = new PaginatingImageBlobViewModel(imageBlobModel, 755.9055118110236, 755.9055118110236, true);
		}

		public ICommand ShowInExtraWindowCommand { get; private set; }

		/// <summary>
		/// Passed to the base constructor as the row-details factory. It returns null, so rows
		/// carry no details object.
		/// </summary>
		static Object GetRowDetails(IsuListData data)
		{
			return null;
		}

		public static IsuLineViewModel Create(int index, ICommand openLinkCommand, IsuListData data)
		{
			return new IsuLineViewModel(index, openLinkCommand, data);
		}

		public Boolean HasImagette { get; private set; }

		public PaginatingImageBlobViewModel Imagette { get; private set; }

		public String DateLivraisonPrevue
		{
			get
			{
				// Eight digits with no separators, year then month then day, so the text sorts in
				// date order.
				return Content.QuandLivraisonPrevu.ToString("yyyyMMdd");
			}
		}

		public String EanNatif
		{
			get { return Content.EanNatif; }
		}

		public String Titre
		{
			get { return Content.Libelle; }
		}

		public string Marques
		{
			get { return Content.Marque == null ? string.Empty : Content.Marque.Libelle; }
		}

		public String Etat
		{
			get
			{
				// Maps Propose to "EC" and Valide to "V". Any other state, or no state, gives an
				// empty string.
				if (Content.IdEtat.HasValue)
				{
					if (Content.IdEtat.Value == (byte)Constants.Global.Etat.Propose)
					{
						return "EC";
					}
					if (Content.IdEtat.Value == (byte)Constants.Global.Etat.Valide)
					{
						return "V";
					}
				}

				return String.Empty;
			}
		}

		public String Lot
		{
			get { return Content.IdLot.ToString(); }
		}

		public String TypeLot
		{
			get { return Content.IdTypeLot == null ? String.Empty : InstanceData.Instance.Lot.GetType(Content.IdTypeLot.Value); }
		}

		public String Emetteur
		{
			get { return Content.Emetteur; }
		}

		public String Rédacteur
		{
			get { return Content.UtilisateurRedacteur == null ? String.Empty : Content.UtilisateurRedacteur.Libelle; }
		}

		public String CRE
		{
			get { return Content.UtilisateurCreationLot == null ? String.Empty : Content.UtilisateurCreationLot.Libelle; }
		}
		
		public String Pole
		{
			get { return Content.Pole == null ? string.Empty : Content.Pole.Libelle; }
		}

		/// <summary>
		/// Returns the trimmed text after the first '/' in the label. For example, "Le titre / Un
		/// auteur" gives "Un auteur", and a label with no '/' gives an empty string.
		/// </summary>
		public String Auteurs
		{
			get
			{
				var sections = Content.Libelle.IndexOf('/');
				return sections != -1
					? Content.Libelle.Substring(sections + 1).Trim()
					: String.Empty;
			}
		}		

		public String RaisonInaccessibilitéAsString
		{
			get
			{
				// Computed on first read and cached in m_RaisonInaccessibilitéAsString. If the
				// helper returns null, it runs again on every read.
				if (m_RaisonInaccessibilitéAsString == null)
				{
					m_RaisonInaccessibilitéAsString = EnregistrementLineViewModel.CreateRaisonInaccesibilitéAsString(Content.RaisonInaccessibilité);
				}

				return m_RaisonInaccessibilitéAsString;
			}
		}

		/// <summary>
		/// Export text for the Image column: "oui" when a cover exists, "non" otherwise.
		/// </summary>
		public String ImageExport
		{
			get { return Content.Couverture == null ? "non" : "oui"; }
		}
	}
}
