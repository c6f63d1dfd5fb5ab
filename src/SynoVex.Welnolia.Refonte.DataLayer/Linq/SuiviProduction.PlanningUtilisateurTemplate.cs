/*
 * Maps two SQL tables to LINQ to SQL entity classes: a per-user, per-planning-day row of
 * attendance, capacity and overtime figures, and a template row that owns two child collections.
 * Each column property only writes its backing field when the value differs, and it calls its
 * Changing hook, raises PropertyChanging, stores the value, raises PropertyChanged and calls its
 * Changed hook, in that order. That notification order lets a change tracker see the old value
 * before it is replaced. Foreign keys are held twice, as a scalar key and as an EntityRef, and the
 * association setters keep the two in step and update the other side's collection.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Planning_Utilisateur")]
	public partial class SuiviProduction_Planning_Utilisateur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging
		/// notification of this class, so raising it allocates nothing and does not say which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// First half of the composite primary key, together with _IdUtilisateur. It is also the
		/// foreign key behind _SuiviProduction_Planning_Jour.
		/// </summary>
		private int _IdPlanningJour;
		
		private int _IdUtilisateur;
		
		private bool _Actif;
		
		private bool _AbsentMatin;
		
		/// <summary>
		/// Nullable key of the morning reason row; null means no reason is linked. It is kept in
		/// step with _AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison.
		/// </summary>
		private System.Nullable<int> _AbsentMatin_IdRaison;
		
		private bool _AbsentApresMidi;
		
		private System.Nullable<int> _AbsentApresMidi_IdRaison;
		
		/// <summary>
		/// Both capacity columns are NOT NULL ints, so a new instance holds 0 in each until one is
		/// assigned.
		/// </summary>
		private int _UniteOeuvre_Capacite;
		
		private int _UniteOeuvre_Capacite_Calculee;
		
		private int _HeureHorsProduction_Decision;
		
		/// <summary>
		/// The five overtime columns are nullable, so null stays distinct from 0 here and in the
		/// setters' comparisons.
		/// </summary>
		private System.Nullable<int> _HeureSup_Capacite;
		
		private System.Nullable<int> _HeureSup_DecisionAP;
		
		private System.Nullable<int> _HeureSup_ReelAP;
		
		private System.Nullable<int> _HeureSup_DecisionLEM;
		
		private System.Nullable<int> _HeureSup_ReelLEM;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateModification;

        private System.Nullable<int> _IdUtilisateurModification;

        /// <summary>
        /// Reference for the afternoon reason (its association uses AbsentApresMidi_IdRaison as
        /// ThisKey). The morning reason has its own reference below, because the same table is
        /// referenced twice.
        /// </summary>
        private EntityRef<SuiviProduction_Parametre_Absent_Raison> _SuiviProduction_Parametre_Absent_Raison;

		private EntityRef<SuiviProduction_Parametre_Absent_Raison> _AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison;
		
		/// <summary>
		/// Once this reference is loaded or assigned, IdPlanningJour can no longer be set directly;
		/// the key then changes only through the SuiviProduction_Planning_Jour property.
		/// </summary>
		private EntityRef<SuiviProduction_Planning_Jour> _SuiviProduction_Planning_Jour;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

        /// <summary>
        /// Second reference to the user table, this time for the modifying user. It is separate
        /// from _Systeme_Utilisateur, which backs the IdUtilisateur key.
        /// </summary>
        private EntityRef<Systeme_Utilisateur> _IdUtilisateurModificationSysteme_Utilisateur;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks called around each column change. If no other part of the partial class gives
    /// them a body, the calls do nothing and are skipped, arguments included.
    /// </summary>
    partial void OnIdPlanningJourChanging(int value);
    partial void OnIdPlanningJourChanged();
    partial void OnIdUtilisateurChanging(int value);
    partial void OnIdUtilisateurChanged();
    partial void OnActifChanging(bool value);
    partial void OnActifChanged();
    partial void OnAbsentMatinChanging(bool value);
    partial void OnAbsentMatinChanged();
    partial void OnAbsentMatin_IdRaisonChanging(System.Nullable<int> value);
    partial void OnAbsentMatin_IdRaisonChanged();
    partial void OnAbsentApresMidiChanging(bool value);
    partial void OnAbsentApresMidiChanged();
    partial void OnAbsentApresMidi_IdRaisonChanging(System.Nullable<int> value);
    partial void OnAbsentApresMidi_IdRaisonChanged();
    partial void OnUniteOeuvre_CapaciteChanging(int value);
    partial void OnUniteOeuvre_CapaciteChanged();
    partial void OnUniteOeuvre_Capacite_CalculeeChanging(int value);
    partial void OnUniteOeuvre_Capacite_CalculeeChanged();
    partial void OnHeureHorsProduction_DecisionChanging(int value);
    partial void OnHeureHorsProduction_DecisionChanged();
    partial void OnHeureSup_CapaciteChanging(System.Nullable<int> value);
    partial void OnHeureSup_CapaciteChanged();
    partial void OnHeureSup_DecisionAPChanging(System.Nullable<int> value);
    partial void OnHeureSup_DecisionAPChanged();
    partial void OnHeureSup_ReelAPChanging(System.Nullable<int> value);
    partial void OnHeureSup_ReelAPChanged();
    partial void OnHeureSup_DecisionLEMChanging(System.Nullable<int> value);
    partial void OnHeureSup_DecisionLEMChanged();
    partial void OnHeureSup_ReelLEMChanging(System.Nullable<int> value);
    partial void OnHeureSup_ReelLEMChanged();
    partial void OnDateCreationChanging(System.DateTime value);
    partial void OnDateCreationChanged();
    partial void OnDateModificationChanging(System.Nullable<System.DateTime> value);
    partial void OnDateModificationChanged();
    partial void OnIdUtilisateurModificationChanging(System.Nullable<int> value);
    partial void OnIdUtilisateurModificationChanged();
    #endregion

        /// <summary>
        /// Starts every reference unloaded and unassigned, so each key setter accepts values until
        /// the matching reference is loaded or set.
        /// </summary>
        public SuiviProduction_Planning_Utilisateur()
		{
			this._SuiviProduction_Parametre_Absent_Raison = default(EntityRef<SuiviProduction_Parametre_Absent_Raison>);
			this._AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison = default(EntityRef<SuiviProduction_Parametre_Absent_Raison>);
			this._SuiviProduction_Planning_Jour = default(EntityRef<SuiviProduction_Planning_Jour>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
            this._IdUtilisateurModificationSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }
		
		/// <summary>
		/// Part of the primary key and also a foreign key. Changing it on an entity that is already
		/// tracked alters its identity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPlanningJour", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPlanningJour
		{
			get
			{
				return this._IdPlanningJour;
			}
			set
			{
				// Equal values return early, so writing the same key again neither throws nor
				// raises events.
				if ((this._IdPlanningJour != value))
				{
					// Rejects a direct key change once the related day entity is loaded or
					// assigned, so the scalar key cannot disagree with the reference. Example:
					// after SuiviProduction_Planning_Jour is set to a day with Id 7, setting
					// IdPlanningJour to 8 throws.
					if (this._SuiviProduction_Planning_Jour.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The hook runs before PropertyChanging, so an exception thrown in the hook
					// leaves the field and the tracker untouched.
					this.OnIdPlanningJourChanging(value);
					// Raised before the assignment so that a listening tracker can record the
					// entity as modified while it still holds the old value.
					this.SendPropertyChanging();
					this._IdPlanningJour = value;
					this.SendPropertyChanged("IdPlanningJour");
					this.OnIdPlanningJourChanged();
				}
			}
		}
		
		/// <summary>
		/// Second part of the composite key, guarded by _Systeme_Utilisateur in the same way as
		/// IdPlanningJour.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
					this.OnIdUtilisateurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Actif", DbType="Bit NOT NULL")]
		public bool Actif
		{
			get
			{
				return this._Actif;
			}
			set
			{
				if ((this._Actif != value))
				{
					this.OnActifChanging(value);
					this.SendPropertyChanging();
					this._Actif = value;
					this.SendPropertyChanged("Actif");
					this.OnActifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbsentMatin", DbType="Bit NOT NULL")]
		public bool AbsentMatin
		{
			get
			{
				return this._AbsentMatin;
			}
			set
			{
				if ((this._AbsentMatin != value))
				{
					this.OnAbsentMatinChanging(value);
					this.SendPropertyChanging();
					this._AbsentMatin = value;
					this.SendPropertyChanged("AbsentMatin");
					this.OnAbsentMatinChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable foreign key. The != test below is lifted, so null to null is no change, while
		/// null to 0 counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbsentMatin_IdRaison", DbType="Int")]
		public System.Nullable<int> AbsentMatin_IdRaison
		{
			get
			{
				return this._AbsentMatin_IdRaison;
			}
			set
			{
				if ((this._AbsentMatin_IdRaison != value))
				{
					// Checks the morning reference, which is the one mapped with this key as
					// ThisKey.
					if (this._AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAbsentMatin_IdRaisonChanging(value);
					this.SendPropertyChanging();
					this._AbsentMatin_IdRaison = value;
					this.SendPropertyChanged("AbsentMatin_IdRaison");
					this.OnAbsentMatin_IdRaisonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbsentApresMidi", DbType="Bit NOT NULL")]
		public bool AbsentApresMidi
		{
			get
			{
				return this._AbsentApresMidi;
			}
			set
			{
				if ((this._AbsentApresMidi != value))
				{
					this.OnAbsentApresMidiChanging(value);
					this.SendPropertyChanging();
					this._AbsentApresMidi = value;
					this.SendPropertyChanged("AbsentApresMidi");
					this.OnAbsentApresMidiChanged();
				}
			}
		}
		
		/// <summary>
		/// Afternoon reason key, guarded by _SuiviProduction_Parametre_Absent_Raison, whose
		/// association names this column as ThisKey.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbsentApresMidi_IdRaison", DbType="Int")]
		public System.Nullable<int> AbsentApresMidi_IdRaison
		{
			get
			{
				return this._AbsentApresMidi_IdRaison;
			}
			set
			{
				if ((this._AbsentApresMidi_IdRaison != value))
				{
					if (this._SuiviProduction_Parametre_Absent_Raison.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAbsentApresMidi_IdRaisonChanging(value);
					this.SendPropertyChanging();
					this._AbsentApresMidi_IdRaison = value;
					this.SendPropertyChanged("AbsentApresMidi_IdRaison");
					this.OnAbsentApresMidi_IdRaisonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UniteOeuvre_Capacite", DbType="Int NOT NULL")]
		public int UniteOeuvre_Capacite
		{
			get
			{
				return this._UniteOeuvre_Capacite;
			}
			set
			{
				if ((this._UniteOeuvre_Capacite != value))
				{
					this.OnUniteOeuvre_CapaciteChanging(value);
					this.SendPropertyChanging();
					this._UniteOeuvre_Capacite = value;
					this.SendPropertyChanged("UniteOeuvre_Capacite");
					this.OnUniteOeuvre_CapaciteChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain column with no logic here. Whatever fills it is outside this class, and the setter
		/// accepts any int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UniteOeuvre_Capacite_Calculee", DbType="Int NOT NULL")]
		public int UniteOeuvre_Capacite_Calculee
		{
			get
			{
				return this._UniteOeuvre_Capacite_Calculee;
			}
			set
			{
				if ((this._UniteOeuvre_Capacite_Calculee != value))
				{
					this.OnUniteOeuvre_Capacite_CalculeeChanging(value);
					this.SendPropertyChanging();
					this._UniteOeuvre_Capacite_Calculee = value;
					this.SendPropertyChanged("UniteOeuvre_Capacite_Calculee");
					this.OnUniteOeuvre_Capacite_CalculeeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeureHorsProduction_Decision", DbType="Int NOT NULL")]
		public int HeureHorsProduction_Decision
		{
			get
			{
				return this._HeureHorsProduction_Decision;
			}
			set
			{
				if ((this._HeureHorsProduction_Decision != value))
				{
					this.OnHeureHorsProduction_DecisionChanging(value);
					this.SendPropertyChanging();
					this._HeureHorsProduction_Decision = value;
					this.SendPropertyChanged("HeureHorsProduction_Decision");
					this.OnHeureHorsProduction_DecisionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeureSup_Capacite", DbType="Int")]
		public System.Nullable<int> HeureSup_Capacite
		{
			get
			{
				return this._HeureSup_Capacite;
			}
			set
			{
				if ((this._HeureSup_Capacite != value))
				{
					this.OnHeureSup_CapaciteChanging(value);
					this.SendPropertyChanging();
					this._HeureSup_Capacite = value;
					this.SendPropertyChanged("HeureSup_Capacite");
					this.OnHeureSup_CapaciteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeureSup_DecisionAP", DbType="Int")]
		public System.Nullable<int> HeureSup_DecisionAP
		{
			get
			{
				return this._HeureSup_DecisionAP;
			}
			set
			{
				if ((this._HeureSup_DecisionAP != value))
				{
					this.OnHeureSup_DecisionAPChanging(value);
					this.SendPropertyChanging();
					this._HeureSup_DecisionAP = value;
					this.SendPropertyChanged("HeureSup_DecisionAP");
					this.OnHeureSup_DecisionAPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeureSup_ReelAP", DbType="Int")]
		public System.Nullable<int> HeureSup_ReelAP
		{
			get
			{
				return this._HeureSup_ReelAP;
			}
			set
			{
				if ((this._HeureSup_ReelAP != value))
				{
					this.OnHeureSup_ReelAPChanging(value);
					this.SendPropertyChanging();
					this._HeureSup_ReelAP = value;
					this.SendPropertyChanged("HeureSup_ReelAP");
					this.OnHeureSup_ReelAPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeureSup_DecisionLEM", DbType="Int")]
		public System.Nullable<int> HeureSup_DecisionLEM
		{
			get
			{
				return this._HeureSup_DecisionLEM;
			}
			set
			{
				if ((this._HeureSup_DecisionLEM != value))
				{
					this.OnHeureSup_DecisionLEMChanging(value);
					this.SendPropertyChanging();
					this._HeureSup_DecisionLEM = value;
					this.SendPropertyChanged("HeureSup_DecisionLEM");
					this.OnHeureSup_DecisionLEMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeureSup_ReelLEM", DbType="Int")]
		public System.Nullable<int> HeureSup_ReelLEM
		{
			get
			{
				return this._HeureSup_ReelLEM;
			}
			set
			{
				if ((this._HeureSup_ReelLEM != value))
				{
					this.OnHeureSup_ReelLEMChanging(value);
					this.SendPropertyChanging();
					this._HeureSup_ReelLEM = value;
					this.SendPropertyChanged("HeureSup_ReelLEM");
					this.OnHeureSup_ReelLEMChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL date with no default set here, so a new instance holds DateTime.MinValue until
		/// one is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				// DateTime equality compares ticks only, so a value that differs only in Kind is
				// treated as unchanged and not written.
				if ((this._DateCreation != value))
				{
					this.OnDateCreationChanging(value);
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
					this.OnDateCreationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateModification
		{
			get
			{
				return this._DateModification;
			}
			set
			{
				if ((this._DateModification != value))
				{
					this.OnDateModificationChanging(value);
					this.SendPropertyChanging();
					this._DateModification = value;
					this.SendPropertyChanged("DateModification");
					this.OnDateModificationChanged();
				}
			}
		}
		
		/// <summary>
		/// Key of the modifying user, kept in step with
		/// _IdUtilisateurModificationSysteme_Utilisateur. Its guard works like the other key
		/// setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurModification", DbType="Int")]
		public System.Nullable<int> IdUtilisateurModification
		{
			get
			{
				return this._IdUtilisateurModification;
			}
			set
			{
				if ((this._IdUtilisateurModification != value))
				{
					if (this._IdUtilisateurModificationSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurModificationChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurModification = value;
					this.SendPropertyChanged("IdUtilisateurModification");
					this.OnIdUtilisateurModificationChanged();
				}
			}
		}
		
		/// <summary>
		/// Afternoon reason association. On the reason side it is exposed as the
		/// SuiviProduction_Planning_Utilisateur collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Utilisateur_AbsentApresMidi_Raison", Storage="_SuiviProduction_Parametre_Absent_Raison", ThisKey="AbsentApresMidi_IdRaison", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_Parametre_Absent_Raison SuiviProduction_Parametre_Absent_Raison
		{
			get
			{
				return this._SuiviProduction_Parametre_Absent_Raison.Entity;
			}
			set
			{
				SuiviProduction_Parametre_Absent_Raison previousValue = this._SuiviProduction_Parametre_Absent_Raison.Entity;
				// Also runs when the value is unchanged but the reference was never loaded or
				// assigned. Assigning null to an unloaded reference therefore still records the
				// assignment and clears the key.
				if (((previousValue != value) 
							|| (this._SuiviProduction_Parametre_Absent_Raison.HasLoadedOrAssignedValue == false)))
				{
					// One changing notification covers both the reference and the key field
					// written below.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing from the old collection means any
						// callback that collection fires finds this side already detached.
						this._SuiviProduction_Parametre_Absent_Raison.Entity = null;
						// Takes this entity out of the previous reason's afternoon collection, so
						// both sides agree before the new link is made.
						previousValue.SuiviProduction_Planning_Utilisateur.Remove(this);
					}
					// Setting Entity marks the reference as assigned, even for null, so from now
					// on a direct AbsentApresMidi_IdRaison assignment throws.
					this._SuiviProduction_Parametre_Absent_Raison.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_Planning_Utilisateur.Add(this);
						// Writes the field and not the property: this skips the foreign key guard,
						// which would now throw, and raises no change event for the key column.
						// Example: a reason with Id 3 leaves AbsentApresMidi_IdRaison at 3.
						this._AbsentApresMidi_IdRaison = value.Id;
					}
					else
					{
						// Detaching clears the nullable key to null, not 0.
						this._AbsentApresMidi_IdRaison = default(Nullable<int>);
					}
					// The notification names the reference property, not the key column, even
					// though both changed.
					this.SendPropertyChanged("SuiviProduction_Parametre_Absent_Raison");
				}
			}
		}
		
		/// <summary>
		/// Morning reason association. On the reason side it is exposed as the
		/// SP_Planning_Utilisateur_AbsentMatin_Raison collection, not the afternoon one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Utilisateur_AbsentMatin_Raison", Storage="_AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison", ThisKey="AbsentMatin_IdRaison", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_Parametre_Absent_Raison AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison
		{
			get
			{
				return this._AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison.Entity;
			}
			set
			{
				SuiviProduction_Parametre_Absent_Raison previousValue = this._AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison.Entity;
				if (((previousValue != value) 
							|| (this._AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison.Entity = null;
						previousValue.SP_Planning_Utilisateur_AbsentMatin_Raison.Remove(this);
					}
					this._AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison.Entity = value;
					if ((value != null))
					{
						value.SP_Planning_Utilisateur_AbsentMatin_Raison.Add(this);
						this._AbsentMatin_IdRaison = value.Id;
					}
					else
					{
						this._AbsentMatin_IdRaison = default(Nullable<int>);
					}
					this.SendPropertyChanged("AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison");
				}
			}
		}
		
		/// <summary>
		/// Day association. The key it writes is part of the primary key, so reassigning the day
		/// changes this row's identity.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Utilisateur_IdPlanningJour", Storage="_SuiviProduction_Planning_Jour", ThisKey="IdPlanningJour", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_Planning_Jour SuiviProduction_Planning_Jour
		{
			get
			{
				return this._SuiviProduction_Planning_Jour.Entity;
			}
			set
			{
				SuiviProduction_Planning_Jour previousValue = this._SuiviProduction_Planning_Jour.Entity;
				if (((previousValue != value) 
							|| (this._SuiviProduction_Planning_Jour.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SuiviProduction_Planning_Jour.Entity = null;
						previousValue.SuiviProduction_Planning_Utilisateur.Remove(this);
					}
					this._SuiviProduction_Planning_Jour.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_Planning_Utilisateur.Add(this);
						this._IdPlanningJour = value.Id;
					}
					else
					{
						// The int key cannot be null, so detaching the day sets IdPlanningJour to
						// 0, and 0 is then written as that part of the primary key.
						this._IdPlanningJour = default(int);
					}
					this.SendPropertyChanged("SuiviProduction_Planning_Jour");
				}
			}
		}
		
		/// <summary>
		/// User association over IdUtilisateur. Like the day association, it rewrites part of the
		/// primary key, and detaching sets it to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Utilisateur_IdUtilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.SuiviProduction_Planning_Utilisateur.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_Planning_Utilisateur.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Modifying-user association. It updates the user's
		/// SP_Planning_Utilisateur_IdUtilisateurModification collection, apart from the one used by
		/// Systeme_Utilisateur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Utilisateur_IdUtilisateurModification", Storage="_IdUtilisateurModificationSysteme_Utilisateur", ThisKey="IdUtilisateurModification", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurModificationSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurModificationSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurModificationSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurModificationSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurModificationSysteme_Utilisateur.Entity = null;
						previousValue.SP_Planning_Utilisateur_IdUtilisateurModification.Remove(this);
					}
					this._IdUtilisateurModificationSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.SP_Planning_Utilisateur_IdUtilisateurModification.Add(this);
						this._IdUtilisateurModification = value.Id;
					}
					else
					{
						this._IdUtilisateurModification = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurModificationSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// A change tracker can subscribe here. Every property raises it with the shared empty-name
		/// args.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so that a subclass can change how notification works. Every setter and attach or
		/// detach callback in the class goes through here.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// The handler is read twice, once in the test and once in the call, so a handler
				// removed from another thread in between could leave it null at the call.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after each store, with the property's name spelled out as a literal; renaming a
		/// property without updating its literal makes listeners see the old name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Template")]
	public partial class SuiviProduction_Template : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Separate shared empty args for this class, used the same way as in the planning class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Libellefichier;
		
		private bool _Current;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateModification;
		
		/// <summary>
		/// Child rows whose IdTemplate points at this template. The callbacks passed in the
		/// constructor keep each child's back reference in step.
		/// </summary>
		private EntitySet<SuiviProduction_TemplateExecution> _SuiviProduction_TemplateExecution;
		
		private EntitySet<SuiviProduction_TemplateSheet> _SuiviProduction_TemplateSheet;
		
    #region Extensibility Method Definitions
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnLibellefichierChanging(string value);
    partial void OnLibellefichierChanged();
    partial void OnCurrentChanging(bool value);
    partial void OnCurrentChanged();
    partial void OnDateCreationChanging(System.DateTime value);
    partial void OnDateCreationChanged();
    partial void OnDateModificationChanging(System.Nullable<System.DateTime> value);
    partial void OnDateModificationChanged();
    #endregion
		
		public SuiviProduction_Template()
		{
			// Each EntitySet gets attach and detach callbacks, so adding a child to the set or
			// removing it also rewrites that child's reference to this template.
			this._SuiviProduction_TemplateExecution = new EntitySet<SuiviProduction_TemplateExecution>(new Action<SuiviProduction_TemplateExecution>(this.attach_SuiviProduction_TemplateExecution), new Action<SuiviProduction_TemplateExecution>(this.detach_SuiviProduction_TemplateExecution));
			this._SuiviProduction_TemplateSheet = new EntitySet<SuiviProduction_TemplateSheet>(new Action<SuiviProduction_TemplateSheet>(this.attach_SuiviProduction_TemplateSheet), new Action<SuiviProduction_TemplateSheet>(this.detach_SuiviProduction_TemplateSheet));
		}
		
		/// <summary>
		/// Generated by the database identity. AutoSync.OnInsert reads the new value back into _Id
		/// after an insert, so it is 0 on a new instance until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL and limited to 120 characters by the column type. The setter itself checks
		/// neither, so a null or longer value only fails when it reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libellefichier", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string Libellefichier
		{
			get
			{
				return this._Libellefichier;
			}
			set
			{
				// String != compares content, so assigning an equal string from another instance
				// raises no events.
				if ((this._Libellefichier != value))
				{
					this.OnLibellefichierChanging(value);
					this.SendPropertyChanging();
					this._Libellefichier = value;
					this.SendPropertyChanged("Libellefichier");
					this.OnLibellefichierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Current", DbType="Bit NOT NULL")]
		public bool Current
		{
			get
			{
				return this._Current;
			}
			set
			{
				if ((this._Current != value))
				{
					this.OnCurrentChanging(value);
					this.SendPropertyChanging();
					this._Current = value;
					this.SendPropertyChanged("Current");
					this.OnCurrentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				if ((this._DateCreation != value))
				{
					this.OnDateCreationChanging(value);
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
					this.OnDateCreationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateModification
		{
			get
			{
				return this._DateModification;
			}
			set
			{
				if ((this._DateModification != value))
				{
					this.OnDateModificationChanging(value);
					this.SendPropertyChanging();
					this._DateModification = value;
					this.SendPropertyChanged("DateModification");
					this.OnDateModificationChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-many from this template to its executions, matched on Id to IdTemplate. No
		/// cascading delete is mapped, so deleting a template that still has executions is left to
		/// the database rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateExecution_IdTemplate", Storage="_SuiviProduction_TemplateExecution", ThisKey="Id", OtherKey="IdTemplate", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_TemplateExecution> SuiviProduction_TemplateExecution
		{
			get
			{
				return this._SuiviProduction_TemplateExecution;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence instead of swapping
				// the set instance, so the attach and detach callbacks stay wired.
				this._SuiviProduction_TemplateExecution.Assign(value);
			}
		}
		
		/// <summary>
		/// Sheets of this template, mapped the same way as executions: Id to IdTemplate with no
		/// cascading delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateSheet_IdTemplate", Storage="_SuiviProduction_TemplateSheet", ThisKey="Id", OtherKey="IdTemplate", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_TemplateSheet> SuiviProduction_TemplateSheet
		{
			get
			{
				return this._SuiviProduction_TemplateSheet;
			}
			set
			{
				this._SuiviProduction_TemplateSheet.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when an execution is added. It marks this template as changing,
		/// then points the child at this template.
		/// </summary>
		private void attach_SuiviProduction_TemplateExecution(SuiviProduction_TemplateExecution entity)
		{
			this.SendPropertyChanging();
			// This sets the child's reference property, so the child's own key and change tracking
			// follow from that property.
			entity.SuiviProduction_Template = this;
		}
		
		/// <summary>
		/// Called on removal from the set. It clears the child's back reference, so the child's
		/// template link goes away together with its membership.
		/// </summary>
		private void detach_SuiviProduction_TemplateExecution(SuiviProduction_TemplateExecution entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_Template = null;
		}
		
		/// <summary>
		/// Same attach pattern for sheets: raise changing on this template, then set the sheet's
		/// back reference.
		/// </summary>
		private void attach_SuiviProduction_TemplateSheet(SuiviProduction_TemplateSheet entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_Template = this;
		}
		
		/// <summary>
		/// Removing a sheet from the set nulls its reference to this template, as for executions.
		/// </summary>
		private void detach_SuiviProduction_TemplateSheet(SuiviProduction_TemplateSheet entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_Template = null;
		}
	}
}
#pragma warning restore 1591
