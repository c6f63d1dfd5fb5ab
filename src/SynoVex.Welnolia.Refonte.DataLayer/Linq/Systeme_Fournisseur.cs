/*
 * Maps rows of the Systeme.Fournisseur table to objects for LINQ to SQL. Each object holds eleven
 * scalar columns keyed by a one-byte Id, plus twenty child collections linked through their
 * IdFournisseur columns. Every scalar setter compares the new value with the stored one, and only
 * when they differ raises PropertyChanging before the write and PropertyChanged after it. This
 * lets a DataContext snapshot old values and later build updates. The constructor wires each
 * EntitySet to a pair of private callbacks: adding an entity to a collection points it back at
 * this supplier, and removing it clears that reference, each after PropertyChanging is raised on
 * the supplier.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The table name is schema-qualified, so queries on this class read the Fournisseur table of
	/// the Systeme schema. Implementing both notification interfaces lets LINQ to SQL track changes
	/// through events instead of keeping a full copy of each loaded object for later comparison.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.Fournisseur")]
	public class Systeme_Fournisseur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is used for every changing notification.
		/// An empty name signals that the object as a whole is about to change, and reusing the
		/// instance avoids an allocation on each setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the primary key. As a byte it holds only 0 to 255, matching the
		/// TinyInt column, so at most 256 distinct suppliers can be keyed.
		/// </summary>
		private byte _Id;
		
		/// <summary>
		/// Starts null in a new object although the column is NOT NULL, so a value must be set
		/// before the row can be inserted.
		/// </summary>
		private string _CodeInterne;
		
		private string _Libelle;
		
		/// <summary>
		/// A byte like Id, so its values run from 0 to 255.
		/// </summary>
		private byte _Rang;
		
		/// <summary>
		/// This and the five flags below back Bit NOT NULL columns. A new object starts with each
		/// of them false until a value is assigned or loaded.
		/// </summary>
		private bool _Couverture;
		
		private bool _CopieNumeriqueArgumentaire;
		
		private bool _CopieNumeriqueTableDesMatieres;
		
		private bool _XmlArgumentaire;
		
		private bool _XmlTableDesMatieres;
		
		private bool _ONIX;
		
		/// <summary>
		/// Like the other two string fields, this is null in a new object until it is assigned or
		/// loaded from a row.
		/// </summary>
		private string _LieuDePublication;
		
		/// <summary>
		/// Twenty child collections follow, one per association property. Each is created in the
		/// constructor and the field is never reassigned, because the association setters copy into
		/// the existing set instead of swapping the field.
		/// </summary>
		private EntitySet<Blob_Argumentaire> _Blob_Argumentaire;
		
		private EntitySet<Blob_Image> _Blob_Image;
		
		private EntitySet<Blob_LivreEnLigne> _Blob_LivreEnLigne;
		
		private EntitySet<Blob_TableDesMatieres> _Blob_TableDesMatieres;
		
		private EntitySet<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntitySet<Congres_Congres> _Congres_Congres;
		
		private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntitySet<Enregistrement_FicheSupprime> _Enregistrement_FicheSupprime;
		
		private EntitySet<Enregistrement_Resume> _Enregistrement_Resume;
		
		private EntitySet<Export_ExportNoticesDetails> _Export_ExportNoticesDetails;
		
		private EntitySet<FluxAuto_ExternalDatas> _FluxAuto_ExternalDatas;
		
		private EntitySet<FluxAuto_Fichier> _FluxAuto_Fichier;
		
		private EntitySet<FluxAuto_FournisseursGestion> _FluxAuto_FournisseursGestion;
		
		private EntitySet<FluxAuto_MarquesGestion> _FluxAuto_MarquesGestion;
		
		private EntitySet<FluxAuto_Valise> _FluxAuto_Valise;
		
		private EntitySet<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;
		
		private EntitySet<ImportsFichiers_ExternalDatas> _ImportsFichiers_ExternalDatas;
		
		private EntitySet<ImportsFichiers_Valise> _ImportsFichiers_Valise;
		
		private EntitySet<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		private EntitySet<Personne_Personne> _Personne_Personne;

		/// <summary>
		/// Builds all child collections up front, so an object created in code has empty, usable
		/// sets before it is attached to any DataContext.
		/// </summary>
		public Systeme_Fournisseur()
		{
			// Each EntitySet receives the attach method as its onAdd action and the detach method
			// as its onRemove action. Reversing the pair would clear a child's supplier reference
			// when it is added and set it when it is removed.
			this._Blob_Argumentaire = new EntitySet<Blob_Argumentaire>(new Action<Blob_Argumentaire>(this.attach_Blob_Argumentaire), new Action<Blob_Argumentaire>(this.detach_Blob_Argumentaire));
			this._Blob_Image = new EntitySet<Blob_Image>(new Action<Blob_Image>(this.attach_Blob_Image), new Action<Blob_Image>(this.detach_Blob_Image));
			this._Blob_LivreEnLigne = new EntitySet<Blob_LivreEnLigne>(new Action<Blob_LivreEnLigne>(this.attach_Blob_LivreEnLigne), new Action<Blob_LivreEnLigne>(this.detach_Blob_LivreEnLigne));
			this._Blob_TableDesMatieres = new EntitySet<Blob_TableDesMatieres>(new Action<Blob_TableDesMatieres>(this.attach_Blob_TableDesMatieres), new Action<Blob_TableDesMatieres>(this.detach_Blob_TableDesMatieres));
			this._Collectivite_Collectivite = new EntitySet<Collectivite_Collectivite>(new Action<Collectivite_Collectivite>(this.attach_Collectivite_Collectivite), new Action<Collectivite_Collectivite>(this.detach_Collectivite_Collectivite));
			this._Congres_Congres = new EntitySet<Congres_Congres>(new Action<Congres_Congres>(this.attach_Congres_Congres), new Action<Congres_Congres>(this.detach_Congres_Congres));
			this._Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
			this._Enregistrement_FicheSupprime = new EntitySet<Enregistrement_FicheSupprime>(new Action<Enregistrement_FicheSupprime>(this.attach_Enregistrement_FicheSupprime), new Action<Enregistrement_FicheSupprime>(this.detach_Enregistrement_FicheSupprime));
			this._Enregistrement_Resume = new EntitySet<Enregistrement_Resume>(new Action<Enregistrement_Resume>(this.attach_Enregistrement_Resume), new Action<Enregistrement_Resume>(this.detach_Enregistrement_Resume));
			this._Export_ExportNoticesDetails = new EntitySet<Export_ExportNoticesDetails>(new Action<Export_ExportNoticesDetails>(this.attach_Export_ExportNoticesDetails), new Action<Export_ExportNoticesDetails>(this.detach_Export_ExportNoticesDetails));
			this._FluxAuto_ExternalDatas = new EntitySet<FluxAuto_ExternalDatas>(new Action<FluxAuto_ExternalDatas>(this.attach_FluxAuto_ExternalDatas), new Action<FluxAuto_ExternalDatas>(this.detach_FluxAuto_ExternalDatas));
			this._FluxAuto_Fichier = new EntitySet<FluxAuto_Fichier>(new Action<FluxAuto_Fichier>(this.attach_FluxAuto_Fichier), new Action<FluxAuto_Fichier>(this.detach_FluxAuto_Fichier));
			this._FluxAuto_FournisseursGestion = new EntitySet<FluxAuto_FournisseursGestion>(new Action<FluxAuto_FournisseursGestion>(this.attach_FluxAuto_FournisseursGestion), new Action<FluxAuto_FournisseursGestion>(this.detach_FluxAuto_FournisseursGestion));
			this._FluxAuto_MarquesGestion = new EntitySet<FluxAuto_MarquesGestion>(new Action<FluxAuto_MarquesGestion>(this.attach_FluxAuto_MarquesGestion), new Action<FluxAuto_MarquesGestion>(this.detach_FluxAuto_MarquesGestion));
			this._FluxAuto_Valise = new EntitySet<FluxAuto_Valise>(new Action<FluxAuto_Valise>(this.attach_FluxAuto_Valise), new Action<FluxAuto_Valise>(this.detach_FluxAuto_Valise));
			this._ImportsFichiers_Fichier = new EntitySet<ImportsFichiers_Fichier>(new Action<ImportsFichiers_Fichier>(this.attach_ImportsFichiers_Fichier), new Action<ImportsFichiers_Fichier>(this.detach_ImportsFichiers_Fichier));
			this._ImportsFichiers_ExternalDatas = new EntitySet<ImportsFichiers_ExternalDatas>(new Action<ImportsFichiers_ExternalDatas>(this.attach_ImportsFichiers_ExternalDatas), new Action<ImportsFichiers_ExternalDatas>(this.detach_ImportsFichiers_ExternalDatas));
			this._ImportsFichiers_Valise = new EntitySet<ImportsFichiers_Valise>(new Action<ImportsFichiers_Valise>(this.attach_ImportsFichiers_Valise), new Action<ImportsFichiers_Valise>(this.detach_ImportsFichiers_Valise));
			this._Oeuvre_Oeuvre = new EntitySet<Oeuvre_Oeuvre>(new Action<Oeuvre_Oeuvre>(this.attach_Oeuvre_Oeuvre), new Action<Oeuvre_Oeuvre>(this.detach_Oeuvre_Oeuvre));
			// Last of the twenty sets. After this, no association property returns null, even for
			// an object never loaded from the database.
			this._Personne_Personne = new EntitySet<Personne_Personne>(new Action<Personne_Personne>(this.attach_Personne_Personne), new Action<Personne_Personne>(this.detach_Personne_Personne));
		}

		/// <summary>
		/// LINQ to SQL uses this key to identify the row in its identity cache and in the WHERE
		/// clause of updates and deletes. Every child collection is matched on it through the
		/// child's IdFournisseur.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Only a real change notifies: assigning 5 over a stored 5 raises neither event.
				if ((this._Id != value))
				{
					// Raised before the write so a listening change tracker can record the old
					// value. Running it after the assignment would let the tracker capture the new
					// value instead.
					this.SendPropertyChanging();
					this._Id = value;
					// Raised after the write, carrying the property name so bound listeners can
					// refresh just this property.
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// The setter checks neither length nor null. A 40-character value is stored in memory
		/// unchanged, and the 32-character limit lives only in the column declaration.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				// C# string != compares content, not references. Assigning an equal string built
				// elsewhere, such as "A" over "A", therefore raises no event.
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}

		/// <summary>
		/// Same pattern as CodeInterne but with a 256-character column. The assigned value is kept
		/// as given, with no trimming or truncation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}

		/// <summary>
		/// Nothing here checks uniqueness or ordering of this value across suppliers; it is stored
		/// as assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}

		/// <summary>
		/// Each flag setter follows the same compare, notify, write, notify sequence. Setting a
		/// flag to true twice raises events only the first time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Couverture", DbType="Bit NOT NULL")]
		public bool Couverture
		{
			get
			{
				return this._Couverture;
			}
			set
			{
				if ((this._Couverture != value))
				{
					this.SendPropertyChanging();
					this._Couverture = value;
					this.SendPropertyChanged("Couverture");
				}
			}
		}

		/// <summary>
		/// Independent of the other flags; changing it alone raises one changing and one changed
		/// event.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CopieNumeriqueArgumentaire", DbType="Bit NOT NULL")]
		public bool CopieNumeriqueArgumentaire
		{
			get
			{
				return this._CopieNumeriqueArgumentaire;
			}
			set
			{
				if ((this._CopieNumeriqueArgumentaire != value))
				{
					this.SendPropertyChanging();
					this._CopieNumeriqueArgumentaire = value;
					this.SendPropertyChanged("CopieNumeriqueArgumentaire");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CopieNumeriqueTableDesMatieres", DbType="Bit NOT NULL")]
		public bool CopieNumeriqueTableDesMatieres
		{
			get
			{
				return this._CopieNumeriqueTableDesMatieres;
			}
			set
			{
				if ((this._CopieNumeriqueTableDesMatieres != value))
				{
					this.SendPropertyChanging();
					this._CopieNumeriqueTableDesMatieres = value;
					this.SendPropertyChanged("CopieNumeriqueTableDesMatieres");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XmlArgumentaire", DbType="Bit NOT NULL")]
		public bool XmlArgumentaire
		{
			get
			{
				return this._XmlArgumentaire;
			}
			set
			{
				if ((this._XmlArgumentaire != value))
				{
					this.SendPropertyChanging();
					this._XmlArgumentaire = value;
					this.SendPropertyChanged("XmlArgumentaire");
				}
			}
		}

		/// <summary>
		/// Like the other flags, comparing two bools means only a switch between true and false
		/// notifies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XmlTableDesMatieres", DbType="Bit NOT NULL")]
		public bool XmlTableDesMatieres
		{
			get
			{
				return this._XmlTableDesMatieres;
			}
			set
			{
				if ((this._XmlTableDesMatieres != value))
				{
					this.SendPropertyChanging();
					this._XmlTableDesMatieres = value;
					this.SendPropertyChanged("XmlTableDesMatieres");
				}
			}
		}

		/// <summary>
		/// The property name passed on change is "ONIX", exactly as declared, so listeners matching
		/// by name must use that casing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ONIX", DbType="Bit NOT NULL")]
		public bool ONIX
		{
			get
			{
				return this._ONIX;
			}
			set
			{
				if ((this._ONIX != value))
				{
					this.SendPropertyChanging();
					this._ONIX = value;
					this.SendPropertyChanged("ONIX");
				}
			}
		}

		/// <summary>
		/// Declared NVarChar(64) NOT NULL. As with the other strings, the setter enforces neither
		/// limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LieuDePublication", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string LieuDePublication
		{
			get
			{
				return this._LieuDePublication;
			}
			set
			{
				if ((this._LieuDePublication != value))
				{
					this.SendPropertyChanging();
					this._LieuDePublication = value;
					this.SendPropertyChanged("LieuDePublication");
				}
			}
		}

		/// <summary>
		/// Holds children whose IdFournisseur equals this Id. DeleteRule NO ACTION records that
		/// deleting the supplier row does not cascade to these child rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Argumentaire_Fournisseur", Storage="_Blob_Argumentaire", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Blob_Argumentaire> Blob_Argumentaire
		{
			get
			{
				return this._Blob_Argumentaire;
			}
			set
			{
				// Assign replaces the set's contents with the given entities while keeping this
				// same EntitySet object and the callbacks it was built with.
				this._Blob_Argumentaire.Assign(value);
			}
		}

		/// <summary>
		/// Same key pairing as the other associations: Id on this side, IdFournisseur on the child
		/// side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_Fournisseur", Storage="_Blob_Image", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Blob_Image> Blob_Image
		{
			get
			{
				return this._Blob_Image;
			}
			set
			{
				this._Blob_Image.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LivreEnLigne_Fournisseur", Storage="_Blob_LivreEnLigne", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Blob_LivreEnLigne> Blob_LivreEnLigne
		{
			get
			{
				return this._Blob_LivreEnLigne;
			}
			set
			{
				this._Blob_LivreEnLigne.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TableDesMatieres_Fournisseur", Storage="_Blob_TableDesMatieres", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Blob_TableDesMatieres> Blob_TableDesMatieres
		{
			get
			{
				return this._Blob_TableDesMatieres;
			}
			set
			{
				this._Blob_TableDesMatieres.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Fournisseur", Storage="_Collectivite_Collectivite", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Collectivite> Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite;
			}
			set
			{
				this._Collectivite_Collectivite.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Fournisseur", Storage="_Congres_Congres", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Congres> Congres_Congres
		{
			get
			{
				return this._Congres_Congres;
			}
			set
			{
				this._Congres_Congres.Assign(value);
			}
		}

		/// <summary>
		/// The getter returns the live set, so adding to it directly goes through the attach
		/// callback just as Assign does.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Fournisseur", Storage="_Enregistrement_Fiche", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche;
			}
			set
			{
				this._Enregistrement_Fiche.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FicheSupprime_Fournisseur", Storage="_Enregistrement_FicheSupprime", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_FicheSupprime> Enregistrement_FicheSupprime
		{
			get
			{
				return this._Enregistrement_FicheSupprime;
			}
			set
			{
				this._Enregistrement_FicheSupprime.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Resume_Fournisseur", Storage="_Enregistrement_Resume", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ExportNoticesDetails_Fournisseur", Storage="_Export_ExportNoticesDetails", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Export_ExportNoticesDetails> Export_ExportNoticesDetails
		{
			get
			{
				return this._Export_ExportNoticesDetails;
			}
			set
			{
				this._Export_ExportNoticesDetails.Assign(value);
			}
		}

		/// <summary>
		/// Children are matched on IdFournisseur, and each child's link back is kept by the attach
		/// and detach pair for this type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ExternalData_Fournisseur", Storage="_FluxAuto_ExternalDatas", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_ExternalDatas> FluxAuto_ExternalDatas
		{
			get
			{
				return this._FluxAuto_ExternalDatas;
			}
			set
			{
				this._FluxAuto_ExternalDatas.Assign(value);
			}
		}

		/// <summary>
		/// Like every association here, the setter never replaces the field, so the constructor's
		/// callbacks stay bound for the object's lifetime.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fichier_Fournisseur", Storage="_FluxAuto_Fichier", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_Fichier> FluxAuto_Fichier
		{
			get
			{
				return this._FluxAuto_Fichier;
			}
			set
			{
				this._FluxAuto_Fichier.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FournisseursGestion_Fournisseur", Storage="_FluxAuto_FournisseursGestion", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FournisseursGestion> FluxAuto_FournisseursGestion
		{
			get
			{
				return this._FluxAuto_FournisseursGestion;
			}
			set
			{
				this._FluxAuto_FournisseursGestion.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MarquesGestion_Fournisseur", Storage="_FluxAuto_MarquesGestion", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_MarquesGestion> FluxAuto_MarquesGestion
		{
			get
			{
				return this._FluxAuto_MarquesGestion;
			}
			set
			{
				this._FluxAuto_MarquesGestion.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Valise_Fournisseur", Storage="_FluxAuto_Valise", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_Valise> FluxAuto_Valise
		{
			get
			{
				return this._FluxAuto_Valise;
			}
			set
			{
				this._FluxAuto_Valise.Assign(value);
			}
		}

		/// <summary>
		/// This set is separate from FluxAuto_Fichier, with its own Storage field and its own
		/// callbacks, so the two are filled and tracked independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fichier_Fournisseur", Storage="_ImportsFichiers_Fichier", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_Fichier> ImportsFichiers_Fichier
		{
			get
			{
				return this._ImportsFichiers_Fichier;
			}
			set
			{
				this._ImportsFichiers_Fichier.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ImportsFichiersExternalData_Fournisseur", Storage="_ImportsFichiers_ExternalDatas", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_ExternalDatas> ImportsFichiers_ExternalDatas
		{
			get
			{
				return this._ImportsFichiers_ExternalDatas;
			}
			set
			{
				this._ImportsFichiers_ExternalDatas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Valise_Fournisseur", Storage="_ImportsFichiers_Valise", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_Valise> ImportsFichiers_Valise
		{
			get
			{
				return this._ImportsFichiers_Valise;
			}
			set
			{
				this._ImportsFichiers_Valise.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Fournisseur", Storage="_Oeuvre_Oeuvre", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_Oeuvre> Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre;
			}
			set
			{
				this._Oeuvre_Oeuvre.Assign(value);
			}
		}

		/// <summary>
		/// Last association. Like the rest, it keys on Id against IdFournisseur and does not
		/// cascade deletes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_Fournisseur", Storage="_Personne_Personne", ThisKey="Id", OtherKey="IdFournisseur", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Personne> Personne_Personne
		{
			get
			{
				return this._Personne_Personne;
			}
			set
			{
				this._Personne_Personne.Assign(value);
			}
		}

		/// <summary>
		/// Raised with the shared empty-name arguments before any change, including link changes
		/// made by the attach and detach callbacks.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Raised after a scalar value changes, carrying that property's name. The attach and
		/// detach callbacks never raise it.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual, so a subclass may wrap the notification. An override that skips the base call
		/// would leave any tracker listening to PropertyChanging without notice of changes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the delegate is null, and this check keeps the call from
			// throwing a NullReferenceException.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new arguments object is built on each call because each carries a different
				// property name, unlike the shared changing arguments.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// onAdd action for Blob_Argumentaire. When an entity joins the set, the supplier first
		/// announces a change, then hands itself to the child's Systeme_Fournisseur property, so
		/// the child's side of the link matches the collection.
		/// </summary>
		private void attach_Blob_Argumentaire(Blob_Argumentaire entity)
		{
			this.SendPropertyChanging();
			// Assigning this after the notification means the tracker has already recorded the
			// supplier's state.
			entity.Systeme_Fournisseur = this;
		}
		
		/// <summary>
		/// onRemove action. After announcing the change, it sets the child's supplier reference to
		/// null, so a child taken out of the set no longer points here.
		/// </summary>
		private void detach_Blob_Argumentaire(Blob_Argumentaire entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		/// <summary>
		/// Same pairing for Blob_Image: announce the change, then point the added image at this
		/// supplier.
		/// </summary>
		private void attach_Blob_Image(Blob_Image entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_Blob_Image(Blob_Image entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_Blob_LivreEnLigne(Blob_LivreEnLigne entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_Blob_LivreEnLigne(Blob_LivreEnLigne entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_Blob_TableDesMatieres(Blob_TableDesMatieres entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_Blob_TableDesMatieres(Blob_TableDesMatieres entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		/// <summary>
		/// Collectivite_Collectivite children are relinked to this supplier when they join the set.
		/// </summary>
		private void attach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_Congres_Congres(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_Congres_Congres(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		/// <summary>
		/// Enregistrement_Fiche children take this supplier as their Systeme_Fournisseur on
		/// entering the set.
		/// </summary>
		private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_Enregistrement_FicheSupprime(Enregistrement_FicheSupprime entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_Enregistrement_FicheSupprime(Enregistrement_FicheSupprime entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_Enregistrement_Resume(Enregistrement_Resume entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_Enregistrement_Resume(Enregistrement_Resume entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_Export_ExportNoticesDetails(Export_ExportNoticesDetails entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_Export_ExportNoticesDetails(Export_ExportNoticesDetails entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		/// <summary>
		/// FluxAuto_ExternalDatas children are bound to this supplier as they are added.
		/// </summary>
		private void attach_FluxAuto_ExternalDatas(FluxAuto_ExternalDatas entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_FluxAuto_ExternalDatas(FluxAuto_ExternalDatas entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_FluxAuto_Fichier(FluxAuto_Fichier entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_FluxAuto_Fichier(FluxAuto_Fichier entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_FluxAuto_FournisseursGestion(FluxAuto_FournisseursGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_FluxAuto_FournisseursGestion(FluxAuto_FournisseursGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_FluxAuto_MarquesGestion(FluxAuto_MarquesGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_FluxAuto_MarquesGestion(FluxAuto_MarquesGestion entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		/// <summary>
		/// FluxAuto_Valise children are bound to this supplier as they are added.
		/// </summary>
		private void attach_FluxAuto_Valise(FluxAuto_Valise entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_FluxAuto_Valise(FluxAuto_Valise entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_ImportsFichiers_Fichier(ImportsFichiers_Fichier entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_ImportsFichiers_Fichier(ImportsFichiers_Fichier entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		private void attach_ImportsFichiers_ExternalDatas(ImportsFichiers_ExternalDatas entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_ImportsFichiers_ExternalDatas(ImportsFichiers_ExternalDatas entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		/// <summary>
		/// ImportsFichiers_Valise children follow the same attach sequence as the other types.
		/// </summary>
		private void attach_ImportsFichiers_Valise(ImportsFichiers_Valise entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_ImportsFichiers_Valise(ImportsFichiers_Valise entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		/// <summary>
		/// Oeuvre_Oeuvre children are pointed at this supplier after the changing notification.
		/// </summary>
		private void attach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		private void detach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
		
		/// <summary>
		/// Last onAdd action, for Personne_Personne. It raises PropertyChanging on the supplier,
		/// then sets the child's supplier to this object.
		/// </summary>
		private void attach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = this;
		}
		
		/// <summary>
		/// Last onRemove action. It nulls the removed person's supplier reference after the
		/// changing notification, matching the other nineteen detach methods.
		/// </summary>
		private void detach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Fournisseur = null;
		}
	}
}
