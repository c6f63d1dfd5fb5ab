/*
 * Maps the Commercialisation.Lien table to a LINQ to SQL entity and builds the text key kept in
 * its AttributsUniqueCode column. CreateAttributsUniqueCode turns included and excluded id lists
 * for localités, produits, réseaux de vente and spécialités into one string by calling
 * AppendAttributs once per kind, in a fixed order. Column setters raise PropertyChanging before a
 * change and PropertyChanged after it. A foreign key column refuses a direct change once its
 * related entity is loaded or assigned. Association setters keep both sides in step: setting a
 * parent moves this entity between the parents' collections and copies the parent key, while the
 * five child EntitySets set each child's back-reference through the attach and detach callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Data.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Entity for one Commercialisation.Lien row; the association mappings below join its five
	/// child sets to it by matching each child's IdLien against this row's Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Commercialisation.Lien")]
	public class Commercialisation_Lien : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
        #region Attribut Code

        /// <summary>
        /// Préfixe des localités dans le code unique des attributs.
        /// </summary>
        public const string AttributsUniqueCodeLocalitePrefix = "L";

        /// <summary>
        /// Préfixe des produits dans le code unique des attributs.
        /// </summary>
        public const string AttributsUniqueCodeProduitPrefix = "P";

        /// <summary>
        /// Préfixe des réseaux de vente dans le code unique des attributs.
        /// </summary>
        public const string AttributsUniqueCodeReseauDeVentePrefix = "R";

        /// <summary>
        /// Préfixe des spécialités dans le code unique des attributs.
        /// </summary>
        public const string AttributsUniqueCodeSpecialitePrefix = "S";

        /// <summary>
        /// Calcule à partir des listes INCLURE et EXCLURE une chaine de caractères unique.
        /// </summary>
        /// <param name="lienC15n"></param>
        /// <returns></returns>
        /// <remarks>
        /// Le code suis le format suivant :
        /// 
        /// Prefix = Constante de type de lien 
        /// Inclure par attribut Id = "+{Id}"
        /// Exclure par attribut Id = "-{Id}"  
        /// 
        /// 
        /// Ex : 
        /// produit - P+1+15-38
        /// localite - L+45+52+389-7
        /// </remarks>
        public static string CreateAttributsUniqueCode(Lien lienC15n)
        {
            // Passes on the eight lists of the given Lien unchanged; a null lienC15n throws
            // NullReferenceException here, and a null list throws from OrderBy inside
            // AppendAttributs.
            return CreateAttributsUniqueCode(
                lienC15n.IdLocaliteInclure, lienC15n.IdLocaliteExclure, 
                lienC15n.IdProduitInclure, lienC15n.IdProduitExclure,
                lienC15n.IdReseauDeVenteInclure, lienC15n.IdReseauDeVenteExclure,
                lienC15n.IdSpecialiteInclure, lienC15n.IdSpecialiteExclure);
        }

        /// <summary>
        /// Calcule à partir des listes INCLURE et EXCLURE une chaine de caractères unique.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// Le code suis le format suivant :
        /// 
        /// Prefix = Constante de type de lien 
        /// Inclure par attribut Id = "+{Id}"
        /// Exclure par attribut Id = "-{Id}"  
        /// 
        /// 
        /// Ex : 
        /// produit - P+1+15-38
        /// localite - L+45+52+389-7
        /// </remarks>
        public static string CreateAttributsUniqueCode(
            IEnumerable<int> idLocaliteInclure, IEnumerable<int> idLocaliteExclure, 
            IEnumerable<short> idProduitInclure, IEnumerable<short> idProduitExclure,
            IEnumerable<short> idReseauDeVenteInclure, IEnumerable<short> idReseauDeVenteExclure,
            IEnumerable<short> idSpecialiteInclure, IEnumerable<short> idSpecialiteExclure)
        {
            // Sections are concatenated with no separator between them, e.g. localités included
            // {52,45} and excluded {7}, plus produits included {15,1}, give L+45+52-7P+1+15; the
            // réseau and spécialité sections vanish because their lists are empty.
            var sb = new StringBuilder();

            // The order L, P, R, S is part of the code, so reordering these calls changes the code
            // built for the same lists and it no longer matches codes already stored.
            AppendAttributs(sb, AttributsUniqueCodeLocalitePrefix, idLocaliteInclure, idLocaliteExclure);
            AppendAttributs(sb, AttributsUniqueCodeProduitPrefix, idProduitInclure, idProduitExclure);
            AppendAttributs(sb, AttributsUniqueCodeReseauDeVentePrefix, idReseauDeVenteInclure, idReseauDeVenteExclure);
            AppendAttributs(sb, AttributsUniqueCodeSpecialitePrefix, idSpecialiteInclure, idSpecialiteExclure);

            // All eight lists empty gives an empty string, never null.
            return sb.ToString();
        }

        /// <summary>
        /// Appends one section: the prefix, then each included id in ascending order as +id, then
        /// each excluded id in ascending order as -id. Sorting makes the result independent of the
        /// order of the input lists; duplicates are kept, so included {1,1} gives +1+1.
        /// </summary>
        private static void AppendAttributs<T>(StringBuilder sb, string prefix, IEnumerable<T> inclure, IEnumerable<T> exclure)
        {
            // Records whether any id followed the prefix, because a section with no ids must leave
            // nothing in sb.
            var somethingAppended = false;
            sb.Append(prefix);
            // OrderBy uses the default comparer of T, so ids sort as numbers and 52 comes before
            // 389, unlike a text sort.
            foreach (var id in inclure.OrderBy(id => id))
            {
                sb.Append('+').Append(id);
                somethingAppended = true;
            }
            // Excluded ids always follow all included ones, whatever their values: produits
            // included {38} and excluded {1} give P+38-1.
            foreach (var id in exclure.OrderBy(id => id))
            {
                sb.Append('-').Append(id);
                somethingAppended = true;
            }
            // Shortening by the prefix length is exact because the prefix was the last text
            // appended and nothing followed it, so sb returns to its length from before this call.
            if (!somethingAppended) sb.Length -= prefix.Length; // remove the prefix
        }

        #endregion
        #region private variables

        /// <summary>
        /// One shared instance with an empty property name, so PropertyChanging never says which
        /// property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;
		
		/// <summary>
		/// Foreign key to Societe_DepartementCommercial, matched on that entity's IdActeurJuridique
		/// rather than on an Id.
		/// </summary>
		private int _IdActeurJuridique;
		
		/// <summary>
		/// Foreign key to Commercialisation_Type.Id.
		/// </summary>
		private byte _IdType;
		
		private System.DateTime _QuandCreation;
		
		/// <summary>
		/// Key of the creating user, paired with _Systeme_Utilisateur.
		/// </summary>
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		/// <summary>
		/// Nullable key of the updating user, paired with
		/// _IdUtilisateurMiseAJourSysteme_Utilisateur.
		/// </summary>
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		private string _Ingres_cg_ccible;
		
		private string _AttributsUniqueCode;
		
		/// <summary>
		/// Parent references; once one has been loaded or assigned, the setter of its key column
		/// throws instead of changing the key.
		/// </summary>
		private EntityRef<Societe_DepartementCommercial> _Societe_DepartementCommercial;
		
		private EntityRef<Commercialisation_Type> _Commercialisation_Type;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// A second reference to the user table, kept apart from _Systeme_Utilisateur, which holds
		/// the creating user.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		/// <summary>
		/// Child rows whose IdLien equals this row's Id; each set is created in the constructor
		/// with its attach and detach callbacks.
		/// </summary>
		private EntitySet<Commercialisation_LienHierarchie> _Commercialisation_LienHierarchie;
		
		private EntitySet<Commercialisation_LienLocalite> _Commercialisation_LienLocalite;
		
		private EntitySet<Commercialisation_LienReseauDeVente> _Commercialisation_LienReseauDeVente;
		
		private EntitySet<Commercialisation_LienSpecialite> _Commercialisation_LienSpecialite;
		
		private EntitySet<Commercialisation_LienProduit> _Commercialisation_LienProduit;

		#endregion

        #region Constructor

		/// <summary>
		/// Creates the EntityRefs empty and gives each EntitySet its callbacks, so adding a child
		/// to a set points that child's Commercialisation_Lien at this entity and removing it
		/// clears that reference.
		/// </summary>
		public Commercialisation_Lien()
		{
			this._Societe_DepartementCommercial = default(EntityRef<Societe_DepartementCommercial>);
			this._Commercialisation_Type = default(EntityRef<Commercialisation_Type>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Commercialisation_LienHierarchie = new EntitySet<Commercialisation_LienHierarchie>(new Action<Commercialisation_LienHierarchie>(this.attach_Commercialisation_LienHierarchie), new Action<Commercialisation_LienHierarchie>(this.detach_Commercialisation_LienHierarchie));
			this._Commercialisation_LienLocalite = new EntitySet<Commercialisation_LienLocalite>(new Action<Commercialisation_LienLocalite>(this.attach_Commercialisation_LienLocalite), new Action<Commercialisation_LienLocalite>(this.detach_Commercialisation_LienLocalite));
			this._Commercialisation_LienReseauDeVente = new EntitySet<Commercialisation_LienReseauDeVente>(new Action<Commercialisation_LienReseauDeVente>(this.attach_Commercialisation_LienReseauDeVente), new Action<Commercialisation_LienReseauDeVente>(this.detach_Commercialisation_LienReseauDeVente));
			this._Commercialisation_LienSpecialite = new EntitySet<Commercialisation_LienSpecialite>(new Action<Commercialisation_LienSpecialite>(this.attach_Commercialisation_LienSpecialite), new Action<Commercialisation_LienSpecialite>(this.detach_Commercialisation_LienSpecialite));
			this._Commercialisation_LienProduit = new EntitySet<Commercialisation_LienProduit>(new Action<Commercialisation_LienProduit>(this.attach_Commercialisation_LienProduit), new Action<Commercialisation_LienProduit>(this.detach_Commercialisation_LienProduit));
		}

        #endregion
		
		/// <summary>
		/// Identity key: the database assigns it on insert and AutoSync.OnInsert reads the new
		/// value back into this property.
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
				// Setters act only on a real change, so assigning the current value raises no
				// events.
				if ((this._Id != value))
				{
					// PropertyChanging fires before the field changes, so listeners still see the
					// old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridique", DbType="Int NOT NULL")]
		public int IdActeurJuridique
		{
			get
			{
				return this._IdActeurJuridique;
			}
			set
			{
				if ((this._IdActeurJuridique != value))
				{
					// Once the parent is loaded or assigned, the key must follow it, so a direct
					// change throws ForeignKeyReferenceAlreadyHasValueException; change
					// Societe_DepartementCommercial instead.
					if (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActeurJuridique = value;
					this.SendPropertyChanged("IdActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdType", DbType="TinyInt NOT NULL")]
		public byte IdType
		{
			get
			{
				return this._IdType;
			}
			set
			{
				if ((this._IdType != value))
				{
					// Same rule as IdActeurJuridique: set Commercialisation_Type instead once it
					// is loaded or assigned.
					if (this._Commercialisation_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdType = value;
					this.SendPropertyChanged("IdType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime NOT NULL")]
		public System.DateTime QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				if ((this._QuandCreation != value))
				{
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL")]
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
					// Set Systeme_Utilisateur instead once it is loaded or assigned.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandMiseAJour", DbType="DateTime")]
		public System.Nullable<System.DateTime> QuandMiseAJour
		{
			get
			{
				return this._QuandMiseAJour;
			}
			set
			{
				if ((this._QuandMiseAJour != value))
				{
					this.SendPropertyChanging();
					this._QuandMiseAJour = value;
					this.SendPropertyChanged("QuandMiseAJour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurMiseAJour", DbType="Int")]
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
					// Set IdUtilisateurMiseAJourSysteme_Utilisateur instead once it is loaded or
					// assigned.
					if (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurMiseAJour = value;
					this.SendPropertyChanged("IdUtilisateurMiseAJour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_cg_ccible", DbType="NVarChar(66)")]
		public string Ingres_cg_ccible
		{
			get
			{
				return this._Ingres_cg_ccible;
			}
			set
			{
				if ((this._Ingres_cg_ccible != value))
				{
					this.SendPropertyChanging();
					this._Ingres_cg_ccible = value;
					this.SendPropertyChanged("Ingres_cg_ccible");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches NOT NULL; an empty string from CreateAttributsUniqueCode still
		/// satisfies it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributsUniqueCode", DbType="VarChar(1024) NOT NULL", CanBeNull=false)]
		public string AttributsUniqueCode
		{
			get
			{
				return this._AttributsUniqueCode;
			}
			set
			{
				if ((this._AttributsUniqueCode != value))
				{
					this.SendPropertyChanging();
					this._AttributsUniqueCode = value;
					this.SendPropertyChanged("AttributsUniqueCode");
				}
			}
		}
		
		/// <summary>
		/// Joins on IdActeurJuridique on both sides, not on the parent's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_ActeurJuridique", Storage="_Societe_DepartementCommercial", ThisKey="IdActeurJuridique", OtherKey="IdActeurJuridique", IsForeignKey=true)]
		public Societe_DepartementCommercial Societe_DepartementCommercial
		{
			get
			{
				return this._Societe_DepartementCommercial.Entity;
			}
			set
			{
				Societe_DepartementCommercial previousValue = this._Societe_DepartementCommercial.Entity;
				// Runs on a real change, and also on the first assignment, even of the same value
				// or of null, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears the reference before removing this entity from the old parent's
						// collection, so if Remove calls back into this setter, that call finds no
						// previous value and does nothing.
						this._Societe_DepartementCommercial.Entity = null;
						previousValue.Commercialisation_Lien.Remove(this);
					}
					this._Societe_DepartementCommercial.Entity = value;
					if ((value != null))
					{
						// Adds this entity to the new parent's collection, then writes the key
						// field directly, bypassing the IdActeurJuridique setter, which would now
						// throw.
						value.Commercialisation_Lien.Add(this);
						this._IdActeurJuridique = value.IdActeurJuridique;
					}
					else
					{
						// A null parent resets the key to 0.
						this._IdActeurJuridique = default(int);
					}
					this.SendPropertyChanged("Societe_DepartementCommercial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Type", Storage="_Commercialisation_Type", ThisKey="IdType", OtherKey="Id", IsForeignKey=true)]
		public Commercialisation_Type Commercialisation_Type
		{
			get
			{
				return this._Commercialisation_Type.Entity;
			}
			set
			{
				Commercialisation_Type previousValue = this._Commercialisation_Type.Entity;
				if (((previousValue != value) 
							|| (this._Commercialisation_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Commercialisation_Type.Entity = null;
						previousValue.Commercialisation_Lien.Remove(this);
					}
					this._Commercialisation_Type.Entity = value;
					if ((value != null))
					{
						value.Commercialisation_Lien.Add(this);
						// IdType takes the type's Id, a byte like the column.
						this._IdType = value.Id;
					}
					else
					{
						this._IdType = default(byte);
					}
					this.SendPropertyChanged("Commercialisation_Type");
				}
			}
		}
		
		/// <summary>
		/// Creation user, listed in the user's Commercialisation_Lien collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Commercialisation_Lien.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Commercialisation_Lien.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						// Uses the user's Lien_Utilisateur_MiseAJour collection rather than
						// Commercialisation_Lien, so one user can be both creator and updater of a
						// row without the two links sharing a collection.
						previousValue.Lien_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lien_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Unlike the other parent keys, clearing this one sets the key back to
						// null rather than 0.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule NO ACTION: the database does not cascade a delete of this row to its
		/// hierarchie rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienHierarchie_Lien", Storage="_Commercialisation_LienHierarchie", ThisKey="Id", OtherKey="IdLien", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_LienHierarchie> Commercialisation_LienHierarchie
		{
			get
			{
				return this._Commercialisation_LienHierarchie;
			}
			set
			{
				// Assign replaces the set's contents with the items of value; the attach and
				// detach callbacks run for the children added and removed.
				this._Commercialisation_LienHierarchie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienLocalite_Lien", Storage="_Commercialisation_LienLocalite", ThisKey="Id", OtherKey="IdLien", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_LienLocalite> Commercialisation_LienLocalite
		{
			get
			{
				return this._Commercialisation_LienLocalite;
			}
			set
			{
				this._Commercialisation_LienLocalite.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienReseauDeVente_Lien", Storage="_Commercialisation_LienReseauDeVente", ThisKey="Id", OtherKey="IdLien", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_LienReseauDeVente> Commercialisation_LienReseauDeVente
		{
			get
			{
				return this._Commercialisation_LienReseauDeVente;
			}
			set
			{
				this._Commercialisation_LienReseauDeVente.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienSpecialite_Lien", Storage="_Commercialisation_LienSpecialite", ThisKey="Id", OtherKey="IdLien", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_LienSpecialite> Commercialisation_LienSpecialite
		{
			get
			{
				return this._Commercialisation_LienSpecialite;
			}
			set
			{
				this._Commercialisation_LienSpecialite.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Produit_Lien", Storage="_Commercialisation_LienProduit", ThisKey="Id", OtherKey="IdLien", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_LienProduit> Commercialisation_LienProduit
		{
			get
			{
				return this._Commercialisation_LienProduit;
			}
			set
			{
				this._Commercialisation_LienProduit.Assign(value);
			}
		}

        #region INotifyProperty* Management

        /// <summary>
        /// Raised before any column, association or child set of this entity changes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by every setter and every attach and detach callback before the change, always
        /// with the shared empty-name args.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds new args for each call because they carry the property name, unlike the shared
        /// changing args.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region entity set attachment

        /// <summary>
        /// Called by the EntitySet when a child is added; raises PropertyChanging on this parent,
        /// whose child collection changes, then points the child at this entity.
        /// </summary>
        private void attach_Commercialisation_LienHierarchie(Commercialisation_LienHierarchie entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Lien = this;
		}
		
		/// <summary>
		/// Called when a child leaves the set; clears the child's back-reference.
		/// </summary>
		private void detach_Commercialisation_LienHierarchie(Commercialisation_LienHierarchie entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Lien = null;
		}
		
		/// <summary>
		/// Same pattern as the hierarchie callbacks, for the localité set.
		/// </summary>
		private void attach_Commercialisation_LienLocalite(Commercialisation_LienLocalite entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Lien = this;
		}
		
		private void detach_Commercialisation_LienLocalite(Commercialisation_LienLocalite entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Lien = null;
		}
		
		/// <summary>
		/// Same pattern for the réseau de vente set.
		/// </summary>
		private void attach_Commercialisation_LienReseauDeVente(Commercialisation_LienReseauDeVente entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Lien = this;
		}
		
		private void detach_Commercialisation_LienReseauDeVente(Commercialisation_LienReseauDeVente entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Lien = null;
		}
		
		/// <summary>
		/// Same pattern for the spécialité set.
		/// </summary>
		private void attach_Commercialisation_LienSpecialite(Commercialisation_LienSpecialite entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Lien = this;
		}
		
		private void detach_Commercialisation_LienSpecialite(Commercialisation_LienSpecialite entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Lien = null;
		}
		
		/// <summary>
		/// Same pattern for the produit set.
		/// </summary>
		private void attach_Commercialisation_LienProduit(Commercialisation_LienProduit entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Lien = this;
		}
		
		private void detach_Commercialisation_LienProduit(Commercialisation_LienProduit entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Lien = null;
		}

        #endregion
    }
}
