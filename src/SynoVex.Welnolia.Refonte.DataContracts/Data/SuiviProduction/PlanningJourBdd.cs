/*
 * Models a planning day and each user's figures for it, plus holiday and weekly rest day types.
 * The Bdd classes are plain data. The ItemData classes override or hide those members so they
 * raise PropertyChanged on change, and PlanningJourItemData reports any change in a user entry as
 * a change of its PlanningUtilisateurs. Every Clone here is shallow: lists, collections and event
 * subscribers are shared with the copy.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.SuiviProduction
{
	/// <summary>
	/// One user's figures for a planning day. The virtual members are the ones that
	/// PlanningJourUtilisateurItemData overrides with notifying versions; the others stay plain
	/// data.
	/// </summary>
	[DataContract]
	public class PlanningJourUtilisateurBdd
	{
		[DataMember]
		public virtual bool Actif { get; set; }
		[DataMember]
		public int IdUtilisateur { get; set; }
		[DataMember]
		public string Utilisateur { get; set; }
		[DataMember]
		public virtual bool AbsentMatin { get; set; }
		[DataMember]
		public int? AbsentMatin_IdRaison { get; set; }
		[DataMember]
		public string AbsentMatin_Raison { get; set; }
		[DataMember]
		public virtual bool AbsentApresMidi { get; set; }
		[DataMember]
		public int? AbsentApresMidi_IdRaison { get; set; }
		[DataMember]
		public string AbsentApresMidi_Raison { get; set; }
		[DataMember]
		public virtual int UniteOeuvre_Capacite { get; set; }
		[DataMember]
		public int UniteOeuvre_Capacite_Calculee { get; set; }
		[DataMember]
		public virtual int HeureHorsProduction_Decision { get; set; }
		[DataMember]
		public virtual int HeureSup_Capacite { get; set; }
		[DataMember]
		public virtual int HeureSup_DecisionAP { get; set; }
		[DataMember]
		public virtual int HeureSup_ReelAP { get; set; }
		[DataMember]
		public virtual int HeureSup_DecisionLEM { get; set; }
		[DataMember]
		public virtual int HeureSup_ReelLEM { get; set; }

		/// <summary>
		/// MemberwiseClone keeps the runtime type, so calling this on a
		/// PlanningJourUtilisateurItemData still yields one with its overridden backing values.
		/// </summary>
		public PlanningJourUtilisateurBdd Clone()
		{
			return (PlanningJourUtilisateurBdd)this.MemberwiseClone();
		}

	}

	[DataContract]
	public class PlanningJourBdd
	{
		[DataMember]
		public int? Id { get; set; }
		[DataMember]
		public virtual DateTime DateJour { get; set; }
		[DataMember]
		public int? IdReposHebdo { get; set; }
		[DataMember]
		public string ReposHebdo { get; set; }
		[DataMember]
		public int? IdJourFerie { get; set; }
		[DataMember]
		public string JourFerie { get; set; }
		[DataMember]
		public virtual List<PlanningJourUtilisateurBdd> PlanningUtilisateurs { get; set; }

		/// <summary>
		/// Shallow copy: the clone holds the same PlanningUtilisateurs list, so adding or editing
		/// users through either object affects both.
		/// </summary>
		public PlanningJourBdd Clone()
		{
			return (PlanningJourBdd)this.MemberwiseClone();
		}

	}

	[DataContract]
	public class JourFerieBdd : JourBdd
	{
		[DataMember]
		public int? mois { get; set; }
		[DataMember]
		public int? jour { get; set; }
		[DataMember]
		public int? Paques { get; set; }

		/// <summary>
		/// Hides JourBdd.Clone instead of overriding it. A call through a JourBdd reference
		/// therefore runs the base version and returns a plain JourBdd without mois, jour or
		/// Paques.
		/// </summary>
		public JourFerieBdd Clone()
		{
			return (JourFerieBdd)this.MemberwiseClone();
		}
	}

	[DataContract]
	public class JourReposHebdoBdd : JourBdd
	{
		[DataMember]
		public int JourSemaine { get; set; }

		/// <summary>
		/// Also hides the base Clone, so a copy made through a JourBdd reference loses JourSemaine.
		/// </summary>
		public JourReposHebdoBdd Clone()
		{
			return (JourReposHebdoBdd)this.MemberwiseClone();
		}

	}

	[DataContract]
	public class JourReposHebdoItemData : JourItemData
	{
		[DataMember]
		public int JourSemaine { get; set; }

		/// <summary>
		/// Hides JourItemData.Clone. The shallow copy keeps JourSemaine and the Coche backing
		/// field, and it also keeps the PropertyChanged subscribers, because MemberwiseClone copies
		/// the event's delegate field.
		/// </summary>
		public JourReposHebdoItemData Clone()
		{
			return (JourReposHebdoItemData)this.MemberwiseClone();
		}
	}

	[DataContract]
	public class JourFerieItemData : JourItemData
	{
		[DataMember]
		public int? mois { get; set; }
		[DataMember]
		public int? jour { get; set; }

		public JourFerieItemData Clone()
		{
			return (JourFerieItemData)this.MemberwiseClone();
		}
	}

	[DataContract]
	public class PlanningJourItemData : PlanningJourBdd, INotifyPropertyChanged
	{
		/// <summary>
		/// Private auto-property that serves as the backing store for the hiding
		/// PlanningUtilisateurs. The base List property keeps its own separate storage, which this
		/// class never writes.
		/// </summary>
		private System.Collections.ObjectModel.ObservableCollection<PlanningJourUtilisateurItemData> _PlanningUtilisateurs { get; set; }

		/// <summary>
		/// Declared with new rather than override, so code holding a PlanningJourBdd reference
		/// reads the base List, not this collection.
		/// </summary>
		[DataMember]
		public new System.Collections.ObjectModel.ObservableCollection<PlanningJourUtilisateurItemData> PlanningUtilisateurs
		{
			get { return _PlanningUtilisateurs; }
			set
			{
				if (_PlanningUtilisateurs != value)
				{
					if (_PlanningUtilisateurs != null)
					{
						foreach (PlanningJourUtilisateurItemData j in _PlanningUtilisateurs)
							j.PropertyChanged -= PlanningUtilisateur_PropertyChanged;
					}

					this._PlanningUtilisateurs = value;
					// Subscriptions are made only here, at assignment time; entries added to or
					// removed from the collection later are not hooked or unhooked by this class.
					if (_PlanningUtilisateurs != null)
					{
						foreach (PlanningJourUtilisateurItemData j in _PlanningUtilisateurs)
							j.PropertyChanged += PlanningUtilisateur_PropertyChanged;
					}

					OnPropertyChanged("PlanningUtilisateurs");
				}
			}
		}

		/// <summary>
		/// The copy shares the collection, and each entry's handler still points to the original
		/// day, so edits to entries notify the original's listeners.
		/// </summary>
		public new PlanningJourItemData Clone()
		{
			return (PlanningJourItemData)this.MemberwiseClone();
		}

		/// <summary>
		/// Forwards any property change of a user entry, whatever its name, as a
		/// PlanningUtilisateurs change, so listeners on the day learn that one user's figures
		/// changed.
		/// </summary>
		void PlanningUtilisateur_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("PlanningUtilisateurs");
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
	}

	/// <summary>
	/// Each overridden member keeps its value in a private backing property and raises
	/// PropertyChanged, under its own name, only when the new value differs.
	/// </summary>
	[DataContract]
	public class PlanningJourUtilisateurItemData : PlanningJourUtilisateurBdd, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing stores for the overrides; the base class's auto-property storage for these
		/// members goes unused.
		/// </summary>
		private bool _Actif { get; set; }
		private bool _AbsentMatin { get; set; }
		private bool _AbsentApresMidi { get; set; }
		private int _UniteOeuvre_Capacite { get; set; }
		private int _HeureHorsProduction_Decision { get; set; }
		private int _HeureSup_Capacite { get; set; }
		private int _HeureSup_DecisionAP { get; set; }
		private int _HeureSup_ReelAP { get; set; }
		private int _HeureSup_DecisionLEM { get; set; }
		private int _HeureSup_ReelLEM { get; set; }

		/// <summary>
		/// Assigning the same value raises nothing: Actif going from true to true is silent, while
		/// true to false raises Actif.
		/// </summary>
		[DataMember]
		public override bool Actif
		{
			get { return this._Actif; }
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
		public override bool AbsentMatin
		{
			get { return this._AbsentMatin; }
			set
			{
				if (_AbsentMatin != value)
				{
					_AbsentMatin = value;
					OnPropertyChanged("AbsentMatin");
				}
			}
		}

		[DataMember]
		public override bool AbsentApresMidi
		{
			get { return this._AbsentApresMidi; }
			set
			{
				if (_AbsentApresMidi != value)
				{
					_AbsentApresMidi = value;
					OnPropertyChanged("AbsentApresMidi");
				}
			}
		}

		[DataMember]
		public override int UniteOeuvre_Capacite
		{
			get { return this._UniteOeuvre_Capacite; }
			set
			{
				if (_UniteOeuvre_Capacite != value)
				{
					_UniteOeuvre_Capacite = value;
					OnPropertyChanged("UniteOeuvre_Capacite");
				}
			}
		}

		[DataMember]
		public override int HeureHorsProduction_Decision
		{
			get { return this._HeureHorsProduction_Decision; }
			set
			{
				if (_HeureHorsProduction_Decision != value)
				{
					_HeureHorsProduction_Decision = value;
					OnPropertyChanged("HeureHorsProduction_Decision");
				}
			}
		}

		[DataMember]
		public override int HeureSup_Capacite
		{
			get { return this._HeureSup_Capacite; }
			set
			{
				if (_HeureSup_Capacite != value)
				{
					_HeureSup_Capacite = value;
					OnPropertyChanged("HeureSup_Capacite");
				}
			}
		}

		[DataMember]
		public override int HeureSup_DecisionAP
		{
			get { return this._HeureSup_DecisionAP; }
			set
			{
				if (_HeureSup_DecisionAP != value)
				{
					_HeureSup_DecisionAP = value;
					OnPropertyChanged("HeureSup_DecisionAP");
				}
			}
		}

		[DataMember]
		public override int HeureSup_ReelAP
		{
			get { return this._HeureSup_ReelAP; }
			set
			{
				if (_HeureSup_ReelAP != value)
				{
					_HeureSup_ReelAP = value;
					OnPropertyChanged("HeureSup_ReelAP");
				}
			}
		}

		[DataMember]
		public override int HeureSup_DecisionLEM
		{
			get { return this._HeureSup_DecisionLEM; }
			set
			{
				if (_HeureSup_DecisionLEM != value)
				{
					_HeureSup_DecisionLEM = value;
					OnPropertyChanged("HeureSup_DecisionLEM");
				}
			}
		}

		[DataMember]
		public override int HeureSup_ReelLEM
		{
			get { return this._HeureSup_ReelLEM; }
			set
			{
				if (_HeureSup_ReelLEM != value)
				{
					_HeureSup_ReelLEM = value;
					OnPropertyChanged("HeureSup_ReelLEM");
				}
			}
		}

		/// <summary>
		/// The backing fields already start false, so these assignments raise no event.
		/// </summary>
		public PlanningJourUtilisateurItemData()
		{
			this.AbsentApresMidi = false;
			this.AbsentMatin = false;
		}

		/// <summary>
		/// Shallow copy that includes the backing fields and the PropertyChanged delegate, so the
		/// clone notifies the original's subscribers.
		/// </summary>
		public new PlanningJourUtilisateurItemData Clone()
		{
			return (PlanningJourUtilisateurItemData)this.MemberwiseClone();
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

	}
}
