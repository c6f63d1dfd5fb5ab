/*
 * Maps one row of the Global.Localite table to an object that LINQ to SQL can track, with six
 * scalar columns, one reference to a Global_TypeLocalite row, and many child collections whose
 * foreign keys point back at Id. Every scalar setter raises a changing notification before the
 * write and a changed notification after it, and does so only when the value really differs. Each
 * child collection is an EntitySet whose add and remove callbacks set or clear the back-reference
 * on the child, so both ends of a relation stay in step. The Global_TypeLocalite setter keeps its
 * own collection and the IdTypeLocalite field in step the same way. Once that reference is loaded
 * or assigned, IdTypeLocalite can no longer be set directly.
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

	/// <summary>
	/// The mapping attribute binds the class to the Global.Localite table. The two notification
	/// interfaces let a DataContext learn about edits through the PropertyChanging and
	/// PropertyChanged events raised below.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.Localite")]
	public class Global_Localite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args instance is shared by every instance and every changing notification. A handler
		/// therefore cannot learn from it which property is about to change; only the changed event
		/// carries the property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// This field is written by the Id setter and, after an insert, by LINQ to SQL itself
		/// through the Storage mapping.
		/// </summary>
		private int _Id;
		
		private string _Code;
		
		/// <summary>
		/// This foreign-key value mirrors _Global_TypeLocalite.Id. The Global_TypeLocalite setter
		/// writes it directly, without going through the guarded IdTypeLocalite setter.
		/// </summary>
		private byte _IdTypeLocalite;
		
		private int _Rang;
		
		private string _LibelleFr;
		
		private string _LibelleInhabitantFr;
		
		/// <summary>
		/// Each EntitySet field holds rows from another table whose key column equals this Id. The
		/// constructor creates every one of them, so the properties never return null.
		/// </summary>
		private EntitySet<Velralor_SequenceISBN> _Velralor_SequenceISBN;
		
		private EntitySet<Auteur_PrixLitteraireObtenu> _Auteur_PrixLitteraireObtenu;
		
		private EntitySet<ObvoLio_Collectivite> _ObvoLio_Collectivite;
		
		private EntitySet<ObvoLio_Congres> _ObvoLio_Congres;
		
		private EntitySet<ObvoLio_Personne> _ObvoLio_Personne;
		
		private EntitySet<Collectivite_Fiche> _Collectivite_Fiche;
		
		/// <summary>
		/// This is a second collection of Collectivite_Fiche joined on IdNationalite2 instead of
		/// IdNationalite. A fiche whose two nationality keys both equal this Id belongs to both
		/// sets.
		/// </summary>
		private EntitySet<Collectivite_Fiche> _Fiche_Nationalite2;
		
		private EntitySet<Commercialisation_LienLocalite> _Commercialisation_LienLocalite;
		
		private EntitySet<Congres_Fiche> _Congres_Fiche;
		
		/// <summary>
		/// This is the Congres_Fiche counterpart of _Fiche_Nationalite2, joined on IdNationalite2.
		/// </summary>
		private EntitySet<Congres_Fiche> _Fiche_Nationalite21;
		
		private EntitySet<Enregistrement_Marche> _Enregistrement_Marche;
		
		private EntitySet<Global_CodeLocalite> _Global_CodeLocalite;
		
		/// <summary>
		/// This is the only single-valued reference here. This row holds the key (IdTypeLocalite)
		/// and the referenced type row holds the collection.
		/// </summary>
		private EntityRef<Global_TypeLocalite> _Global_TypeLocalite;
		
		private EntitySet<Global_LocaliteContient> _Global_LocaliteContient;
		
		/// <summary>
		/// Global_LocaliteContient rows appear twice: _Global_LocaliteContient holds those whose
		/// IdLocaliteEnfant is this Id, and this field holds those whose IdLocaliteParent is this
		/// Id.
		/// </summary>
		private EntitySet<Global_LocaliteContient> _LocaliteContient_Localite_Parent;
		
		private EntitySet<ImportsDILICOM_DesambiguisationMarche> _ImportsDILICOM_DesambiguisationMarche;
		
		private EntitySet<MoyenDeLiaison_Adresse> _MoyenDeLiaison_Adresse;
		
		private EntitySet<Oeuvre_PrixLitteraireObtenu> _Oeuvre_PrixLitteraireObtenu;
		
		private EntitySet<Personne_Fiche> _Personne_Fiche;
		
		/// <summary>
		/// Personne_Fiche is reached through three collections, keyed on IdNationalite,
		/// IdNationalite2 and IdPaysNaissance respectively.
		/// </summary>
		private EntitySet<Personne_Fiche> _Fiche_Nationalite22;
		
		private EntitySet<Personne_Fiche> _Fiche_PaysNaissance;
		
		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntitySet<Societe_FormeJuridique> _Societe_FormeJuridique;
		
		private EntitySet<Societe_LibelleActeurJuridique> _Societe_LibelleActeurJuridique;
		
		private EntitySet<Societe_LibelleDepartementEditorial> _Societe_LibelleDepartementEditorial;
		
		private EntitySet<Societe_LibelleMarque> _Societe_LibelleMarque;
		
		private EntitySet<Societe_TypeIdentifiantNational> _Societe_TypeIdentifiantNational;
		
    /// <summary>
    /// Each EntitySet receives an attach and a detach callback, which it invokes when an entity is
    /// added to or removed from it. Those callbacks keep the child's reference pointing at this
    /// instance. No scalar field is set here, so a new instance starts with Id 0, IdTypeLocalite 0
    /// and null strings.
    /// </summary>
    public Global_Localite()
		{
			this._Velralor_SequenceISBN = new EntitySet<Velralor_SequenceISBN>(new Action<Velralor_SequenceISBN>(this.attach_Velralor_SequenceISBN), new Action<Velralor_SequenceISBN>(this.detach_Velralor_SequenceISBN));
			this._Auteur_PrixLitteraireObtenu = new EntitySet<Auteur_PrixLitteraireObtenu>(new Action<Auteur_PrixLitteraireObtenu>(this.attach_Auteur_PrixLitteraireObtenu), new Action<Auteur_PrixLitteraireObtenu>(this.detach_Auteur_PrixLitteraireObtenu));
			this._ObvoLio_Collectivite = new EntitySet<ObvoLio_Collectivite>(new Action<ObvoLio_Collectivite>(this.attach_ObvoLio_Collectivite), new Action<ObvoLio_Collectivite>(this.detach_ObvoLio_Collectivite));
			this._ObvoLio_Congres = new EntitySet<ObvoLio_Congres>(new Action<ObvoLio_Congres>(this.attach_ObvoLio_Congres), new Action<ObvoLio_Congres>(this.detach_ObvoLio_Congres));
			this._ObvoLio_Personne = new EntitySet<ObvoLio_Personne>(new Action<ObvoLio_Personne>(this.attach_ObvoLio_Personne), new Action<ObvoLio_Personne>(this.detach_ObvoLio_Personne));
			this._Collectivite_Fiche = new EntitySet<Collectivite_Fiche>(new Action<Collectivite_Fiche>(this.attach_Collectivite_Fiche), new Action<Collectivite_Fiche>(this.detach_Collectivite_Fiche));
			this._Fiche_Nationalite2 = new EntitySet<Collectivite_Fiche>(new Action<Collectivite_Fiche>(this.attach_Fiche_Nationalite2), new Action<Collectivite_Fiche>(this.detach_Fiche_Nationalite2));
			this._Commercialisation_LienLocalite = new EntitySet<Commercialisation_LienLocalite>(new Action<Commercialisation_LienLocalite>(this.attach_Commercialisation_LienLocalite), new Action<Commercialisation_LienLocalite>(this.detach_Commercialisation_LienLocalite));
			this._Congres_Fiche = new EntitySet<Congres_Fiche>(new Action<Congres_Fiche>(this.attach_Congres_Fiche), new Action<Congres_Fiche>(this.detach_Congres_Fiche));
			this._Fiche_Nationalite21 = new EntitySet<Congres_Fiche>(new Action<Congres_Fiche>(this.attach_Fiche_Nationalite21), new Action<Congres_Fiche>(this.detach_Fiche_Nationalite21));
			this._Enregistrement_Marche = new EntitySet<Enregistrement_Marche>(new Action<Enregistrement_Marche>(this.attach_Enregistrement_Marche), new Action<Enregistrement_Marche>(this.detach_Enregistrement_Marche));
			this._Global_CodeLocalite = new EntitySet<Global_CodeLocalite>(new Action<Global_CodeLocalite>(this.attach_Global_CodeLocalite), new Action<Global_CodeLocalite>(this.detach_Global_CodeLocalite));
			// A default EntityRef reports HasLoadedOrAssignedValue as false. Until the reference
			// is loaded or assigned, IdTypeLocalite may therefore be set directly.
			this._Global_TypeLocalite = default(EntityRef<Global_TypeLocalite>);
			this._Global_LocaliteContient = new EntitySet<Global_LocaliteContient>(new Action<Global_LocaliteContient>(this.attach_Global_LocaliteContient), new Action<Global_LocaliteContient>(this.detach_Global_LocaliteContient));
			this._LocaliteContient_Localite_Parent = new EntitySet<Global_LocaliteContient>(new Action<Global_LocaliteContient>(this.attach_LocaliteContient_Localite_Parent), new Action<Global_LocaliteContient>(this.detach_LocaliteContient_Localite_Parent));
			this._ImportsDILICOM_DesambiguisationMarche = new EntitySet<ImportsDILICOM_DesambiguisationMarche>(new Action<ImportsDILICOM_DesambiguisationMarche>(this.attach_ImportsDILICOM_DesambiguisationMarche), new Action<ImportsDILICOM_DesambiguisationMarche>(this.detach_ImportsDILICOM_DesambiguisationMarche));
			this._MoyenDeLiaison_Adresse = new EntitySet<MoyenDeLiaison_Adresse>(new Action<MoyenDeLiaison_Adresse>(this.attach_MoyenDeLiaison_Adresse), new Action<MoyenDeLiaison_Adresse>(this.detach_MoyenDeLiaison_Adresse));
			this._Oeuvre_PrixLitteraireObtenu = new EntitySet<Oeuvre_PrixLitteraireObtenu>(new Action<Oeuvre_PrixLitteraireObtenu>(this.attach_Oeuvre_PrixLitteraireObtenu), new Action<Oeuvre_PrixLitteraireObtenu>(this.detach_Oeuvre_PrixLitteraireObtenu));
			this._Personne_Fiche = new EntitySet<Personne_Fiche>(new Action<Personne_Fiche>(this.attach_Personne_Fiche), new Action<Personne_Fiche>(this.detach_Personne_Fiche));
			this._Fiche_Nationalite22 = new EntitySet<Personne_Fiche>(new Action<Personne_Fiche>(this.attach_Fiche_Nationalite22), new Action<Personne_Fiche>(this.detach_Fiche_Nationalite22));
			this._Fiche_PaysNaissance = new EntitySet<Personne_Fiche>(new Action<Personne_Fiche>(this.attach_Fiche_PaysNaissance), new Action<Personne_Fiche>(this.detach_Fiche_PaysNaissance));
			this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
			this._Societe_FormeJuridique = new EntitySet<Societe_FormeJuridique>(new Action<Societe_FormeJuridique>(this.attach_Societe_FormeJuridique), new Action<Societe_FormeJuridique>(this.detach_Societe_FormeJuridique));
			this._Societe_LibelleActeurJuridique = new EntitySet<Societe_LibelleActeurJuridique>(new Action<Societe_LibelleActeurJuridique>(this.attach_Societe_LibelleActeurJuridique), new Action<Societe_LibelleActeurJuridique>(this.detach_Societe_LibelleActeurJuridique));
			this._Societe_LibelleDepartementEditorial = new EntitySet<Societe_LibelleDepartementEditorial>(new Action<Societe_LibelleDepartementEditorial>(this.attach_Societe_LibelleDepartementEditorial), new Action<Societe_LibelleDepartementEditorial>(this.detach_Societe_LibelleDepartementEditorial));
			this._Societe_LibelleMarque = new EntitySet<Societe_LibelleMarque>(new Action<Societe_LibelleMarque>(this.attach_Societe_LibelleMarque), new Action<Societe_LibelleMarque>(this.detach_Societe_LibelleMarque));
			this._Societe_TypeIdentifiantNational = new EntitySet<Societe_TypeIdentifiantNational>(new Action<Societe_TypeIdentifiantNational>(this.attach_Societe_TypeIdentifiantNational), new Action<Societe_TypeIdentifiantNational>(this.detach_Societe_TypeIdentifiantNational));
		}
		
		/// <summary>
		/// The primary key is generated by the database. AutoSync.OnInsert makes LINQ to SQL read
		/// the generated value back into _Id after an insert, so a new instance shows 0 until its
		/// changes are submitted.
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
				// Assigning the current value does nothing, so no change is recorded and no event
				// fires. For strings, != compares contents, so an equal but distinct string counts
				// as no change.
				if ((this._Id != value))
				{
					// The changing event must fire before the field is written, which lets a
					// tracker capture the old value. The changed event follows the write.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The column type caps Code at 32 characters and forbids null. This setter checks neither
		/// limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		/// <summary>
		/// This is the raw foreign key to Global_TypeLocalite.Id. The byte type matches the TinyInt
		/// column, so values range from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeLocalite", DbType="TinyInt NOT NULL")]
		public byte IdTypeLocalite
		{
			get
			{
				return this._IdTypeLocalite;
			}
			set
			{
				if ((this._IdTypeLocalite != value))
				{
					// Once the reference has been loaded or assigned, changing the key alone would
					// leave the field and the reference disagreeing, so the setter throws instead.
					// In that state, change the association through the Global_TypeLocalite
					// property.
					if (this._Global_TypeLocalite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeLocalite = value;
					this.SendPropertyChanged("IdTypeLocalite");
				}
			}
		}
		
		/// <summary>
		/// Rang is stored as a plain int and is not range-checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int NOT NULL")]
		public int Rang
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
		/// LibelleFr is limited to 128 characters and must not be null according to the column
		/// mapping. The setter does not enforce either rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		/// <summary>
		/// LibelleInhabitantFr is limited to 64 characters and must not be null according to the
		/// column mapping. The setter does not enforce either rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleInhabitantFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string LibelleInhabitantFr
		{
			get
			{
				return this._LibelleInhabitantFr;
			}
			set
			{
				if ((this._LibelleInhabitantFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleInhabitantFr = value;
					this.SendPropertyChanged("LibelleInhabitantFr");
				}
			}
		}
		
		/// <summary>
		/// This collection joins this Id to the child's IdLocalitePays. The setter calls Assign,
		/// which replaces the set's contents with the given sequence, so the detach and attach
		/// callbacks run for the removed and added children.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SequenceISBN_Localite", Storage="_Velralor_SequenceISBN", ThisKey="Id", OtherKey="IdLocalitePays", DeleteRule="NO ACTION")]
		public EntitySet<Velralor_SequenceISBN> Velralor_SequenceISBN
		{
			get
			{
				return this._Velralor_SequenceISBN;
			}
			set
			{
				// Assign modifies the existing EntitySet rather than swapping the field. The
				// callbacks wired in the constructor stay in force.
				this._Velralor_SequenceISBN.Assign(value);
			}
		}
		
		/// <summary>
		/// This collection joins this Id to Auteur_PrixLitteraireObtenu.IdPays.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_Pays", Storage="_Auteur_PrixLitteraireObtenu", ThisKey="Id", OtherKey="IdPays", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_PrixLitteraireObtenu> Auteur_PrixLitteraireObtenu
		{
			get
			{
				return this._Auteur_PrixLitteraireObtenu;
			}
			set
			{
				this._Auteur_PrixLitteraireObtenu.Assign(value);
			}
		}
		
		/// <summary>
		/// ObvoLio_Collectivite, ObvoLio_Congres and ObvoLio_Personne all join on their
		/// IdNationalite column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Localite", Storage="_ObvoLio_Collectivite", ThisKey="Id", OtherKey="IdNationalite", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Collectivite> ObvoLio_Collectivite
		{
			get
			{
				return this._ObvoLio_Collectivite;
			}
			set
			{
				this._ObvoLio_Collectivite.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Localite", Storage="_ObvoLio_Congres", ThisKey="Id", OtherKey="IdNationalite", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Congres> ObvoLio_Congres
		{
			get
			{
				return this._ObvoLio_Congres;
			}
			set
			{
				this._ObvoLio_Congres.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_Localite", Storage="_ObvoLio_Personne", ThisKey="Id", OtherKey="IdNationalite", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Personne> ObvoLio_Personne
		{
			get
			{
				return this._ObvoLio_Personne;
			}
			set
			{
				this._ObvoLio_Personne.Assign(value);
			}
		}
		
		/// <summary>
		/// The association name FK_Fiche_Nationalite is reused here for Collectivite_Fiche,
		/// Congres_Fiche and Personne_Fiche. Each usage maps a different child type, so the shared
		/// name does not merge them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Nationalite", Storage="_Collectivite_Fiche", ThisKey="Id", OtherKey="IdNationalite", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Fiche> Collectivite_Fiche
		{
			get
			{
				return this._Collectivite_Fiche;
			}
			set
			{
				this._Collectivite_Fiche.Assign(value);
			}
		}
		
		/// <summary>
		/// This collection is keyed on IdNationalite2. Its attach and detach callbacks set
		/// IdNationalite2Global_Localite on the child, not Global_Localite.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Nationalite2", Storage="_Fiche_Nationalite2", ThisKey="Id", OtherKey="IdNationalite2", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Fiche> Fiche_Nationalite2
		{
			get
			{
				return this._Fiche_Nationalite2;
			}
			set
			{
				this._Fiche_Nationalite2.Assign(value);
			}
		}
		
		/// <summary>
		/// This collection joins this Id to Commercialisation_LienLocalite.IdLocalite.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienLocalite_Localite", Storage="_Commercialisation_LienLocalite", ThisKey="Id", OtherKey="IdLocalite", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Nationalite", Storage="_Congres_Fiche", ThisKey="Id", OtherKey="IdNationalite", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Fiche> Congres_Fiche
		{
			get
			{
				return this._Congres_Fiche;
			}
			set
			{
				this._Congres_Fiche.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the Congres_Fiche collection keyed on IdNationalite2. Its callbacks also use the
		/// child's IdNationalite2Global_Localite property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Nationalite2", Storage="_Fiche_Nationalite21", ThisKey="Id", OtherKey="IdNationalite2", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Fiche> Fiche_Nationalite21
		{
			get
			{
				return this._Fiche_Nationalite21;
			}
			set
			{
				this._Fiche_Nationalite21.Assign(value);
			}
		}
		
		/// <summary>
		/// This collection joins this Id to Enregistrement_Marche.IdPays.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marche_Localite", Storage="_Enregistrement_Marche", ThisKey="Id", OtherKey="IdPays", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Marche> Enregistrement_Marche
		{
			get
			{
				return this._Enregistrement_Marche;
			}
			set
			{
				this._Enregistrement_Marche.Assign(value);
			}
		}
		
		/// <summary>
		/// This collection joins this Id to Global_CodeLocalite.IdLocalite.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CodeLocalite_Localite", Storage="_Global_CodeLocalite", ThisKey="Id", OtherKey="IdLocalite", DeleteRule="NO ACTION")]
		public EntitySet<Global_CodeLocalite> Global_CodeLocalite
		{
			get
			{
				return this._Global_CodeLocalite;
			}
			set
			{
				this._Global_CodeLocalite.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this end as the one holding the key. ThisKey IdTypeLocalite matches
		/// OtherKey Id on the type row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Localite_TypeLocalite", Storage="_Global_TypeLocalite", ThisKey="IdTypeLocalite", OtherKey="Id", IsForeignKey=true)]
		public Global_TypeLocalite Global_TypeLocalite
		{
			get
			{
				// The getter returns the entity held by the EntityRef. It is null when no type row
				// is loaded or assigned.
				return this._Global_TypeLocalite.Entity;
			}
			set
			{
				Global_TypeLocalite previousValue = this._Global_TypeLocalite.Entity;
				// The second test lets a first assignment go through even when it equals the
				// current null. For example, setting null on a fresh instance still marks the
				// reference as assigned and sets _IdTypeLocalite to 0.
				if (((previousValue != value) 
							|| (this._Global_TypeLocalite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old type row's collection must lose this instance before the new one
					// gains it.
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If the removal calls back into
						// this setter with null, the guard then sees no change and stops, which
						// avoids endless recursion.
						this._Global_TypeLocalite.Entity = null;
						previousValue.Global_Localite.Remove(this);
					}
					// The new reference is stored before Add for the same reason: a callback
					// assigning the same value finds previousValue equal to value with a loaded
					// value, so it does nothing.
					this._Global_TypeLocalite.Entity = value;
					if ((value != null))
					{
						value.Global_Localite.Add(this);
						// The key is copied from the referenced row. For example, assigning a type
						// whose Id is 4 leaves IdTypeLocalite at 4. Writing the field directly
						// avoids the exception the IdTypeLocalite setter would now throw.
						this._IdTypeLocalite = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0 rather than leaving the old
						// value behind.
						this._IdTypeLocalite = default(byte);
					}
					this.SendPropertyChanged("Global_TypeLocalite");
				}
			}
		}
		
		/// <summary>
		/// This is the child side of the containment relation: rows whose IdLocaliteEnfant equals
		/// this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LocaliteContient_Localite_Enfant", Storage="_Global_LocaliteContient", ThisKey="Id", OtherKey="IdLocaliteEnfant", DeleteRule="NO ACTION")]
		public EntitySet<Global_LocaliteContient> Global_LocaliteContient
		{
			get
			{
				return this._Global_LocaliteContient;
			}
			set
			{
				this._Global_LocaliteContient.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the parent side of the containment relation: rows whose IdLocaliteParent equals
		/// this Id. Its callbacks set IdLocaliteParentGlobal_Localite on the child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LocaliteContient_Localite_Parent", Storage="_LocaliteContient_Localite_Parent", ThisKey="Id", OtherKey="IdLocaliteParent", DeleteRule="NO ACTION")]
		public EntitySet<Global_LocaliteContient> LocaliteContient_Localite_Parent
		{
			get
			{
				return this._LocaliteContient_Localite_Parent;
			}
			set
			{
				this._LocaliteContient_Localite_Parent.Assign(value);
			}
		}
		
		/// <summary>
		/// This association carries the schema name prefix ImportsDILICOM. It is the only one here
		/// whose DeleteRule is CASCADE; all the others say NO ACTION.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_DesambiguisationMarche_Localite", Storage="_ImportsDILICOM_DesambiguisationMarche", ThisKey="Id", OtherKey="IdPays", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_DesambiguisationMarche> ImportsDILICOM_DesambiguisationMarche
		{
			get
			{
				return this._ImportsDILICOM_DesambiguisationMarche;
			}
			set
			{
				this._ImportsDILICOM_DesambiguisationMarche.Assign(value);
			}
		}
		
		/// <summary>
		/// This collection joins this Id to MoyenDeLiaison_Adresse.IdLocalitePays.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Adresse_Localite", Storage="_MoyenDeLiaison_Adresse", ThisKey="Id", OtherKey="IdLocalitePays", DeleteRule="NO ACTION")]
		public EntitySet<MoyenDeLiaison_Adresse> MoyenDeLiaison_Adresse
		{
			get
			{
				return this._MoyenDeLiaison_Adresse;
			}
			set
			{
				this._MoyenDeLiaison_Adresse.Assign(value);
			}
		}
		
		/// <summary>
		/// This collection joins this Id to Oeuvre_PrixLitteraireObtenu.IdPays.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_Localite", Storage="_Oeuvre_PrixLitteraireObtenu", ThisKey="Id", OtherKey="IdPays", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_PrixLitteraireObtenu> Oeuvre_PrixLitteraireObtenu
		{
			get
			{
				return this._Oeuvre_PrixLitteraireObtenu;
			}
			set
			{
				this._Oeuvre_PrixLitteraireObtenu.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Nationalite", Storage="_Personne_Fiche", ThisKey="Id", OtherKey="IdNationalite", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Fiche> Personne_Fiche
		{
			get
			{
				return this._Personne_Fiche;
			}
			set
			{
				this._Personne_Fiche.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the Personne_Fiche collection keyed on IdNationalite2. Its callbacks use
		/// IdNationalite2Global_Localite.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Nationalite2", Storage="_Fiche_Nationalite22", ThisKey="Id", OtherKey="IdNationalite2", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Fiche> Fiche_Nationalite22
		{
			get
			{
				return this._Fiche_Nationalite22;
			}
			set
			{
				this._Fiche_Nationalite22.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the Personne_Fiche collection keyed on IdPaysNaissance. Its callbacks use
		/// IdPaysNaissanceGlobal_Localite.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_PaysNaissance", Storage="_Fiche_PaysNaissance", ThisKey="Id", OtherKey="IdPaysNaissance", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Fiche> Fiche_PaysNaissance
		{
			get
			{
				return this._Fiche_PaysNaissance;
			}
			set
			{
				this._Fiche_PaysNaissance.Assign(value);
			}
		}
		
		/// <summary>
		/// This collection joins on Societe_ActeurJuridique.IdLocaliteNationalite. The other
		/// Societe collections join on IdLocalitePays.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Localite", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdLocaliteNationalite", DeleteRule="NO ACTION")]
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
		/// Societe_FormeJuridique and the Societe label collections that follow all join this Id to
		/// their IdLocalitePays column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FormeJuridique_Localite", Storage="_Societe_FormeJuridique", ThisKey="Id", OtherKey="IdLocalitePays", DeleteRule="NO ACTION")]
		public EntitySet<Societe_FormeJuridique> Societe_FormeJuridique
		{
			get
			{
				return this._Societe_FormeJuridique;
			}
			set
			{
				this._Societe_FormeJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleActeurJuridique_Localite", Storage="_Societe_LibelleActeurJuridique", ThisKey="Id", OtherKey="IdLocalitePays", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LibelleActeurJuridique> Societe_LibelleActeurJuridique
		{
			get
			{
				return this._Societe_LibelleActeurJuridique;
			}
			set
			{
				this._Societe_LibelleActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleDepartementEditorial_Localite", Storage="_Societe_LibelleDepartementEditorial", ThisKey="Id", OtherKey="IdLocalitePays", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LibelleDepartementEditorial> Societe_LibelleDepartementEditorial
		{
			get
			{
				return this._Societe_LibelleDepartementEditorial;
			}
			set
			{
				this._Societe_LibelleDepartementEditorial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LibelleMarque_Localite", Storage="_Societe_LibelleMarque", ThisKey="Id", OtherKey="IdLocalitePays", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LibelleMarque> Societe_LibelleMarque
		{
			get
			{
				return this._Societe_LibelleMarque;
			}
			set
			{
				this._Societe_LibelleMarque.Assign(value);
			}
		}
		
		/// <summary>
		/// This collection joins this Id to Societe_TypeIdentifiantNational.IdLocalitePays.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TypeIdentifiantNational_Localite", Storage="_Societe_TypeIdentifiantNational", ThisKey="Id", OtherKey="IdLocalitePays", DeleteRule="NO ACTION")]
		public EntitySet<Societe_TypeIdentifiantNational> Societe_TypeIdentifiantNational
		{
			get
			{
				return this._Societe_TypeIdentifiantNational;
			}
			set
			{
				this._Societe_TypeIdentifiantNational.Assign(value);
			}
		}
		
		/// <summary>
		/// This event is raised before any mapped value changes, including when a child is attached
		/// to or detached from a collection.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// This event is raised after a scalar or reference property changes, carrying the
		/// property's name. The attach and detach callbacks do not raise it.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber, nothing is sent and the edit still proceeds. The method is virtual,
		/// so a subclass may add behaviour around the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is created for each call, naming the property just changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Each attach callback first signals that this instance is about to change, then points
		/// the new child's reference at this instance. The detach callbacks do the same but set the
		/// reference to null.
		/// </summary>
		private void attach_Velralor_SequenceISBN(Velralor_SequenceISBN entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Velralor_SequenceISBN(Velralor_SequenceISBN entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Auteur_PrixLitteraireObtenu(Auteur_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Auteur_PrixLitteraireObtenu(Auteur_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_ObvoLio_Collectivite(ObvoLio_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_ObvoLio_Collectivite(ObvoLio_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_ObvoLio_Congres(ObvoLio_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_ObvoLio_Congres(ObvoLio_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_ObvoLio_Personne(ObvoLio_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_ObvoLio_Personne(ObvoLio_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Collectivite_Fiche(Collectivite_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Collectivite_Fiche(Collectivite_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		/// <summary>
		/// Unlike the default pair, this pair writes the child's IdNationalite2Global_Localite. A
		/// fiche added here gains a second nationality without touching its first.
		/// </summary>
		private void attach_Fiche_Nationalite2(Collectivite_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdNationalite2Global_Localite = this;
		}
		
		private void detach_Fiche_Nationalite2(Collectivite_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdNationalite2Global_Localite = null;
		}
		
		private void attach_Commercialisation_LienLocalite(Commercialisation_LienLocalite entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Commercialisation_LienLocalite(Commercialisation_LienLocalite entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Congres_Fiche(Congres_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Congres_Fiche(Congres_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		/// <summary>
		/// This pair also targets IdNationalite2Global_Localite, this time on Congres_Fiche.
		/// </summary>
		private void attach_Fiche_Nationalite21(Congres_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdNationalite2Global_Localite = this;
		}
		
		private void detach_Fiche_Nationalite21(Congres_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdNationalite2Global_Localite = null;
		}
		
		private void attach_Enregistrement_Marche(Enregistrement_Marche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Enregistrement_Marche(Enregistrement_Marche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Global_CodeLocalite(Global_CodeLocalite entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Global_CodeLocalite(Global_CodeLocalite entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		/// <summary>
		/// A row added here gets this instance as its Global_Localite, the end matched on
		/// IdLocaliteEnfant.
		/// </summary>
		private void attach_Global_LocaliteContient(Global_LocaliteContient entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Global_LocaliteContient(Global_LocaliteContient entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		/// <summary>
		/// A row added here gets this instance as its parent reference, while its child reference
		/// stays as it was.
		/// </summary>
		private void attach_LocaliteContient_Localite_Parent(Global_LocaliteContient entity)
		{
			this.SendPropertyChanging();
			entity.IdLocaliteParentGlobal_Localite = this;
		}
		
		private void detach_LocaliteContient_Localite_Parent(Global_LocaliteContient entity)
		{
			this.SendPropertyChanging();
			entity.IdLocaliteParentGlobal_Localite = null;
		}
		
		/// <summary>
		/// Removing a row from this set only clears its reference in memory. The CASCADE rule
		/// belongs to the mapping metadata and does not act here.
		/// </summary>
		private void attach_ImportsDILICOM_DesambiguisationMarche(ImportsDILICOM_DesambiguisationMarche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_ImportsDILICOM_DesambiguisationMarche(ImportsDILICOM_DesambiguisationMarche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_MoyenDeLiaison_Adresse(MoyenDeLiaison_Adresse entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_MoyenDeLiaison_Adresse(MoyenDeLiaison_Adresse entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Oeuvre_PrixLitteraireObtenu(Oeuvre_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Oeuvre_PrixLitteraireObtenu(Oeuvre_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Personne_Fiche(Personne_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Personne_Fiche(Personne_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		/// <summary>
		/// This pair writes the second-nationality reference on Personne_Fiche.
		/// </summary>
		private void attach_Fiche_Nationalite22(Personne_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdNationalite2Global_Localite = this;
		}
		
		private void detach_Fiche_Nationalite22(Personne_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdNationalite2Global_Localite = null;
		}
		
		/// <summary>
		/// This pair writes the birth-country reference on Personne_Fiche. The same person can sit
		/// in all three Personne_Fiche sets of one locality.
		/// </summary>
		private void attach_Fiche_PaysNaissance(Personne_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdPaysNaissanceGlobal_Localite = this;
		}
		
		/// <summary>
		/// Detaching sets IdPaysNaissanceGlobal_Localite to null and leaves the fiche's other two
		/// locality references unchanged.
		/// </summary>
		private void detach_Fiche_PaysNaissance(Personne_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.IdPaysNaissanceGlobal_Localite = null;
		}
		
		/// <summary>
		/// This collection and the remaining Societe collections follow the default pattern and set
		/// the child's Global_Localite.
		/// </summary>
		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Societe_FormeJuridique(Societe_FormeJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Societe_FormeJuridique(Societe_FormeJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Societe_LibelleActeurJuridique(Societe_LibelleActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Societe_LibelleActeurJuridique(Societe_LibelleActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Societe_LibelleDepartementEditorial(Societe_LibelleDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Societe_LibelleDepartementEditorial(Societe_LibelleDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Societe_LibelleMarque(Societe_LibelleMarque entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		private void detach_Societe_LibelleMarque(Societe_LibelleMarque entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
		
		private void attach_Societe_TypeIdentifiantNational(Societe_TypeIdentifiantNational entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = this;
		}
		
		/// <summary>
		/// As in every detach callback, the changing notification comes first, so the tracker sees
		/// this instance as modified before the child's reference is cleared.
		/// </summary>
		private void detach_Societe_TypeIdentifiantNational(Societe_TypeIdentifiantNational entity)
		{
			this.SendPropertyChanging();
			entity.Global_Localite = null;
		}
	}
}
#pragma warning restore 1591
