/*
 * Carries a file's name, content bytes, creation date and optional update date. Clone makes a new
 * object that copies each value. The class exposes PropertyChanged, while its members are plain
 * auto-properties.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.SuiviProduction
{
	[DataContract]
	public class SuiviProductionFichierData : INotifyPropertyChanged
	{
		[DataMember]
		public string nom { get; set; }
		[DataMember]
		public byte[] data { get; set; }
		[DataMember]
		public DateTime dateCreation { get; set; }
		[DataMember]
		public DateTime? dateMiseAjour { get; set; }

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		/// <summary>
		/// The new object shares the same data array, so writing into its bytes changes the
		/// original's content too; assigning a different array does not.
		/// </summary>
		public virtual SuiviProductionFichierData Clone()
		{
			return new SuiviProductionFichierData()
			{
				nom = this.nom,
				data = this.data,
				dateCreation = this.dateCreation,
				dateMiseAjour = this.dateMiseAjour
			};
		}
	}
}
