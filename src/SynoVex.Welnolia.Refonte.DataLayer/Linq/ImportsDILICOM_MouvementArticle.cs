/*
 * Maps one row of the ImportsDILICOM.MouvementArticle table for LINQ to SQL. It holds the scalar
 * columns of the row, plus navigation properties to the rows it references and to the rows that
 * reference it. Each scalar setter raises PropertyChanging, stores the value and raises
 * PropertyChanged, and does so only when the value differs; this is how the change tracker sees
 * edits. Each foreign key comes as a pair: a key property and an EntityRef-backed navigation
 * property. Once the reference is loaded or assigned, the key can change only through the
 * navigation property, which copies the referenced key into the field. The two child collections
 * call attach/detach methods that point each child back at this row.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.MouvementArticle")]
	public class ImportsDILICOM_MouvementArticle : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging event this class raises; the empty property name means
		/// the event does not say which property is about to change.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFichierImport;
		
		private string _Mouvement;
		
		private string _EAN13;
		
		private string _GencodDistributeur;
		
		private System.DateTime _DateCreation;
		
		private int _Ligne;
		
		/// <summary>
		/// Null when the row has no EAN record; the Enregistrement_EAN setter writes this field
		/// directly.
		/// </summary>
		private System.Nullable<int> _IdEAN;
		
		private System.Nullable<int> _IdDistributeur;
		
		/// <summary>
		/// TinyInt in the database, so the key to ImportsDILICOM_Completion ranges from 0 to 255.
		/// </summary>
		private byte _IdCompletion;
		
		private System.Nullable<System.DateTime> _DateLienEAN;
		
		private bool _HasIndicateurTVA7_Code3;
		
		private bool _HasIndicateurTVA5_5_Code3;
		
		/// <summary>
		/// Child rows are held in EntitySets and parent rows in EntityRefs, which stay unloaded
		/// until they are read or assigned.
		/// </summary>
		private EntitySet<ImportsDILICOM_ControleAction> _ImportsDILICOM_ControleAction;
		
		private EntityRef<ImportsDILICOM_Article> _ImportsDILICOM_Article;
		
		private EntityRef<ImportsDILICOM_Completion> _ImportsDILICOM_Completion;
		
		private EntityRef<Societe_DepartementCommercial> _Societe_DepartementCommercial;
		
		private EntityRef<Enregistrement_EAN> _Enregistrement_EAN;
		
		private EntityRef<ImportsDILICOM_FichierImport> _ImportsDILICOM_FichierImport;
		
		private EntityRef<ImportsDILICOM_Mouvement> _ImportsDILICOM_Mouvement;

        private EntitySet<ImportsDILICOM_Tarif> _ImportsDILICOM_Tarif;

        /// <summary>
        /// Each EntitySet gets the callbacks it invokes when an item is added or removed. The
        /// EntityRefs start as empty references with HasLoadedOrAssignedValue false, so the scalar
        /// key setters can still be used until a parent is loaded or assigned.
        /// </summary>
        public ImportsDILICOM_MouvementArticle()
		{
			this._ImportsDILICOM_ControleAction = new EntitySet<ImportsDILICOM_ControleAction>(new Action<ImportsDILICOM_ControleAction>(this.attach_ImportsDILICOM_ControleAction), new Action<ImportsDILICOM_ControleAction>(this.detach_ImportsDILICOM_ControleAction));
			this._ImportsDILICOM_Article = default(EntityRef<ImportsDILICOM_Article>);
			this._ImportsDILICOM_Completion = default(EntityRef<ImportsDILICOM_Completion>);
			this._Societe_DepartementCommercial = default(EntityRef<Societe_DepartementCommercial>);
			this._Enregistrement_EAN = default(EntityRef<Enregistrement_EAN>);
			this._ImportsDILICOM_FichierImport = default(EntityRef<ImportsDILICOM_FichierImport>);
			this._ImportsDILICOM_Mouvement = default(EntityRef<ImportsDILICOM_Mouvement>);
			this._ImportsDILICOM_Tarif = new EntitySet<ImportsDILICOM_Tarif>(new Action<ImportsDILICOM_Tarif>(this.attach_ImportsDILICOM_Tarif), new Action<ImportsDILICOM_Tarif>(this.detach_ImportsDILICOM_Tarif));
		}

		
		/// <summary>
		/// Identity key generated by the database; AutoSync.OnInsert reads the generated value back
		/// after an insert, so a new, unsubmitted row has Id 0.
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
				// Comparing first means that assigning the current value raises no events and is
				// not tracked as a change.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichierImport", DbType="Int NOT NULL")]
		public int IdFichierImport
		{
			get
			{
				return this._IdFichierImport;
			}
			set
			{
				if ((this._IdFichierImport != value))
				{
					// Once the FichierImport entity is loaded or assigned, the key must change
					// through ImportsDILICOM_FichierImport; changing only the key here would leave
					// it out of step with that entity, so this throws.
					if (this._ImportsDILICOM_FichierImport.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFichierImport = value;
					this.SendPropertyChanged("IdFichierImport");
				}
			}
		}
		
		/// <summary>
		/// Matches ImportsDILICOM_Mouvement.Code. String inequality compares contents, so setting
		/// an equal string raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mouvement", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string Mouvement
		{
			get
			{
				return this._Mouvement;
			}
			set
			{
				if ((this._Mouvement != value))
				{
					// Same guard as IdFichierImport: this throws once the Mouvement entity is
					// loaded or assigned.
					if (this._ImportsDILICOM_Mouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Mouvement = value;
					this.SendPropertyChanged("Mouvement");
				}
			}
		}
		
		/// <summary>
		/// No association uses this column, so unlike IdEAN its setter never throws.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN13", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string EAN13
		{
			get
			{
				return this._EAN13;
			}
			set
			{
				if ((this._EAN13 != value))
				{
					this.SendPropertyChanging();
					this._EAN13 = value;
					this.SendPropertyChanged("EAN13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GencodDistributeur", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string GencodDistributeur
		{
			get
			{
				return this._GencodDistributeur;
			}
			set
			{
				if ((this._GencodDistributeur != value))
				{
					this.SendPropertyChanging();
					this._GencodDistributeur = value;
					this.SendPropertyChanged("GencodDistributeur");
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
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ligne", DbType="Int NOT NULL")]
		public int Ligne
		{
			get
			{
				return this._Ligne;
			}
			set
			{
				if ((this._Ligne != value))
				{
					this.SendPropertyChanging();
					this._Ligne = value;
					this.SendPropertyChanged("Ligne");
				}
			}
		}
		
		/// <summary>
		/// Lifted comparison treats null and null as equal, so setting null twice raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEAN", DbType="Int")]
		public System.Nullable<int> IdEAN
		{
			get
			{
				return this._IdEAN;
			}
			set
			{
				if ((this._IdEAN != value))
				{
					// Throws if Enregistrement_EAN is already loaded or assigned.
					if (this._Enregistrement_EAN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEAN = value;
					this.SendPropertyChanged("IdEAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDistributeur", DbType="Int")]
		public System.Nullable<int> IdDistributeur
		{
			get
			{
				return this._IdDistributeur;
			}
			set
			{
				if ((this._IdDistributeur != value))
				{
					// Throws if Societe_DepartementCommercial is already loaded or assigned; this
					// key matches that entity's IdActeurJuridique, not an Id.
					if (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDistributeur = value;
					this.SendPropertyChanged("IdDistributeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCompletion", DbType="TinyInt NOT NULL")]
		public byte IdCompletion
		{
			get
			{
				return this._IdCompletion;
			}
			set
			{
				if ((this._IdCompletion != value))
				{
					// Throws if ImportsDILICOM_Completion is already loaded or assigned.
					if (this._ImportsDILICOM_Completion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCompletion = value;
					this.SendPropertyChanged("IdCompletion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateLienEAN", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateLienEAN
		{
			get
			{
				return this._DateLienEAN;
			}
			set
			{
				if ((this._DateLienEAN != value))
				{
					this.SendPropertyChanging();
					this._DateLienEAN = value;
					this.SendPropertyChanged("DateLienEAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasIndicateurTVA7_Code3", DbType="Bit NOT NULL")]
		public bool HasIndicateurTVA7_Code3
		{
			get
			{
				return this._HasIndicateurTVA7_Code3;
			}
			set
			{
				if ((this._HasIndicateurTVA7_Code3 != value))
				{
					this.SendPropertyChanging();
					this._HasIndicateurTVA7_Code3 = value;
					this.SendPropertyChanged("HasIndicateurTVA7_Code3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasIndicateurTVA5_5_Code3", DbType="Bit NOT NULL")]
		public bool HasIndicateurTVA5_5_Code3
		{
			get
			{
				return this._HasIndicateurTVA5_5_Code3;
			}
			set
			{
				if ((this._HasIndicateurTVA5_5_Code3 != value))
				{
					this.SendPropertyChanging();
					this._HasIndicateurTVA5_5_Code3 = value;
					this.SendPropertyChanged("HasIndicateurTVA5_5_Code3");
				}
			}
		}
		
		/// <summary>
		/// Holds the children whose IdArticle equals this Id; DeleteRule CASCADE records the
		/// database constraint's rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_MouvementArticle", Storage="_ImportsDILICOM_ControleAction", ThisKey="Id", OtherKey="IdArticle", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_ControleAction> ImportsDILICOM_ControleAction
		{
			get
			{
				return this._ImportsDILICOM_ControleAction;
			}
			set
			{
				// Assign replaces the set's contents with the given items rather than swapping in
				// the given collection object.
				this._ImportsDILICOM_ControleAction.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-one link in which the Article row holds the key (its IdArticle equals this Id,
		/// IsForeignKey=false), so this setter copies no key field.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Article_MouvementArticle", Storage="_ImportsDILICOM_Article", ThisKey="Id", OtherKey="IdArticle", IsUnique=true, IsForeignKey=false, DeleteRule="CASCADE")]
		public ImportsDILICOM_Article ImportsDILICOM_Article
		{
			get
			{
				return this._ImportsDILICOM_Article.Entity;
			}
			set
			{
				ImportsDILICOM_Article previousValue = this._ImportsDILICOM_Article.Entity;
				// The second condition lets the first assignment through even when it equals the
				// current value, such as null on a new row, and that marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old Article's back-reference is nulled,
						// so afterwards neither side points at the other.
						this._ImportsDILICOM_Article.Entity = null;
						previousValue.ImportsDILICOM_MouvementArticle = null;
					}
					this._ImportsDILICOM_Article.Entity = value;
					if ((value != null))
					{
						// Points the new Article back at this row, so both sides of the one-to-one
						// link agree.
						value.ImportsDILICOM_MouvementArticle = this;
					}
					this.SendPropertyChanged("ImportsDILICOM_Article");
				}
			}
		}
		
		/// <summary>
		/// This row holds the key, which is IdCompletion against Completion.Id. DeleteOnNull means
		/// that setting the reference to null deletes this row when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_MouvementArticle_Completion", Storage="_ImportsDILICOM_Completion", ThisKey="IdCompletion", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsDILICOM_Completion ImportsDILICOM_Completion
		{
			get
			{
				return this._ImportsDILICOM_Completion.Entity;
			}
			set
			{
				ImportsDILICOM_Completion previousValue = this._ImportsDILICOM_Completion.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_Completion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_Completion.Entity = null;
						// Removes this row from the old Completion's collection so that parent no
						// longer lists it.
						previousValue.ImportsDILICOM_MouvementArticle.Remove(this);
					}
					this._ImportsDILICOM_Completion.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_MouvementArticle.Add(this);
						// Writes the field directly, because the IdCompletion setter would throw
						// now that the reference is assigned. For example, a Completion with Id 3
						// leaves IdCompletion at 3.
						this._IdCompletion = value.Id;
					}
					else
					{
						// A null reference resets the key to 0, the byte default.
						this._IdCompletion = default(byte);
					}
					this.SendPropertyChanged("ImportsDILICOM_Completion");
				}
			}
		}
		
		/// <summary>
		/// Nullable link matched on IdActeurJuridique; there is no DeleteOnNull, so setting it to
		/// null only clears IdDistributeur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_MouvementArticle_DepartementCommercial", Storage="_Societe_DepartementCommercial", ThisKey="IdDistributeur", OtherKey="IdActeurJuridique", IsForeignKey=true)]
		public Societe_DepartementCommercial Societe_DepartementCommercial
		{
			get
			{
				return this._Societe_DepartementCommercial.Entity;
			}
			set
			{
				Societe_DepartementCommercial previousValue = this._Societe_DepartementCommercial.Entity;
				if (((previousValue != value) 
							|| (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_DepartementCommercial.Entity = null;
						previousValue.ImportsDILICOM_MouvementArticle.Remove(this);
					}
					this._Societe_DepartementCommercial.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_MouvementArticle.Add(this);
						// Copies IdActeurJuridique: a department whose IdActeurJuridique is 42
						// gives IdDistributeur 42.
						this._IdDistributeur = value.IdActeurJuridique;
					}
					else
					{
						// A null reference sets the nullable key to null.
						this._IdDistributeur = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_DepartementCommercial");
				}
			}
		}
		
		/// <summary>
		/// Nullable link; as with the department, setting it to null clears IdEAN without deleting
		/// this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_MouvementArticle_EnregistrementEAN", Storage="_Enregistrement_EAN", ThisKey="IdEAN", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_EAN Enregistrement_EAN
		{
			get
			{
				return this._Enregistrement_EAN.Entity;
			}
			set
			{
				Enregistrement_EAN previousValue = this._Enregistrement_EAN.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_EAN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_EAN.Entity = null;
						previousValue.ImportsDILICOM_MouvementArticle.Remove(this);
					}
					this._Enregistrement_EAN.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_MouvementArticle.Add(this);
						// The key goes straight into the field, bypassing the guard in the IdEAN
						// setter.
						this._IdEAN = value.Id;
					}
					else
					{
						this._IdEAN = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_EAN");
				}
			}
		}
		
		/// <summary>
		/// Link matched by IdFichierImport against FichierImport.Id; DeleteOnNull deletes this row
		/// at submit when the reference is set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_MouvementArticle_FichierImport", Storage="_ImportsDILICOM_FichierImport", ThisKey="IdFichierImport", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsDILICOM_FichierImport ImportsDILICOM_FichierImport
		{
			get
			{
				return this._ImportsDILICOM_FichierImport.Entity;
			}
			set
			{
				ImportsDILICOM_FichierImport previousValue = this._ImportsDILICOM_FichierImport.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_FichierImport.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_FichierImport.Entity = null;
						previousValue.ImportsDILICOM_MouvementArticle.Remove(this);
					}
					this._ImportsDILICOM_FichierImport.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_MouvementArticle.Add(this);
						this._IdFichierImport = value.Id;
					}
					else
					{
						// A null reference resets the key to 0.
						this._IdFichierImport = default(int);
					}
					this.SendPropertyChanged("ImportsDILICOM_FichierImport");
				}
			}
		}
		
		/// <summary>
		/// Matched on the string key Mouvement against the other entity's Code, with DeleteOnNull
		/// as for Completion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_MouvementArticle_Mouvement", Storage="_ImportsDILICOM_Mouvement", ThisKey="Mouvement", OtherKey="Code", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsDILICOM_Mouvement ImportsDILICOM_Mouvement
		{
			get
			{
				return this._ImportsDILICOM_Mouvement.Entity;
			}
			set
			{
				ImportsDILICOM_Mouvement previousValue = this._ImportsDILICOM_Mouvement.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_Mouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_Mouvement.Entity = null;
						previousValue.ImportsDILICOM_MouvementArticle.Remove(this);
					}
					this._ImportsDILICOM_Mouvement.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_MouvementArticle.Add(this);
						// Copies the Code: a Mouvement entity with Code "X" sets Mouvement to "X".
						this._Mouvement = value.Code;
					}
					else
					{
						// A null reference leaves the key null.
						this._Mouvement = default(string);
					}
					this.SendPropertyChanged("ImportsDILICOM_Mouvement");
				}
			}
		}
		
		/// <summary>
		/// Tarif children whose IdArticle equals this Id, handled the same way as
		/// ImportsDILICOM_ControleAction.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Tarif_MouvementArticle", Storage="_ImportsDILICOM_Tarif", ThisKey="Id", OtherKey="IdArticle", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_Tarif> ImportsDILICOM_Tarif
		{
			get
			{
				return this._ImportsDILICOM_Tarif;
			}
			set
			{
				this._ImportsDILICOM_Tarif.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each change with the shared empty-name arguments, and does nothing when no
		/// handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the change with the property's name; each call builds new arguments.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The ControleAction set calls this when a child is added: it raises PropertyChanging on
		/// this row, then points the child back at it.
		/// </summary>
		private void attach_ImportsDILICOM_ControleAction(ImportsDILICOM_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_MouvementArticle = this;
		}
		
		/// <summary>
		/// Called when a child leaves the set; it clears that child's back-reference.
		/// </summary>
		private void detach_ImportsDILICOM_ControleAction(ImportsDILICOM_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_MouvementArticle = null;
		}
		/// <summary>
		/// Tarif counterpart of attach_ImportsDILICOM_ControleAction.
		/// </summary>
		private void attach_ImportsDILICOM_Tarif(ImportsDILICOM_Tarif entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_MouvementArticle = this;
		}
		
		/// <summary>
		/// Clears a removed Tarif child's back-reference.
		/// </summary>
		private void detach_ImportsDILICOM_Tarif(ImportsDILICOM_Tarif entity)
		{
			this.SendPropertyChanging();
			entity.ImportsDILICOM_MouvementArticle = null;
		}
	}
}
