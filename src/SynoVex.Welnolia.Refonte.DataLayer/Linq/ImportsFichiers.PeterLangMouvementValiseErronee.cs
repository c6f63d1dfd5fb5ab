/*
 * Maps two database tables to LINQ to SQL entities: a movement row of an import file, and an error
 * row tied one-to-one to a Valise row. Every scalar setter does nothing when the value is
 * unchanged. Otherwise it refuses to change a foreign key column once its related entity is loaded
 * or assigned, then runs the partial Changing hook, raises PropertyChanging, stores the value,
 * raises PropertyChanged and runs the Changed hook. Association setters keep both ends in step by
 * detaching from the old related row, attaching to the new one and copying its key into the local
 * key field.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Xml.Linq;
	using System.ComponentModel;
	using System;

	[Table(Name="ImportsFichiers.FichierPeterLangMouvement")]
	public partial class ImportsFichiers_FichierPeterLangMouvement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single instance with an empty property name serves every PropertyChanging
		/// notification, so no set allocates new event args.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFichier;
		
		private byte _IdEtat;
		
		private string _Reference;
		
		/// <summary>
		/// Inline XML payload. XML2 prefers the separate one-to-one XML row over this field when
		/// that row exists.
		/// </summary>
		private XElement _XML;
		
		private string _EAN;
		
		/// <summary>
		/// Nullable foreign key. Null means the movement is not linked to any
		/// Enregistrement_Enregistrement row.
		/// </summary>
		private System.Nullable<int> _IdEnregistrement;
		
		private System.DateTime _QuandTraitement;
		
		/// <summary>
		/// The EntityRef fields below hold related rows. Their HasLoadedOrAssignedValue flag is
		/// what the key setters check before allowing a raw key change.
		/// </summary>
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<ImportsFichiers_FichierPeterLang> _ImportsFichiers_FichierPeterLang;
		
		private EntityRef<ImportsFichiers_FichierPeterLangEtatMouvement> _ImportsFichiers_FichierPeterLangEtatMouvement;

	private EntityRef<ImportsFichiers_FichierPeterLangMouvementXML> _ImportsFichiers_FichierPeterLangMouvementXML;
		
    #region Extensibility Method Definitions
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdFichierChanging(int value);
    partial void OnIdFichierChanged();
    partial void OnIdEtatChanging(byte value);
    partial void OnIdEtatChanged();
    partial void OnReferenceChanging(string value);
    partial void OnReferenceChanged();
    partial void OnXMLChanging(XElement value);
    partial void OnXMLChanged();
    partial void OnEANChanging(string value);
    partial void OnEANChanged();
    partial void OnIdEnregistrementChanging(System.Nullable<int> value);
    partial void OnIdEnregistrementChanged();
    partial void OnQuandTraitementChanging(System.DateTime value);
    partial void OnQuandTraitementChanged();
    #endregion
		
		/// <summary>
		/// Returns the XML of the associated one-to-one row when one is present, and otherwise the
		/// inline XML column. For example, if a related row is attached, its XML is returned even
		/// when the inline column also holds an element. Reading the association can trigger a
		/// deferred load if it has not been loaded yet.
		/// </summary>
		public XElement XML2
		{
			get => ImportsFichiers_FichierPeterLangMouvementXML == null ? this.XML : this.ImportsFichiers_FichierPeterLangMouvementXML.XML;
        }


		/// <summary>
		/// Resets every EntityRef to its default, which is neither loaded nor assigned. The key
		/// setters therefore accept raw values until an entity is assigned or loaded.
		/// </summary>
		public ImportsFichiers_FichierPeterLangMouvement()
		{
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._ImportsFichiers_FichierPeterLang = default(EntityRef<ImportsFichiers_FichierPeterLang>);
			this._ImportsFichiers_FichierPeterLangEtatMouvement = default(EntityRef<ImportsFichiers_FichierPeterLangEtatMouvement>);
			this._ImportsFichiers_FichierPeterLangMouvementXML = default(EntityRef<ImportsFichiers_FichierPeterLangMouvementXML>);
        }
		
		/// <summary>
		/// The identity value is produced by the database. AutoSync.OnInsert reads it back into _Id
		/// after the row is inserted.
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the current value raises no events and runs no hooks, so the entity is
				// not marked as modified.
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
		
		[Column(Storage="_IdFichier", DbType="Int NOT NULL")]
		public int IdFichier
		{
			get
			{
				return this._IdFichier;
			}
			set
			{
				if ((this._IdFichier != value))
				{
					// Once the related file entity is loaded or assigned, the key has to change
					// through the association property. Changing it here would let key and
					// reference disagree, so LINQ to SQL's exception is thrown instead.
					if (this._ImportsFichiers_FichierPeterLang.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdFichierChanging(value);
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
					this.OnIdFichierChanged();
				}
			}
		}
		
		[Column(Storage="_IdEtat", DbType="TinyInt NOT NULL")]
		public byte IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					// Same guard as for IdFichier, applied to the state association keyed by
					// IdEtat.
					if (this._ImportsFichiers_FichierPeterLangEtatMouvement.HasLoadedOrAssignedValue)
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
		
		/// <summary>
		/// CanBeNull=false only declares the column as non-nullable. This setter itself does not
		/// check for null or for the 50-character length.
		/// </summary>
		[Column(Storage="_Reference", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Reference
		{
			get
			{
				return this._Reference;
			}
			set
			{
				if ((this._Reference != value))
				{
					this.OnReferenceChanging(value);
					this.SendPropertyChanging();
					this._Reference = value;
					this.SendPropertyChanged("Reference");
					this.OnReferenceChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of concurrency checks, because SQL Server
		/// cannot compare xml values.
		/// </summary>
		[Column(Storage="_XML", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement XML
		{
			get
			{
				return this._XML;
			}
			set
			{
				// XElement has no overloaded equality, so this is a reference comparison. Editing
				// the element in place raises no events; only assigning a different instance does.
				if ((this._XML != value))
				{
					this.OnXMLChanging(value);
					this.SendPropertyChanging();
					this._XML = value;
					this.SendPropertyChanged("XML");
					this.OnXMLChanged();
				}
			}
		}
		
		[Column(Storage="_EAN", DbType="VarChar(13) NOT NULL", CanBeNull=false)]
		public string EAN
		{
			get
			{
				return this._EAN;
			}
			set
			{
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
		
		[Column(Storage="_IdEnregistrement", DbType="Int")]
		public System.Nullable<int> IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				// Lifted nullable comparison: null against null counts as equal, and null against
				// a value counts as a change.
				if ((this._IdEnregistrement != value))
				{
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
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
		
		[Column(Storage="_QuandTraitement", DbType="DateTime NOT NULL")]
		public System.DateTime QuandTraitement
		{
			get
			{
				return this._QuandTraitement;
			}
			set
			{
				if ((this._QuandTraitement != value))
				{
					this.OnQuandTraitementChanging(value);
					this.SendPropertyChanging();
					this._QuandTraitement = value;
					this.SendPropertyChanged("QuandTraitement");
					this.OnQuandTraitementChanged();
				}
			}
		}
		
		/// <summary>
		/// The condition is also true when the reference was never loaded or assigned. That way,
		/// assigning the same entity, including null, still marks the reference as assigned.
		/// </summary>
		[Association(Name="FK_FichierPeterLangMouvement_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					// PropertyChanging is raised before anything changes, so the change tracker
					// sees the state as it was before the assignment.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the previous
						// parent's collection.
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.ImportsFichiers_FichierPeterLangMouvement.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierPeterLangMouvement.Add(this);
						// Writes the field directly. The IdEnregistrement setter would throw at
						// this point because the reference now has an assigned value. For example,
						// assigning a row with Id 42 sets _IdEnregistrement to 42 and raises
						// PropertyChanged only for the association name.
						this._IdEnregistrement = value.Id;
					}
					else
					{
						// Clearing the association also clears the nullable key to null.
						this._IdEnregistrement = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		/// <summary>
		/// The key is matched to the parent's IdFichier column, not to an Id column.
		/// </summary>
		[Association(Name="FK_FichierPeterLangMouvement_FichierPeterLang", Storage="_ImportsFichiers_FichierPeterLang", ThisKey="IdFichier", OtherKey="IdFichier", IsForeignKey=true)]
		public ImportsFichiers_FichierPeterLang ImportsFichiers_FichierPeterLang
		{
			get
			{
				return this._ImportsFichiers_FichierPeterLang.Entity;
			}
			set
			{
				ImportsFichiers_FichierPeterLang previousValue = this._ImportsFichiers_FichierPeterLang.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierPeterLang.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierPeterLang.Entity = null;
						previousValue.ImportsFichiers_FichierPeterLangMouvement.Remove(this);
					}
					this._ImportsFichiers_FichierPeterLang.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierPeterLangMouvement.Add(this);
						this._IdFichier = value.IdFichier;
					}
					else
					{
						// IdFichier is NOT NULL, so clearing the parent leaves the key at 0 until
						// another parent is assigned.
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierPeterLang");
				}
			}
		}
		
		[Association(Name="FK_FichierPeterLangMouvement_FichierPeterLangEtatMouvement", Storage="_ImportsFichiers_FichierPeterLangEtatMouvement", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_FichierPeterLangEtatMouvement ImportsFichiers_FichierPeterLangEtatMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierPeterLangEtatMouvement.Entity;
			}
			set
			{
				ImportsFichiers_FichierPeterLangEtatMouvement previousValue = this._ImportsFichiers_FichierPeterLangEtatMouvement.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierPeterLangEtatMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierPeterLangEtatMouvement.Entity = null;
						previousValue.ImportsFichiers_FichierPeterLangMouvement.Remove(this);
					}
					this._ImportsFichiers_FichierPeterLangEtatMouvement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierPeterLangMouvement.Add(this);
						// Copies the state's byte Id. Clearing the association resets it to 0.
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierPeterLangEtatMouvement");
				}
			}
		}

		/// <summary>
		/// IsForeignKey=false with ThisKey Id means the key lives on the related XML row, in
		/// IdPeterLangMouvement. That is why this setter copies no key and only maintains back
		/// references. IsUnique makes the relation one-to-one, so there is a single back reference
		/// instead of a collection.
		/// </summary>
		[Association(Name = "FK_FichierPeterLangMouvementXML_FichierONIXMouvement", Storage = "_ImportsFichiers_FichierPeterLangMouvementXML", ThisKey = "Id", OtherKey = "IdPeterLangMouvement", IsUnique = true, IsForeignKey = false, DeleteRule = "NO ACTION")]
		public ImportsFichiers_FichierPeterLangMouvementXML ImportsFichiers_FichierPeterLangMouvementXML
		{
			get
			{
				return this._ImportsFichiers_FichierPeterLangMouvementXML.Entity;
			}
			set
			{
				ImportsFichiers_FichierPeterLangMouvementXML previousValue = this._ImportsFichiers_FichierPeterLangMouvementXML.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierPeterLangMouvementXML.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierPeterLangMouvementXML.Entity = null;
						// Detaches the previous XML row by clearing its reference to this
						// movement.
						previousValue.ImportsFichiers_FichierPeterLangMouvement = null;
					}
					this._ImportsFichiers_FichierPeterLangMouvementXML.Entity = value;
					if ((value != null))
					{
						// Points the new XML row back at this movement.
						value.ImportsFichiers_FichierPeterLangMouvement = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierPeterLangMouvementXML");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging with the shared empty-name args. It does nothing when no handler
		/// is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh event args carrying the changed property's name on each call. It does
		/// nothing when no handler is attached.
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

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[Table(Name="ImportsFichiers.ValiseErronee")]
	public partial class ImportsFichiers_ValiseErronee : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// The second class uses the same shared empty-name args for its PropertyChanging
		/// notifications.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Exposes the Erreur column limits, 256 characters and not nullable, matching its DbType,
		/// so callers can check values before submitting.
		/// </summary>
		public const int Erreur_DbMaxLength = 256;
		
		public const bool Erreur_DbCanBeNull = false;
		
		/// <summary>
		/// IdValise is both the primary key and the foreign key to Valise, so each Valise row has
		/// at most one error row.
		/// </summary>
		private int _IdValise;
		
		private string _Erreur;
		
		private EntityRef<ImportsFichiers_Valise> _ImportsFichiers_Valise;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdValiseChanging(int value);
    partial void OnIdValiseChanged();
    partial void OnErreurChanging(string value);
    partial void OnErreurChanged();
    #endregion
		
		/// <summary>
		/// Resets the Valise reference to unloaded and unassigned, then runs OnCreated. If no other
		/// partial part implements OnCreated, that call does nothing.
		/// </summary>
		public ImportsFichiers_ValiseErronee()
		{
			this._ImportsFichiers_Valise = default(EntityRef<ImportsFichiers_Valise>);
			OnCreated();
		}
		
		/// <summary>
		/// This key is not generated by the database. It comes either from the Valise assigned
		/// through the association or from a direct set made before any Valise is attached.
		/// </summary>
		[Column(Storage="_IdValise", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdValise
		{
			get
			{
				return this._IdValise;
			}
			set
			{
				if ((this._IdValise != value))
				{
					// Once the Valise is loaded or assigned, the key can only change through the
					// association property.
					if (this._ImportsFichiers_Valise.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdValiseChanging(value);
					this.SendPropertyChanging();
					this._IdValise = value;
					this.SendPropertyChanged("IdValise");
					this.OnIdValiseChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter performs no null or length check. Erreur_DbMaxLength holds the 256 limit for
		/// callers.
		/// </summary>
		[Column(Storage="_Erreur", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Erreur
		{
			get
			{
				return this._Erreur;
			}
			set
			{
				if ((this._Erreur != value))
				{
					this.OnErreurChanging(value);
					this.SendPropertyChanging();
					this._Erreur = value;
					this.SendPropertyChanged("Erreur");
					this.OnErreurChanged();
				}
			}
		}
		
		[Association(Name="FK_ValiseErronee_Valise", Storage="_ImportsFichiers_Valise", ThisKey="IdValise", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Valise ImportsFichiers_Valise
		{
			get
			{
				return this._ImportsFichiers_Valise.Entity;
			}
			set
			{
				ImportsFichiers_Valise previousValue = this._ImportsFichiers_Valise.Entity;
				// As with the other associations, an unassigned reference is always processed,
				// even when the same entity is passed.
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Valise.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_Valise.Entity = null;
						// The relation is one-to-one, so detaching clears the previous Valise's
						// single back reference instead of removing this row from a collection.
						previousValue.ImportsFichiers_ValiseErronee = null;
					}
					this._ImportsFichiers_Valise.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ValiseErronee = this;
						// Copies the Valise Id into the field directly, bypassing the guarded
						// IdValise setter, which would now throw.
						this._IdValise = value.Id;
					}
					else
					{
						// Clearing the Valise resets the key to 0.
						this._IdValise = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Valise");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging with the shared empty-name args. It does nothing when no handler
		/// is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh event args carrying the property name on each call. It does nothing when no
		/// handler is attached.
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
#pragma warning restore 1591
