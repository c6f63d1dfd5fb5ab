/*
 * Supports a dialog that proposes a block of ISBN numbers inside a segment. The user enters a
 * count (Nombre) and optionally the last number already used (DernierNumero), and Proposer turns
 * them into zero-padded start and end numbers of width m_LenNumero. The indexer validates each
 * input field, while Error adds two checks: a proposal must exist, and the proposed range must not
 * overlap any range already in m_Model.PlagesISBN. Changing either input clears the proposal, so
 * Proposer must be run again before the dialog can close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using System.Resources;
using System.Text;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
	public class AttributionPlageISBNViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
	{
		public ICommand CloseDialogCommand { get; private set; }
		public IList<IdLibelle<Int32>> NombreList { get; private set; }
		public ICommand ProposerCommand { get; private set; }
		
		private String m_DernierNumero;
		private String m_Nombre;
		private String m_NumeroDebut;
		private String m_NumeroFin;
		/// <summary>
		/// Upper bound for Nombre, checked in the indexer.
		/// </summary>
		private Int32 m_Reste;
		/// <summary>
		/// Digit width of every number; used for padding, for the DernierNumero length check and
		/// for the out-of-limits check.
		/// </summary>
		private Int32 m_LenNumero;
		/// <summary>
		/// Supplies the segment label and the existing ranges that Error tests for overlap.
		/// </summary>
		private SegmentISBNData m_Model;

		public String SegmentAffichage
		{
			get
			{
				return m_Model.SegmentAffichage;
			}
		}

		public String Nombre
		{
			get { return m_Nombre; }
			set
			{
				// Clearing NumeroDebut and NumeroFin drops any earlier proposal, so Error reports
				// "Lancer la proposition" until Proposer runs again.
				if (value != m_Nombre)
				{
					m_Nombre = value;
					NumeroDebut = null;
					NumeroFin = null;
					OnPropertyChanged("Nombre");
					// DernierNumero's validation also depends on Nombre through the shared limit
					// check, so both properties are refreshed.
					OnPropertyChanged("DernierNumero");
				}
			}
		}

		public String DernierNumero
		{
			get { return m_DernierNumero; }
			set
			{
				if (value != m_DernierNumero)
				{
					m_DernierNumero = value;
					NumeroDebut = null;
					NumeroFin = null;
					OnPropertyChanged("DernierNumero");
					OnPropertyChanged("Nombre");
				}
			}
		}

		public String NumeroDebut
		{
			get { return m_NumeroDebut; }
			set
			{
				if (value != m_NumeroDebut)
				{
					m_NumeroDebut = value;
					OnPropertyChanged("NumeroDebut");
				}
			}
		}

		public String NumeroFin
		{
			get { return m_NumeroFin; }
			set
			{
				if (value != m_NumeroFin)
				{
					m_NumeroFin = value;
					OnPropertyChanged("NumeroFin");
				}
			}
		}

		private void Proposer()
		{
			String numDebut;
			String numFin;
			DebutFinCalcul(out numDebut, out numFin);
			NumeroDebut = numDebut;
			NumeroFin = numFin;
		}

		/// <summary>
		/// Returns nulls when Nombre is not an integer. Example with m_LenNumero 4 and Nombre "10":
		/// with no DernierNumero the result is "0000" to "0009"; with DernierNumero "0041" it is
		/// "0042" to "0051".
		/// </summary>
		private void DebutFinCalcul(out String numeroDebut, out String numeroFin)
		{
			Int32 num;
			if (Int32.TryParse(Nombre, out num))
			{
				if (String.IsNullOrEmpty(DernierNumero))
				{
					numeroDebut = "0".PadRight(m_LenNumero, '0');
					numeroFin = (num - 1).ToString().PadLeft(m_LenNumero, '0');
				}
				else
				{
					numeroDebut = (Int64.Parse(DernierNumero) + 1).ToString().PadLeft(m_LenNumero, '0');
					numeroFin = (Int64.Parse(this.DernierNumero) + num).ToString().PadLeft(m_LenNumero, '0');
				}
			}
			else
			{
				numeroDebut = null;
				numeroFin = null;
			}
		}
		

		/// <summary>
		/// Has a side effect: it stores the current input errors in ProposerCommandToolTip, and the
		/// command is enabled only when that text is empty.
		/// </summary>
		private Boolean CanProposer()
		{
			ProposerCommandToolTip = this.ConcatenatedColumnErrors("Nombre", "DernierNumero");
			
			return String.IsNullOrEmpty(ProposerCommandToolTip);
		}

		private String m_ProposerCommandToolTip;
		public String ProposerCommandToolTip 
		{
			get
			{
				return m_ProposerCommandToolTip;
			}
			set
			{
				if (value != m_ProposerCommandToolTip)
				{
					m_ProposerCommandToolTip = value;
					OnPropertyChanged("ProposerCommandToolTip");
				}
			}
		}
		

		/// <summary>
		/// These IEditableObject members do nothing, so edits apply at once and cannot be rolled
		/// back.
		/// </summary>
		public void BeginEdit()
		{
		}

		public void CancelEdit()
		{
		}

		public void EndEdit()
		{
		}

		
		#region Implementation of IDataErrorInfo

		public String Error
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				
				sb.Append(this.ConcatenatedColumnErrors("Nombre", "DernierNumero"));

				// Input errors take precedence. Only valid inputs without a proposal produce the
				// prompt to run Proposer.
				if ((String.IsNullOrEmpty(NumeroDebut)) && (sb.Length == 0))
					sb.Append("Lancer la proposition");

				if (sb.Length == 0)
				{
					String newNumeroDebut, newNumeroFin;
					// Recomputes the range from the inputs rather than reading NumeroDebut and
					// NumeroFin. Because any input change clears those, a non-empty proposal
					// always matches this result.
					DebutFinCalcul(out newNumeroDebut, out newNumeroFin);
					if ((!String.IsNullOrEmpty(newNumeroDebut)) && (!String.IsNullOrEmpty(newNumeroFin)))
					{
						foreach (PlageISBNData item in this.m_Model.PlagesISBN)
						{
							// Uses text comparison. The three tests flag the new start inside an
							// existing range, the new end inside one, or an existing range
							// starting inside the new one, which together cover every overlap,
							// including full containment.
							if (((String.Compare(newNumeroDebut, item.NumeroDebut) >= 0) && (String.Compare(newNumeroDebut, item.NumeroFin) <= 0))
							|| ((String.Compare(newNumeroFin, item.NumeroDebut) >= 0) && (String.Compare(newNumeroFin, item.NumeroFin) <= 0))
							|| ((String.Compare(item.NumeroDebut, newNumeroDebut) >= 0) && (String.Compare(item.NumeroDebut, newNumeroFin) <= 0)))
							{
								sb.Append("Des numéros ont déjà été attribués");
								break;
							}
						}						
					}

					
				}
				return sb.ToString();
			}
		}

		public String this[String columnName]
		{
			get
			{
				if (columnName == "Nombre")
				{
					Int32 num;
					if (!Int32.TryParse(Nombre, out num))
					{
						return "Cette zone doit contenir un nombre";
					}
					else
					{
						if (num > m_Reste)
							return "Nombre demandé trop élevé";
					}
				}
				else if (columnName == "DernierNumero")
				{
					if (!String.IsNullOrEmpty(DernierNumero))
					{
						Int32 num;
						if (!Int32.TryParse(DernierNumero, out num))
						{
							return "Cette zone doit contenir un nombre";
						}
						else
						{
							// A DernierNumero must already be at full width, for example "0041"
							// rather than "41" when m_LenNumero is 4.
							if (DernierNumero.Length != m_LenNumero)
								return string.Format("Le dernier numéro doit comporter {0} chiffres", m_LenNumero);
						}
					}
				}

				if ((columnName == "Nombre") || (columnName == "DernierNumero"))
				{
					Int32 nombre;
					if (Int32.TryParse(Nombre, out nombre))
					{
						// A value of -1 when DernierNumero is empty makes the sum equal the last
						// proposed number (num - 1), matching DebutFinCalcul.
						Int32 nombreDernier = -1;
						
						if (!String.IsNullOrEmpty(DernierNumero))
						{
							if (!Int32.TryParse(DernierNumero, out nombreDernier))
								return "Le dernier numéro doit contenir un nombre";
							else							
								nombreDernier = Int32.Parse(DernierNumero);
						}

						// Example with m_LenNumero 4: DernierNumero "9990" plus Nombre 20 gives
						// 10010, which has five digits and is rejected. With no DernierNumero,
						// Nombre 10000 gives 9999 and is accepted.
						if ((nombre + nombreDernier).ToString().Length > m_LenNumero)
							return "Demande hors des limites";
					}
				}

				return null;
			}
		}
		
		/// <summary>
		/// Closing is allowed only when Error is empty, meaning the inputs are valid, a proposal
		/// exists and it overlaps no existing range.
		/// </summary>
		private Boolean CanCloseDialog()
		{
			return String.IsNullOrEmpty(Error);
		}

		#endregion

	}
}
