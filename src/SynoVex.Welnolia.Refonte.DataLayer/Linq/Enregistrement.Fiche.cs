/*
 * Maps the Enregistrement.Fiche table for LINQ to SQL and adds the rules that decide whether a
 * record is accessible. Every column property uses the same setter sequence: skip an equal value,
 * refuse a key change while its association is loaded, call the Changing hook, raise
 * PropertyChanging, write the field, raise PropertyChanged, then call the Changed hook.
 * Single-valued association setters keep both sides in step. They detach from the old partner,
 * attach to the new one and copy its key into the field. Each child collection is an EntitySet
 * whose attach and detach callbacks set the child's back reference. The six accessibility rules
 * exist as a query expression compiled once into a shared delegate, and in negated form as the
 * reason flags of GetRaisonInaccessibilité.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using SynoVex.Welnolia.Refonte.Constants.Extensions;

    public partial class Enregistrement_Fiche : IEntityReservoirWithEtatSource
    {
        /// <summary>
        /// Reads IdEnregistrement and ContenuCoffret from this instance as they currently stand in
        /// memory, so unsaved edits to either value change the result. Everything else about the
        /// number is up to the static helper of the same name.
        /// </summary>
        public string NoCalipse()
        {
            // The record's own box-set flag is passed along with its identifier, so the returned
            // number can depend on ContenuCoffret.
            return SynoVex.Welnolia.Refonte.Constants.Enregistrement.Enregistrement.NoCalipse(IdEnregistrement, ContenuCoffret);
        }

        /// <summary>
        /// This commercial check leaves out the validation state and the box-set flag. It can
        /// therefore return true for a record that GetCalculatedAccessibilite rejects.
        /// </summary>
        public bool GetCalculatedAccessibiliteCommerciale() => CalculatedAccessibiliteCommercialeFunc(this);

        /// <summary>
        /// Only the date part of the current time is passed, so the result does not change during
        /// the day. It changes at midnight, when an embargo date becomes earlier than today.
        /// </summary>
        public bool GetCalculatedAccessibilite() => CalculateAccessibiliteFunc(this, System.DateTime.Now.Date);

        /// <summary>
        /// Unlike the parameterless overload, this passes the date through unchanged, time
        /// included. Take DateEmbargo loaded as 10 March 00:00 and a date of 10 March 18:00. The
        /// test 10 March 00:00 &lt; 10 March 18:00 passes, so the record counts as accessible on
        /// its own embargo day. Pass date.Date to get the usual rule, where the embargo day is
        /// still blocked.
        /// </summary>
        public bool GetCalculatedAccessibilite(System.DateTime date) => CalculateAccessibiliteFunc(this, date);

        /// <summary>
        /// Each call reads the clock separately. A call to this and a call to
        /// GetCalculatedAccessibilite() made just before and just after midnight can therefore
        /// disagree about an embargo that ends that night.
        /// </summary>
        public Constants.Enregistrement.RaisonInaccessibilité GetRaisonInaccessibilité()
        {
            // This uses the same midnight-truncated date as GetCalculatedAccessibilite(), so the
            // two agree for the same record on the same day.
            return GetRaisonInaccessibilité(this, System.DateTime.Now.Date);
        }

        /// <summary>
        /// These six checks are the negation of CalculateAccessibiliteExpression, rule by rule.
        /// Change both together, or a record could be counted inaccessible with no reason given, or
        /// the reverse.
        /// </summary>
        public static Constants.Enregistrement.RaisonInaccessibilité GetRaisonInaccessibilité(Enregistrement_Fiche dbFiche, System.DateTime date)
        {
            // Zero means no reason, which matches an accessible record. Each check ORs in its own
            // flag, so a record that fails several rules reports all of them at once.
            Constants.Enregistrement.RaisonInaccessibilité result = 0;

            // The record counts as not validated whenever its state is anything other than Validé.
            if (dbFiche.IdEtat != SynoVex.Welnolia.Refonte.Constants.Global.Etat.Valide.GetId())
                result |= Constants.Enregistrement.RaisonInaccessibilité.NonValidé;
            // The flags tested from here on are all NOT NULL bit columns, so each check is a plain
            // boolean read with no null case to handle.
            if (dbFiche.ParutionAnnulee)
                result |= Constants.Enregistrement.RaisonInaccessibilité.ParutionAnnulée;
            // Empêchée comes straight from a stored flag, not from dates or state. It stays
            // reported until EmpecherAccessibilite is set back to false, whatever else changes on
            // the record.
            if (dbFiche.EmpecherAccessibilite)
                result |= Constants.Enregistrement.RaisonInaccessibilité.Empêchée;
            // EditeurHorsPerimetre is read exactly as stored. Within this class, only its own
            // property setter ever writes it.
            if (dbFiche.EditeurHorsPerimetre)
                result |= Constants.Enregistrement.RaisonInaccessibilité.EditeurHorsPérimètre;
            // The embargo counts as active on its own date too. With DateEmbargo at 10 March and a
            // date of 10 March, the flag is set; from 11 March it is not. A null DateEmbargo
            // compares as false, so a record with no embargo never gets this flag.
            if (dbFiche.DateEmbargo >= date)
                result |= Constants.Enregistrement.RaisonInaccessibilité.DateEmbargoEnVigueur;
            // A box-set content record is reported inaccessible whatever its other columns hold.
            // Take a validated record with no embargo and only ContenuCoffret true: it returns
            // just the ContenuCoffret flag. GetCalculatedAccessibiliteCommerciale still returns
            // true for that same record.
            if (dbFiche.ContenuCoffret)
                result |= Constants.Enregistrement.RaisonInaccessibilité.ContenuCoffret;

            // The flags combine into one value. A record in a state other than Validé whose
            // embargo date is tomorrow returns NonValidé | DateEmbargoEnVigueur. To test for a
            // single reason, use a bitwise AND against that flag.
            return result;
        }

        /// <summary>
        /// Accessibilite is a stored column, and this method is what updates it. The value is
        /// correct only on the day it is computed. It goes stale once an embargo date passes,
        /// unless this method is called again.
        /// </summary>
        public void SetCalculatedAccessibilite()
        {
            // The Accessibilite setter ignores an unchanged value. Refreshing a record whose
            // result has not moved therefore raises no events and leaves the entity unmodified for
            // the next save.
            Accessibilite = GetCalculatedAccessibilite();
        }

        /// <summary>
        /// Un embargo sur résumé peut être mis si la date de parution est strictement supérieure à la date du jour avancée de 3 semaines (21 jours).
        /// La règle de saisie pour l'embargo sur résumé stipule qu'il ne doit pas être possible de saisir un embargo pour résumé si la date de parution est inférieure ou égale à la date du jour avancée de 3 semaines.
        /// </summary>
        /// <param name="dateParution"></param>
        /// <returns></returns>
        public static bool EmbargoResumePossible(System.DateTime? dateParution)
        {
            // The publication date is moved back 21 days and compared as a date only, so the time
            // of day on either side is ignored. Take today as 1 March. A publication on 22 March
            // gives 1 March, so the embargo is refused. A publication on 23 March gives 2 March,
            // so it is allowed.
            if (dateParution.HasValue && (System.DateTime.Now.Date >= dateParution.Value.Date.AddDays(-21)))
            {
                // Only the answer is returned, because the method is static and touches no record.
                // An EmbargoResume flag already set to true on some record stays true even when
                // this rule would now refuse it.
                return false;
            }

            // A null publication date always allows the summary embargo.
            return true;
        }
    }
}
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using SynoVex.Welnolia.Refonte.Constants.Extensions;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Fiche")]
	public partial class Enregistrement_Fiche : EntityBase, IEntityReservoirWithEtatSource, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent for every change. Listeners to
		/// PropertyChanging therefore learn only that something is about to change, not which
		/// property.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// MentionEdition1, MentionEdition2 and Diffuseur are NOT NULL columns. Saving a record
		/// with null in any of them fails at the database.
		/// </summary>
		public const int MentionEdition1_DbMaxLength = 100;
		/// <summary>
		/// Mirrors CanBeNull=false on the MentionEdition1 column attribute. The property setter
		/// itself accepts null, so this constant is the value to test before assigning.
		/// </summary>
		public const bool MentionEdition1_DbCanBeNull = false;
		/// <summary>
		/// Matches NVarChar(100) on the MentionEdition2 column. The setter neither checks nor trims
		/// the length, so a longer string passes through the property unchanged.
		/// </summary>
		public const int MentionEdition2_DbMaxLength = 100;
		/// <summary>
		/// Same rule as MentionEdition1: the column is NOT NULL, but the setter has no null check.
		/// </summary>
		public const bool MentionEdition2_DbCanBeNull = false;
		/// <summary>
		/// This equals int.MaxValue, which stands for the NVarChar(MAX) column of Resume rather
		/// than a real limit.
		/// </summary>
		public const int Resume_DbMaxLength = 2147483647;

		/// <summary>
		/// Backing field for the primary key. LINQ to SQL writes it directly through the Storage
		/// name when it materializes a row, so loading raises no change events. Only assignments
		/// through the property setter do.
		/// </summary>
		private int _IdEnregistrement;

		/// <summary>
		/// Null means the record has no editorial root. The Enregistrement_RacineEditoriale
		/// association setter writes this field directly, bypassing the guard and hooks of the
		/// IdRacineEditoriale setter.
		/// </summary>
		private System.Nullable<int> _IdRacineEditoriale;

		/// <summary>
		/// Key of the owner actor. It pairs with
		/// _IdActeurJuridiqueProprietaireSociete_ActeurJuridique, not with
		/// _Societe_ActeurJuridique, although both references point to Societe_ActeurJuridique
		/// rows.
		/// </summary>
		private System.Nullable<int> _IdActeurJuridiqueProprietaire;

		/// <summary>
		/// Nullable key into Commercialisation_Commercialisable. The
		/// Commercialisation_Commercialisable setter keeps it in step, writing null when that
		/// association is cleared.
		/// </summary>
		private System.Nullable<int> _IdCommercialisable;

		/// <summary>
		/// The short type matches the SmallInt column. Clearing DescriptionPhysique_Categorie sets
		/// this field to 0, because the type has no null.
		/// </summary>
		private short _IdCategorie;

		/// <summary>
		/// Nullable key of the physical description. It is null when none is linked and follows the
		/// Enregistrement_DescriptionPhysique association.
		/// </summary>
		private System.Nullable<int> _IdDescriptionPhysique;

		/// <summary>
		/// The byte type matches TinyInt, so valid identifiers of the completeness level run from 0
		/// to 255.
		/// </summary>
		private byte _IdNiveauCompletude;

		/// <summary>
		/// A new instance holds DateTime.MinValue here until QuandCreation is assigned. That value
		/// lies before the range of the SQL DateTime type, so it has to be set before an insert.
		/// </summary>
		private System.DateTime _QuandCreation;

		/// <summary>
		/// Key of the creating user, not nullable. It follows the Systeme_Utilisateur association,
		/// the one of the three user links that carries no suffix in its name.
		/// </summary>
		private int _IdUtilisateurCreation;

		/// <summary>
		/// Nullable timestamp of the last update. No association guards it.
		/// </summary>
		private System.Nullable<System.DateTime> _QuandMiseAJour;

		/// <summary>
		/// Nullable key of the updating user, paired with
		/// _IdUtilisateurMiseAJourSysteme_Utilisateur.
		/// </summary>
		private System.Nullable<int> _IdUtilisateurMiseAJour;

		/// <summary>
		/// Nullable time of the RED validation. The accessibility rules never read it; they test
		/// _IdEtat instead.
		/// </summary>
		private System.Nullable<System.DateTime> _QuandValidationRED;

		/// <summary>
		/// Nullable key of the RED validating user, paired with
		/// _IdUtilisateurValidationREDSysteme_Utilisateur.
		/// </summary>
		private System.Nullable<int> _IdUtilisateurValidationRED;

		/// <summary>
		/// State key. The accessibility rules compare it with Etat.Valide.GetId(), so any other
		/// value, 0 included, makes the record count as not validated.
		/// </summary>
		private byte _IdEtat;

		/// <summary>
		/// Source key, a byte that cannot be null. Clearing Global_Source writes 0 here.
		/// </summary>
		private byte _IdSource;

		/// <summary>
		/// Plain nullable number with no association, so its setter has no key guard.
		/// </summary>
		private System.Nullable<int> _NumeroLH_LDS;

		/// <summary>
		/// Same as _NumeroLH_LDS: nullable and free of association checks.
		/// </summary>
		private System.Nullable<int> _NumeroLH_AP;

		/// <summary>
		/// Stored flag that none of the accessibility rules in this class read.
		/// </summary>
		private bool _LivreEnMain;

		/// <summary>
		/// Holds the last stored result of the accessibility rules. SetCalculatedAccessibilite
		/// writes it, and so can any direct assignment. Reading it never recomputes anything.
		/// </summary>
		private bool _Accessibilite;

		/// <summary>
		/// One of the six accessibility inputs. True blocks the record and adds
		/// EditeurHorsPérimètre to the reasons.
		/// </summary>
		private bool _EditeurHorsPerimetre;

		/// <summary>
		/// The column type is Date, so any time part set in memory is dropped on save, and a
		/// freshly loaded value is always midnight. Null means no embargo.
		/// </summary>
		private System.Nullable<System.DateTime> _DateEmbargo;

		/// <summary>
		/// Accessibility input. True blocks the record whatever its dates or state.
		/// </summary>
		private bool _ParutionAnnulee;

		/// <summary>
		/// Starts null on a new instance even though the column is NOT NULL, so it must be assigned
		/// before an insert.
		/// </summary>
		private string _MentionEdition1;

		/// <summary>
		/// Same constraints as _MentionEdition1: NOT NULL, up to 100 characters, null until
		/// assigned.
		/// </summary>
		private string _MentionEdition2;

		/// <summary>
		/// Text of unlimited length, and the only string column in this class that may be null.
		/// </summary>
		private string _Resume;

		/// <summary>
		/// Row version bytes filled by the database. A new instance holds null here until the first
		/// insert reads the value back.
		/// </summary>
		private System.Data.Linq.Binary _Version;

		/// <summary>
		/// Nullable number with no association, and no rule in this class reads it.
		/// </summary>
		private System.Nullable<int> _Migration_IdOeuvre;

		/// <summary>
		/// Decimal(10,0) stores whole numbers of up to ten digits, so values read back carry no
		/// fractional part.
		/// </summary>
		private System.Nullable<decimal> _Ingres_ds_cnodoc;

		/// <summary>
		/// Same column type and behaviour as _Ingres_ds_cnodoc.
		/// </summary>
		private System.Nullable<decimal> _Ingres_nb_cnonotice;

		/// <summary>
		/// Nullable byte for a TinyInt column: 0 to 255, or null.
		/// </summary>
		private System.Nullable<byte> _Ingres_ai_nnumartic;

		/// <summary>
		/// Both an accessibility input and an argument of NoCalipse, so changing it can alter both
		/// results.
		/// </summary>
		private bool _ContenuCoffret;

		/// <summary>
		/// Accessibility input that acts as a stored block. True always adds Empêchée to the
		/// reasons.
		/// </summary>
		private bool _EmpecherAccessibilite;

		/// <summary>
		/// Key of another row of this same table. Null when no paper record is linked.
		/// </summary>
		private System.Nullable<int> _IdEnregistrementPapier;

		/// <summary>
		/// Nullable key into ImportsFichiers_FichierONIXMouvement, kept in step by that
		/// association's setter.
		/// </summary>
		private System.Nullable<int> _IdDernierMouvement;

		/// <summary>
		/// Nullable time of the last export. No association guards it.
		/// </summary>
		private System.Nullable<System.DateTime> _QuandDernierExport;

		/// <summary>
		/// Key of the origin content actor, paired with _Societe_ActeurJuridique, the actor link
		/// whose name does not mention Proprietaire.
		/// </summary>
		private System.Nullable<int> _IdActeurJuridiqueOrigineContenu;

		/// <summary>
		/// NOT NULL NVarChar(100), yet null on a new instance until assigned.
		/// </summary>
		private string _Diffuseur;

		/// <summary>
		/// NOT NULL NVarChar(13). Like the other strings, it is null on a new instance.
		/// </summary>
		private string _CNUFDiffuseur;

		/// <summary>
		/// Bit column that no rule in this class reads.
		/// </summary>
		private bool _PNB;

		/// <summary>
		/// Flag for the summary embargo. EmbargoResumePossible answers whether it may be set, but
		/// nothing in this class ties the two together.
		/// </summary>
		private bool _EmbargoResume;

		/// <summary>
		/// XML column held as an XElement. It is null when the column is null.
		/// </summary>
		private System.Xml.Linq.XElement _IdLanguesEcriture;

		/// <summary>
		/// Supplier key, a byte that cannot be null. Clearing Systeme_Fournisseur writes 0 here.
		/// </summary>
		private byte _IdFournisseur;

		/// <summary>
		/// Bit column with no association or rule attached.
		/// </summary>
		private bool _POD;

		private bool _CNL;

		/// <summary>
		/// A DateTime column, unlike the Date column behind _DateEmbargo, so its time of day
		/// survives a save. No accessibility rule reads it.
		/// </summary>
		private System.Nullable<System.DateTime> _DateLeveeEmbargoDiffusion;

		/// <summary>
		/// Each EntitySet field is built once in the constructor and never replaced. The matching
		/// property setter calls Assign on it, so a reference obtained earlier keeps seeing the
		/// current contents.
		/// </summary>
		private EntitySet<Enregistrement_DossierLH> _Enregistrement_DossierLH;

		private EntitySet<Enregistrement_EAN> _Enregistrement_EAN;

		private EntitySet<Enregistrement_ElementContenu> _Enregistrement_ElementContenu;

		private EntitySet<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;

		private EntitySet<Enregistrement_Evenement> _Enregistrement_Evenement;

		/// <summary>
		/// Reference to the origin actor. A default EntityRef reports HasLoadedOrAssignedValue as
		/// false, which is what lets the IdActeurJuridiqueOrigineContenu setter run.
		/// </summary>
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;

		/// <summary>
		/// Reference to the owner actor, a second link to the same Societe_ActeurJuridique type
		/// with its own key and its own collection on the actor side.
		/// </summary>
		private EntityRef<Societe_ActeurJuridique> _IdActeurJuridiqueProprietaireSociete_ActeurJuridique;

		/// <summary>
		/// Reference to the category. Its key is non-nullable, so clearing this reference writes 0
		/// rather than null.
		/// </summary>
		private EntityRef<DescriptionPhysique_Categorie> _DescriptionPhysique_Categorie;

		private EntityRef<Commercialisation_Commercialisable> _Commercialisation_Commercialisable;

		private EntityRef<Enregistrement_DescriptionPhysique> _Enregistrement_DescriptionPhysique;

		/// <summary>
		/// One-to-one link keyed by this record's own primary key, so assigning it can rewrite
		/// IdEnregistrement.
		/// </summary>
		private EntityRef<Enregistrement_Enregistrement> _IdEnregistrementEnregistrement_Enregistrement;

		/// <summary>
		/// Reference to the state. Assigning it copies the state's Id into _IdEtat.
		/// </summary>
		private EntityRef<Global_Etat> _Global_Etat;

		/// <summary>
		/// Self reference to the paper record, another row of this same table.
		/// </summary>
		private EntityRef<Enregistrement_Fiche> _IdEnregistrementPapierEnregistrement_Fiche;

		/// <summary>
		/// Reverse side of _IdEnregistrementPapierEnregistrement_Fiche. It holds the records that
		/// name this one as their paper record.
		/// </summary>
		private EntitySet<Enregistrement_Fiche> _IdEnregistrementEnregistrement_Fiche;

		private EntityRef<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;

		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;

		private EntityRef<Enregistrement_NiveauCompletude> _Enregistrement_NiveauCompletude;

		private EntityRef<Enregistrement_RacineEditoriale> _Enregistrement_RacineEditoriale;

		private EntityRef<Global_Source> _Global_Source;

		/// <summary>
		/// First of three references to Systeme_Utilisateur; this one is for the creating user.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		/// <summary>
		/// Reference to the updating user, tied to _IdUtilisateurMiseAJour.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;

		/// <summary>
		/// Reference to the RED validating user, tied to _IdUtilisateurValidationRED.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurValidationREDSysteme_Utilisateur;

		private EntitySet<Enregistrement_ISBN> _Enregistrement_ISBN;

		private EntitySet<Enregistrement_ISBN13> _Enregistrement_ISBN13;

		private EntitySet<Enregistrement_LiaisonAuteur> _Enregistrement_LiaisonAuteur;
		
		/// <summary>
		/// Single child reference, not a key holder. The CLIL row carries the key that points to
		/// this record.
		/// </summary>
		private EntityRef<Enregistrement_LiaisonCLIL> _Enregistrement_LiaisonCLIL;
		
		private EntitySet<Enregistrement_LiaisonDewey> _Enregistrement_LiaisonDewey;

		private EntitySet<Enregistrement_LiaisonGenre> _Enregistrement_LiaisonGenre;

		private EntitySet<Enregistrement_LiaisonLexique> _Enregistrement_LiaisonLexique;

		private EntitySet<Enregistrement_LiaisonMarque> _Enregistrement_LiaisonMarque;

		private EntitySet<Enregistrement_LiaisonMatiere> _Enregistrement_LiaisonMatiere;

		private EntitySet<Enregistrement_LiaisonPublic> _Enregistrement_LiaisonPublic;

		private EntitySet<Enregistrement_LiaisonSerie> _Enregistrement_LiaisonSerie;

		private EntityRef<Enregistrement_LiaisonTheme> _Enregistrement_LiaisonTheme;

		private EntitySet<Enregistrement_LiaisonTitreForme> _Enregistrement_LiaisonTitreForme;

		private EntityRef<Enregistrement_LivreEnLigne> _Enregistrement_LivreEnLigne;

		/// <summary>
		/// Single child reference to the unique Mouvement row. It is separate from
		/// _ImportsFichiers_FichierONIXMouvement, which this record points to by its own key.
		/// </summary>
		private EntityRef<Enregistrement_Mouvement> _Enregistrement_Mouvement;

		private EntitySet<Enregistrement_Note> _Enregistrement_Note;

		/// <summary>
		/// Precedent rows whose IdEnregistrement is this record.
		/// </summary>
		private EntitySet<Enregistrement_Precedent> _Enregistrement_Precedent;

		/// <summary>
		/// Precedent rows whose IdEnregistrementLie is this record, the same table reached through
		/// its other key.
		/// </summary>
		private EntitySet<Enregistrement_Precedent> _IdEnregistrementEnregistrement_Precedent;

		private EntitySet<Enregistrement_RDUE> _Enregistrement_RDUE;

		private EntitySet<Enregistrement_Resume> _Enregistrement_Resume;

		private EntitySet<Enregistrement_TitreMentionNumerotation> _Enregistrement_TitreMentionNumerotation;

		#region Extensibility Method Definitions
		/// <summary>
		/// A partial method with no implementing body anywhere in the class is dropped together
		/// with every call to it, so hooks that nobody implements cost nothing at run time.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Each Changing hook receives the incoming value before anything has been modified or
		/// announced. Throwing from it leaves both the field and change tracking untouched.
		/// </summary>
		partial void OnIdEnregistrementChanging(int value);
		/// <summary>
		/// Each Changed hook runs last, after PropertyChanged, when the field already holds the new
		/// value.
		/// </summary>
		partial void OnIdEnregistrementChanged();
		partial void OnIdRacineEditorialeChanging(System.Nullable<int> value);
		partial void OnIdRacineEditorialeChanged();
		partial void OnIdActeurJuridiqueProprietaireChanging(System.Nullable<int> value);
		partial void OnIdActeurJuridiqueProprietaireChanged();
		partial void OnIdCommercialisableChanging(System.Nullable<int> value);
		partial void OnIdCommercialisableChanged();
		partial void OnIdCategorieChanging(short value);
		partial void OnIdCategorieChanged();
		partial void OnIdDescriptionPhysiqueChanging(System.Nullable<int> value);
		partial void OnIdDescriptionPhysiqueChanged();
		partial void OnIdNiveauCompletudeChanging(byte value);
		partial void OnIdNiveauCompletudeChanged();
		partial void OnQuandCreationChanging(System.DateTime value);
		partial void OnQuandCreationChanged();
		partial void OnIdUtilisateurCreationChanging(int value);
		partial void OnIdUtilisateurCreationChanged();
		partial void OnQuandMiseAJourChanging(System.Nullable<System.DateTime> value);
		partial void OnQuandMiseAJourChanged();
		partial void OnIdUtilisateurMiseAJourChanging(System.Nullable<int> value);
		partial void OnIdUtilisateurMiseAJourChanged();
		partial void OnQuandValidationREDChanging(System.Nullable<System.DateTime> value);
		partial void OnQuandValidationREDChanged();
		partial void OnIdUtilisateurValidationREDChanging(System.Nullable<int> value);
		partial void OnIdUtilisateurValidationREDChanged();
		partial void OnIdEtatChanging(byte value);
		partial void OnIdEtatChanged();
		partial void OnIdSourceChanging(byte value);
		partial void OnIdSourceChanged();
		partial void OnNumeroLH_LDSChanging(System.Nullable<int> value);
		partial void OnNumeroLH_LDSChanged();
		partial void OnNumeroLH_APChanging(System.Nullable<int> value);
		partial void OnNumeroLH_APChanged();
		partial void OnLivreEnMainChanging(bool value);
		partial void OnLivreEnMainChanged();
		/// <summary>
		/// The Accessibilite hooks fire whether SetCalculatedAccessibilite or a direct assignment
		/// changes the value. They never fire when the value is unchanged.
		/// </summary>
		partial void OnAccessibiliteChanging(bool value);
		partial void OnAccessibiliteChanged();
		partial void OnEditeurHorsPerimetreChanging(bool value);
		partial void OnEditeurHorsPerimetreChanged();
		partial void OnDateEmbargoChanging(System.Nullable<System.DateTime> value);
		partial void OnDateEmbargoChanged();
		partial void OnParutionAnnuleeChanging(bool value);
		partial void OnParutionAnnuleeChanged();
		partial void OnMentionEdition1Changing(string value);
		partial void OnMentionEdition1Changed();
		partial void OnMentionEdition2Changing(string value);
		partial void OnMentionEdition2Changed();
		partial void OnResumeChanging(string value);
		partial void OnResumeChanged();
		/// <summary>
		/// The Version hooks run only through the property setter. Materialization writes _Version
		/// directly through the Storage name.
		/// </summary>
		partial void OnVersionChanging(System.Data.Linq.Binary value);
		partial void OnVersionChanged();
		partial void OnMigration_IdOeuvreChanging(System.Nullable<int> value);
		partial void OnMigration_IdOeuvreChanged();
		partial void OnIngres_ds_cnodocChanging(System.Nullable<decimal> value);
		partial void OnIngres_ds_cnodocChanged();
		partial void OnIngres_nb_cnonoticeChanging(System.Nullable<decimal> value);
		partial void OnIngres_nb_cnonoticeChanged();
		partial void OnIngres_ai_nnumarticChanging(System.Nullable<byte> value);
		partial void OnIngres_ai_nnumarticChanged();
		partial void OnContenuCoffretChanging(bool value);
		partial void OnContenuCoffretChanged();
		partial void OnEmpecherAccessibiliteChanging(bool value);
		partial void OnEmpecherAccessibiliteChanged();
		partial void OnIdEnregistrementPapierChanging(System.Nullable<int> value);
		partial void OnIdEnregistrementPapierChanged();
		partial void OnIdDernierMouvementChanging(System.Nullable<int> value);
		partial void OnIdDernierMouvementChanged();
		partial void OnQuandDernierExportChanging(System.Nullable<System.DateTime> value);
		partial void OnQuandDernierExportChanged();
		partial void OnIdActeurJuridiqueOrigineContenuChanging(System.Nullable<int> value);
		partial void OnIdActeurJuridiqueOrigineContenuChanged();
		partial void OnDiffuseurChanging(string value);
		partial void OnDiffuseurChanged();
		partial void OnCNUFDiffuseurChanging(string value);
		partial void OnCNUFDiffuseurChanged();
		partial void OnPNBChanging(bool value);
		partial void OnPNBChanged();
		partial void OnEmbargoResumeChanging(bool value);
		partial void OnEmbargoResumeChanged();
		partial void OnIdLanguesEcritureChanging(System.Xml.Linq.XElement value);
		partial void OnIdLanguesEcritureChanged();
		partial void OnIdFournisseurChanging(byte value);
		partial void OnIdFournisseurChanged();
		partial void OnPODChanging(bool value);
		partial void OnPODChanged();
		partial void OnCNLChanging(bool value);
		partial void OnCNLChanged();
		partial void OnDateLeveeEmbargoDiffusionChanging(System.Nullable<System.DateTime> value);
		partial void OnDateLeveeEmbargoDiffusionChanged();
		#endregion

		/// <summary>
		/// Each collection is wired to attach and detach callbacks so that adding or removing an
		/// item also sets that item's back reference. Single references start empty and are filled
		/// on load or on assignment.
		/// </summary>
		public Enregistrement_Fiche()
		{
			// Each callback pair is bound to this instance, so the collection calls back into this
			// record whenever a child is added or removed, including through Assign.
			this._Enregistrement_DossierLH = new EntitySet<Enregistrement_DossierLH>(new Action<Enregistrement_DossierLH>(this.attach_Enregistrement_DossierLH), new Action<Enregistrement_DossierLH>(this.detach_Enregistrement_DossierLH));
			this._Enregistrement_EAN = new EntitySet<Enregistrement_EAN>(new Action<Enregistrement_EAN>(this.attach_Enregistrement_EAN), new Action<Enregistrement_EAN>(this.detach_Enregistrement_EAN));
			this._Enregistrement_ElementContenu = new EntitySet<Enregistrement_ElementContenu>(new Action<Enregistrement_ElementContenu>(this.attach_Enregistrement_ElementContenu), new Action<Enregistrement_ElementContenu>(this.detach_Enregistrement_ElementContenu));
			this._Enregistrement_Enregistrement = new EntitySet<Enregistrement_Enregistrement>(new Action<Enregistrement_Enregistrement>(this.attach_Enregistrement_Enregistrement), new Action<Enregistrement_Enregistrement>(this.detach_Enregistrement_Enregistrement));
			this._Enregistrement_Evenement = new EntitySet<Enregistrement_Evenement>(new Action<Enregistrement_Evenement>(this.attach_Enregistrement_Evenement), new Action<Enregistrement_Evenement>(this.detach_Enregistrement_Evenement));
			// default(EntityRef<T>) holds no entity and reports no loaded or assigned value. The
			// matching key setters therefore accept changes until the reference is loaded or
			// assigned.
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._IdActeurJuridiqueProprietaireSociete_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._DescriptionPhysique_Categorie = default(EntityRef<DescriptionPhysique_Categorie>);
			this._Commercialisation_Commercialisable = default(EntityRef<Commercialisation_Commercialisable>);
			this._Enregistrement_DescriptionPhysique = default(EntityRef<Enregistrement_DescriptionPhysique>);
			this._IdEnregistrementEnregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._IdEnregistrementPapierEnregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			// Self-referencing collection whose items are other Enregistrement_Fiche records. Its
			// callbacks set their paper record reference, not an Enregistrement_Fiche property.
			this._IdEnregistrementEnregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_IdEnregistrementEnregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_IdEnregistrementEnregistrement_Fiche));
			this._ImportsFichiers_FichierONIXMouvement = default(EntityRef<ImportsFichiers_FichierONIXMouvement>);
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			this._Enregistrement_NiveauCompletude = default(EntityRef<Enregistrement_NiveauCompletude>);
			this._Enregistrement_RacineEditoriale = default(EntityRef<Enregistrement_RacineEditoriale>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurValidationREDSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Enregistrement_ISBN = new EntitySet<Enregistrement_ISBN>(new Action<Enregistrement_ISBN>(this.attach_Enregistrement_ISBN), new Action<Enregistrement_ISBN>(this.detach_Enregistrement_ISBN));
			this._Enregistrement_ISBN13 = new EntitySet<Enregistrement_ISBN13>(new Action<Enregistrement_ISBN13>(this.attach_Enregistrement_ISBN13), new Action<Enregistrement_ISBN13>(this.detach_Enregistrement_ISBN13));
			this._Enregistrement_LiaisonAuteur = new EntitySet<Enregistrement_LiaisonAuteur>(new Action<Enregistrement_LiaisonAuteur>(this.attach_Enregistrement_LiaisonAuteur), new Action<Enregistrement_LiaisonAuteur>(this.detach_Enregistrement_LiaisonAuteur));
			// One-to-one children start empty like the parent references, even though this record
			// holds no key for them.
			this._Enregistrement_LiaisonCLIL = default(EntityRef<Enregistrement_LiaisonCLIL>);
			this._Enregistrement_LiaisonDewey = new EntitySet<Enregistrement_LiaisonDewey>(new Action<Enregistrement_LiaisonDewey>(this.attach_Enregistrement_LiaisonDewey), new Action<Enregistrement_LiaisonDewey>(this.detach_Enregistrement_LiaisonDewey));
			this._Enregistrement_LiaisonGenre = new EntitySet<Enregistrement_LiaisonGenre>(new Action<Enregistrement_LiaisonGenre>(this.attach_Enregistrement_LiaisonGenre), new Action<Enregistrement_LiaisonGenre>(this.detach_Enregistrement_LiaisonGenre));
			this._Enregistrement_LiaisonLexique = new EntitySet<Enregistrement_LiaisonLexique>(new Action<Enregistrement_LiaisonLexique>(this.attach_Enregistrement_LiaisonLexique), new Action<Enregistrement_LiaisonLexique>(this.detach_Enregistrement_LiaisonLexique));
			this._Enregistrement_LiaisonMarque = new EntitySet<Enregistrement_LiaisonMarque>(new Action<Enregistrement_LiaisonMarque>(this.attach_Enregistrement_LiaisonMarque), new Action<Enregistrement_LiaisonMarque>(this.detach_Enregistrement_LiaisonMarque));
			this._Enregistrement_LiaisonMatiere = new EntitySet<Enregistrement_LiaisonMatiere>(new Action<Enregistrement_LiaisonMatiere>(this.attach_Enregistrement_LiaisonMatiere), new Action<Enregistrement_LiaisonMatiere>(this.detach_Enregistrement_LiaisonMatiere));
			this._Enregistrement_LiaisonPublic = new EntitySet<Enregistrement_LiaisonPublic>(new Action<Enregistrement_LiaisonPublic>(this.attach_Enregistrement_LiaisonPublic), new Action<Enregistrement_LiaisonPublic>(this.detach_Enregistrement_LiaisonPublic));
			this._Enregistrement_LiaisonSerie = new EntitySet<Enregistrement_LiaisonSerie>(new Action<Enregistrement_LiaisonSerie>(this.attach_Enregistrement_LiaisonSerie), new Action<Enregistrement_LiaisonSerie>(this.detach_Enregistrement_LiaisonSerie));
			this._Enregistrement_LiaisonTheme = default(EntityRef<Enregistrement_LiaisonTheme>);
			this._Enregistrement_LiaisonTitreForme = new EntitySet<Enregistrement_LiaisonTitreForme>(new Action<Enregistrement_LiaisonTitreForme>(this.attach_Enregistrement_LiaisonTitreForme), new Action<Enregistrement_LiaisonTitreForme>(this.detach_Enregistrement_LiaisonTitreForme));
			this._Enregistrement_LivreEnLigne = default(EntityRef<Enregistrement_LivreEnLigne>);
			this._Enregistrement_Mouvement = default(EntityRef<Enregistrement_Mouvement>);
			this._Enregistrement_Note = new EntitySet<Enregistrement_Note>(new Action<Enregistrement_Note>(this.attach_Enregistrement_Note), new Action<Enregistrement_Note>(this.detach_Enregistrement_Note));
			this._Enregistrement_Precedent = new EntitySet<Enregistrement_Precedent>(new Action<Enregistrement_Precedent>(this.attach_Enregistrement_Precedent), new Action<Enregistrement_Precedent>(this.detach_Enregistrement_Precedent));
			// A second collection over Enregistrement_Precedent with its own callbacks, which set
			// a different reference on the child than the first collection does.
			this._IdEnregistrementEnregistrement_Precedent = new EntitySet<Enregistrement_Precedent>(new Action<Enregistrement_Precedent>(this.attach_IdEnregistrementEnregistrement_Precedent), new Action<Enregistrement_Precedent>(this.detach_IdEnregistrementEnregistrement_Precedent));
			this._Enregistrement_RDUE = new EntitySet<Enregistrement_RDUE>(new Action<Enregistrement_RDUE>(this.attach_Enregistrement_RDUE), new Action<Enregistrement_RDUE>(this.detach_Enregistrement_RDUE));
			this._Enregistrement_Resume = new EntitySet<Enregistrement_Resume>(new Action<Enregistrement_Resume>(this.attach_Enregistrement_Resume), new Action<Enregistrement_Resume>(this.detach_Enregistrement_Resume));
			this._Enregistrement_TitreMentionNumerotation = new EntitySet<Enregistrement_TitreMentionNumerotation>(new Action<Enregistrement_TitreMentionNumerotation>(this.attach_Enregistrement_TitreMentionNumerotation), new Action<Enregistrement_TitreMentionNumerotation>(this.detach_Enregistrement_TitreMentionNumerotation));
			// This runs last, so an OnCreated hook in another part of this class sees every
			// collection already built.
			OnCreated();
		}

		/// <summary>
		/// IdEnregistrement is both the primary key and the key of the one-to-one link to
		/// Enregistrement_Enregistrement. Setting that association rewrites this key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				// An assignment of the same value is ignored. This avoids raising change events
				// and marking the entity as modified for nothing.
				if ((this._IdEnregistrement != value))
				{
					// Once the linked Enregistrement_Enregistrement is loaded or assigned, the key
					// cannot be set directly and this throws. Change the association instead, so
					// the key and the object stay in step. The same rule applies to every foreign
					// key setter in this class.
					if (this._IdEnregistrementEnregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The hook sees the new key after the association guard has passed but before
					// change tracking is told, so it can still refuse the value by throwing.
					this.OnIdEnregistrementChanging(value);
					// Notification is sent before the field changes, so change tracking can keep
					// the original values. Moving it after the assignment would lose the old
					// value.
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					// The name passed here must match the property name exactly, because bound
					// listeners filter on it.
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRacineEditoriale", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdRacineEditoriale
		{
			get
			{
				return this._IdRacineEditoriale;
			}
			set
			{
				// Nullable comparison: null against null counts as equal and raises nothing, while
				// null against 5, or 5 against 6, counts as a change.
				if ((this._IdRacineEditoriale != value))
				{
					// To move the record to another editorial root once
					// Enregistrement_RacineEditoriale is loaded, assign that property instead. Its
					// setter writes _IdRacineEditoriale directly and never passes through here.
					if (this._Enregistrement_RacineEditoriale.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdRacineEditorialeChanging(value);
					this.SendPropertyChanging();
					this._IdRacineEditoriale = value;
					this.SendPropertyChanged("IdRacineEditoriale");
					this.OnIdRacineEditorialeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridiqueProprietaire", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdActeurJuridiqueProprietaire
		{
			get
			{
				return this._IdActeurJuridiqueProprietaire;
			}
			set
			{
				if ((this._IdActeurJuridiqueProprietaire != value))
				{
					// Guarded by the owner reference only. A loaded origin reference does not
					// block changes to this key.
					if (this._IdActeurJuridiqueProprietaireSociete_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdActeurJuridiqueProprietaireChanging(value);
					this.SendPropertyChanging();
					this._IdActeurJuridiqueProprietaire = value;
					this.SendPropertyChanged("IdActeurJuridiqueProprietaire");
					this.OnIdActeurJuridiqueProprietaireChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCommercialisable", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdCommercialisable
		{
			get
			{
				return this._IdCommercialisable;
			}
			set
			{
				if ((this._IdCommercialisable != value))
				{
					// Once Commercialisation_Commercialisable holds a value, change the commercial
					// item through that property. Setting null there clears this key to null.
					if (this._Commercialisation_Commercialisable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCommercialisableChanging(value);
					this.SendPropertyChanging();
					this._IdCommercialisable = value;
					this.SendPropertyChanged("IdCommercialisable");
					this.OnIdCommercialisableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				if ((this._IdCategorie != value))
				{
					// Once the category is loaded, change it by assigning
					// DescriptionPhysique_Categorie. Assigning null there would write 0 into this
					// key.
					if (this._DescriptionPhysique_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCategorieChanging(value);
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
					this.OnIdCategorieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDescriptionPhysique", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdDescriptionPhysique
		{
			get
			{
				return this._IdDescriptionPhysique;
			}
			set
			{
				if ((this._IdDescriptionPhysique != value))
				{
					// Blocked once Enregistrement_DescriptionPhysique is loaded or assigned. From
					// then on, that association's setter is the only way to change the key.
					if (this._Enregistrement_DescriptionPhysique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdDescriptionPhysiqueChanging(value);
					this.SendPropertyChanging();
					this._IdDescriptionPhysique = value;
					this.SendPropertyChanged("IdDescriptionPhysique");
					this.OnIdDescriptionPhysiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNiveauCompletude", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdNiveauCompletude
		{
			get
			{
				return this._IdNiveauCompletude;
			}
			set
			{
				if ((this._IdNiveauCompletude != value))
				{
					// Blocked once Enregistrement_NiveauCompletude is loaded or assigned. Change
					// the level through that association's setter afterwards.
					if (this._Enregistrement_NiveauCompletude.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdNiveauCompletudeChanging(value);
					this.SendPropertyChanging();
					this._IdNiveauCompletude = value;
					this.SendPropertyChanged("IdNiveauCompletude");
					this.OnIdNiveauCompletudeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				// DateTime equality compares ticks only. The same instant with a different Kind
				// therefore counts as unchanged and raises nothing.
				if ((this._QuandCreation != value))
				{
					this.OnQuandCreationChanging(value);
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
					this.OnQuandCreationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdUtilisateurCreation
		{
			get
			{
				return this._IdUtilisateurCreation;
			}
			set
			{
				if ((this._IdUtilisateurCreation != value))
				{
					// Guarded by the creating user reference, Systeme_Utilisateur. The two other
					// user references each guard their own key.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurCreationChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
					this.OnIdUtilisateurCreationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandMiseAJour", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandMiseAJour
		{
			get
			{
				return this._QuandMiseAJour;
			}
			set
			{
				// Nullable DateTime: assigning null over a date, or a date over null, counts as a
				// change.
				if ((this._QuandMiseAJour != value))
				{
					this.OnQuandMiseAJourChanging(value);
					this.SendPropertyChanging();
					this._QuandMiseAJour = value;
					this.SendPropertyChanged("QuandMiseAJour");
					this.OnQuandMiseAJourChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurMiseAJour", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurMiseAJour
		{
			get
			{
				return this._IdUtilisateurMiseAJour;
			}
			set
			{
				if ((this._IdUtilisateurMiseAJour != value))
				{
					// Guarded by _IdUtilisateurMiseAJourSysteme_Utilisateur, not by the creating
					// user reference.
					if (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurMiseAJourChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurMiseAJour = value;
					this.SendPropertyChanged("IdUtilisateurMiseAJour");
					this.OnIdUtilisateurMiseAJourChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationRED", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationRED
		{
			get
			{
				return this._QuandValidationRED;
			}
			set
			{
				// No key guard, because this timestamp has no association.
				if ((this._QuandValidationRED != value))
				{
					this.OnQuandValidationREDChanging(value);
					this.SendPropertyChanging();
					this._QuandValidationRED = value;
					this.SendPropertyChanged("QuandValidationRED");
					this.OnQuandValidationREDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationRED", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationRED
		{
			get
			{
				return this._IdUtilisateurValidationRED;
			}
			set
			{
				if ((this._IdUtilisateurValidationRED != value))
				{
					// Guarded by _IdUtilisateurValidationREDSysteme_Utilisateur only.
					if (this._IdUtilisateurValidationREDSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurValidationREDChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurValidationRED = value;
					this.SendPropertyChanged("IdUtilisateurValidationRED");
					this.OnIdUtilisateurValidationREDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				// Changing the state does not touch Accessibilite. A record that becomes validated
				// stays stored as inaccessible until SetCalculatedAccessibilite runs, although
				// GetCalculatedAccessibilite reflects the new state at once.
				if ((this._IdEtat != value))
				{
					// Once Global_Etat is loaded, set the state through that property. It copies
					// Global_Etat.Id into this field.
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEtatChanging(value);
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
					this.OnIdEtatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSource", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdSource
		{
			get
			{
				return this._IdSource;
			}
			set
			{
				if ((this._IdSource != value))
				{
					// Once Global_Source is loaded or assigned, a direct change throws. Assign
					// Global_Source instead.
					if (this._Global_Source.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSourceChanging(value);
					this.SendPropertyChanging();
					this._IdSource = value;
					this.SendPropertyChanged("IdSource");
					this.OnIdSourceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroLH_LDS", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> NumeroLH_LDS
		{
			get
			{
				return this._NumeroLH_LDS;
			}
			set
			{
				// No association, so only the equality test stands between the caller and the
				// write.
				if ((this._NumeroLH_LDS != value))
				{
					this.OnNumeroLH_LDSChanging(value);
					this.SendPropertyChanging();
					this._NumeroLH_LDS = value;
					this.SendPropertyChanged("NumeroLH_LDS");
					this.OnNumeroLH_LDSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroLH_AP", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> NumeroLH_AP
		{
			get
			{
				return this._NumeroLH_AP;
			}
			set
			{
				if ((this._NumeroLH_AP != value))
				{
					this.OnNumeroLH_APChanging(value);
					this.SendPropertyChanging();
					this._NumeroLH_AP = value;
					this.SendPropertyChanged("NumeroLH_AP");
					this.OnNumeroLH_APChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LivreEnMain", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool LivreEnMain
		{
			get
			{
				return this._LivreEnMain;
			}
			set
			{
				// Stored and notified like any bit column. Nothing in this class derives other
				// values from it.
				if ((this._LivreEnMain != value))
				{
					this.OnLivreEnMainChanging(value);
					this.SendPropertyChanging();
					this._LivreEnMain = value;
					this.SendPropertyChanged("LivreEnMain");
					this.OnLivreEnMainChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Accessibilite", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Accessibilite
		{
			get
			{
				return this._Accessibilite;
			}
			set
			{
				// The setter does not check the value against the rules, so any assignment sticks
				// until the next SetCalculatedAccessibilite call.
				if ((this._Accessibilite != value))
				{
					this.OnAccessibiliteChanging(value);
					this.SendPropertyChanging();
					this._Accessibilite = value;
					this.SendPropertyChanged("Accessibilite");
					this.OnAccessibiliteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EditeurHorsPerimetre", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EditeurHorsPerimetre
		{
			get
			{
				return this._EditeurHorsPerimetre;
			}
			set
			{
				if ((this._EditeurHorsPerimetre != value))
				{
					this.OnEditeurHorsPerimetreChanging(value);
					this.SendPropertyChanging();
					// Takes effect in GetCalculatedAccessibilite and GetRaisonInaccessibilité at
					// once, but in the stored Accessibilite only after SetCalculatedAccessibilite
					// runs.
					this._EditeurHorsPerimetre = value;
					this.SendPropertyChanged("EditeurHorsPerimetre");
					this.OnEditeurHorsPerimetreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateEmbargo", DbType="Date", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateEmbargo
		{
			get
			{
				return this._DateEmbargo;
			}
			set
			{
				// Compared by ticks. In memory, 10 March 00:00 against 10 March 09:00 counts as a
				// change, even though both save as the same Date.
				if ((this._DateEmbargo != value))
				{
					this.OnDateEmbargoChanging(value);
					this.SendPropertyChanging();
					// Any time part stays on the in-memory value until the record is saved and
					// reloaded.
					this._DateEmbargo = value;
					this.SendPropertyChanged("DateEmbargo");
					this.OnDateEmbargoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParutionAnnulee", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ParutionAnnulee
		{
			get
			{
				return this._ParutionAnnulee;
			}
			set
			{
				if ((this._ParutionAnnulee != value))
				{
					this.OnParutionAnnuleeChanging(value);
					this.SendPropertyChanging();
					// As with the other accessibility inputs, changing this flag leaves the stored
					// Accessibilite as it was.
					this._ParutionAnnulee = value;
					this.SendPropertyChanged("ParutionAnnulee");
					this.OnParutionAnnuleeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MentionEdition1", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string MentionEdition1
		{
			get
			{
				return this._MentionEdition1;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string held by a
				// different instance raises nothing. IdLanguesEcriture differs: there, the
				// instance itself counts.
				if ((this._MentionEdition1 != value))
				{
					this.OnMentionEdition1Changing(value);
					this.SendPropertyChanging();
					// Null is accepted here despite the NOT NULL column.
					this._MentionEdition1 = value;
					this.SendPropertyChanged("MentionEdition1");
					this.OnMentionEdition1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MentionEdition2", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string MentionEdition2
		{
			get
			{
				return this._MentionEdition2;
			}
			set
			{
				// Compared by contents, like MentionEdition1, with the same acceptance of null.
				if ((this._MentionEdition2 != value))
				{
					this.OnMentionEdition2Changing(value);
					this.SendPropertyChanging();
					this._MentionEdition2 = value;
					this.SendPropertyChanged("MentionEdition2");
					this.OnMentionEdition2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Resume", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Resume
		{
			get
			{
				return this._Resume;
			}
			set
			{
				// Compared by contents. Null over null is equal, while null over an empty string
				// counts as a change.
				if ((this._Resume != value))
				{
					this.OnResumeChanging(value);
					this.SendPropertyChanging();
					this._Resume = value;
					this.SendPropertyChanged("Resume");
					this.OnResumeChanged();
				}
			}
		}
		
		/// <summary>
		/// The rowversion is produced by the database and read back after every insert and update.
		/// It is the only column used to detect concurrent edits: every other column has
		/// UpdateCheck.Never. A save against a row changed by someone else fails on this value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				// Binary compares byte contents, so an equal array wrapped in a new Binary raises
				// nothing.
				if ((this._Version != value))
				{
					this.OnVersionChanging(value);
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
					this.OnVersionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdOeuvre", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdOeuvre
		{
			get
			{
				return this._Migration_IdOeuvre;
			}
			set
			{
				// No association; a plain nullable number.
				if ((this._Migration_IdOeuvre != value))
				{
					this.OnMigration_IdOeuvreChanging(value);
					this.SendPropertyChanging();
					this._Migration_IdOeuvre = value;
					this.SendPropertyChanged("Migration_IdOeuvre");
					this.OnMigration_IdOeuvreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ds_cnodoc", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Ingres_ds_cnodoc
		{
			get
			{
				return this._Ingres_ds_cnodoc;
			}
			set
			{
				// Nullable decimal comparison by value, so 12 against 12.0 counts as equal and
				// raises nothing.
				if ((this._Ingres_ds_cnodoc != value))
				{
					this.OnIngres_ds_cnodocChanging(value);
					this.SendPropertyChanging();
					this._Ingres_ds_cnodoc = value;
					this.SendPropertyChanged("Ingres_ds_cnodoc");
					this.OnIngres_ds_cnodocChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_nb_cnonotice", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Ingres_nb_cnonotice
		{
			get
			{
				return this._Ingres_nb_cnonotice;
			}
			set
			{
				if ((this._Ingres_nb_cnonotice != value))
				{
					this.OnIngres_nb_cnonoticeChanging(value);
					this.SendPropertyChanging();
					this._Ingres_nb_cnonotice = value;
					this.SendPropertyChanged("Ingres_nb_cnonotice");
					this.OnIngres_nb_cnonoticeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ai_nnumartic", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> Ingres_ai_nnumartic
		{
			get
			{
				return this._Ingres_ai_nnumartic;
			}
			set
			{
				if ((this._Ingres_ai_nnumartic != value))
				{
					this.OnIngres_ai_nnumarticChanging(value);
					this.SendPropertyChanging();
					this._Ingres_ai_nnumartic = value;
					this.SendPropertyChanged("Ingres_ai_nnumartic");
					this.OnIngres_ai_nnumarticChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContenuCoffret", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ContenuCoffret
		{
			get
			{
				return this._ContenuCoffret;
			}
			set
			{
				if ((this._ContenuCoffret != value))
				{
					this.OnContenuCoffretChanging(value);
					this.SendPropertyChanging();
					// Affects NoCalipse and the accessibility rules at once, but the stored
					// Accessibilite only after SetCalculatedAccessibilite runs.
					this._ContenuCoffret = value;
					this.SendPropertyChanged("ContenuCoffret");
					this.OnContenuCoffretChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmpecherAccessibilite", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EmpecherAccessibilite
		{
			get
			{
				return this._EmpecherAccessibilite;
			}
			set
			{
				if ((this._EmpecherAccessibilite != value))
				{
					this.OnEmpecherAccessibiliteChanging(value);
					this.SendPropertyChanging();
					// Once this is set to true, GetRaisonInaccessibilité reports Empêchée whatever
					// the other inputs hold.
					this._EmpecherAccessibilite = value;
					this.SendPropertyChanged("EmpecherAccessibilite");
					this.OnEmpecherAccessibiliteChanged();
				}
			}
		}
		
		/// <summary>
		/// This points to another record of this same table, by its IdEnregistrement. The reverse
		/// side is the IdEnregistrementEnregistrement_Fiche collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrementPapier", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdEnregistrementPapier
		{
			get
			{
				return this._IdEnregistrementPapier;
			}
			set
			{
				if ((this._IdEnregistrementPapier != value))
				{
					// Guarded by the paper record reference. Once that is loaded, assign
					// IdEnregistrementPapierEnregistrement_Fiche, which copies the paper record's
					// IdEnregistrement into this field.
					if (this._IdEnregistrementPapierEnregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEnregistrementPapierChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrementPapier = value;
					this.SendPropertyChanged("IdEnregistrementPapier");
					this.OnIdEnregistrementPapierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDernierMouvement", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdDernierMouvement
		{
			get
			{
				return this._IdDernierMouvement;
			}
			set
			{
				if ((this._IdDernierMouvement != value))
				{
					// Guarded by ImportsFichiers_FichierONIXMouvement. Change the movement through
					// that property once it is loaded.
					if (this._ImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdDernierMouvementChanging(value);
					this.SendPropertyChanging();
					this._IdDernierMouvement = value;
					this.SendPropertyChanged("IdDernierMouvement");
					this.OnIdDernierMouvementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandDernierExport", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandDernierExport
		{
			get
			{
				return this._QuandDernierExport;
			}
			set
			{
				// Nullable timestamp with no association.
				if ((this._QuandDernierExport != value))
				{
					this.OnQuandDernierExportChanging(value);
					this.SendPropertyChanging();
					this._QuandDernierExport = value;
					this.SendPropertyChanged("QuandDernierExport");
					this.OnQuandDernierExportChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridiqueOrigineContenu", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdActeurJuridiqueOrigineContenu
		{
			get
			{
				return this._IdActeurJuridiqueOrigineContenu;
			}
			set
			{
				if ((this._IdActeurJuridiqueOrigineContenu != value))
				{
					// Guarded by _Societe_ActeurJuridique, the origin reference. The owner
					// reference guards IdActeurJuridiqueProprietaire instead.
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdActeurJuridiqueOrigineContenuChanging(value);
					this.SendPropertyChanging();
					this._IdActeurJuridiqueOrigineContenu = value;
					this.SendPropertyChanged("IdActeurJuridiqueOrigineContenu");
					this.OnIdActeurJuridiqueOrigineContenuChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Diffuseur", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Diffuseur
		{
			get
			{
				return this._Diffuseur;
			}
			set
			{
				// Compared by contents. Null is accepted despite the NOT NULL column.
				if ((this._Diffuseur != value))
				{
					this.OnDiffuseurChanging(value);
					this.SendPropertyChanging();
					this._Diffuseur = value;
					this.SendPropertyChanged("Diffuseur");
					this.OnDiffuseurChanged();
				}
			}
		}
		
		/// <summary>
		/// The database holds at most 13 characters. The setter below does not enforce that limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CNUFDiffuseur", DbType="NVarChar(13) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string CNUFDiffuseur
		{
			get
			{
				return this._CNUFDiffuseur;
			}
			set
			{
				if ((this._CNUFDiffuseur != value))
				{
					this.OnCNUFDiffuseurChanging(value);
					this.SendPropertyChanging();
					this._CNUFDiffuseur = value;
					this.SendPropertyChanged("CNUFDiffuseur");
					this.OnCNUFDiffuseurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PNB", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PNB
		{
			get
			{
				return this._PNB;
			}
			set
			{
				if ((this._PNB != value))
				{
					this.OnPNBChanging(value);
					this.SendPropertyChanging();
					this._PNB = value;
					this.SendPropertyChanged("PNB");
					this.OnPNBChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmbargoResume", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EmbargoResume
		{
			get
			{
				return this._EmbargoResume;
			}
			set
			{
				// This setter accepts true even when EmbargoResumePossible would refuse. The two
				// are not linked in this class.
				if ((this._EmbargoResume != value))
				{
					this.OnEmbargoResumeChanging(value);
					this.SendPropertyChanging();
					this._EmbargoResume = value;
					this.SendPropertyChanged("EmbargoResume");
					this.OnEmbargoResumeChanged();
				}
			}
		}
		
		/// <summary>
		/// An XElement is compared by reference here. Editing the existing element in place does
		/// not go through this setter and raises no change notification. Only assigning a different
		/// instance does.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesEcriture", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesEcriture
		{
			get
			{
				return this._IdLanguesEcriture;
			}
			set
			{
				// Reference comparison: two separate XElement instances with identical XML count
				// as different and raise a change.
				if ((this._IdLanguesEcriture != value))
				{
					this.OnIdLanguesEcritureChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesEcriture = value;
					this.SendPropertyChanged("IdLanguesEcriture");
					this.OnIdLanguesEcritureChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdFournisseur
		{
			get
			{
				return this._IdFournisseur;
			}
			set
			{
				if ((this._IdFournisseur != value))
				{
					// Guarded by Systeme_Fournisseur. Change the supplier through that property
					// once it is loaded.
					if (this._Systeme_Fournisseur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdFournisseurChanging(value);
					this.SendPropertyChanging();
					this._IdFournisseur = value;
					this.SendPropertyChanged("IdFournisseur");
					this.OnIdFournisseurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POD", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POD
		{
			get
			{
				return this._POD;
			}
			set
			{
				// Plain bit column with no guard or rule.
				if ((this._POD != value))
				{
					this.OnPODChanging(value);
					this.SendPropertyChanging();
					this._POD = value;
					this.SendPropertyChanged("POD");
					this.OnPODChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CNL", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CNL
		{
			get
			{
				return this._CNL;
			}
			set
			{
				if ((this._CNL != value))
				{
					this.OnCNLChanging(value);
					this.SendPropertyChanging();
					this._CNL = value;
					this.SendPropertyChanged("CNL");
					this.OnCNLChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateLeveeEmbargoDiffusion", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateLeveeEmbargoDiffusion
		{
			get
			{
				return this._DateLeveeEmbargoDiffusion;
			}
			set
			{
				// Nullable DateTime compared by ticks. Unlike DateEmbargo, the saved column keeps
				// the time.
				if ((this._DateLeveeEmbargoDiffusion != value))
				{
					this.OnDateLeveeEmbargoDiffusionChanging(value);
					this.SendPropertyChanging();
					this._DateLeveeEmbargoDiffusion = value;
					this.SendPropertyChanged("DateLeveeEmbargoDiffusion");
					this.OnDateLeveeEmbargoDiffusionChanged();
				}
			}
		}
		
		/// <summary>
		/// DossierLH is the only child table that cascades on delete. For every other child set,
		/// the children must be removed first, or deleting the record fails.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DossierLH_Fiche", Storage="_Enregistrement_DossierLH", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="CASCADE")]
		public EntitySet<Enregistrement_DossierLH> Enregistrement_DossierLH
		{
			get
			{
				return this._Enregistrement_DossierLH;
			}
			set
			{
				// Assign replaces the contents of the existing set in place. It runs the detach
				// callback for each item dropped and the attach callback for each item added; the
				// field itself is never swapped.
				this._Enregistrement_DossierLH.Assign(value);
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey both name IdEnregistrement, so an EAN row belongs here when its
		/// IdEnregistrement equals this record's primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_EAN_Fiche", Storage="_Enregistrement_EAN", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_EAN> Enregistrement_EAN
		{
			get
			{
				return this._Enregistrement_EAN;
			}
			set
			{
				this._Enregistrement_EAN.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ElementContenu_Fiche", Storage="_Enregistrement_ElementContenu", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_ElementContenu> Enregistrement_ElementContenu
		{
			get
			{
				return this._Enregistrement_ElementContenu;
			}
			set
			{
				this._Enregistrement_ElementContenu.Assign(value);
			}
		}
		
		/// <summary>
		/// Unlike the other child sets, this one matches on the child's IdEnregistrementLie. It
		/// lists the link rows that point to this record as their linked side. The one-to-one
		/// IdEnregistrementEnregistrement_Enregistrement matches on the child's Id instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_Fiche_Lie", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="IdEnregistrementLie", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Enregistrement> Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement;
			}
			set
			{
				this._Enregistrement_Enregistrement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Evenement_Fiche", Storage="_Enregistrement_Evenement", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Evenement> Enregistrement_Evenement
		{
			get
			{
				return this._Enregistrement_Evenement;
			}
			set
			{
				this._Enregistrement_Evenement.Assign(value);
			}
		}
		
		/// <summary>
		/// The origin content link. ThisKey is IdActeurJuridiqueOrigineContenu, and on the actor
		/// side this record sits in the collection named Enregistrement_Fiche.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_ActeurJuridique_OrigineContenu", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridiqueOrigineContenu", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				// The old parent is cleared on this side before it is removed from its collection.
				// The detach callback then sets this reference again, and clearing first stops
				// that from looping back here.
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				// This also runs when the same value is assigned while nothing is loaded yet, so
				// the first assignment always takes effect.
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						// The record is added to the new actor's collection before the key is
						// copied, so any callback that the add triggers still sees the old key
						// value.
						value.Enregistrement_Fiche.Add(this);
						// The key is taken from the actor's Id at this moment. A later change to
						// that Id is not copied again by this setter.
						this._IdActeurJuridiqueOrigineContenu = value.Id;
					}
					else
					{
						// Setting the association to null also clears the nullable key. The record
						// then saves with no origin actor.
						this._IdActeurJuridiqueOrigineContenu = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		/// <summary>
		/// The owner link. On the actor side this record lives in
		/// Fiche_ActeurJuridique_Proprietaire, not in Enregistrement_Fiche.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_ActeurJuridique_Proprietaire", Storage="_IdActeurJuridiqueProprietaireSociete_ActeurJuridique", ThisKey="IdActeurJuridiqueProprietaire", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique IdActeurJuridiqueProprietaireSociete_ActeurJuridique
		{
			get
			{
				return this._IdActeurJuridiqueProprietaireSociete_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._IdActeurJuridiqueProprietaireSociete_ActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._IdActeurJuridiqueProprietaireSociete_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdActeurJuridiqueProprietaireSociete_ActeurJuridique.Entity = null;
						previousValue.Fiche_ActeurJuridique_Proprietaire.Remove(this);
					}
					this._IdActeurJuridiqueProprietaireSociete_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Fiche_ActeurJuridique_Proprietaire.Add(this);
						// The key is written straight to the field, bypassing the
						// IdActeurJuridiqueProprietaire setter, its guard and its hooks. Only this
						// association's name is raised in PropertyChanged.
						this._IdActeurJuridiqueProprietaire = value.Id;
					}
					else
					{
						this._IdActeurJuridiqueProprietaire = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdActeurJuridiqueProprietaireSociete_ActeurJuridique");
				}
			}
		}
		
		/// <summary>
		/// The category is matched through the SmallInt IdCategorie against the category's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Categorie", Storage="_DescriptionPhysique_Categorie", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public DescriptionPhysique_Categorie DescriptionPhysique_Categorie
		{
			get
			{
				return this._DescriptionPhysique_Categorie.Entity;
			}
			set
			{
				DescriptionPhysique_Categorie previousValue = this._DescriptionPhysique_Categorie.Entity;
				if (((previousValue != value) 
							|| (this._DescriptionPhysique_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DescriptionPhysique_Categorie.Entity = null;
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._DescriptionPhysique_Categorie.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche.Add(this);
						// The category's Id is copied into the short key with no notification for
						// IdCategorie itself.
						this._IdCategorie = value.Id;
					}
					else
					{
						// IdCategorie is NOT NULL. Clearing this association writes 0 into the key
						// rather than null, and the save fails unless a category with Id 0 exists.
						this._IdCategorie = default(short);
					}
					this.SendPropertyChanged("DescriptionPhysique_Categorie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Commercialisable", Storage="_Commercialisation_Commercialisable", ThisKey="IdCommercialisable", OtherKey="Id", IsForeignKey=true)]
		public Commercialisation_Commercialisable Commercialisation_Commercialisable
		{
			get
			{
				return this._Commercialisation_Commercialisable.Entity;
			}
			set
			{
				Commercialisation_Commercialisable previousValue = this._Commercialisation_Commercialisable.Entity;
				if (((previousValue != value) 
							|| (this._Commercialisation_Commercialisable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Commercialisation_Commercialisable.Entity = null;
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._Commercialisation_Commercialisable.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche.Add(this);
						// Copied without raising PropertyChanged for IdCommercialisable, so
						// listeners bound to the key property are not told.
						this._IdCommercialisable = value.Id;
					}
					else
					{
						this._IdCommercialisable = default(Nullable<int>);
					}
					this.SendPropertyChanged("Commercialisation_Commercialisable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_DescriptionPhysique", Storage="_Enregistrement_DescriptionPhysique", ThisKey="IdDescriptionPhysique", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_DescriptionPhysique Enregistrement_DescriptionPhysique
		{
			get
			{
				return this._Enregistrement_DescriptionPhysique.Entity;
			}
			set
			{
				Enregistrement_DescriptionPhysique previousValue = this._Enregistrement_DescriptionPhysique.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_DescriptionPhysique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_DescriptionPhysique.Entity = null;
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._Enregistrement_DescriptionPhysique.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche.Add(this);
						this._IdDescriptionPhysique = value.Id;
					}
					else
					{
						this._IdDescriptionPhysique = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_DescriptionPhysique");
				}
			}
		}
		
		/// <summary>
		/// This association uses the primary key as its foreign key, so it sets the record's
		/// identity as well as its link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Enregistrement", Storage="_IdEnregistrementEnregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement IdEnregistrementEnregistrement_Enregistrement
		{
			get
			{
				return this._IdEnregistrementEnregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._IdEnregistrementEnregistrement_Enregistrement.Entity;
				if (((previousValue != value) 
							|| (this._IdEnregistrementEnregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdEnregistrementEnregistrement_Enregistrement.Entity = null;
						// The link is one-to-one. The old partner's single reference is set to
						// null, rather than removing this record from a collection.
						previousValue.Fiche_Enregistrement = null;
					}
					this._IdEnregistrementEnregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						// The partner's Fiche_Enregistrement is set before the key is copied. The
						// partner keeps at most one record through that single reference.
						value.Fiche_Enregistrement = this;
						// The primary key is copied from the partner's Id: with a partner of Id
						// 42, this record takes IdEnregistrement 42. Doing this on a record
						// already saved under another key changes its identity.
						this._IdEnregistrement = value.Id;
					}
					else
					{
						// Clearing this association writes 0 into the primary key of this record.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("IdEnregistrementEnregistrement_Enregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				Global_Etat previousValue = this._Global_Etat.Entity;
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Etat.Entity = null;
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche.Add(this);
						// Global_Etat.Id lands in _IdEtat directly, and the stored Accessibilite
						// is not recomputed here.
						this._IdEtat = value.Id;
					}
					else
					{
						// As with the category, a null state writes 0 into the NOT NULL IdEtat
						// column.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		/// <summary>
		/// Self association. Its OtherKey is the paper record's IdEnregistrement, not an Id column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Fiche_Papier", Storage="_IdEnregistrementPapierEnregistrement_Fiche", ThisKey="IdEnregistrementPapier", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche IdEnregistrementPapierEnregistrement_Fiche
		{
			get
			{
				return this._IdEnregistrementPapierEnregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._IdEnregistrementPapierEnregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._IdEnregistrementPapierEnregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdEnregistrementPapierEnregistrement_Fiche.Entity = null;
						// Removing this record from the old paper record's reverse collection runs
						// that collection's detach callback, which sets this same reference to
						// null again. The reference is already null and marked assigned, so that
						// nested call changes nothing.
						previousValue.IdEnregistrementEnregistrement_Fiche.Remove(this);
					}
					this._IdEnregistrementPapierEnregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.IdEnregistrementEnregistrement_Fiche.Add(this);
						// The key is copied from the paper record's IdEnregistrement. That key
						// must already be set, or this stores 0.
						this._IdEnregistrementPapier = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrementPapier = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdEnregistrementPapierEnregistrement_Fiche");
				}
			}
		}
		
		/// <summary>
		/// This is the other side of FK_Fiche_Fiche_Papier: the records whose
		/// IdEnregistrementPapier points to this one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Fiche_Papier", Storage="_IdEnregistrementEnregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrementPapier", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> IdEnregistrementEnregistrement_Fiche
		{
			get
			{
				return this._IdEnregistrementEnregistrement_Fiche;
			}
			set
			{
				// Assign runs the attach and detach callbacks, which set or clear each affected
				// record's paper record reference.
				this._IdEnregistrementEnregistrement_Fiche.Assign(value);
			}
		}
		
		/// <summary>
		/// Matches IdDernierMouvement against the Id of an import movement row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_FichierONIXMouvement", Storage="_ImportsFichiers_FichierONIXMouvement", ThisKey="IdDernierMouvement", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_FichierONIXMouvement ImportsFichiers_FichierONIXMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXMouvement.Entity;
			}
			set
			{
				ImportsFichiers_FichierONIXMouvement previousValue = this._ImportsFichiers_FichierONIXMouvement.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierONIXMouvement.Entity = null;
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._ImportsFichiers_FichierONIXMouvement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche.Add(this);
						this._IdDernierMouvement = value.Id;
					}
					else
					{
						this._IdDernierMouvement = default(Nullable<int>);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierONIXMouvement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Fournisseur Systeme_Fournisseur
		{
			get
			{
				return this._Systeme_Fournisseur.Entity;
			}
			set
			{
				Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Fournisseur.Entity = null;
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche.Add(this);
						// The supplier's Id is copied as a byte, with no notification for
						// IdFournisseur itself.
						this._IdFournisseur = value.Id;
					}
					else
					{
						// The supplier key is NOT NULL, so clearing this association writes 0.
						this._IdFournisseur = default(byte);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_NiveauComplétude", Storage="_Enregistrement_NiveauCompletude", ThisKey="IdNiveauCompletude", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_NiveauCompletude Enregistrement_NiveauCompletude
		{
			get
			{
				return this._Enregistrement_NiveauCompletude.Entity;
			}
			set
			{
				Enregistrement_NiveauCompletude previousValue = this._Enregistrement_NiveauCompletude.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_NiveauCompletude.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_NiveauCompletude.Entity = null;
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._Enregistrement_NiveauCompletude.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche.Add(this);
						this._IdNiveauCompletude = value.Id;
					}
					else
					{
						// The completeness level key is NOT NULL, so clearing this association
						// writes 0.
						this._IdNiveauCompletude = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_NiveauCompletude");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_RacineEditoriale", Storage="_Enregistrement_RacineEditoriale", ThisKey="IdRacineEditoriale", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_RacineEditoriale Enregistrement_RacineEditoriale
		{
			get
			{
				return this._Enregistrement_RacineEditoriale.Entity;
			}
			set
			{
				Enregistrement_RacineEditoriale previousValue = this._Enregistrement_RacineEditoriale.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_RacineEditoriale.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_RacineEditoriale.Entity = null;
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._Enregistrement_RacineEditoriale.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche.Add(this);
						this._IdRacineEditoriale = value.Id;
					}
					else
					{
						this._IdRacineEditoriale = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_RacineEditoriale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
		public Global_Source Global_Source
		{
			get
			{
				return this._Global_Source.Entity;
			}
			set
			{
				Global_Source previousValue = this._Global_Source.Entity;
				if (((previousValue != value) 
							|| (this._Global_Source.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Source.Entity = null;
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche.Add(this);
						this._IdSource = value.Id;
					}
					else
					{
						// The source key is NOT NULL, so clearing this association writes 0.
						this._IdSource = default(byte);
					}
					this.SendPropertyChanged("Global_Source");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Enregistrement_Fiche.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// The creating user key is NOT NULL, so clearing this association writes
						// 0.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurMiseAJourSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = null;
						// The updating user keeps this record in Fiche_Utilisateur_MiseAJour, a
						// different collection from the one used for the creating user.
						previousValue.Fiche_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Fiche_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Utilisateur_ValidationRED", Storage="_IdUtilisateurValidationREDSysteme_Utilisateur", ThisKey="IdUtilisateurValidationRED", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurValidationREDSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurValidationREDSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurValidationREDSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurValidationREDSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurValidationREDSysteme_Utilisateur.Entity = null;
						// On the validating user's side, this record sits in
						// Fiche_Utilisateur_ValidationRED.
						previousValue.Fiche_Utilisateur_ValidationRED.Remove(this);
					}
					this._IdUtilisateurValidationREDSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Fiche_Utilisateur_ValidationRED.Add(this);
						this._IdUtilisateurValidationRED = value.Id;
					}
					else
					{
						this._IdUtilisateurValidationRED = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurValidationREDSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// A record may have several ISBN rows, each carrying this record's IdEnregistrement.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ISBN_Fiche", Storage="_Enregistrement_ISBN", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_ISBN> Enregistrement_ISBN
		{
			get
			{
				return this._Enregistrement_ISBN;
			}
			set
			{
				this._Enregistrement_ISBN.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ISBN13_Fiche", Storage="_Enregistrement_ISBN13", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_ISBN13> Enregistrement_ISBN13
		{
			get
			{
				return this._Enregistrement_ISBN13;
			}
			set
			{
				this._Enregistrement_ISBN13.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_Fiche", Storage="_Enregistrement_LiaisonAuteur", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonAuteur> Enregistrement_LiaisonAuteur
		{
			get
			{
				return this._Enregistrement_LiaisonAuteur;
			}
			set
			{
				this._Enregistrement_LiaisonAuteur.Assign(value);
			}
		}
		
		/// <summary>
		/// At most one row of the child table points to this record. This side holds no key, so the
		/// setter writes no key field here, only the child's back reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonCLIL_Fiche", Storage="_Enregistrement_LiaisonCLIL", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Enregistrement_LiaisonCLIL Enregistrement_LiaisonCLIL
		{
			get
			{
				return this._Enregistrement_LiaisonCLIL.Entity;
			}
			set
			{
				Enregistrement_LiaisonCLIL previousValue = this._Enregistrement_LiaisonCLIL.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_LiaisonCLIL.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_LiaisonCLIL.Entity = null;
						// The previous child is cut loose by clearing its own reference. Its key
						// is handled by that child's own setter.
						previousValue.Enregistrement_Fiche = null;
					}
					this._Enregistrement_LiaisonCLIL.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche = this;
					}
					this.SendPropertyChanged("Enregistrement_LiaisonCLIL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Fiche", Storage="_Enregistrement_LiaisonDewey", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonDewey> Enregistrement_LiaisonDewey
		{
			get
			{
				return this._Enregistrement_LiaisonDewey;
			}
			set
			{
				this._Enregistrement_LiaisonDewey.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Enregistrement", Storage="_Enregistrement_LiaisonGenre", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonGenre> Enregistrement_LiaisonGenre
		{
			get
			{
				return this._Enregistrement_LiaisonGenre;
			}
			set
			{
				this._Enregistrement_LiaisonGenre.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonLexique_Enregistrement", Storage="_Enregistrement_LiaisonLexique", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonLexique> Enregistrement_LiaisonLexique
		{
			get
			{
				return this._Enregistrement_LiaisonLexique;
			}
			set
			{
				this._Enregistrement_LiaisonLexique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMarque_Fiche", Storage="_Enregistrement_LiaisonMarque", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonMarque> Enregistrement_LiaisonMarque
		{
			get
			{
				return this._Enregistrement_LiaisonMarque;
			}
			set
			{
				this._Enregistrement_LiaisonMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Fiche", Storage="_Enregistrement_LiaisonMatiere", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonMatiere> Enregistrement_LiaisonMatiere
		{
			get
			{
				return this._Enregistrement_LiaisonMatiere;
			}
			set
			{
				this._Enregistrement_LiaisonMatiere.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonPublic_Enregistrement", Storage="_Enregistrement_LiaisonPublic", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonPublic> Enregistrement_LiaisonPublic
		{
			get
			{
				return this._Enregistrement_LiaisonPublic;
			}
			set
			{
				this._Enregistrement_LiaisonPublic.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonSerie_Fiche", Storage="_Enregistrement_LiaisonSerie", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonSerie> Enregistrement_LiaisonSerie
		{
			get
			{
				return this._Enregistrement_LiaisonSerie;
			}
			set
			{
				this._Enregistrement_LiaisonSerie.Assign(value);
			}
		}
		
		/// <summary>
		/// Second one-to-one child, following the same pattern as Enregistrement_LiaisonCLIL: no
		/// key on this side, only back references.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Fiche", Storage="_Enregistrement_LiaisonTheme", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Enregistrement_LiaisonTheme Enregistrement_LiaisonTheme
		{
			get
			{
				return this._Enregistrement_LiaisonTheme.Entity;
			}
			set
			{
				Enregistrement_LiaisonTheme previousValue = this._Enregistrement_LiaisonTheme.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_LiaisonTheme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_LiaisonTheme.Entity = null;
						previousValue.Enregistrement_Fiche = null;
					}
					this._Enregistrement_LiaisonTheme.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche = this;
					}
					this.SendPropertyChanged("Enregistrement_LiaisonTheme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTitreForme_Fiche", Storage="_Enregistrement_LiaisonTitreForme", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonTitreForme> Enregistrement_LiaisonTitreForme
		{
			get
			{
				return this._Enregistrement_LiaisonTitreForme;
			}
			set
			{
				this._Enregistrement_LiaisonTitreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LivreEnLigne_Fiche", Storage="_Enregistrement_LivreEnLigne", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Enregistrement_LivreEnLigne Enregistrement_LivreEnLigne
		{
			get
			{
				return this._Enregistrement_LivreEnLigne.Entity;
			}
			set
			{
				Enregistrement_LivreEnLigne previousValue = this._Enregistrement_LivreEnLigne.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_LivreEnLigne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_LivreEnLigne.Entity = null;
						previousValue.Enregistrement_Fiche = null;
					}
					this._Enregistrement_LivreEnLigne.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche = this;
					}
					this.SendPropertyChanged("Enregistrement_LivreEnLigne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Mouvement_Fiche", Storage="_Enregistrement_Mouvement", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Enregistrement_Mouvement Enregistrement_Mouvement
		{
			get
			{
				return this._Enregistrement_Mouvement.Entity;
			}
			set
			{
				Enregistrement_Mouvement previousValue = this._Enregistrement_Mouvement.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Mouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Mouvement.Entity = null;
						previousValue.Enregistrement_Fiche = null;
					}
					this._Enregistrement_Mouvement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Fiche = this;
					}
					this.SendPropertyChanged("Enregistrement_Mouvement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Note_Fiche", Storage="_Enregistrement_Note", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Note> Enregistrement_Note
		{
			get
			{
				return this._Enregistrement_Note;
			}
			set
			{
				this._Enregistrement_Note.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Precedent_Fiche", Storage="_Enregistrement_Precedent", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Precedent> Enregistrement_Precedent
		{
			get
			{
				return this._Enregistrement_Precedent;
			}
			set
			{
				this._Enregistrement_Precedent.Assign(value);
			}
		}
		
		/// <summary>
		/// Precedent rows reached through IdEnregistrementLie. The same row can appear in this set
		/// of one record and in Enregistrement_Precedent of another.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Precedent_Fiche_Lie", Storage="_IdEnregistrementEnregistrement_Precedent", ThisKey="IdEnregistrement", OtherKey="IdEnregistrementLie", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Precedent> IdEnregistrementEnregistrement_Precedent
		{
			get
			{
				return this._IdEnregistrementEnregistrement_Precedent;
			}
			set
			{
				// Assign here goes through the IdEnregistrementLie callbacks, not through those of
				// Enregistrement_Precedent.
				this._IdEnregistrementEnregistrement_Precedent.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RDUE_Enregistrement_Fiche", Storage="_Enregistrement_RDUE", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RDUE> Enregistrement_RDUE
		{
			get
			{
				return this._Enregistrement_RDUE;
			}
			set
			{
				this._Enregistrement_RDUE.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Resume_Fiche", Storage="_Enregistrement_Resume", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Resume> Enregistrement_Resume
		{
			get
			{
				return this._Enregistrement_Resume;
			}
			set
			{
				this._Enregistrement_Resume.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreMentionNumerotation_Fiche", Storage="_Enregistrement_TitreMentionNumerotation", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_TitreMentionNumerotation> Enregistrement_TitreMentionNumerotation
		{
			get
			{
				return this._Enregistrement_TitreMentionNumerotation;
			}
			set
			{
				this._Enregistrement_TitreMentionNumerotation.Assign(value);
			}
		}		

		/// <summary>
		/// LINQ to SQL subscribes here for attached entities. It uses the first notification to
		/// copy the original values before they are overwritten.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Raised after each write, with the property or association name, for bindings and other
		/// listeners.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
				
		/// <summary>
		/// Every attach and detach also raises PropertyChanging on this record, so editing a child
		/// collection marks the parent as being modified.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is created for each call, so listeners receive the name
		/// of the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// The name passed is the property name, or the association name for reference
				// properties, never the backing field name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// This is called by the EntitySet when an item is added. Setting the child's reference
		/// fills in the child's foreign key.
		/// </summary>
		private void attach_Enregistrement_DossierLH(Enregistrement_DossierLH entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		/// <summary>
		/// This is called when an item is removed. The child's reference and key are cleared, and
		/// the child row is not deleted.
		/// </summary>
		private void detach_Enregistrement_DossierLH(Enregistrement_DossierLH entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		/// <summary>
		/// Runs inside EntitySet.Add for Enregistrement_EAN, so the child already points to this
		/// record once Add returns.
		/// </summary>
		private void attach_Enregistrement_EAN(Enregistrement_EAN entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		/// <summary>
		/// Runs inside Remove, and inside Assign for each EAN row that is dropped.
		/// </summary>
		private void detach_Enregistrement_EAN(Enregistrement_EAN entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		/// <summary>
		/// Serves FK_ElementContenu_Fiche. Adding the child through the collection is enough to
		/// link it.
		/// </summary>
		private void attach_Enregistrement_ElementContenu(Enregistrement_ElementContenu entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_ElementContenu(Enregistrement_ElementContenu entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		/// <summary>
		/// The child's Enregistrement_Fiche here is the side matched on IdEnregistrementLie, as the
		/// association on Enregistrement_Enregistrement declares.
		/// </summary>
		private void attach_Enregistrement_Enregistrement(Enregistrement_Enregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_Enregistrement(Enregistrement_Enregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		/// <summary>
		/// Serves FK_Evenement_Fiche, in the same way as the other child collections.
		/// </summary>
		private void attach_Enregistrement_Evenement(Enregistrement_Evenement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_Evenement(Enregistrement_Evenement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		/// <summary>
		/// Adding a record to this collection makes this record its paper record.
		/// </summary>
		private void attach_IdEnregistrementEnregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdEnregistrementPapierEnregistrement_Fiche = this;
		}
		
		private void detach_IdEnregistrementEnregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			// Clearing the reference sends the child through its own setter, which sets its
			// IdEnregistrementPapier to null. The child stays in place as a record with no paper
			// record.
			entity.IdEnregistrementPapierEnregistrement_Fiche = null;
		}
		
		/// <summary>
		/// Serves FK_ISBN_Fiche. The ISBN13 set has its own callback pair below.
		/// </summary>
		private void attach_Enregistrement_ISBN(Enregistrement_ISBN entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_ISBN(Enregistrement_ISBN entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_ISBN13(Enregistrement_ISBN13 entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_ISBN13(Enregistrement_ISBN13 entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		/// <summary>
		/// Each author link added here raises PropertyChanging on this record first. A tracked
		/// record therefore takes its snapshot at this point, even though none of its columns move.
		/// </summary>
		private void attach_Enregistrement_LiaisonAuteur(Enregistrement_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_LiaisonAuteur(Enregistrement_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		/// <summary>
		/// Serves FK_LiaisonDewey_Fiche.
		/// </summary>
		private void attach_Enregistrement_LiaisonDewey(Enregistrement_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_LiaisonDewey(Enregistrement_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		/// <summary>
		/// Serves FK_LiaisonGenre_Enregistrement.
		/// </summary>
		private void attach_Enregistrement_LiaisonGenre(Enregistrement_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_LiaisonGenre(Enregistrement_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		/// <summary>
		/// Serves FK_LiaisonLexique_Enregistrement.
		/// </summary>
		private void attach_Enregistrement_LiaisonLexique(Enregistrement_LiaisonLexique entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_LiaisonLexique(Enregistrement_LiaisonLexique entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_LiaisonMarque(Enregistrement_LiaisonMarque entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_LiaisonMarque(Enregistrement_LiaisonMarque entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_LiaisonMatiere(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_LiaisonMatiere(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_LiaisonPublic(Enregistrement_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_LiaisonPublic(Enregistrement_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_LiaisonSerie(Enregistrement_LiaisonSerie entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_LiaisonSerie(Enregistrement_LiaisonSerie entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_LiaisonTitreForme(Enregistrement_LiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_LiaisonTitreForme(Enregistrement_LiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_Note(Enregistrement_Note entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_Note(Enregistrement_Note entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_Precedent(Enregistrement_Precedent entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_Precedent(Enregistrement_Precedent entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		/// <summary>
		/// Items added here are linked through the IdEnregistrementLie side of the Precedent row,
		/// not through its IdEnregistrement side.
		/// </summary>
		private void attach_IdEnregistrementEnregistrement_Precedent(Enregistrement_Precedent entity)
		{
			// The notification comes first, as in every callback, so this record's original values
			// are captured before the child changes.
			this.SendPropertyChanging();
			entity.IdEnregistrementLieEnregistrement_Fiche = this;
		}
		
		private void detach_IdEnregistrementEnregistrement_Precedent(Enregistrement_Precedent entity)
		{
			this.SendPropertyChanging();
			// Removing a row here only detaches its linked side. Its IdEnregistrement side, and
			// the Enregistrement_Precedent set of the record it belongs to, are not affected.
			entity.IdEnregistrementLieEnregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_RDUE(Enregistrement_RDUE entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_RDUE(Enregistrement_RDUE entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_Resume(Enregistrement_Resume entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_Resume(Enregistrement_Resume entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}
		
		private void attach_Enregistrement_TitreMentionNumerotation(Enregistrement_TitreMentionNumerotation entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = this;
		}
		
		private void detach_Enregistrement_TitreMentionNumerotation(Enregistrement_TitreMentionNumerotation entity)
		{
			// Last callback pair. Like the others, it raises PropertyChanging on this record
			// before touching the child.
			this.SendPropertyChanging();
			entity.Enregistrement_Fiche = null;
		}

		/// <summary>
		/// This is a subset of CalculateAccessibiliteExpression: there is no IdEtat check and no
		/// ContenuCoffret check. The date is always today, truncated, with the embargo date itself
		/// still blocked.
		/// </summary>
		public static System.Linq.Expressions.Expression<System.Func<Enregistrement_Fiche, bool>> CalculatedAccessibiliteCommercialeExpression = (dbFiche => !dbFiche.EmpecherAccessibilite && !dbFiche.EditeurHorsPerimetre && !dbFiche.ParutionAnnulee && (!dbFiche.DateEmbargo.HasValue || dbFiche.DateEmbargo.Value < System.DateTime.Now.Date));
		/// <summary>
		/// This must stay below CalculatedAccessibiliteCommercialeExpression for the same reason:
		/// Compile needs that field to be initialized already.
		/// </summary>
		static System.Func<Enregistrement_Fiche, bool> CalculatedAccessibiliteCommercialeFunc = CalculatedAccessibiliteCommercialeExpression.Compile();

		/// <summary>
		/// Records are accessible only when all six rules pass. fromDate should be a date with no
		/// time part. The embargo must be strictly earlier than fromDate, so on the embargo day
		/// itself the record is still blocked. Kept as an expression so it can be used inside
		/// queries as well as compiled.
		/// </summary>
		public static System.Linq.Expressions.Expression<System.Func<Enregistrement_Fiche, System.DateTime, bool>> CalculateAccessibiliteExpression = (dbFiche, fromDate) =>
		   dbFiche.IdEtat == Constants.Global.Etat.Valide.GetId()
		   && !dbFiche.EmpecherAccessibilite
		   && !dbFiche.EditeurHorsPerimetre
		   && !dbFiche.ParutionAnnulee
		   && (!dbFiche.DateEmbargo.HasValue || dbFiche.DateEmbargo.Value < fromDate)
		   && !dbFiche.ContenuCoffret;

		/// <summary>
		/// A link counts as accessible when the record at either end passes the full set of rules.
		/// It does not require both ends to pass. Each side repeats the conditions of
		/// CalculateAccessibiliteExpression with today's date, so any rule change must be made here
		/// as well.
		/// </summary>
		public static System.Linq.Expressions.Expression<System.Func<Enregistrement_Enregistrement, bool>> CalculateAccessibiliteIsuNowExpression = (ee =>
				(ee.Fiche_Enregistrement.IdEtat == Constants.Global.Etat.Valide.GetId()
					&& !ee.Fiche_Enregistrement.EmpecherAccessibilite
					&& !ee.Fiche_Enregistrement.EditeurHorsPerimetre
					&& !ee.Fiche_Enregistrement.ParutionAnnulee
					&& (!ee.Fiche_Enregistrement.DateEmbargo.HasValue || ee.Fiche_Enregistrement.DateEmbargo.Value < System.DateTime.Now.Date)
					&& !ee.Fiche_Enregistrement.ContenuCoffret)
				|| (ee.Enregistrement_Fiche.IdEtat == Constants.Global.Etat.Valide.GetId()
					&& !ee.Enregistrement_Fiche.EmpecherAccessibilite
					&& !ee.Enregistrement_Fiche.EditeurHorsPerimetre
					&& !ee.Enregistrement_Fiche.ParutionAnnulee
					&& (!ee.Enregistrement_Fiche.DateEmbargo.HasValue || ee.Enregistrement_Fiche.DateEmbargo.Value < System.DateTime.Now.Date)
					&& !ee.Enregistrement_Fiche.ContenuCoffret));
		/// <summary>
		/// This field must stay below CalculateAccessibiliteExpression in this file. Static
		/// initializers run in text order, and Compile on a field that is not yet set throws when
		/// the type is first used. The compiled delegate is built once and reused by both
		/// GetCalculatedAccessibilite overloads.
		/// </summary>
		static System.Func<Enregistrement_Fiche, System.DateTime, bool> CalculateAccessibiliteFunc = CalculateAccessibiliteExpression.Compile();
	}
}
#pragma warning restore 1591
