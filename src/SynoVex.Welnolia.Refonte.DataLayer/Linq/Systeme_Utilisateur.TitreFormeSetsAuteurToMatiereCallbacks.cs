#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	public partial class Systeme_Utilisateur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		#region Associations
		/// <summary>
		/// Maps this user's Id to TitreForme_Exposition.IdUtilisateurCreation, so for a user with
		/// Id 5 the set holds the exposition rows whose IdUtilisateurCreation is 5. Storage names
		/// the private field LINQ to SQL reads and writes directly, bypassing this property, and it
		/// is resolved by name, so renaming the field requires editing the string too. DeleteRule
		/// NO ACTION records that deleting the user does not cascade to these rows in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Exposition_Utilisateur_Creation", Storage="_TitreForme_Exposition", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_Exposition> TitreForme_Exposition
		{
			// Returns the backing EntitySet itself, so adding to or removing from the result
			// changes this user's association directly; under deferred loading the rows are
			// fetched when the set is first enumerated.
			get
			{
				return this._TitreForme_Exposition;
			}
			// Assign replaces the contents of the existing EntitySet with the given entities
			// instead of swapping the field, so the set instance, and whatever it was constructed
			// with, stays in place for LINQ to SQL to keep tracking.
			set
			{
				this._TitreForme_Exposition.Assign(value);
			}
		}
		
		/// <summary>
		/// A second association to the same TitreForme_Exposition type, distinguished only by
		/// OtherKey IdUtilisateurMiseAJour. An exposition created by user 5 and last updated by
		/// user 7 appears in user 5's TitreForme_Exposition and in user 7's
		/// Exposition_Utilisateur_MiseAJour; if both columns hold 5, it appears in both sets of
		/// user 5.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Exposition_Utilisateur_MiseAJour", Storage="_Exposition_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_Exposition> Exposition_Utilisateur_MiseAJour
		{
			get
			{
				return this._Exposition_Utilisateur_MiseAJour;
			}
			// Same in-place Assign as the creation-side setter, so the two sets over
			// TitreForme_Exposition keep their own distinct EntitySet instances.
			set
			{
				this._Exposition_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		/// <summary>
		/// Keys on the child column IdUtilisateur, so a TitreForme_GestionExposition row belongs to
		/// the set of whichever user Id that column holds, and to no user's set when no user has
		/// that Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionExposition_Utilisateur", Storage="_TitreForme_GestionExposition", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_GestionExposition> TitreForme_GestionExposition
		{
			get
			{
				return this._TitreForme_GestionExposition;
			}
			set
			{
				this._TitreForme_GestionExposition.Assign(value);
			}
		}
		
		/// <summary>
		/// Same IdUtilisateur pattern: the set holds the TitreForme_GestionLockExposition rows
		/// whose IdUtilisateur equals this user's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockExposition_Utilisateur", Storage="_TitreForme_GestionLockExposition", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_GestionLockExposition> TitreForme_GestionLockExposition
		{
			get
			{
				return this._TitreForme_GestionLockExposition;
			}
			set
			{
				this._TitreForme_GestionLockExposition.Assign(value);
			}
		}
		
		/// <summary>
		/// The TitreForme_GestionLockTitreForme rows whose IdUtilisateur matches this user's Id;
		/// the mapping mirrors the GestionLockExposition association one level over.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockTitreForme_Utilisateur", Storage="_TitreForme_GestionLockTitreForme", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_GestionLockTitreForme> TitreForme_GestionLockTitreForme
		{
			get
			{
				return this._TitreForme_GestionLockTitreForme;
			}
			set
			{
				this._TitreForme_GestionLockTitreForme.Assign(value);
			}
		}
		
		/// <summary>
		/// The TitreForme_GestionTitreForme rows whose IdUtilisateur equals this user's Id, with
		/// the same NO ACTION delete rule as the other associations here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionTitreForme_Utilisateur", Storage="_TitreForme_GestionTitreForme", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_GestionTitreForme> TitreForme_GestionTitreForme
		{
			get
			{
				return this._TitreForme_GestionTitreForme;
			}
			set
			{
				this._TitreForme_GestionTitreForme.Assign(value);
			}
		}
		
		/// <summary>
		/// The TitreForme_HistoriqueExposition rows keyed by IdUtilisateur; as with every
		/// association in this region, the setter keeps the existing EntitySet instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueExposition_Utilisateur", Storage="_TitreForme_HistoriqueExposition", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_HistoriqueExposition> TitreForme_HistoriqueExposition
		{
			get
			{
				return this._TitreForme_HistoriqueExposition;
			}
			set
			{
				this._TitreForme_HistoriqueExposition.Assign(value);
			}
		}
		
		/// <summary>
		/// The TitreForme_HistoriqueTitreForme rows keyed by IdUtilisateur, mapped through the
		/// FK_HistoriqueTitreForme_Utilisateur relationship name.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueTitreForme_Utilisateur", Storage="_TitreForme_HistoriqueTitreForme", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_HistoriqueTitreForme> TitreForme_HistoriqueTitreForme
		{
			get
			{
				return this._TitreForme_HistoriqueTitreForme;
			}
			set
			{
				this._TitreForme_HistoriqueTitreForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Creation-side association for TitreForme_TitreForme, keyed on IdUtilisateurCreation; it
		/// pairs with TitreForme_Utilisateur_MiseAJour below, which maps the same child type
		/// through IdUtilisateurMiseAJour, so one row can sit in two users' sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Utilisateur_Creation", Storage="_TitreForme_TitreForme", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_TitreForme> TitreForme_TitreForme
		{
			get
			{
				return this._TitreForme_TitreForme;
			}
			set
			{
				this._TitreForme_TitreForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Update-side association for TitreForme_TitreForme through IdUtilisateurMiseAJour; its
		/// Storage string must match the field _TitreForme_Utilisateur_MiseAJour exactly, because
		/// LINQ to SQL binds the field by that name.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Utilisateur_MiseAJour", Storage="_TitreForme_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_TitreForme> TitreForme_Utilisateur_MiseAJour
		{
			get
			{
				return this._TitreForme_Utilisateur_MiseAJour;
			}
			set
			{
				this._TitreForme_Utilisateur_MiseAJour.Assign(value);
			}
		}
		#endregion
		
		
		/// <summary>
		/// Raised before a property of this user changes, as part of INotifyPropertyChanging; the
		/// LINQ to SQL change tracker can listen to it to record the entity's state before
		/// modification.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a property changes, carrying the property name, as INotifyPropertyChanged
		/// requires for data binding and other observers.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires PropertyChanging with emptyChangingEventArgs rather than a property name, unlike
		/// SendPropertyChanged, so handlers are told only that this user is about to change. Being
		/// virtual, a derived class can override it; an override that skips the base call
		/// suppresses the event for every attach and detach below.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			// With no subscribers the event delegate is null, so this check makes the call a no-op
			// instead of a NullReferenceException.
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		
		/// <summary>
		/// Builds a new PropertyChangedEventArgs on each call from the given name; by the
		/// INotifyPropertyChanged convention a null or empty name tells listeners that all
		/// properties may have changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Attach callback for Auteur_Gestion: it raises PropertyChanging on this user first, then
		/// sets the child's Systeme_Utilisateur reference to this user so the child agrees with the
		/// collection it was added to. Its single-parameter void shape fits the add callback an
		/// EntitySet&lt;T&gt; constructor accepts.
		/// </summary>
		private void attach_Auteur_Gestion(Auteur_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		/// <summary>
		/// Detach counterpart: after the same notification it sets the child's reference to null,
		/// so the child no longer points at this user; the child itself is not deleted, only
		/// disconnected.
		/// </summary>
		private void detach_Auteur_Gestion(Auteur_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Same two steps for Auteur_GestionLock, notification before assignment, the order every
		/// method in this run keeps.
		/// </summary>
		private void attach_Auteur_GestionLock(Auteur_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		/// <summary>
		/// Clears the Auteur_GestionLock child's user reference after notifying, mirroring the
		/// attach above.
		/// </summary>
		private void detach_Auteur_GestionLock(Auteur_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// First of three callback pairs on Collectivite_Collectivite, each writing a different
		/// reference property: Systeme_Utilisateur here, then
		/// IdUtilisateurMiseAJourSysteme_Utilisateur and
		/// IdUtilisateurRapprochementSysteme_Utilisateur. Wiring a set to the wrong pair would move
		/// the child into the wrong role.
		/// </summary>
		private void attach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Sets only the update-role reference; the child's Systeme_Utilisateur and rapprochement
		/// references are untouched, so one Collectivite_Collectivite can point at three different
		/// users.
		/// </summary>
		private void attach_Collectivite_Utilisateur_MiseAJour(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}

		private void detach_Collectivite_Utilisateur_MiseAJour(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the rapprochement-role reference of Collectivite_Collectivite, independent of its
		/// other two user references.
		/// </summary>
		private void attach_Collectivite_Utilisateur_Rapprochement(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = this;
		}

		/// <summary>
		/// Clears only the rapprochement reference; the creation and update references keep their
		/// users.
		/// </summary>
		private void detach_Collectivite_Utilisateur_Rapprochement(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Collectivite_Gestion, which has a single user reference, Systeme_Utilisateur,
		/// in this run.
		/// </summary>
		private void attach_Collectivite_Gestion(Collectivite_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Collectivite_Gestion(Collectivite_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Same single-role attach for Collectivite_GestionLock.
		/// </summary>
		private void attach_Collectivite_GestionLock(Collectivite_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Collectivite_GestionLock(Collectivite_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Collectivite_Historique; like the other Historique types here, it has one
		/// user reference.
		/// </summary>
		private void attach_Collectivite_Historique(Collectivite_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Collectivite_Historique(Collectivite_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Commercialisation_Lien has two user roles in this run: Systeme_Utilisateur here and the
		/// update reference in the next pair.
		/// </summary>
		private void attach_Commercialisation_Lien(Commercialisation_Lien entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Commercialisation_Lien(Commercialisation_Lien entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the update-role reference of Commercialisation_Lien only, leaving
		/// Systeme_Utilisateur as it is.
		/// </summary>
		private void attach_Lien_Utilisateur_MiseAJour(Commercialisation_Lien entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}

		private void detach_Lien_Utilisateur_MiseAJour(Commercialisation_Lien entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Congres_Congres follows the same three-role layout as Collectivite_Collectivite:
		/// Systeme_Utilisateur, update, and rapprochement, each with its own pair.
		/// </summary>
		private void attach_Congres_Congres(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Congres_Congres(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-role attach for Congres_Congres; other roles stay unchanged.
		/// </summary>
		private void attach_Congres_Utilisateur_MiseAJour(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}

		private void detach_Congres_Utilisateur_MiseAJour(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Rapprochement-role attach for Congres_Congres.
		/// </summary>
		private void attach_Congres_Utilisateur_Rapprochement(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = this;
		}

		private void detach_Congres_Utilisateur_Rapprochement(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Single-role attach for Congres_Gestion; the GestionLock and Historique pairs that follow
		/// repeat this shape.
		/// </summary>
		private void attach_Congres_Gestion(Congres_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Congres_Gestion(Congres_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Congres_GestionLock(Congres_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Congres_GestionLock(Congres_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Congres_Historique(Congres_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Congres_Historique(Congres_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Contact_Contact has two roles in this run, Systeme_Utilisateur and the update reference
		/// in the next pair.
		/// </summary>
		private void attach_Contact_Contact(Contact_Contact entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Contact_Contact(Contact_Contact entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Sets only the update reference of Contact_Contact.
		/// </summary>
		private void attach_Contact_Utilisateur_MiseAJour(Contact_Contact entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}

		private void detach_Contact_Utilisateur_MiseAJour(Contact_Contact entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Single-role attach for Contact_Gestion, followed by the matching GestionLock pair.
		/// </summary>
		private void attach_Contact_Gestion(Contact_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Contact_Gestion(Contact_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Contact_GestionLock(Contact_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Contact_GestionLock(Contact_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Enregistrement_FicheDialogue through its Systeme_Utilisateur reference.
		/// </summary>
		private void attach_Enregistrement_FicheDialogue(Enregistrement_FicheDialogue entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Enregistrement_FicheDialogue(Enregistrement_FicheDialogue entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Enregistrement_Enregistrement, one role in this run.
		/// </summary>
		private void attach_Enregistrement_Enregistrement(Enregistrement_Enregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Enregistrement_Enregistrement(Enregistrement_Enregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Enregistrement_Fiche has three roles here: Systeme_Utilisateur, the update reference,
		/// and the ValidationRED reference, each with its own pair.
		/// </summary>
		private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the Fiche update-role reference only.
		/// </summary>
		private void attach_Fiche_Utilisateur_MiseAJour(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}

		private void detach_Fiche_Utilisateur_MiseAJour(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets IdUtilisateurValidationREDSysteme_Utilisateur, a role separate from both the
		/// creation and update references of the same Fiche.
		/// </summary>
		private void attach_Fiche_Utilisateur_ValidationRED(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationREDSysteme_Utilisateur = this;
		}

		private void detach_Fiche_Utilisateur_ValidationRED(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationREDSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Enregistrement_FicheSupprime, a type distinct from Enregistrement_Fiche with
		/// its own single user reference.
		/// </summary>
		private void attach_Enregistrement_FicheSupprime(Enregistrement_FicheSupprime entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Enregistrement_FicheSupprime(Enregistrement_FicheSupprime entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Single-role attach for Enregistrement_Gestion; the GestionLock and Historique pairs
		/// repeat it.
		/// </summary>
		private void attach_Enregistrement_Gestion(Enregistrement_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Enregistrement_Gestion(Enregistrement_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Enregistrement_GestionLock(Enregistrement_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Enregistrement_GestionLock(Enregistrement_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Enregistrement_Historique(Enregistrement_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Enregistrement_Historique(Enregistrement_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Enregistrement_Redaction has three roles here: Systeme_Utilisateur, then the Redacteur
		/// and Scan references in the next two pairs.
		/// </summary>
		private void attach_Enregistrement_Redaction(Enregistrement_Redaction entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Enregistrement_Redaction(Enregistrement_Redaction entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the Redacteur-role reference of the Redaction, leaving its Systeme_Utilisateur and
		/// Scan references alone.
		/// </summary>
		private void attach_Redaction_Utilisateur_Redacteur(Enregistrement_Redaction entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRedacteurSysteme_Utilisateur = this;
		}

		private void detach_Redaction_Utilisateur_Redacteur(Enregistrement_Redaction entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRedacteurSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the Scan-role reference of the Redaction only.
		/// </summary>
		private void attach_Redaction_Utilisateur_Scan(Enregistrement_Redaction entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurScanSysteme_Utilisateur = this;
		}

		private void detach_Redaction_Utilisateur_Scan(Enregistrement_Redaction entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurScanSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Historique_ChangeLog through Systeme_Utilisateur.
		/// </summary>
		private void attach_Historique_ChangeLog(Historique_ChangeLog entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Historique_ChangeLog(Historique_ChangeLog entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Lot_Carton, a single user reference.
		/// </summary>
		private void attach_Lot_Carton(Lot_Carton entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Lot_Carton(Lot_Carton entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Lot_Gestion, a single user reference.
		/// </summary>
		private void attach_Lot_Gestion(Lot_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Lot_Gestion(Lot_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Lot_Lot has the most roles in this run, ten: Systeme_Utilisateur here, then
		/// ImportImages, ImportXML, Nommage, ValidationCCRE, ValidationCOE, ValidationCRE,
		/// ValidationCRED, ValidationRED and ValidationSCAN, each setting its own reference
		/// property.
		/// </summary>
		private void attach_Lot_Lot(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Lot_Lot(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Sets only the ImportImages reference; a lot can carry a different user on each of its
		/// ten roles.
		/// </summary>
		private void attach_Lot_UtilisateurImportImages(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurImportImagesSysteme_Utilisateur = this;
		}

		private void detach_Lot_UtilisateurImportImages(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurImportImagesSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets only the ImportXML reference of the lot.
		/// </summary>
		private void attach_Lot_UtilisateurImportXML(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurImportXMLSysteme_Utilisateur = this;
		}

		private void detach_Lot_UtilisateurImportXML(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurImportXMLSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets only the Nommage reference of the lot.
		/// </summary>
		private void attach_Lot_UtilisateurNommage(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurNommageSysteme_Utilisateur = this;
		}

		private void detach_Lot_UtilisateurNommage(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurNommageSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the ValidationCCRE reference; the four lot validation roles that follow each use
		/// their own property.
		/// </summary>
		private void attach_Lot_UtilisateurValidationCCRE(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationCCRESysteme_Utilisateur = this;
		}

		private void detach_Lot_UtilisateurValidationCCRE(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationCCRESysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the ValidationCOE reference of the lot.
		/// </summary>
		private void attach_Lot_UtilisateurValidationCOE(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationCOESysteme_Utilisateur = this;
		}

		private void detach_Lot_UtilisateurValidationCOE(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationCOESysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the ValidationCRE reference; note that it is distinct from ValidationCRED below,
		/// and the two must not be swapped.
		/// </summary>
		private void attach_Lot_UtilisateurValidationCRE(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationCRESysteme_Utilisateur = this;
		}

		private void detach_Lot_UtilisateurValidationCRE(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationCRESysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the ValidationCRED reference of the lot.
		/// </summary>
		private void attach_Lot_UtilisateurValidationCRED(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationCREDSysteme_Utilisateur = this;
		}

		private void detach_Lot_UtilisateurValidationCRED(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationCREDSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the ValidationRED reference of the lot, a separate property from
		/// Enregistrement_Fiche's ValidationRED.
		/// </summary>
		private void attach_Lot_UtilisateurValidationRED(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationREDSysteme_Utilisateur = this;
		}

		private void detach_Lot_UtilisateurValidationRED(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationREDSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the ValidationSCAN reference, the last lot role.
		/// </summary>
		private void attach_Lot_UtilisateurValidationSCAN(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationSCANSysteme_Utilisateur = this;
		}

		private void detach_Lot_UtilisateurValidationSCAN(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationSCANSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Lot_Panier has four roles here: Systeme_Utilisateur, then ValidationCCRE,
		/// ValidationEnvois and ValidationSCAN.
		/// </summary>
		private void attach_Lot_Panier(Lot_Panier entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Lot_Panier(Lot_Panier entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the Panier ValidationCCRE reference only.
		/// </summary>
		private void attach_Panier_Utilisateur_ValidationCCRE(Lot_Panier entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationCCRESysteme_Utilisateur = this;
		}

		private void detach_Panier_Utilisateur_ValidationCCRE(Lot_Panier entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationCCRESysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the Panier ValidationEnvois reference only.
		/// </summary>
		private void attach_Panier_Utilisateur_ValidationEnvois(Lot_Panier entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationEnvoisSysteme_Utilisateur = this;
		}

		private void detach_Panier_Utilisateur_ValidationEnvois(Lot_Panier entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationEnvoisSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the Panier ValidationSCAN reference only.
		/// </summary>
		private void attach_Panier_Utilisateur_ValidationSCAN(Lot_Panier entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationSCANSysteme_Utilisateur = this;
		}

		private void detach_Panier_Utilisateur_ValidationSCAN(Lot_Panier entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurValidationSCANSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Lot_PanierGestion, a single user reference.
		/// </summary>
		private void attach_Lot_PanierGestion(Lot_PanierGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Lot_PanierGestion(Lot_PanierGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Matiere_AutoriteGestion; the GestionLock pair follows with the same shape.
		/// </summary>
		private void attach_Matiere_AutoriteGestion(Matiere_AutoriteGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_AutoriteGestion(Matiere_AutoriteGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Matiere_AutoriteGestionLock(Matiere_AutoriteGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_AutoriteGestionLock(Matiere_AutoriteGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Matiere_Chronologique has three roles here: Systeme_Utilisateur, the update reference,
		/// and the rapprochement reference.
		/// </summary>
		private void attach_Matiere_Chronologique(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_Chronologique(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the Chronologique update reference only.
		/// </summary>
		private void attach_Chronologique_UtilisateurMiseAJour(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}

		private void detach_Chronologique_UtilisateurMiseAJour(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the Chronologique rapprochement reference only.
		/// </summary>
		private void attach_Chronologique_UtilisateurRapprochement(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = this;
		}

		private void detach_Chronologique_UtilisateurRapprochement(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Single-role attach for Matiere_ChronologiqueGestion; the GestionLock and Historique
		/// pairs repeat it.
		/// </summary>
		private void attach_Matiere_ChronologiqueGestion(Matiere_ChronologiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_ChronologiqueGestion(Matiere_ChronologiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Matiere_ChronologiqueGestionLock(Matiere_ChronologiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_ChronologiqueGestionLock(Matiere_ChronologiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Matiere_ChronologiqueHistorique(Matiere_ChronologiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_ChronologiqueHistorique(Matiere_ChronologiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Matiere_GenreForme uses the same three-role layout as Chronologique:
		/// Systeme_Utilisateur, update, and rapprochement.
		/// </summary>
		private void attach_Matiere_GenreForme(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_GenreForme(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the GenreForme update reference only.
		/// </summary>
		private void attach_GenreForme_UtilisateurMiseAJour(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}

		private void detach_GenreForme_UtilisateurMiseAJour(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the GenreForme rapprochement reference only.
		/// </summary>
		private void attach_GenreForme_UtilisateurRapprochement(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = this;
		}

		private void detach_GenreForme_UtilisateurRapprochement(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Single-role attach for Matiere_GenreFormeGestion, followed by its GestionLock and
		/// Historique pairs.
		/// </summary>
		private void attach_Matiere_GenreFormeGestion(Matiere_GenreFormeGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_GenreFormeGestion(Matiere_GenreFormeGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Matiere_GenreFormeGestionLock(Matiere_GenreFormeGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_GenreFormeGestionLock(Matiere_GenreFormeGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Matiere_GenreFormeHistorique(Matiere_GenreFormeHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_GenreFormeHistorique(Matiere_GenreFormeHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Matiere_Geographique has three roles as well: Systeme_Utilisateur, update, and
		/// rapprochement.
		/// </summary>
		private void attach_Matiere_Geographique(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_Geographique(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the Geographique update reference only.
		/// </summary>
		private void attach_Geographique_UtilisateurMiseAJour(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}

		private void detach_Geographique_UtilisateurMiseAJour(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Sets the Geographique rapprochement reference only.
		/// </summary>
		private void attach_Geographique_UtilisateurRapprochement(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = this;
		}

		private void detach_Geographique_UtilisateurRapprochement(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Single-role attach for Matiere_GeographiqueGestion, followed by its GestionLock pair.
		/// </summary>
		private void attach_Matiere_GeographiqueGestion(Matiere_GeographiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_GeographiqueGestion(Matiere_GeographiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Matiere_GeographiqueGestionLock(Matiere_GeographiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_Matiere_GeographiqueGestionLock(Matiere_GeographiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Attach for Matiere_GeographiqueHistorique: it notifies, then sets the child's
		/// Systeme_Utilisateur reference to this user.
		/// </summary>
		private void attach_Matiere_GeographiqueHistorique(Matiere_GeographiqueHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
	}
}
#pragma warning restore 1591
