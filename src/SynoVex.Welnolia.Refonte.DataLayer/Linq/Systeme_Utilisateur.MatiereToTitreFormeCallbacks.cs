/*
 * Keeps the reverse side of this user's one-to-many links in step: each private method takes one
 * child entity and either points one of that child's user-reference properties at this
 * Systeme_Utilisateur or sets it to null. Every method first calls SendPropertyChanging on this
 * user and only then writes the child's property. Most methods come in attach/detach pairs with
 * the single-parameter Action<T> shape that System.Data.Linq's EntitySet<T> accepts for its add
 * and remove notifications. Where a child type refers to a user through several properties
 * (general, update, reconciliation, follow-up, modification, responsible), each property gets its
 * own pair. No method checks the entity for null or reads the child's current value before
 * writing.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Common;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	public partial class Systeme_Utilisateur : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
        /// ############################## Gestion des relation avec les tables fille ##############################
        #region Table : Matiere_Gestion

        private void detach_Matiere_GeographiqueHistorique(Matiere_GeographiqueHistorique entity)
		{
			// Notification on this user is raised first, while the child still holds its previous
			// reference; putting the assignment before it would signal the change only after the
			// child had already moved.
			this.SendPropertyChanging();
			// The reference is cleared without comparison: even if this history row currently
			// points at some other user, it ends up holding null.
			entity.Systeme_Utilisateur = null;
		}

        /// <summary>
        /// General-role pair for Matiere_NomCommun. The same type has two more pairs just below,
        /// one per user property. A collection must be wired to the pair that writes its own
        /// property, or rows get linked through the wrong role.
        /// </summary>
        private void attach_Matiere_NomCommun(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			// Only the general Systeme_Utilisateur reference changes here; the update and
			// reconciliation references on the same row keep whatever they held.
			entity.Systeme_Utilisateur = this;
		}
		
		/// <summary>
		/// Reverses attach_Matiere_NomCommun and nothing else, so a row still tied to this user
		/// through another role stays tied through it.
		/// </summary>
		private void detach_Matiere_NomCommun(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-user role on Matiere_NomCommun. Example: a row can name user A through
		/// Systeme_Utilisateur and user B here; calling this on B rewrites only the second
		/// reference and leaves A's link as it was.
		/// </summary>
		private void attach_NomCommun_UtilisateurMiseAJour(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			// The child receives this instance itself, not a key value; whatever key the child
			// keeps in step is up to its own property setter.
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		/// <summary>
		/// After this runs the row has no update user in memory, independent of its general
		/// reference.
		/// </summary>
		private void detach_NomCommun_UtilisateurMiseAJour(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Reconciliation role on Matiere_NomCommun, the third separate reference from this row
		/// type to a user.
		/// </summary>
		private void attach_NomCommun_UtilisateurRapprochement(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = this;
		}
		
		/// <summary>
		/// Mirrors the reconciliation attach above; the child's reconciliation reference becomes
		/// null whatever it held before.
		/// </summary>
		private void detach_NomCommun_UtilisateurRapprochement(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = null;
		}

        /// <summary>
        /// The Gestion, GestionLock and Historique companions of NomCommun refer to a user through
        /// the general property alone, so each needs a single pair.
        /// </summary>
        private void attach_Matiere_NomCommunGestion(Matiere_NomCommunGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_NomCommunGestion(Matiere_NomCommunGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

        /// <summary>
        /// The lock rows follow the same shape as the management rows: one reference, set on
        /// attach, cleared on detach.
        /// </summary>
        private void attach_Matiere_NomCommunGestionLock(Matiere_NomCommunGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_NomCommunGestionLock(Matiere_NomCommunGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

        /// <summary>
        /// History rows are linked the same way; detaching one does not touch any other history row
        /// of this user.
        /// </summary>
        private void attach_Matiere_NomCommunHistorique(Matiere_NomCommunHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_NomCommunHistorique(Matiere_NomCommunHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Matiere_Oeuvre repeats the three-role layout of Matiere_NomCommun: the general pair
		/// here, then update and reconciliation pairs.
		/// </summary>
		private void attach_Matiere_Oeuvre(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_Oeuvre(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-user role for Matiere_Oeuvre; it writes
		/// IdUtilisateurMiseAJourSysteme_Utilisateur, not Systeme_Utilisateur.
		/// </summary>
		private void attach_Oeuvre_UtilisateurMiseAJour(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		/// <summary>
		/// Clears the update user only, so an Oeuvre can remain linked to this user through its
		/// general reference.
		/// </summary>
		private void detach_Oeuvre_UtilisateurMiseAJour(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Reconciliation role for Matiere_Oeuvre, kept apart from the other two so each collection
		/// changes exactly one property.
		/// </summary>
		private void attach_Oeuvre_UtilisateurRapprochement(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = this;
		}
		
		/// <summary>
		/// Only the reconciliation reference is cleared; the general and update references of this
		/// Oeuvre stay as they were.
		/// </summary>
		private void detach_Oeuvre_UtilisateurRapprochement(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = null;
		}

        /// <summary>
        /// Oeuvre management, lock and history rows each refer to a user through the general
        /// property only.
        /// </summary>
        private void attach_Matiere_OeuvreGestion(Matiere_OeuvreGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_OeuvreGestion(Matiere_OeuvreGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

        private void attach_Matiere_OeuvreGestionLock(Matiere_OeuvreGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_OeuvreGestionLock(Matiere_OeuvreGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

        /// <summary>
        /// History pair for Oeuvre, same shape as the NomCommun history pair above.
        /// </summary>
        private void attach_Matiere_OeuvreHistorique(Matiere_OeuvreHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_OeuvreHistorique(Matiere_OeuvreHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Matiere_Serie again has three roles, general, update and reconciliation, each with its
		/// own pair starting here.
		/// </summary>
		private void attach_Matiere_Serie(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_Serie(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-user role for Matiere_Serie.
		/// </summary>
		private void attach_Serie_UtilisateurMiseAJour(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_Serie_UtilisateurMiseAJour(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Reconciliation role for Matiere_Serie; as with the other Matiere types, each role writes
		/// a different property of the same row.
		/// </summary>
		private void attach_Serie_UtilisateurRapprochement(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = this;
		}
		
		private void detach_Serie_UtilisateurRapprochement(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = null;
		}

        /// <summary>
        /// Serie management, lock and history rows are linked through the general property, one
        /// pair each.
        /// </summary>
        private void attach_Matiere_SerieGestion(Matiere_SerieGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_SerieGestion(Matiere_SerieGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

        private void attach_Matiere_SerieGestionLock(Matiere_SerieGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_SerieGestionLock(Matiere_SerieGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

        private void attach_Matiere_SerieHistorique(Matiere_SerieHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Matiere_SerieHistorique(Matiere_SerieHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Migration mapping rows are tied to a user through the general property alone.
		/// </summary>
		private void attach_MigrationData_QuiToIdUtilisateur(MigrationData_QuiToIdUtilisateur entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_MigrationData_QuiToIdUtilisateur(MigrationData_QuiToIdUtilisateur entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// MoyenDeLiaison_Adresse has two roles: the general pair here and the update-user pair
		/// that follows.
		/// </summary>
		private void attach_MoyenDeLiaison_Adresse(MoyenDeLiaison_Adresse entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_MoyenDeLiaison_Adresse(MoyenDeLiaison_Adresse entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Although named differently from the Matiere pairs, this writes the same
		/// IdUtilisateurMiseAJourSysteme_Utilisateur property, here on an address.
		/// </summary>
		private void attach_Adresse_Utilisateur_MiseAJour(MoyenDeLiaison_Adresse entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_Adresse_Utilisateur_MiseAJour(MoyenDeLiaison_Adresse entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Telecoordonnee copies the address layout: general pair, then an update-user pair.
		/// </summary>
		private void attach_MoyenDeLiaison_Telecoordonnee(MoyenDeLiaison_Telecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_MoyenDeLiaison_Telecoordonnee(MoyenDeLiaison_Telecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-user role for Telecoordonnee; it is independent of the general reference set two
		/// methods above.
		/// </summary>
		private void attach_Telecoordonnee_Utilisateur_MiseAJour(MoyenDeLiaison_Telecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_Telecoordonnee_Utilisateur_MiseAJour(MoyenDeLiaison_Telecoordonnee entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Oeuvre_Gestion, Oeuvre_GestionLock and Oeuvre_Historique use only the general property;
		/// Oeuvre_Oeuvre below adds an update-user pair.
		/// </summary>
		private void attach_Oeuvre_Gestion(Oeuvre_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Oeuvre_Gestion(Oeuvre_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Oeuvre_GestionLock(Oeuvre_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Oeuvre_GestionLock(Oeuvre_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Oeuvre_Historique(Oeuvre_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Oeuvre_Historique(Oeuvre_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Oeuvre_Oeuvre general role; its update-user role follows in its own pair.
		/// </summary>
		private void attach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Writes the update user of an Oeuvre_Oeuvre row, not its general user.
		/// </summary>
		private void attach_Oeuvre_Utilisateur_MiseAJour(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_Oeuvre_Utilisateur_MiseAJour(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Personne management, lock and history rows each link through the general property.
		/// </summary>
		private void attach_Personne_Gestion(Personne_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Personne_Gestion(Personne_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Personne_GestionLock(Personne_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Personne_GestionLock(Personne_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Personne_Historique(Personne_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Personne_Historique(Personne_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Personne_Personne has three roles: general here, update and reconciliation in the next
		/// two pairs.
		/// </summary>
		private void attach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-user role on Personne_Personne.
		/// </summary>
		private void attach_Personne_Utilisateur_MiseAJour(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_Personne_Utilisateur_MiseAJour(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Reconciliation role on Personne_Personne; a person row can point at three different
		/// users through its three properties.
		/// </summary>
		private void attach_Personne_Utilisateur_Rapprochement(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = this;
		}
		
		private void detach_Personne_Utilisateur_Rapprochement(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Serie_ management, lock and history rows: one general reference each.
		/// </summary>
		private void attach_Serie_Gestion(Serie_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Serie_Gestion(Serie_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Serie_GestionLock(Serie_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Serie_GestionLock(Serie_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Serie_Historique(Serie_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Serie_Historique(Serie_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Serie_Serie general role; update and reconciliation pairs follow, as for
		/// Personne_Personne.
		/// </summary>
		private void attach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-user role on Serie_Serie.
		/// </summary>
		private void attach_Serie_Utilisateur_MiseAJour(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_Serie_Utilisateur_MiseAJour(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Reconciliation role on Serie_Serie.
		/// </summary>
		private void attach_Serie_Utilisateur_Rapprochement(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = this;
		}
		
		private void detach_Serie_Utilisateur_Rapprochement(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurRapprochementSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Societe_ActeurJuridique links through the general property and, in the next pair, the
		/// update user.
		/// </summary>
		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-user role for Societe_ActeurJuridique.
		/// </summary>
		private void attach_ActeurJuridique_Utilisateur_MiseAJour(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_ActeurJuridique_Utilisateur_MiseAJour(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Commercial department rows: general pair here, update-user pair next.
		/// </summary>
		private void attach_Societe_DepartementCommercial(Societe_DepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_DepartementCommercial(Societe_DepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-user role for Societe_DepartementCommercial.
		/// </summary>
		private void attach_DepartementCommercial_Utilisateur_MiseAJour(Societe_DepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_DepartementCommercial_Utilisateur_MiseAJour(Societe_DepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Editorial department rows use the same two-role layout.
		/// </summary>
		private void attach_Societe_DepartementEditorial(Societe_DepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_DepartementEditorial(Societe_DepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-user role for Societe_DepartementEditorial.
		/// </summary>
		private void attach_DepartementEditorial_Utilisateur_MiseAJour(Societe_DepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_DepartementEditorial_Utilisateur_MiseAJour(Societe_DepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// The Societe management, lock and history tables for legal actors, departments and brands
		/// each have a single general reference and one pair.
		/// </summary>
		private void attach_Societe_GestionActeurJuridique(Societe_GestionActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_GestionActeurJuridique(Societe_GestionActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Societe_GestionDepartementCommercial(Societe_GestionDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_GestionDepartementCommercial(Societe_GestionDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Societe_GestionDepartementEditorial(Societe_GestionDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_GestionDepartementEditorial(Societe_GestionDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Societe_GestionLockActeurJuridique(Societe_GestionLockActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_GestionLockActeurJuridique(Societe_GestionLockActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Societe_GestionLockDepartementCommercial(Societe_GestionLockDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_GestionLockDepartementCommercial(Societe_GestionLockDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Societe_GestionLockDepartementEditorial(Societe_GestionLockDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_GestionLockDepartementEditorial(Societe_GestionLockDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Brand lock rows, same single-reference shape as the other lock tables.
		/// </summary>
		private void attach_Societe_GestionLockMarque(Societe_GestionLockMarque entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_GestionLockMarque(Societe_GestionLockMarque entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Societe_GestionMarque(Societe_GestionMarque entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_GestionMarque(Societe_GestionMarque entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Societe_HistoriqueActeurJuridique(Societe_HistoriqueActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_HistoriqueActeurJuridique(Societe_HistoriqueActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Brand history rows, linked through the general property.
		/// </summary>
		private void attach_Societe_HistoriqueMarque(Societe_HistoriqueMarque entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_HistoriqueMarque(Societe_HistoriqueMarque entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Societe_Marque has three roles: general, update user, and the follow-up user handled by
		/// the SuiviPar pair.
		/// </summary>
		private void attach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_Marque_Utilisateur_MiseAJour(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_Marque_Utilisateur_MiseAJour(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Follow-up role: writes IdUtilisateurSuiviParSysteme_Utilisateur, a property no other
		/// type in this class is given.
		/// </summary>
		private void attach_Marque_Utilisateur_SuiviPar(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurSuiviParSysteme_Utilisateur = this;
		}
		
		/// <summary>
		/// Clears the follow-up user only; the brand's general and update references are
		/// unaffected.
		/// </summary>
		private void detach_Marque_Utilisateur_SuiviPar(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurSuiviParSysteme_Utilisateur = null;
		}

		/// <summary>
		/// SuiviProduction parameter rows for absence reasons, holidays, weekly rest days and modes
		/// are each linked through the general property.
		/// </summary>
		private void attach_SuiviProduction_Parametre_Absent_Raison(SuiviProduction_Parametre_Absent_Raison entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_SuiviProduction_Parametre_Absent_Raison(SuiviProduction_Parametre_Absent_Raison entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_SuiviProduction_Parametre_Jour_Ferie(SuiviProduction_Parametre_Jour_Ferie entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_SuiviProduction_Parametre_Jour_Ferie(SuiviProduction_Parametre_Jour_Ferie entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_SuiviProduction_Parametre_Jour_Repos_Hebdo(SuiviProduction_Parametre_Jour_Repos_Hebdo entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_SuiviProduction_Parametre_Jour_Repos_Hebdo(SuiviProduction_Parametre_Jour_Repos_Hebdo entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_SuiviProduction_Parametre_Mode(SuiviProduction_Parametre_Mode entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_SuiviProduction_Parametre_Mode(SuiviProduction_Parametre_Mode entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// The one pair here for SuiviProduction_Parametre_Utilisateur writes the modification-user
		/// property, not Systeme_Utilisateur.
		/// </summary>
		private void attach_SP_Parametre_Utilisateur_IdUtilisateurModification(SuiviProduction_Parametre_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurModificationSysteme_Utilisateur = this;
		}
		
		private void detach_SP_Parametre_Utilisateur_IdUtilisateurModification(SuiviProduction_Parametre_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurModificationSysteme_Utilisateur = null;
		}

		/// <summary>
		/// General pair for SuiviProduction_Parametre_Utilisateur_Mode; a second pair further down
		/// writes its IdUtilisateurSysteme_Utilisateur property, which is a different property
		/// despite the similar name.
		/// </summary>
		private void attach_SuiviProduction_Parametre_Utilisateur_Mode(SuiviProduction_Parametre_Utilisateur_Mode entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_SuiviProduction_Parametre_Utilisateur_Mode(SuiviProduction_Parametre_Utilisateur_Mode entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Planning day rows link through the general property.
		/// </summary>
		private void attach_SuiviProduction_Planning_Jour(SuiviProduction_Planning_Jour entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_SuiviProduction_Planning_Jour(SuiviProduction_Planning_Jour entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// SuiviProduction_Planning_Utilisateur has the general pair here and a modification-user
		/// pair next.
		/// </summary>
		private void attach_SuiviProduction_Planning_Utilisateur(SuiviProduction_Planning_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_SuiviProduction_Planning_Utilisateur(SuiviProduction_Planning_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Modification-user role on a planning row; it can name a user different from the general
		/// one.
		/// </summary>
		private void attach_SP_Planning_Utilisateur_IdUtilisateurModification(SuiviProduction_Planning_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurModificationSysteme_Utilisateur = this;
		}
		
		private void detach_SP_Planning_Utilisateur_IdUtilisateurModification(SuiviProduction_Planning_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurModificationSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Second role on SuiviProduction_Parametre_Utilisateur_Mode, placed apart from its general
		/// pair; it sets IdUtilisateurSysteme_Utilisateur, so the two must not be swapped when
		/// wiring collections.
		/// </summary>
		private void attach_SP_Utilisateur_Mode_IdUtilisateur(SuiviProduction_Parametre_Utilisateur_Mode entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurSysteme_Utilisateur = this;
		}
		
		private void detach_SP_Utilisateur_Mode_IdUtilisateur(SuiviProduction_Parametre_Utilisateur_Mode entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Systeme_ControleAction has a general reference here and a responsible-user reference in
		/// the next pair.
		/// </summary>
		private void attach_Systeme_ControleAction(Systeme_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Systeme_ControleAction(Systeme_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Responsible-user role: writes IdUtilisateurResponsableSysteme_Utilisateur on the control
		/// action.
		/// </summary>
		private void attach_ControleAction_UtilisateurResponsable(Systeme_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurResponsableSysteme_Utilisateur = this;
		}
		
		private void detach_ControleAction_UtilisateurResponsable(Systeme_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurResponsableSysteme_Utilisateur = null;
		}

		/// <summary>
		/// User profile rows link through the general property.
		/// </summary>
		private void attach_Systeme_UtilisateurProfil(Systeme_UtilisateurProfil entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Systeme_UtilisateurProfil(Systeme_UtilisateurProfil entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Control action history has the same two roles as Systeme_ControleAction, general and
		/// responsible.
		/// </summary>
		private void attach_Systeme_ControleActionHistorique(Systeme_ControleActionHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Systeme_ControleActionHistorique(Systeme_ControleActionHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Responsible-user role for the history rows.
		/// </summary>
		private void attach_Systeme_FK_ControleActionHistorique_UtilisateurResponsable(Systeme_ControleActionHistorique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurResponsableSysteme_Utilisateur = this;
		}
		
		private void detach_Systeme_FK_ControleActionHistorique_UtilisateurResponsable(Systeme_ControleActionHistorique entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurResponsableSysteme_Utilisateur = null;
		}

		/// <summary>
		/// Saved query rows are tied to a user through the general property.
		/// </summary>
		private void attach_Systeme_RequeteSauvee(Systeme_RequeteSauvee entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Systeme_RequeteSauvee(Systeme_RequeteSauvee entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Usage rows follow the same single-reference shape.
		/// </summary>
		private void attach_Systeme_UtilisateurUsage(Systeme_UtilisateurUsage entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_Systeme_UtilisateurUsage(Systeme_UtilisateurUsage entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// TitreForme_Exposition links through the general property and, in the next pair, the
		/// update user.
		/// </summary>
		private void attach_TitreForme_Exposition(TitreForme_Exposition entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_TitreForme_Exposition(TitreForme_Exposition entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Update-user role for TitreForme_Exposition.
		/// </summary>
		private void attach_Exposition_Utilisateur_MiseAJour(TitreForme_Exposition entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}
		
		private void detach_Exposition_Utilisateur_MiseAJour(TitreForme_Exposition entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		/// <summary>
		/// The remaining TitreForme management, lock and history tables each have one general
		/// reference and one pair.
		/// </summary>
		private void attach_TitreForme_GestionExposition(TitreForme_GestionExposition entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_TitreForme_GestionExposition(TitreForme_GestionExposition entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_TitreForme_GestionLockExposition(TitreForme_GestionLockExposition entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_TitreForme_GestionLockExposition(TitreForme_GestionLockExposition entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_TitreForme_GestionLockTitreForme(TitreForme_GestionLockTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_TitreForme_GestionLockTitreForme(TitreForme_GestionLockTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_TitreForme_GestionTitreForme(TitreForme_GestionTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_TitreForme_GestionTitreForme(TitreForme_GestionTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		private void attach_TitreForme_HistoriqueExposition(TitreForme_HistoriqueExposition entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_TitreForme_HistoriqueExposition(TitreForme_HistoriqueExposition entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}

		/// <summary>
		/// Last history pair; like every detach in this class, it writes null even if the row was
		/// never attached to this user.
		/// </summary>
		private void attach_TitreForme_HistoriqueTitreForme(TitreForme_HistoriqueTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}
		
		private void detach_TitreForme_HistoriqueTitreForme(TitreForme_HistoriqueTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}
        #endregion
    }
}
