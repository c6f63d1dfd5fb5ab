/*
 * Maps one row of the Enregistrement.EAN table for LINQ to SQL and ties it to one
 * Enregistrement_Fiche through IdEnregistrement. The row is the parent of six child collections
 * and of at most one ImportsDILICOM_EnregistrementMarche row, each wired so that adding or
 * removing a child updates that child's back reference. Scalar setters call a partial hook, raise
 * PropertyChanging, write the field, raise PropertyChanged and call a second hook.
 * IdEnregistrement is locked once the fiche reference is loaded or assigned, and the fiche setter
 * writes that key directly.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.EAN")]
	public partial class Enregistrement_EAN : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Equal to the NVarChar(100) size of Designation; the setter does not check it.
		/// </summary>
		public const int Designation_DbMaxLength = 100;
		
		/// <summary>
		/// EAN is a fixed-width Char(13) column, hence a length and not a maximum.
		/// </summary>
		public const int EAN_DbLength = 13;
		
		public const bool EAN_DbCanBeNull = false;
		
		/// <summary>
		/// Equal to the NVarChar(10) size of Force, the one string column here that may hold null.
		/// </summary>
		public const int Force_DbMaxLength = 10;
		
		/// <summary>
		/// Type is a Char(1) column held in a string, so values are one-character strings, not
		/// chars.
		/// </summary>
		public const int Type_DbLength = 1;
		
		public const bool Type_DbCanBeNull = false;

		/// <summary>
		/// Shared by every PropertyChanging event of this class; its empty property name says
		/// nothing about which column changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdEnregistrement;

		/// <summary>
		/// Mapped to TinyInt, so the rank ranges from 0 to 255.
		/// </summary>
		private byte _Rang;

		private string _EAN;

		private string _Type;

		private string _Force;

		private string _Designation;

		private bool _Scolaire;

		private bool _ImpressionDemande;

		/// <summary>
		/// Each child collection holds rows whose foreign key equals this row's Id and is built in
		/// the constructor with attach and detach callbacks.
		/// </summary>
		private EntitySet<Enregistrement_Argumentaire> _Enregistrement_Argumentaire;

		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

		private EntitySet<Enregistrement_Image> _Enregistrement_Image;

		private EntitySet<Enregistrement_Marche> _Enregistrement_Marche;

		private EntitySet<Enregistrement_TableDesMatieres> _Enregistrement_TableDesMatieres;

		/// <summary>
		/// One-to-one link whose key, IdEan, lives on the import row, so this class holds no field
		/// for it.
		/// </summary>
		private EntityRef<ImportsDILICOM_EnregistrementMarche> _ImportsDILICOM_EnregistrementMarche;

		private EntitySet<ImportsDILICOM_MouvementArticle> _ImportsDILICOM_MouvementArticle;

		private EntitySet<ImportsMAJCOM_Article> _ImportsMAJCOM_Article;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdEnregistrementChanging(int value);
    partial void OnIdEnregistrementChanged();
    partial void OnRangChanging(byte value);
    partial void OnRangChanged();
    partial void OnEANChanging(string value);
    partial void OnEANChanged();
    partial void OnTypeChanging(string value);
    partial void OnTypeChanged();
    partial void OnForceChanging(string value);
    partial void OnForceChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnScolaireChanging(bool value);
    partial void OnScolaireChanged();
    partial void OnImpressionDemandeChanging(bool value);
    partial void OnImpressionDemandeChanged();
    #endregion

		public Enregistrement_EAN()
		{
			// The callbacks given here run whenever an item enters or leaves the set, including
			// through Assign.
			this._Enregistrement_Argumentaire = new EntitySet<Enregistrement_Argumentaire>(new Action<Enregistrement_Argumentaire>(this.attach_Enregistrement_Argumentaire), new Action<Enregistrement_Argumentaire>(this.detach_Enregistrement_Argumentaire));
			// A default EntityRef is neither loaded nor assigned, so the IdEnregistrement setter
			// is free until the fiche is read or set.
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Enregistrement_Image = new EntitySet<Enregistrement_Image>(new Action<Enregistrement_Image>(this.attach_Enregistrement_Image), new Action<Enregistrement_Image>(this.detach_Enregistrement_Image));
			this._Enregistrement_Marche = new EntitySet<Enregistrement_Marche>(new Action<Enregistrement_Marche>(this.attach_Enregistrement_Marche), new Action<Enregistrement_Marche>(this.detach_Enregistrement_Marche));
			this._Enregistrement_TableDesMatieres = new EntitySet<Enregistrement_TableDesMatieres>(new Action<Enregistrement_TableDesMatieres>(this.attach_Enregistrement_TableDesMatieres), new Action<Enregistrement_TableDesMatieres>(this.detach_Enregistrement_TableDesMatieres));
			this._ImportsDILICOM_EnregistrementMarche = default(EntityRef<ImportsDILICOM_EnregistrementMarche>);
			this._ImportsDILICOM_MouvementArticle = new EntitySet<ImportsDILICOM_MouvementArticle>(new Action<ImportsDILICOM_MouvementArticle>(this.attach_ImportsDILICOM_MouvementArticle), new Action<ImportsDILICOM_MouvementArticle>(this.detach_ImportsDILICOM_MouvementArticle));
			this._ImportsMAJCOM_Article = new EntitySet<ImportsMAJCOM_Article>(new Action<ImportsMAJCOM_Article>(this.attach_ImportsMAJCOM_Article), new Action<ImportsMAJCOM_Article>(this.detach_ImportsMAJCOM_Article));
			
			// Runs after every collection and reference is in place.
			OnCreated();
		}
		
		/// <summary>
		/// Identity value from the database, read back after insert because of AutoSync.OnInsert;
		/// it is 0 on a new object until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					// With the fiche loaded or assigned, a raw key change would disagree with the
					// reference, so it throws; change the fiche through Enregistrement_Fiche.
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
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
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string EAN
		{
			get
			{
				return this._EAN;
			}
			set
			{
				// String != compares contents, so reassigning an equal code raises no events.
				if ((this._EAN != value))
				{
					this.OnEANChanging(value);
					this.SendPropertyChanging();
					this._EAN = value;
					this.SendPropertyChanged("EAN");
					this.OnEANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// No CanBeNull=false here, so null is a valid value for Force.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Force", DbType="NVarChar(10)")]
		public string Force
		{
			get
			{
				return this._Force;
			}
			set
			{
				if ((this._Force != value))
				{
					this.OnForceChanging(value);
					this.SendPropertyChanging();
					this._Force = value;
					this.SendPropertyChanged("Force");
					this.OnForceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				if ((this._Designation != value))
				{
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Scolaire", DbType="Bit NOT NULL")]
		public bool Scolaire
		{
			get
			{
				return this._Scolaire;
			}
			set
			{
				// Bit NOT NULL maps to a plain bool, so only a real flip from false to true or
				// back raises events.
				if ((this._Scolaire != value))
				{
					this.OnScolaireChanging(value);
					this.SendPropertyChanging();
					this._Scolaire = value;
					this.SendPropertyChanged("Scolaire");
					this.OnScolaireChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImpressionDemande", DbType="Bit NOT NULL")]
		public bool ImpressionDemande
		{
			get
			{
				return this._ImpressionDemande;
			}
			set
			{
				if ((this._ImpressionDemande != value))
				{
					this.OnImpressionDemandeChanging(value);
					this.SendPropertyChanging();
					this._ImpressionDemande = value;
					this.SendPropertyChanged("ImpressionDemande");
					this.OnImpressionDemandeChanged();
				}
			}
		}
		
		/// <summary>
		/// NO ACTION means the database refuses to delete this row while argument rows still
		/// reference it through IdEAN.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Argumentaire_EAN", Storage="_Enregistrement_Argumentaire", ThisKey="Id", OtherKey="IdEAN", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Argumentaire> Enregistrement_Argumentaire
		{
			get
			{
				return this._Enregistrement_Argumentaire;
			}
			set
			{
				// Assign swaps in the given items, so removed ones pass through detach and added
				// ones through attach.
				this._Enregistrement_Argumentaire.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_EAN_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// Runs on a real change or on the first assignment, even of null; after it the
				// reference counts as assigned and IdEnregistrement is locked.
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before leaving the old fiche's collection; if that
						// removal sets this property back to null, the guard sees no change and
						// stops.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_EAN.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_EAN.Add(this);
						// Both sides key on IdEnregistrement, written directly to skip the locked
						// setter; a fiche with IdEnregistrement 12 gives this row IdEnregistrement
						// 12.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						// Clearing the fiche sets the key to 0, since the int field cannot hold
						// null.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
		/// <summary>
		/// Images keyed on IdEAN; NO ACTION blocks deleting this row in the database while any
		/// image references it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_EAN", Storage="_Enregistrement_Image", ThisKey="Id", OtherKey="IdEAN", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Image> Enregistrement_Image
		{
			get
			{
				return this._Enregistrement_Image;
			}
			set
			{
				this._Enregistrement_Image.Assign(value);
			}
		}
		
		/// <summary>
		/// Markets keyed on IdEAN, with the same NO ACTION rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marche_EAN", Storage="_Enregistrement_Marche", ThisKey="Id", OtherKey="IdEAN", DeleteRule="NO ACTION")]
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
		/// Table-of-contents rows keyed on IdEAN, with the same NO ACTION rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TableDesMatieres_EAN", Storage="_Enregistrement_TableDesMatieres", ThisKey="Id", OtherKey="IdEAN", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_TableDesMatieres> Enregistrement_TableDesMatieres
		{
			get
			{
				return this._Enregistrement_TableDesMatieres;
			}
			set
			{
				this._Enregistrement_TableDesMatieres.Assign(value);
			}
		}
		
		/// <summary>
		/// IsUnique with IsForeignKey=false makes this the parent side of a one-to-one link: at
		/// most one import row points here through IdEan, and the database cascades deletes to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_EnregistrementMarche_EAN", Storage="_ImportsDILICOM_EnregistrementMarche", ThisKey="Id", OtherKey="IdEan", IsUnique=true, IsForeignKey=false, DeleteRule="CASCADE")]
		public ImportsDILICOM_EnregistrementMarche ImportsDILICOM_EnregistrementMarche
		{
			get
			{
				return this._ImportsDILICOM_EnregistrementMarche.Entity;
			}
			set
			{
				ImportsDILICOM_EnregistrementMarche previousValue = this._ImportsDILICOM_EnregistrementMarche.Entity;
				// Same guard as the fiche setter: a real change, or the first assignment.
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_EnregistrementMarche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_EnregistrementMarche.Entity = null;
						// The old import row is unlinked through its own Enregistrement_EAN
						// property, after this side is cleared, so a reciprocal null assignment
						// finds nothing left to undo.
						previousValue.Enregistrement_EAN = null;
					}
					this._ImportsDILICOM_EnregistrementMarche.Entity = value;
					if ((value != null))
					{
						// No key field of this class changes; the link is made by pointing the
						// import row's Enregistrement_EAN at this row, and that row holds IdEan.
						value.Enregistrement_EAN = this;
					}
					this.SendPropertyChanged("ImportsDILICOM_EnregistrementMarche");
				}
			}
		}
		
		/// <summary>
		/// SET NULL: deleting this row in the database sets IdEAN of its movement rows to null and
		/// keeps those rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_MouvementArticle_EnregistrementEAN", Storage="_ImportsDILICOM_MouvementArticle", ThisKey="Id", OtherKey="IdEAN", DeleteRule="SET NULL")]
		public EntitySet<ImportsDILICOM_MouvementArticle> ImportsDILICOM_MouvementArticle
		{
			get
			{
				return this._ImportsDILICOM_MouvementArticle;
			}
			set
			{
				this._ImportsDILICOM_MouvementArticle.Assign(value);
			}
		}
		
		/// <summary>
		/// Same SET NULL rule for article rows keyed on IdEAN.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_Article_EnregistrementEAN", Storage="_ImportsMAJCOM_Article", ThisKey="Id", OtherKey="IdEAN", DeleteRule="SET NULL")]
		public EntitySet<ImportsMAJCOM_Article> ImportsMAJCOM_Article
		{
			get
			{
				return this._ImportsMAJCOM_Article;
			}
			set
			{
				this._ImportsMAJCOM_Article.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before a field or link changes, with the shared empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after the write, with a new arguments object naming the property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// PropertyChanging is raised on this row first, then the argument's back reference is
		/// pointed at this row.
		/// </summary>
		private void attach_Enregistrement_Argumentaire(Enregistrement_Argumentaire entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = this;
		}

		/// <summary>
		/// Clears the argument's back reference as it leaves the set.
		/// </summary>
		private void detach_Enregistrement_Argumentaire(Enregistrement_Argumentaire entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = null;
		}

		/// <summary>
		/// Same steps for an image added to Enregistrement_Image.
		/// </summary>
		private void attach_Enregistrement_Image(Enregistrement_Image entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = this;
		}

		/// <summary>
		/// Clears the image's back reference as it leaves the set.
		/// </summary>
		private void detach_Enregistrement_Image(Enregistrement_Image entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = null;
		}

		/// <summary>
		/// Same steps for a market added to Enregistrement_Marche.
		/// </summary>
		private void attach_Enregistrement_Marche(Enregistrement_Marche entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = this;
		}

		/// <summary>
		/// Clears the market's back reference as it leaves the set.
		/// </summary>
		private void detach_Enregistrement_Marche(Enregistrement_Marche entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = null;
		}

		/// <summary>
		/// Same steps for a table-of-contents row.
		/// </summary>
		private void attach_Enregistrement_TableDesMatieres(Enregistrement_TableDesMatieres entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = this;
		}

		/// <summary>
		/// Clears that row's back reference on removal.
		/// </summary>
		private void detach_Enregistrement_TableDesMatieres(Enregistrement_TableDesMatieres entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = null;
		}

		/// <summary>
		/// Same steps for a movement row added to ImportsDILICOM_MouvementArticle.
		/// </summary>
		private void attach_ImportsDILICOM_MouvementArticle(ImportsDILICOM_MouvementArticle entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = this;
		}

		/// <summary>
		/// Clears the movement row's back reference on removal.
		/// </summary>
		private void detach_ImportsDILICOM_MouvementArticle(ImportsDILICOM_MouvementArticle entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = null;
		}

		/// <summary>
		/// Same steps for an article added to ImportsMAJCOM_Article.
		/// </summary>
		private void attach_ImportsMAJCOM_Article(ImportsMAJCOM_Article entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = this;
		}

		/// <summary>
		/// Clears the article's back reference on removal, the last of the six collection
		/// callbacks.
		/// </summary>
		private void detach_ImportsMAJCOM_Article(ImportsMAJCOM_Article entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_EAN = null;
		}
	}
}
