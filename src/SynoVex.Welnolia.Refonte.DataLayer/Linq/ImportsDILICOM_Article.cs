/*
 * Maps one row of the ImportsDILICOM.Article table onto a LINQ to SQL entity that the DataContext
 * change tracker can observe. Every column setter compares the new value with its backing field.
 * Only when they differ does it raise PropertyChanging, write the field, then raise
 * PropertyChanged with the property name. Five string columns and IdArticle also act as foreign
 * keys. Once the matching EntityRef holds a loaded or assigned entity, that column's setter
 * throws, and the key must change through the association property instead. The association
 * setters copy the key from the related entity and keep that entity's collection or back-reference
 * in step.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.Article")]
	public class ImportsDILICOM_Article : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every changing notification, so raising it allocates nothing.
		/// It names no property, so PropertyChanging handlers cannot tell which member is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key, and also the foreign key that the MouvementArticle association writes from
		/// that entity's Id.
		/// </summary>
		private int _IdArticle;
		
		private System.DateTime _DateParution;
		
		private string _TypeProduit;
		
		private System.Nullable<System.DateTime> _DateFinCommercialisation;
		
		private string _LibelleStandard;
		
		private string _LibelleCaisse;
		
		private string _PresentationMagasin;
		
		/// <summary>
		/// The four dimension fields map nullable Int columns, so null stays distinct from 0.
		/// </summary>
		private System.Nullable<int> _Epaisseur;
		
		private System.Nullable<int> _Largeur;
		
		private System.Nullable<int> _Hauteur;
		
		private System.Nullable<int> _Poids;
		
		private string _LibelleEtendu;
		
		private string _Editeur;
		
		private string _Collection;
		
		private string _Auteur;
		
		private string _PresentationEditeur;
		
		private string _IsbnArticle;
		
		private string _ReferenceFournisseur;
		
		private string _MnemoniqueCollection;
		
		private System.Nullable<int> _NumeroCollection;
		
		private int _Theme;
		
		private string _IsbnEditeur;
		
		private string _ProduitLie;
		
		private string _EAN13ProduitLie;
		
		private bool _CommandableParUnite;
		
		private bool _VenteEnColisMixte;
		
		private string _Symbolisation;
		
		private string _Diffusion;
		
		private System.Nullable<int> _NombreDeReferences;
		
		private System.Nullable<System.DateTime> _DateCreationServeur;
		
		private System.Nullable<System.DateTime> _DateDerniereModificationServeur;
		
		/// <summary>
		/// Each EntityRef holds the related row for one foreign key column. The association
		/// properties below read and replace its Entity, and the matching column setters refuse
		/// changes once HasLoadedOrAssignedValue is true.
		/// </summary>
		private EntityRef<ImportsDILICOM_Diffusion> _ImportsDILICOM_Diffusion;
		
		/// <summary>
		/// Unlike the other links, this one is keyed on IdArticle, the primary key, and the far
		/// side points back with a single reference rather than a collection.
		/// </summary>
		private EntityRef<ImportsDILICOM_MouvementArticle> _ImportsDILICOM_MouvementArticle;
		
		private EntityRef<ImportsDILICOM_PresentationEditeur> _ImportsDILICOM_PresentationEditeur;

		private EntityRef<ImportsDILICOM_PresentationMagasin> _ImportsDILICOM_PresentationMagasin;
		
		private EntityRef<ImportsDILICOM_ProduitLie> _ImportsDILICOM_ProduitLie;
		
		private EntityRef<ImportsDILICOM_Symbolisation> _ImportsDILICOM_Symbolisation;
		
		public ImportsDILICOM_Article()
		{
			// Every association starts as an empty reference with nothing assigned, so the key
			// column setters accept writes until an association is set or loaded.
			this._ImportsDILICOM_Diffusion = default(EntityRef<ImportsDILICOM_Diffusion>);
			this._ImportsDILICOM_MouvementArticle = default(EntityRef<ImportsDILICOM_MouvementArticle>);
			this._ImportsDILICOM_PresentationEditeur = default(EntityRef<ImportsDILICOM_PresentationEditeur>);
			this._ImportsDILICOM_PresentationMagasin = default(EntityRef<ImportsDILICOM_PresentationMagasin>);
			this._ImportsDILICOM_ProduitLie = default(EntityRef<ImportsDILICOM_ProduitLie>);
			this._ImportsDILICOM_Symbolisation = default(EntityRef<ImportsDILICOM_Symbolisation>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdArticle", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdArticle
		{
			get
			{
				return this._IdArticle;
			}
			set
			{
				// Equal values return early, so reassigning the current key raises no events.
				if ((this._IdArticle != value))
				{
					// Once the MouvementArticle reference is loaded or assigned, it owns the key.
					// For example, after assigning a movement with Id 5, setting IdArticle to 6
					// throws ForeignKeyReferenceAlreadyHasValueException, so the column and the
					// object never disagree.
					if (this._ImportsDILICOM_MouvementArticle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing is raised before the field is written so a listener can still read
					// the old value; Changed follows the write.
					this.SendPropertyChanging();
					this._IdArticle = value;
					this.SendPropertyChanged("IdArticle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateParution", DbType="Date NOT NULL")]
		public System.DateTime DateParution
		{
			get
			{
				return this._DateParution;
			}
			set
			{
				if ((this._DateParution != value))
				{
					this.SendPropertyChanging();
					this._DateParution = value;
					this.SendPropertyChanged("DateParution");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells the mapping the column is NOT NULL; the setter itself performs no
		/// null or length check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeProduit", DbType="Char(2) NOT NULL", CanBeNull=false)]
		public string TypeProduit
		{
			get
			{
				return this._TypeProduit;
			}
			set
			{
				// String inequality here is ordinal value comparison, so a change of case alone
				// counts as a change and raises both events.
				if ((this._TypeProduit != value))
				{
					this.SendPropertyChanging();
					this._TypeProduit = value;
					this.SendPropertyChanged("TypeProduit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFinCommercialisation", DbType="Date")]
		public System.Nullable<System.DateTime> DateFinCommercialisation
		{
			get
			{
				return this._DateFinCommercialisation;
			}
			set
			{
				// This is a lifted Nullable comparison: going from null to a date, or from a date
				// to null, counts as a change, while null to null does not.
				if ((this._DateFinCommercialisation != value))
				{
					this.SendPropertyChanging();
					this._DateFinCommercialisation = value;
					this.SendPropertyChanged("DateFinCommercialisation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleStandard", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string LibelleStandard
		{
			get
			{
				return this._LibelleStandard;
			}
			set
			{
				if ((this._LibelleStandard != value))
				{
					this.SendPropertyChanging();
					this._LibelleStandard = value;
					this.SendPropertyChanged("LibelleStandard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleCaisse", DbType="NVarChar(20)")]
		public string LibelleCaisse
		{
			get
			{
				return this._LibelleCaisse;
			}
			set
			{
				if ((this._LibelleCaisse != value))
				{
					this.SendPropertyChanging();
					this._LibelleCaisse = value;
					this.SendPropertyChanged("LibelleCaisse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PresentationMagasin", DbType="Char(2)")]
		public string PresentationMagasin
		{
			get
			{
				return this._PresentationMagasin;
			}
			set
			{
				if ((this._PresentationMagasin != value))
				{
					// This is guarded like IdArticle. Once the PresentationMagasin association
					// holds an entity, a different code here throws, and the code can only change
					// by assigning another entity to ImportsDILICOM_PresentationMagasin.
					if (this._ImportsDILICOM_PresentationMagasin.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PresentationMagasin = value;
					this.SendPropertyChanged("PresentationMagasin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Epaisseur", DbType="Int")]
		public System.Nullable<int> Epaisseur
		{
			get
			{
				return this._Epaisseur;
			}
			set
			{
				if ((this._Epaisseur != value))
				{
					this.SendPropertyChanging();
					this._Epaisseur = value;
					this.SendPropertyChanged("Epaisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Largeur", DbType="Int")]
		public System.Nullable<int> Largeur
		{
			get
			{
				return this._Largeur;
			}
			set
			{
				if ((this._Largeur != value))
				{
					this.SendPropertyChanging();
					this._Largeur = value;
					this.SendPropertyChanged("Largeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hauteur", DbType="Int")]
		public System.Nullable<int> Hauteur
		{
			get
			{
				return this._Hauteur;
			}
			set
			{
				if ((this._Hauteur != value))
				{
					this.SendPropertyChanging();
					this._Hauteur = value;
					this.SendPropertyChanged("Hauteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Poids", DbType="Int")]
		public System.Nullable<int> Poids
		{
			get
			{
				return this._Poids;
			}
			set
			{
				if ((this._Poids != value))
				{
					this.SendPropertyChanging();
					this._Poids = value;
					this.SendPropertyChanged("Poids");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleEtendu", DbType="NVarChar(100)")]
		public string LibelleEtendu
		{
			get
			{
				return this._LibelleEtendu;
			}
			set
			{
				if ((this._LibelleEtendu != value))
				{
					this.SendPropertyChanging();
					this._LibelleEtendu = value;
					this.SendPropertyChanged("LibelleEtendu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Editeur", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string Editeur
		{
			get
			{
				return this._Editeur;
			}
			set
			{
				if ((this._Editeur != value))
				{
					this.SendPropertyChanging();
					this._Editeur = value;
					this.SendPropertyChanged("Editeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Collection", DbType="NVarChar(15)")]
		public string Collection
		{
			get
			{
				return this._Collection;
			}
			set
			{
				if ((this._Collection != value))
				{
					this.SendPropertyChanging();
					this._Collection = value;
					this.SendPropertyChanged("Collection");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Auteur", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Auteur
		{
			get
			{
				return this._Auteur;
			}
			set
			{
				if ((this._Auteur != value))
				{
					this.SendPropertyChanging();
					this._Auteur = value;
					this.SendPropertyChanged("Auteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PresentationEditeur", DbType="VarChar(2)")]
		public string PresentationEditeur
		{
			get
			{
				return this._PresentationEditeur;
			}
			set
			{
				if ((this._PresentationEditeur != value))
				{
					// The same guard, tied to the PresentationEditeur association.
					if (this._ImportsDILICOM_PresentationEditeur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PresentationEditeur = value;
					this.SendPropertyChanged("PresentationEditeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsbnArticle", DbType="Char(10)")]
		public string IsbnArticle
		{
			get
			{
				return this._IsbnArticle;
			}
			set
			{
				if ((this._IsbnArticle != value))
				{
					this.SendPropertyChanging();
					this._IsbnArticle = value;
					this.SendPropertyChanged("IsbnArticle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferenceFournisseur", DbType="VarChar(12)")]
		public string ReferenceFournisseur
		{
			get
			{
				return this._ReferenceFournisseur;
			}
			set
			{
				if ((this._ReferenceFournisseur != value))
				{
					this.SendPropertyChanging();
					this._ReferenceFournisseur = value;
					this.SendPropertyChanged("ReferenceFournisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MnemoniqueCollection", DbType="VarChar(4)")]
		public string MnemoniqueCollection
		{
			get
			{
				return this._MnemoniqueCollection;
			}
			set
			{
				if ((this._MnemoniqueCollection != value))
				{
					this.SendPropertyChanging();
					this._MnemoniqueCollection = value;
					this.SendPropertyChanged("MnemoniqueCollection");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroCollection", DbType="Int")]
		public System.Nullable<int> NumeroCollection
		{
			get
			{
				return this._NumeroCollection;
			}
			set
			{
				if ((this._NumeroCollection != value))
				{
					this.SendPropertyChanging();
					this._NumeroCollection = value;
					this.SendPropertyChanged("NumeroCollection");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL with no association, so unlike the key columns it can be changed at any
		/// time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Theme", DbType="Int NOT NULL")]
		public int Theme
		{
			get
			{
				return this._Theme;
			}
			set
			{
				if ((this._Theme != value))
				{
					this.SendPropertyChanging();
					this._Theme = value;
					this.SendPropertyChanged("Theme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsbnEditeur", DbType="VarChar(8)")]
		public string IsbnEditeur
		{
			get
			{
				return this._IsbnEditeur;
			}
			set
			{
				if ((this._IsbnEditeur != value))
				{
					this.SendPropertyChanging();
					this._IsbnEditeur = value;
					this.SendPropertyChanged("IsbnEditeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProduitLie", DbType="Char(1)")]
		public string ProduitLie
		{
			get
			{
				return this._ProduitLie;
			}
			set
			{
				if ((this._ProduitLie != value))
				{
					// The same guard, tied to the ProduitLie association.
					if (this._ImportsDILICOM_ProduitLie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProduitLie = value;
					this.SendPropertyChanged("ProduitLie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN13ProduitLie", DbType="Char(13)")]
		public string EAN13ProduitLie
		{
			get
			{
				return this._EAN13ProduitLie;
			}
			set
			{
				if ((this._EAN13ProduitLie != value))
				{
					this.SendPropertyChanging();
					this._EAN13ProduitLie = value;
					this.SendPropertyChanged("EAN13ProduitLie");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a non-nullable bool, so an entity built in code holds false until
		/// set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommandableParUnite", DbType="Bit NOT NULL")]
		public bool CommandableParUnite
		{
			get
			{
				return this._CommandableParUnite;
			}
			set
			{
				if ((this._CommandableParUnite != value))
				{
					this.SendPropertyChanging();
					this._CommandableParUnite = value;
					this.SendPropertyChanged("CommandableParUnite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VenteEnColisMixte", DbType="Bit NOT NULL")]
		public bool VenteEnColisMixte
		{
			get
			{
				return this._VenteEnColisMixte;
			}
			set
			{
				if ((this._VenteEnColisMixte != value))
				{
					this.SendPropertyChanging();
					this._VenteEnColisMixte = value;
					this.SendPropertyChanged("VenteEnColisMixte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Symbolisation", DbType="Char(1)")]
		public string Symbolisation
		{
			get
			{
				return this._Symbolisation;
			}
			set
			{
				if ((this._Symbolisation != value))
				{
					// The same guard, tied to the Symbolisation association.
					if (this._ImportsDILICOM_Symbolisation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Symbolisation = value;
					this.SendPropertyChanged("Symbolisation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Diffusion", DbType="Char(1)")]
		public string Diffusion
		{
			get
			{
				return this._Diffusion;
			}
			set
			{
				if ((this._Diffusion != value))
				{
					// The same guard, tied to the Diffusion association.
					if (this._ImportsDILICOM_Diffusion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Diffusion = value;
					this.SendPropertyChanged("Diffusion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NombreDeReferences", DbType="Int")]
		public System.Nullable<int> NombreDeReferences
		{
			get
			{
				return this._NombreDeReferences;
			}
			set
			{
				if ((this._NombreDeReferences != value))
				{
					this.SendPropertyChanging();
					this._NombreDeReferences = value;
					this.SendPropertyChanged("NombreDeReferences");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreationServeur", DbType="Date")]
		public System.Nullable<System.DateTime> DateCreationServeur
		{
			get
			{
				return this._DateCreationServeur;
			}
			set
			{
				if ((this._DateCreationServeur != value))
				{
					this.SendPropertyChanging();
					this._DateCreationServeur = value;
					this.SendPropertyChanged("DateCreationServeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDerniereModificationServeur", DbType="Date")]
		public System.Nullable<System.DateTime> DateDerniereModificationServeur
		{
			get
			{
				return this._DateDerniereModificationServeur;
			}
			set
			{
				if ((this._DateDerniereModificationServeur != value))
				{
					this.SendPropertyChanging();
					this._DateDerniereModificationServeur = value;
					this.SendPropertyChanged("DateDerniereModificationServeur");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link: Diffusion holds the key, matched against the parent's Code, and the
		/// parent lists its articles in an ImportsDILICOM_Article collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Article_Diffusion", Storage="_ImportsDILICOM_Diffusion", ThisKey="Diffusion", OtherKey="Code", IsForeignKey=true)]
		public ImportsDILICOM_Diffusion ImportsDILICOM_Diffusion
		{
			get
			{
				return this._ImportsDILICOM_Diffusion.Entity;
			}
			set
			{
				ImportsDILICOM_Diffusion previousValue = this._ImportsDILICOM_Diffusion.Entity;
				// Runs when a different entity is given, or when the reference has never been
				// loaded or assigned. That way a first assignment goes through even if it repeats
				// the current, possibly null, entity.
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_Diffusion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old parent's collection. If
						// that collection's detach callback sets this property back to null, as
						// ImportsDILICOM_Completion's callback does for its children, the
						// re-entrant call finds nothing to change and returns.
						this._ImportsDILICOM_Diffusion.Entity = null;
						previousValue.ImportsDILICOM_Article.Remove(this);
					}
					this._ImportsDILICOM_Diffusion.Entity = value;
					if ((value != null))
					{
						// Joining the new parent's collection may call back into this setter. The
						// reference already equals value, so that call sees equal entities and
						// does nothing.
						value.ImportsDILICOM_Article.Add(this);
						// The key is written straight to the field, bypassing the guarded
						// Diffusion setter, which would throw now that the reference holds an
						// entity. No notification is raised under the name Diffusion.
						this._Diffusion = value.Code;
					}
					else
					{
						// Detaching leaves the key null, matching the nullable Char(1) column.
						this._Diffusion = default(string);
					}
					this.SendPropertyChanged("ImportsDILICOM_Diffusion");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true makes LINQ to SQL delete this article on SubmitChanges when this
		/// reference is set to null. IdArticle is both primary and foreign key here, so the link is
		/// one-to-one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Article_MouvementArticle", Storage="_ImportsDILICOM_MouvementArticle", ThisKey="IdArticle", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsDILICOM_MouvementArticle ImportsDILICOM_MouvementArticle
		{
			get
			{
				return this._ImportsDILICOM_MouvementArticle.Entity;
			}
			set
			{
				ImportsDILICOM_MouvementArticle previousValue = this._ImportsDILICOM_MouvementArticle.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_MouvementArticle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_MouvementArticle.Entity = null;
						// The old movement holds a single back-reference, which is cleared rather
						// than removed from a collection.
						previousValue.ImportsDILICOM_Article = null;
					}
					this._ImportsDILICOM_MouvementArticle.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_Article = this;
						// Because IdArticle is also the primary key, assigning a movement with Id
						// 42 gives this article key 42.
						this._IdArticle = value.Id;
					}
					else
					{
						// Clearing the link resets the key to 0, the int default.
						this._IdArticle = default(int);
					}
					this.SendPropertyChanged("ImportsDILICOM_MouvementArticle");
				}
			}
		}
		
		/// <summary>
		/// Same steps as the Diffusion association, keyed on PresentationEditeur against the
		/// parent's Code.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Article_PresentationEditeur", Storage="_ImportsDILICOM_PresentationEditeur", ThisKey="PresentationEditeur", OtherKey="Code", IsForeignKey=true)]
		public ImportsDILICOM_PresentationEditeur ImportsDILICOM_PresentationEditeur
		{
			get
			{
				return this._ImportsDILICOM_PresentationEditeur.Entity;
			}
			set
			{
				ImportsDILICOM_PresentationEditeur previousValue = this._ImportsDILICOM_PresentationEditeur.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_PresentationEditeur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_PresentationEditeur.Entity = null;
						previousValue.ImportsDILICOM_Article.Remove(this);
					}
					this._ImportsDILICOM_PresentationEditeur.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_Article.Add(this);
						this._PresentationEditeur = value.Code;
					}
					else
					{
						this._PresentationEditeur = default(string);
					}
					this.SendPropertyChanged("ImportsDILICOM_PresentationEditeur");
				}
			}
		}
		
		/// <summary>
		/// Same steps as the Diffusion association, keyed on PresentationMagasin against the
		/// parent's Code.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Article_PresentationMagasin", Storage="_ImportsDILICOM_PresentationMagasin", ThisKey="PresentationMagasin", OtherKey="Code", IsForeignKey=true)]
		public ImportsDILICOM_PresentationMagasin ImportsDILICOM_PresentationMagasin
		{
			get
			{
				return this._ImportsDILICOM_PresentationMagasin.Entity;
			}
			set
			{
				ImportsDILICOM_PresentationMagasin previousValue = this._ImportsDILICOM_PresentationMagasin.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_PresentationMagasin.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_PresentationMagasin.Entity = null;
						previousValue.ImportsDILICOM_Article.Remove(this);
					}
					this._ImportsDILICOM_PresentationMagasin.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_Article.Add(this);
						this._PresentationMagasin = value.Code;
					}
					else
					{
						this._PresentationMagasin = default(string);
					}
					this.SendPropertyChanged("ImportsDILICOM_PresentationMagasin");
				}
			}
		}
		
		/// <summary>
		/// Same steps as the Diffusion association, keyed on ProduitLie against the parent's Code.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Article_ProduitLie", Storage="_ImportsDILICOM_ProduitLie", ThisKey="ProduitLie", OtherKey="Code", IsForeignKey=true)]
		public ImportsDILICOM_ProduitLie ImportsDILICOM_ProduitLie
		{
			get
			{
				return this._ImportsDILICOM_ProduitLie.Entity;
			}
			set
			{
				ImportsDILICOM_ProduitLie previousValue = this._ImportsDILICOM_ProduitLie.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_ProduitLie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_ProduitLie.Entity = null;
						previousValue.ImportsDILICOM_Article.Remove(this);
					}
					this._ImportsDILICOM_ProduitLie.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_Article.Add(this);
						this._ProduitLie = value.Code;
					}
					else
					{
						this._ProduitLie = default(string);
					}
					this.SendPropertyChanged("ImportsDILICOM_ProduitLie");
				}
			}
		}
		
		/// <summary>
		/// Same steps as the Diffusion association, keyed on Symbolisation against the parent's
		/// Code.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Article_Symbolisation", Storage="_ImportsDILICOM_Symbolisation", ThisKey="Symbolisation", OtherKey="Code", IsForeignKey=true)]
		public ImportsDILICOM_Symbolisation ImportsDILICOM_Symbolisation
		{
			get
			{
				return this._ImportsDILICOM_Symbolisation.Entity;
			}
			set
			{
				ImportsDILICOM_Symbolisation previousValue = this._ImportsDILICOM_Symbolisation.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_Symbolisation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_Symbolisation.Entity = null;
						previousValue.ImportsDILICOM_Article.Remove(this);
					}
					this._ImportsDILICOM_Symbolisation.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_Article.Add(this);
						this._Symbolisation = value.Code;
					}
					else
					{
						this._Symbolisation = default(string);
					}
					this.SendPropertyChanged("ImportsDILICOM_Symbolisation");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanging only when a handler is attached; being virtual, a subclass can
		/// add behaviour around the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new arguments for each call, carrying the given name. Association setters pass
		/// the association name, not the key column they also rewrite.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

}
