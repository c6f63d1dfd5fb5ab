/*
 * Turns a brand-buyout impact into display data: the seller and brand become typed entity
 * references, the ISBN segment ids are joined with ", " and the conflicting contacts are wrapped
 * as contact references. RachatCommand runs Rachat, which writes the entered password onto the
 * buyout object held by the impact and closes the dialog with true. CanRachat is the command's
 * enable rule and is checked again inside Rachat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	/// <summary>
	/// Shows the impact of a brand buyout and collects the password that confirms it.
	/// </summary>
	public class ActeurJuridiqueRachatMarqueImpactViewModel : ViewModelBase, IHavePassword
	{
		private String m_Password;
		private readonly RachatMarqueImpact m_RachatMarqueImpact;

		public Boolean RachatAllowed { get; private set; }

		public ICommand RachatCommand { get; private set; }

		public EntiteReferenceLibelle ActeurJuridiqueVendeur { get; private set; }

		public EntiteReferenceLibelle Marque { get; private set; }

		public String SegmentsISBN { get; private set; }

		/// <summary>
		/// Stays null when the impact has no conflicting contacts, so anything bound to it must
		/// accept null.
		/// </summary>
		public List<EntiteReferenceLibelle> ConflictingContactList { get; private set; }

		public String ImpactMessage { get; set; }

		public String Password
		{
			get { return m_Password; }
			set
			{
				if (value == m_Password)
				{
					return;
				}
				m_Password = value;
				OnPropertyChanged("Password");
			}
		}

		public ActeurJuridiqueRachatMarqueImpactViewModel(RachatMarqueImpact rachatMarqueImpact)
		{
			m_RachatMarqueImpact = rachatMarqueImpact;
			// Without a buyout object there is nothing to carry the password, so the command stays
			// disabled.
			RachatAllowed = rachatMarqueImpact.ActeurJuridiqueRachatMarque != null;
			RachatCommand = new DelegateCommand(Rachat, CanRachat);
			ActeurJuridiqueVendeur = new EntiteReferenceLibelle(Constants.Global.TypeEntite.IdActeurJuridique, rachatMarqueImpact.ActeurJuridiqueVendeur);
			Marque = new EntiteReferenceLibelle(Constants.Global.TypeEntite.IdMarque, rachatMarqueImpact.Marque);
			// For example, segment ids 12 and 40 give "12, 40".
			SegmentsISBN = StringUtils.IdsToString(rachatMarqueImpact.SegmentISBNList, ", ");
			if (rachatMarqueImpact.ConflictingContactList != null)
			{
				IEnumerable<EntiteReferenceLibelle> contactList = rachatMarqueImpact.ConflictingContactList.Select(idLibelle => new EntiteReferenceLibelle(Constants.Global.TypeEntite.IdContact, idLibelle));
				ConflictingContactList = contactList.ToList();
			}
			// Throws if ImpactMessage is null.
			ImpactMessage = rachatMarqueImpact.ImpactMessage.Trim();
			// GoToPage commands raised from the view are routed to PopupSynthese.
			CommandBindings.Add(new CommandBinding(NavigationCommands.GoToPage, ViewModelExtensionMethods.PopupSynthese));
		}

		private void Rachat()
		{
			// Re-checking here means a call made while the command is disabled changes nothing and
			// leaves the dialog open.
			if (!CanRachat())
			{
				return;
			}
			// The password is handed back on the buyout object, which the caller reads once the
			// dialog closes with OK.
			m_RachatMarqueImpact.ActeurJuridiqueRachatMarque.Password = m_Password;
			this.EndDialog(true);
		}

		private Boolean CanRachat()
		{
			// A null or empty password disables the command; a password of only spaces still
			// enables it, because IsNullOrEmpty does not trim.
			return RachatAllowed && !String.IsNullOrEmpty(m_Password);
		}
	}
}
