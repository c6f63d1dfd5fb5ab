/*
 * Exposes a ContactSignaletique's civility, first name, last name and comment as bindable
 * properties that write straight to the wrapped object. Validation requires that at least one of
 * the two names has text.
 */
using System.ComponentModel;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;

namespace SynoVex.Welnolia.Refonte.Models.Contact
{
	public class ContactSignaletiqueModel : ObservableObject, IDataErrorInfo
	{
		public byte IdCivilite
		{
			get { return ContactSignaletique.IdCivilite; }
			set
			{
				if (value != ContactSignaletique.IdCivilite)
				{
					ContactSignaletique.IdCivilite = value;
					OnPropertyChanged("IdCivilite");
				}
			}
		}

		public string Prenom
		{
			get { return ContactSignaletique.Prenom; }
			set
			{
				if (value != ContactSignaletique.Prenom)
				{
					ContactSignaletique.Prenom = value;
					OnPropertyChanged("Prenom");
				}
			}
		}

		public string Nom
		{
			get { return ContactSignaletique.Nom; }
			set
			{
				if (value != ContactSignaletique.Nom)
				{
					ContactSignaletique.Nom = value;
					OnPropertyChanged("Nom");
				}
			}
		}

		public string Commentaire
		{
			get { return ContactSignaletique.Commentaire; }
			set
			{
				if (value != ContactSignaletique.Commentaire)
				{
					ContactSignaletique.Commentaire = value;
					OnPropertyChanged("Commentaire");
				}
			}
		}

		#region IDataErrorInfo

		public string Error
		{
			// Prenom is not listed. Nom shares its rule, so the combined message still appears
			// exactly once when both names are blank.
			get { return this.ConcatenatedColumnErrors("IdCivilite", "Nom", "Commentaire"); }
		}

		public string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case "IdCivilite":
					case "Commentaire":
						return null;
					case "Prenom":
					// Prenom and Nom share one rule and one message. The error shows on both while
					// both are blank, and clears from both as soon as either has text. Example:
					// Prenom null with Nom null fails; Prenom "Ana" with Nom null passes.
					case "Nom":
						if (!StringUtils.IsNullOrWhiteSpace(Prenom) || !StringUtils.IsNullOrWhiteSpace(Nom))
						{
							return null;
						}
						else
						{
							return "Prenom ou Nom obligatoire";
						}
					// Unlisted names throw rather than return null, so Error must only list
					// columns handled in this switch.
					default:
						throw new System.NotSupportedException();
				}
			}
		}

		#endregion IDataErrorInfo

		public ContactSignaletique ContactSignaletique { get; private set; }

		internal ContactSignaletiqueModel(ContactSignaletique contactSignaletique)
		{
			ContactSignaletique = contactSignaletique;
		}
	}
}
