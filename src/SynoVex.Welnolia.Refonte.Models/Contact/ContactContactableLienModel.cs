/*
 * Wraps a LienWithContactable for binding. It exposes the contactable reference and its label
 * directly, and holds a child ContactLienModel that ModelFactory builds from the wrapped Lien.
 * GetData first flushes the child's pending edits, then returns the same wrapped object.
 * Validation never reports an error.
 */
using System.ComponentModel;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.Models.Contact
{
	public class ContactContactableLienModel : ObservableObject, IDataErrorInfo
	{
		#region Fields

		private LienWithContactable ContactContactableLien;

		#endregion Fields

		/// <summary>
		/// True exactly when the contactable's reference Id is 0. Both setters below raise a change
		/// for it, so bound views re-read it after either edit.
		/// </summary>
		public bool IsContactUtilisateur { get { return Contactable.EntiteReference.Id == 0; } }

		public EntiteReferenceLibelle Contactable
		{
			get { return ContactContactableLien.Contactable; }
			set
			{
				if (value != ContactContactableLien.Contactable)
				{
					ContactContactableLien.Contactable = value;
					OnPropertyChanged("Contactable");
					OnPropertyChanged("IsContactUtilisateur");
				}
			}
		}

		/// <summary>
		/// Writes the label onto the existing Contactable object instead of replacing it, so that
		/// object keeps its reference Id.
		/// </summary>
		public string ContactableUtilisateur
		{
			get { return ContactContactableLien.Contactable.Libelle; }
			set
			{
				if (value != ContactContactableLien.Contactable.Libelle)
				{
					ContactContactableLien.Contactable.Libelle = value;
					OnPropertyChanged("Contactable");
					OnPropertyChanged("IsContactUtilisateur");
				}
			}
		}

		public ContactLienModel ContactLienModel { get; private set; }

		#region IDataErrorInfo

		public string Error
		{
			get { return null; }
		}

		public string this[string columnName]
		{
			get { return null; }
		}

		#endregion IDataErrorInfo

		#region Business Logic

		public LienWithContactable GetData()
		{
			// The child's return value is not used. ContactLienModel.GetData writes its roles,
			// address and telecoordonnées into the Lien it holds, and this call must come before
			// returning for those edits to be carried.
			ContactLienModel.GetData();
			return ContactContactableLien;
		}

		#endregion Business Logic

		#region Constructors

        internal ContactContactableLienModel(LienWithContactable contactContactableLien, ModelFactory modelFactory)
		{
			ContactContactableLien = contactContactableLien;
			ContactLienModel = modelFactory.GetModel(contactContactableLien.Lien);
		}

		#endregion Constructors
	}
}
