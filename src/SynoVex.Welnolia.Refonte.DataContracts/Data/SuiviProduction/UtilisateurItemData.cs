/*
 * Provides editable, observable versions of a user and of a day flag. UtilisateurItemData
 * overrides UtilisateurBdd's members so they raise PropertyChanged on change. IsAP and IsLEM are
 * views over the Mode collection: reading one tests whether a mode value is present, and setting
 * one adds or removes that value and notifies both the flag and Mode.
 */
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.SuiviProduction
{
	[DataContract]
	public class UtilisateurItemData : UtilisateurBdd, INotifyPropertyChanged
	{
		private int _UniteOeuvre;
		private bool _Actif;

		[DataMember]
		public override int UniteOeuvre
		{
			get { return _UniteOeuvre; }
			set
			{
				if (_UniteOeuvre != value)
				{
					_UniteOeuvre = value;
					OnPropertyChanged("UniteOeuvre");
				}
			}
		}


		/// <summary>
		/// Starts as an empty collection so IsAP and IsLEM can read and edit it before any Mode is
		/// assigned.
		/// </summary>
		private ObservableCollection<int> _mode = new ObservableCollection<int>();
		[DataMember]
		public override ObservableCollection<int> Mode
		{
			get { return this._mode; }
			// Mode, IsAP and IsLEM are raised even when the same collection is assigned, since
			// both flags are computed from it.
			set
			{
				if (_mode != value)
				{
					this._mode = value;
					OnPropertyChanged("Mode");
				}
				OnPropertyChanged("Mode");
				OnPropertyChanged("IsAP");
				OnPropertyChanged("IsLEM");
			}
		}

		[DataMember]
		public override bool Actif
		{
			get { return _Actif; }
			set
			{
				if (_Actif != value)
				{
					_Actif = value;
					OnPropertyChanged("Actif");
				}
			}
		}

		[DataMember]
		public bool IsAP
		{
			get
			{
				return this.Mode.Contains((int)Constants.ModeSuiviProduction.Saisi);
			}
			// Adds the Saisi value only if it is absent and removes it only if it is present, so
			// this setter never creates a duplicate; for example, Mode {LEM} with IsAP set to true
			// becomes {LEM, Saisi}. Events are raised even when nothing changed.
			set
			{
				if (value && !Mode.Contains((int)Constants.ModeSuiviProduction.Saisi))
					this.Mode.Add((int)Constants.ModeSuiviProduction.Saisi);
				else if (!value && Mode.Contains((int)Constants.ModeSuiviProduction.Saisi))
					this.Mode.Remove((int)Constants.ModeSuiviProduction.Saisi);
				OnPropertyChanged("IsAP");
				OnPropertyChanged("Mode");
			}
		}

		[DataMember]
		public bool IsLEM
		{
			get
			{
				return this.Mode.Contains((int)Constants.ModeSuiviProduction.LEM);
			}
			// Same add-or-remove rule as IsAP, applied to the LEM value.
			set
			{
				if (value && !Mode.Contains((int)Constants.ModeSuiviProduction.LEM))
					this.Mode.Add((int)Constants.ModeSuiviProduction.LEM);
				else if (!value && Mode.Contains((int)Constants.ModeSuiviProduction.LEM))
					this.Mode.Remove((int)Constants.ModeSuiviProduction.LEM);
				OnPropertyChanged("IsLEM");
				OnPropertyChanged("Mode");
			}
		}

		public UtilisateurItemData()
		{
		}


		/// <summary>
		/// Replaces the shared Mode with a copy so that mode edits on the clone leave the original
		/// alone. That assignment raises events through the copied PropertyChanged delegate, so the
		/// original's subscribers see them with the clone as sender.
		/// </summary>
		public new UtilisateurItemData Clone()
		{
			var r = (UtilisateurItemData)this.MemberwiseClone();
			if (this.Mode != null)
				r.Mode = new ObservableCollection<int>(this.Mode);
			return r;
		}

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
	}

	/// <summary>
	/// Base for the holiday and weekly rest item types; only Coche notifies, while Id and Libelle
	/// stay plain.
	/// </summary>
	[DataContract]
	public class JourItemData : JourBdd, INotifyPropertyChanged
	{
		private bool _Coche;
		[DataMember]
		public override bool Coche
		{
			get { return _Coche; }
			set
			{
				if (_Coche != value)
				{
					_Coche = value;
					OnPropertyChanged("Coche");
				}
			}
		}

		public new JourItemData Clone()
		{
			return (JourItemData)this.MemberwiseClone();
		}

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
	}

	[DataContract]
	public class UtilisateurBdd
	{
		[DataMember]
		public int Id { get; set; }
		[DataMember]
		public string UserName { get; set; }
		[DataMember]
		public string Nom { get; set; }
		[DataMember]
		public string Prenom { get; set; }
		[DataMember]
		public virtual bool Actif { get; set; }
		[DataMember]
		public virtual int UniteOeuvre { get; set; }
		[DataMember]
		public virtual System.Collections.ObjectModel.ObservableCollection<int> Mode { get; set; }

		/// <summary>
		/// Builds a new UtilisateurBdd with its own copy of Mode, and a null Mode stays null.
		/// UtilisateurItemData hides this method rather than overriding it, so a call through a
		/// UtilisateurBdd reference returns a plain UtilisateurBdd.
		/// </summary>
		public virtual UtilisateurBdd Clone()
		{
			return new UtilisateurBdd()
			{
				Id = this.Id,
				UserName = this.UserName,
				Nom = this.Nom,
				Prenom = this.Prenom,
				Actif = this.Actif,
				UniteOeuvre = this.UniteOeuvre,
				Mode = this.Mode != null ? new System.Collections.ObjectModel.ObservableCollection<int>(this.Mode) : null
			};
		}
	}
}
