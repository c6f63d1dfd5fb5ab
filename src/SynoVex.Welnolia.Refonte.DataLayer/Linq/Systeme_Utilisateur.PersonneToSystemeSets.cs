/*
 * Maps a user row's database relationships onto LINQ to SQL navigation properties, as part of the
 * partial Systeme_Utilisateur class. Most members expose an EntitySet of child rows whose key
 * column, named in OtherKey, holds this user's Id. Their setters copy items into the existing set
 * with Assign instead of swapping the instance. Three members are single references held in
 * EntityRef fields: a one-to-one link to SuiviProduction_Parametre_Utilisateur, and the
 * foreign-key links to Systeme_Pole and Systeme_TypeUtilisateur. Their setters detach the old
 * partner, attach the new one, write the key field where this row owns it, and bracket all of this
 * between SendPropertyChanging and SendPropertyChanged.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	public partial class Systeme_Utilisateur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// The attribute tells LINQ to SQL to fill this set with Personne_Personne rows whose
		/// IdUtilisateurCreation equals this row's Id. The next two properties hold the same child
		/// type matched on other columns, so one person row can sit in all three sets at once, for
		/// example when a single user both created and last updated it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_Utilisateur_Creation", Storage="_Personne_Personne", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Personne> Personne_Personne
		{
			// Returns the stored EntitySet itself, not a copy, so adding to or removing from the
			// result changes this user's association directly.
			get
			{
				return this._Personne_Personne;
			}
			set
			{
				// Assign empties the existing set and refills it from value while keeping the same
				// EntitySet instance, so code already holding the collection sees the new
				// contents.
				this._Personne_Personne.Assign(value);
			}
		}
		
		/// <summary>
		/// Same child type as the set above, matched on IdUtilisateurMiseAJour instead of
		/// IdUtilisateurCreation; the two sets are filled independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_Utilisateur_MiseAJour", Storage="_Personne_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Personne> Personne_Utilisateur_MiseAJour
		{
			get
			{
				return this._Personne_Utilisateur_MiseAJour;
			}
			set
			{
				this._Personne_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		/// <summary>
		/// Third set over Personne_Personne, keyed on IdUtilisateurRapprochement; like the other
		/// two, it follows this row's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_Utilisateur_Rapprochement", Storage="_Personne_Utilisateur_Rapprochement", ThisKey="Id", OtherKey="IdUtilisateurRapprochement", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Personne> Personne_Utilisateur_Rapprochement
		{
			get
			{
				return this._Personne_Utilisateur_Rapprochement;
			}
			set
			{
				this._Personne_Utilisateur_Rapprochement.Assign(value);
			}
		}
		
		/// <summary>
		/// Matched on IdUtilisateur. DeleteRule is only attribute metadata describing the database
		/// constraint; neither accessor reads it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Serie_Gestion", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Gestion> Serie_Gestion
		{
			get
			{
				return this._Serie_Gestion;
			}
			set
			{
				this._Serie_Gestion.Assign(value);
			}
		}
		
		/// <summary>
		/// Same pattern over Serie_GestionLock, keyed on IdUtilisateur: a plain getter and an
		/// Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Serie_GestionLock", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Serie_GestionLock> Serie_GestionLock
		{
			get
			{
				return this._Serie_GestionLock;
			}
			set
			{
				this._Serie_GestionLock.Assign(value);
			}
		}

		/// <summary>
		/// Serie_Historique rows whose IdUtilisateur equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Utilisateur", Storage="_Serie_Historique", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Historique> Serie_Historique
		{
			get
			{
				return this._Serie_Historique;
			}
			set
			{
				this._Serie_Historique.Assign(value);
			}
		}

		/// <summary>
		/// First of three sets over Serie_Serie, mirroring the three Personne_Personne sets:
		/// creation, update and reconciliation columns each get their own property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Utilisateur_Creation", Storage="_Serie_Serie", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Serie> Serie_Serie
		{
			get
			{
				return this._Serie_Serie;
			}
			set
			{
				this._Serie_Serie.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on IdUtilisateurMiseAJour; a series row appears here independently of whether it
		/// also appears in the creation set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Utilisateur_MiseAJour", Storage="_Serie_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Serie> Serie_Utilisateur_MiseAJour
		{
			get
			{
				return this._Serie_Utilisateur_MiseAJour;
			}
			set
			{
				this._Serie_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on IdUtilisateurRapprochement, completing the three Serie_Serie associations.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Utilisateur_Rapprochement", Storage="_Serie_Utilisateur_Rapprochement", ThisKey="Id", OtherKey="IdUtilisateurRapprochement", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Serie> Serie_Utilisateur_Rapprochement
		{
			get
			{
				return this._Serie_Utilisateur_Rapprochement;
			}
			set
			{
				this._Serie_Utilisateur_Rapprochement.Assign(value);
			}
		}
		
		/// <summary>
		/// Societe_ActeurJuridique rows whose IdUtilisateurCreation equals this Id; the next
		/// property covers the update column of the same type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Utilisateur_Creation", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ActeurJuridique> Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique;
			}
			set
			{
				this._Societe_ActeurJuridique.Assign(value);
			}
		}
		
		/// <summary>
		/// Storage names the private field the mapping reads and writes directly, which is why this
		/// setter calls Assign on that field rather than going through the property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Utilisateur_MiseAJour", Storage="_ActeurJuridique_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ActeurJuridique> ActeurJuridique_Utilisateur_MiseAJour
		{
			get
			{
				return this._ActeurJuridique_Utilisateur_MiseAJour;
			}
			set
			{
				this._ActeurJuridique_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		/// <summary>
		/// Creation-column set for Societe_DepartementCommercial; the following property is its
		/// update-column counterpart.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_Utilisateur_Creation", Storage="_Societe_DepartementCommercial", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Societe_DepartementCommercial> Societe_DepartementCommercial
		{
			get
			{
				return this._Societe_DepartementCommercial;
			}
			set
			{
				this._Societe_DepartementCommercial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementCommercial_Utilisateur_MiseAJour", Storage="_DepartementCommercial_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Societe_DepartementCommercial> DepartementCommercial_Utilisateur_MiseAJour
		{
			get
			{
				return this._DepartementCommercial_Utilisateur_MiseAJour;
			}
			set
			{
				this._DepartementCommercial_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		/// <summary>
		/// Same creation and update pairing as the commercial department sets, here for
		/// Societe_DepartementEditorial.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementEditorial_Utilisateur_Creation", Storage="_Societe_DepartementEditorial", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Societe_DepartementEditorial> Societe_DepartementEditorial
		{
			get
			{
				return this._Societe_DepartementEditorial;
			}
			set
			{
				this._Societe_DepartementEditorial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementEditorial_Utilisateur_MiseAJour", Storage="_DepartementEditorial_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Societe_DepartementEditorial> DepartementEditorial_Utilisateur_MiseAJour
		{
			get
			{
				return this._DepartementEditorial_Utilisateur_MiseAJour;
			}
			set
			{
				this._DepartementEditorial_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		/// <summary>
		/// From here to the history sets, each association joins on the child's IdUtilisateur
		/// column rather than on a creation or update column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionActeurJuridique_Utilisateur", Storage="_Societe_GestionActeurJuridique", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionActeurJuridique> Societe_GestionActeurJuridique
		{
			get
			{
				return this._Societe_GestionActeurJuridique;
			}
			set
			{
				this._Societe_GestionActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionDepartementCommercial_Utilisateur", Storage="_Societe_GestionDepartementCommercial", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionDepartementCommercial> Societe_GestionDepartementCommercial
		{
			get
			{
				return this._Societe_GestionDepartementCommercial;
			}
			set
			{
				this._Societe_GestionDepartementCommercial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionDepartementEditorial_Utilisateur", Storage="_Societe_GestionDepartementEditorial", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionDepartementEditorial> Societe_GestionDepartementEditorial
		{
			get
			{
				return this._Societe_GestionDepartementEditorial;
			}
			set
			{
				this._Societe_GestionDepartementEditorial.Assign(value);
			}
		}
		
		/// <summary>
		/// Lock tables get their own sets, separate from the matching management sets above, even
		/// though both join on IdUtilisateur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockActeurJuridique_Utilisateur", Storage="_Societe_GestionLockActeurJuridique", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionLockActeurJuridique> Societe_GestionLockActeurJuridique
		{
			get
			{
				return this._Societe_GestionLockActeurJuridique;
			}
			set
			{
				this._Societe_GestionLockActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockDepartementCommercial_Utilisateur", Storage="_Societe_GestionLockDepartementCommercial", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionLockDepartementCommercial> Societe_GestionLockDepartementCommercial
		{
			get
			{
				return this._Societe_GestionLockDepartementCommercial;
			}
			set
			{
				this._Societe_GestionLockDepartementCommercial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockDepartementEditorial_Utilisateur", Storage="_Societe_GestionLockDepartementEditorial", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionLockDepartementEditorial> Societe_GestionLockDepartementEditorial
		{
			get
			{
				return this._Societe_GestionLockDepartementEditorial;
			}
			set
			{
				this._Societe_GestionLockDepartementEditorial.Assign(value);
			}
		}
		
		/// <summary>
		/// Lock set for Societe_GestionLockMarque; the management set for the same kind of entity
		/// follows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockMarque_Utilisateur", Storage="_Societe_GestionLockMarque", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionLockMarque> Societe_GestionLockMarque
		{
			get
			{
				return this._Societe_GestionLockMarque;
			}
			set
			{
				this._Societe_GestionLockMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionMarque_Utilisateur", Storage="_Societe_GestionMarque", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionMarque> Societe_GestionMarque
		{
			get
			{
				return this._Societe_GestionMarque;
			}
			set
			{
				this._Societe_GestionMarque.Assign(value);
			}
		}

		/// <summary>
		/// History rows for legal actors, joined on IdUtilisateur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueActeurJuridique_Utilisateur", Storage="_Societe_HistoriqueActeurJuridique", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_HistoriqueActeurJuridique> Societe_HistoriqueActeurJuridique
		{
			get
			{
				return this._Societe_HistoriqueActeurJuridique;
			}
			set
			{
				this._Societe_HistoriqueActeurJuridique.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueMarque_Utilisateur", Storage="_Societe_HistoriqueMarque", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Societe_HistoriqueMarque> Societe_HistoriqueMarque
		{
			get
			{
				return this._Societe_HistoriqueMarque;
			}
			set
			{
				this._Societe_HistoriqueMarque.Assign(value);
			}
		}

		/// <summary>
		/// First of three Societe_Marque sets; besides creation and update, a third one follows
		/// IdUtilisateurSuiviPar.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Utilisateur_Creation", Storage="_Societe_Marque", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Societe_Marque> Societe_Marque
		{
			get
			{
				return this._Societe_Marque;
			}
			set
			{
				this._Societe_Marque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Utilisateur_MiseAJour", Storage="_Marque_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Societe_Marque> Marque_Utilisateur_MiseAJour
		{
			get
			{
				return this._Marque_Utilisateur_MiseAJour;
			}
			set
			{
				this._Marque_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		/// <summary>
		/// Third Societe_Marque set, keyed on IdUtilisateurSuiviPar; a brand row can belong to all
		/// three sets of the same user.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Utilisateur_SuiviPar", Storage="_Marque_Utilisateur_SuiviPar", ThisKey="Id", OtherKey="IdUtilisateurSuiviPar", DeleteRule="NO ACTION")]
		public EntitySet<Societe_Marque> Marque_Utilisateur_SuiviPar
		{
			get
			{
				return this._Marque_Utilisateur_SuiviPar;
			}
			set
			{
				this._Marque_Utilisateur_SuiviPar.Assign(value);
			}
		}
		
		/// <summary>
		/// The SuiviProduction parameter sets below mostly join on IdUtilisateurModification, so
		/// each lists the rows this user last modified.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Absent_Raison_IdUtilisateurModification", Storage="_SuiviProduction_Parametre_Absent_Raison", ThisKey="Id", OtherKey="IdUtilisateurModification", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Parametre_Absent_Raison> SuiviProduction_Parametre_Absent_Raison
		{
			get
			{
				return this._SuiviProduction_Parametre_Absent_Raison;
			}
			set
			{
				this._SuiviProduction_Parametre_Absent_Raison.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Jour_Ferie_IdUtilisateurModification", Storage="_SuiviProduction_Parametre_Jour_Ferie", ThisKey="Id", OtherKey="IdUtilisateurModification", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Parametre_Jour_Ferie> SuiviProduction_Parametre_Jour_Ferie
		{
			get
			{
				return this._SuiviProduction_Parametre_Jour_Ferie;
			}
			set
			{
				this._SuiviProduction_Parametre_Jour_Ferie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Jour_Repos_Hebdo_IdUtilisateurModification", Storage="_SuiviProduction_Parametre_Jour_Repos_Hebdo", ThisKey="Id", OtherKey="IdUtilisateurModification", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Parametre_Jour_Repos_Hebdo> SuiviProduction_Parametre_Jour_Repos_Hebdo
		{
			get
			{
				return this._SuiviProduction_Parametre_Jour_Repos_Hebdo;
			}
			set
			{
				this._SuiviProduction_Parametre_Jour_Repos_Hebdo.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Mode_IdUtilisateurModification", Storage="_SuiviProduction_Parametre_Mode", ThisKey="Id", OtherKey="IdUtilisateurModification", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Parametre_Mode> SuiviProduction_Parametre_Mode
		{
			get
			{
				return this._SuiviProduction_Parametre_Mode;
			}
			set
			{
				this._SuiviProduction_Parametre_Mode.Assign(value);
			}
		}
		
		/// <summary>
		/// Unlike the sets, this is a single reference. IsUnique marks at most one matching row,
		/// and IsForeignKey=false means the key column, IdUtilisateur, lives on the other table, so
		/// this setter has no key field of its own to write.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Utilisateur_IdUtilisateur", Storage="_SuiviProduction_Parametre_Utilisateur", ThisKey="Id", OtherKey="IdUtilisateur", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public SuiviProduction_Parametre_Utilisateur SuiviProduction_Parametre_Utilisateur
		{
			get
			{
				// Reading Entity may make LINQ to SQL load the related row on first access when
				// deferred loading is in effect; the result is null when no row matches.
				return this._SuiviProduction_Parametre_Utilisateur.Entity;
			}
			set
			{
				// The old partner is captured before anything changes, because the steps below
				// clear the stored reference and still need to detach it.
				SuiviProduction_Parametre_Utilisateur previousValue = this._SuiviProduction_Parametre_Utilisateur.Entity;
				// The update runs when the reference changes, or when nothing has been loaded or
				// assigned yet, so a first assignment still takes effect even if it matches the
				// current value, for example null.
				if (((previousValue != value) 
							|| (this._SuiviProduction_Parametre_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					// Called before any field changes, so the change notification precedes every
					// mutation in this setter.
					this.SendPropertyChanging();
					// Detaching happens only when there was a partner; with null there is nothing
					// to unlink.
					if ((previousValue != null))
					{
						// The stored reference is cleared before the old partner is told, so while
						// that object's own setter runs, this side no longer points to it.
						this._SuiviProduction_Parametre_Utilisateur.Entity = null;
						// Breaks the back-link on the old row so it no longer names this user;
						// without it, the old object would still claim this user while this side
						// points elsewhere.
						previousValue.Systeme_Utilisateur = null;
					}
					// Stored before the back-link is set, so when value's setter runs, this side
					// already points to value.
					this._SuiviProduction_Parametre_Utilisateur.Entity = value;
					if ((value != null))
					{
						// Completes the two-way link: after the call,
						// this.SuiviProduction_Parametre_Utilisateur is value and
						// value.Systeme_Utilisateur is this.
						value.Systeme_Utilisateur = this;
					}
					// Raised once, after both ends are consistent, with the property name as the
					// event argument.
					this.SendPropertyChanged("SuiviProduction_Parametre_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// A second association with the same child type, but matched on IdUtilisateurModification
		/// and many-valued, unlike the one-to-one link above keyed on IdUtilisateur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Utilisateur_IdUtilisateurModification", Storage="_SP_Parametre_Utilisateur_IdUtilisateurModification", ThisKey="Id", OtherKey="IdUtilisateurModification", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Parametre_Utilisateur> SP_Parametre_Utilisateur_IdUtilisateurModification
		{
			get
			{
				return this._SP_Parametre_Utilisateur_IdUtilisateurModification;
			}
			set
			{
				this._SP_Parametre_Utilisateur_IdUtilisateurModification.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Utilisateur_Mode_IdUtilisateurModification", Storage="_SuiviProduction_Parametre_Utilisateur_Mode", ThisKey="Id", OtherKey="IdUtilisateurModification", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Parametre_Utilisateur_Mode> SuiviProduction_Parametre_Utilisateur_Mode
		{
			get
			{
				return this._SuiviProduction_Parametre_Utilisateur_Mode;
			}
			set
			{
				this._SuiviProduction_Parametre_Utilisateur_Mode.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Jour_IdUtilisateurModification", Storage="_SuiviProduction_Planning_Jour", ThisKey="Id", OtherKey="IdUtilisateurModification", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Planning_Jour> SuiviProduction_Planning_Jour
		{
			get
			{
				return this._SuiviProduction_Planning_Jour;
			}
			set
			{
				this._SuiviProduction_Planning_Jour.Assign(value);
			}
		}
		
		/// <summary>
		/// Planning rows for this user, joined on IdUtilisateur; the next set holds planning rows
		/// this user modified.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Utilisateur_IdUtilisateur", Storage="_SuiviProduction_Planning_Utilisateur", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Planning_Utilisateur> SuiviProduction_Planning_Utilisateur
		{
			get
			{
				return this._SuiviProduction_Planning_Utilisateur;
			}
			set
			{
				this._SuiviProduction_Planning_Utilisateur.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Utilisateur_IdUtilisateurModification", Storage="_SP_Planning_Utilisateur_IdUtilisateurModification", ThisKey="Id", OtherKey="IdUtilisateurModification", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Planning_Utilisateur> SP_Planning_Utilisateur_IdUtilisateurModification
		{
			get
			{
				return this._SP_Planning_Utilisateur_IdUtilisateurModification;
			}
			set
			{
				this._SP_Planning_Utilisateur_IdUtilisateurModification.Assign(value);
			}
		}
		
		/// <summary>
		/// Same child type as the SuiviProduction_Parametre_Utilisateur_Mode set above, but joined
		/// on IdUtilisateur instead of IdUtilisateurModification.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Utilisateur_Mode_IdUtilisateur", Storage="_SP_Utilisateur_Mode_IdUtilisateur", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Parametre_Utilisateur_Mode> SP_Utilisateur_Mode_IdUtilisateur
		{
			get
			{
				return this._SP_Utilisateur_Mode_IdUtilisateur;
			}
			set
			{
				this._SP_Utilisateur_Mode_IdUtilisateur.Assign(value);
			}
		}
		
		/// <summary>
		/// Control actions whose IdEmetteur equals this Id; the next set holds those where this
		/// user is in IdUtilisateurResponsable.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_UtilisateurEmetteur", Storage="_Systeme_ControleAction", ThisKey="Id", OtherKey="IdEmetteur", DeleteRule="NO ACTION")]
		public EntitySet<Systeme_ControleAction> Systeme_ControleAction
		{
			get
			{
				return this._Systeme_ControleAction;
			}
			set
			{
				this._Systeme_ControleAction.Assign(value);
			}
		}
		
		/// <summary>
		/// DeleteRule SET NULL is metadata for the database constraint on IdUtilisateurResponsable;
		/// the accessors behave exactly like the NO ACTION sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_UtilisateurResponsable", Storage="_ControleAction_UtilisateurResponsable", ThisKey="Id", OtherKey="IdUtilisateurResponsable", DeleteRule="SET NULL")]
		public EntitySet<Systeme_ControleAction> ControleAction_UtilisateurResponsable
		{
			get
			{
				return this._ControleAction_UtilisateurResponsable;
			}
			set
			{
				this._ControleAction_UtilisateurResponsable.Assign(value);
			}
		}
		
		/// <summary>
		/// Here this row holds the key: IsForeignKey with ThisKey IdPole means the setter must keep
		/// _IdPole equal to the referenced pole's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Utilisateur_Pole", Storage="_Systeme_Pole", ThisKey="IdPole", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Pole Systeme_Pole
		{
			get
			{
				return this._Systeme_Pole.Entity;
			}
			set
			{
				// Same sequence as the one-to-one setter, but the pole side is a collection, so
				// the back-link is kept by Remove and Add instead of by assigning a reference.
				Systeme_Pole previousValue = this._Systeme_Pole.Entity;
				// As above, an unloaded reference forces the update even when value equals the
				// current Entity.
				if (((previousValue != value) 
							|| (this._Systeme_Pole.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so that the old pole's collection handling sees
						// this user already detached here.
						this._Systeme_Pole.Entity = null;
						// Removes this user from the old pole's Systeme_Utilisateur collection;
						// skipping it would leave the user listed under both poles.
						previousValue.Systeme_Utilisateur.Remove(this);
					}
					this._Systeme_Pole.Entity = value;
					if ((value != null))
					{
						// Adds this user to the new pole's collection before the key is written.
						// Moving a user from a pole with Id 3 to one with Id 5 removes it from the
						// first pole's set, adds it to the second's, and sets _IdPole to 5.
						value.Systeme_Utilisateur.Add(this);
						// The backing field is written directly, so the only change event raised
						// is the one for Systeme_Pole.
						this._IdPole = value.Id;
					}
					else
					{
						// IdPole is a nullable short, so clearing the pole also stores a null key
						// instead of a leftover Id.
						this._IdPole = default(Nullable<short>);
					}
					this.SendPropertyChanged("Systeme_Pole");
				}
			}
		}
		
		/// <summary>
		/// Same foreign-key pattern as Systeme_Pole, with the key in IdTypeUtilisateur, a byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Utilisateur_TypeUtilisateur", Storage="_Systeme_TypeUtilisateur", ThisKey="IdTypeUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_TypeUtilisateur Systeme_TypeUtilisateur
		{
			get
			{
				return this._Systeme_TypeUtilisateur.Entity;
			}
			set
			{
				// Steps match the pole setter: capture, compare, notify, detach from the old
				// type's collection, attach to the new one, write the key.
				Systeme_TypeUtilisateur previousValue = this._Systeme_TypeUtilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_TypeUtilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_TypeUtilisateur.Entity = null;
						// Keeps the old type's Systeme_Utilisateur collection from still listing
						// this user.
						previousValue.Systeme_Utilisateur.Remove(this);
					}
					this._Systeme_TypeUtilisateur.Entity = value;
					if ((value != null))
					{
						value.Systeme_Utilisateur.Add(this);
						// Copies the new type's Id into the key field so it matches the reference.
						this._IdTypeUtilisateur = value.Id;
					}
					else
					{
						// IdTypeUtilisateur is a non-nullable byte, so assigning null leaves the
						// byte default in the key rather than null, unlike IdPole.
						this._IdTypeUtilisateur = default(byte);
					}
					this.SendPropertyChanged("Systeme_TypeUtilisateur");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule CASCADE is recorded here for profile rows keyed on IdUtilisateur; like every
		/// DeleteRule in this class, neither accessor reads it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_UtilisateurProfil_Utilisateur", Storage="_Systeme_UtilisateurProfil", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="CASCADE")]
		public EntitySet<Systeme_UtilisateurProfil> Systeme_UtilisateurProfil
		{
			get
			{
				return this._Systeme_UtilisateurProfil;
			}
			set
			{
				this._Systeme_UtilisateurProfil.Assign(value);
			}
		}
		
		/// <summary>
		/// History counterpart of the Systeme_ControleAction set, also joined on IdEmetteur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Systeme.FK_ControleActionHistorique_UtilisateurEmetteur", Storage="_Systeme_ControleActionHistorique", ThisKey="Id", OtherKey="IdEmetteur", DeleteRule="NO ACTION")]
		public EntitySet<Systeme_ControleActionHistorique> Systeme_ControleActionHistorique
		{
			get
			{
				return this._Systeme_ControleActionHistorique;
			}
			set
			{
				this._Systeme_ControleActionHistorique.Assign(value);
			}
		}
		
		/// <summary>
		/// History counterpart of ControleAction_UtilisateurResponsable, with the same SET NULL
		/// rule recorded on IdUtilisateurResponsable.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Systeme.FK_ControleActionHistorique_UtilisateurResponsable", Storage="_Systeme_FK_ControleActionHistorique_UtilisateurResponsable", ThisKey="Id", OtherKey="IdUtilisateurResponsable", DeleteRule="SET NULL")]
		public EntitySet<Systeme_ControleActionHistorique> Systeme_FK_ControleActionHistorique_UtilisateurResponsable
		{
			get
			{
				return this._Systeme_FK_ControleActionHistorique_UtilisateurResponsable;
			}
			set
			{
				this._Systeme_FK_ControleActionHistorique_UtilisateurResponsable.Assign(value);
			}
		}
		
		/// <summary>
		/// Saved queries belong to this user through IdUtilisateur; CASCADE is recorded as the
		/// delete rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Systeme.FK_RequeteSauvee_Utilisateur", Storage="_Systeme_RequeteSauvee", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="CASCADE")]
		public EntitySet<Systeme_RequeteSauvee> Systeme_RequeteSauvee
		{
			get
			{
				return this._Systeme_RequeteSauvee;
			}
			set
			{
				this._Systeme_RequeteSauvee.Assign(value);
			}
		}
		
		/// <summary>
		/// Last set, usage rows joined on IdUtilisateur with CASCADE recorded; the setter replaces
		/// the set's contents with Assign like every other set here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Systeme.FK_UtilisateurUsage_Utilisateur", Storage="_Systeme_UtilisateurUsage", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="CASCADE")]
		public EntitySet<Systeme_UtilisateurUsage> Systeme_UtilisateurUsage
		{
			get
			{
				return this._Systeme_UtilisateurUsage;
			}
			set
			{
				this._Systeme_UtilisateurUsage.Assign(value);
			}
		}
	}
}
#pragma warning restore 1591
