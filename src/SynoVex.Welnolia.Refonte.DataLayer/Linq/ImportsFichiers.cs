/*
 * Maps four tables of the ImportsFichiers schema onto LINQ to SQL entity classes: control-action
 * links to files and to valises, external key/value data per supplier, and feuilletage rows keyed
 * by a movement. Each column property stores a new value only when it differs from the old one. It
 * raises PropertyChanging before the write and PropertyChanged after it, which is how an attached
 * DataContext sees edits. Each foreign key is held twice, as a scalar key field and as an
 * EntityRef, and the setters keep them in step. Assigning an associated entity copies its Id into
 * the key and updates the other side's back-reference, either a single reference or a collection.
 * Writing the raw key once the reference is loaded or assigned throws. Warning 1591 (missing XML
 * documentation) is turned off for the public members here.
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
	/// Row of ControleActionFichier, joining one Systeme_ControleAction to one
	/// ImportsFichiers_Fichier through two non-null integer keys. On the control-action side the
	/// back-reference is a single property. On the file side it is a collection, so one file can
	/// hold many of these rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.ControleActionFichier")]
	public class ImportsFichiers_ControleActionFichier : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance and reused for every PropertyChanging call, so raising the
		/// event allocates nothing; the empty name means listeners are not told which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdControleAction;
		
		private int _IdFichier;
		
		private EntityRef<Systeme_ControleAction> _Systeme_ControleAction;
		
		private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;

		/// <summary>
		/// A default EntityRef has no loaded or assigned value, so the raw key setters below accept
		/// writes until an association is set or loaded.
		/// </summary>
		public ImportsFichiers_ControleActionFichier()
		{
			this._Systeme_ControleAction = default(EntityRef<Systeme_ControleAction>);
			this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
		}
		
		/// <summary>
		/// Identity column: the database assigns the value and AutoSync.OnInsert reads it back
		/// after the insert, so before submission it keeps the field default of 0.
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
				// Assigning the value already held raises no events, so the change tracker never
				// sees a column as modified when it is not.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdControleAction", DbType="Int NOT NULL")]
		public int IdControleAction
		{
			get
			{
				return this._IdControleAction;
			}
			set
			{
				if ((this._IdControleAction != value))
				{
					// Once the Systeme_ControleAction reference is loaded or assigned, changing
					// the key alone would make key and reference disagree, so it throws; change
					// the association property instead.
					if (this._Systeme_ControleAction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdControleAction = value;
					this.SendPropertyChanged("IdControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int NOT NULL")]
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
					if (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
				}
			}
		}
		
		/// <summary>
		/// Setting this moves the row from its old control action to the new one. It rewrites
		/// IdControleAction to match, writing the field directly so no separate IdControleAction
		/// change event is raised.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleActionFichier_ControleAction", Storage="_Systeme_ControleAction", ThisKey="IdControleAction", OtherKey="Id", IsForeignKey=true)]
		public Systeme_ControleAction Systeme_ControleAction
		{
			get
			{
				return this._Systeme_ControleAction.Entity;
			}
			set
			{
				Systeme_ControleAction previousValue = this._Systeme_ControleAction.Entity;
				// Runs when the entity differs, or when the reference was never loaded or
				// assigned. For a new row, assigning null therefore still goes through: Entity
				// becomes an assigned null and the key is reset to 0.
				if (((previousValue != value) 
							|| (this._Systeme_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The own reference is cleared before the old control action's
						// back-reference is reset. If that reset calls back into this setter,
						// previousValue and value are then both null with a value assigned, so the
						// condition stops a second pass.
						this._Systeme_ControleAction.Entity = null;
						previousValue.ImportsFichiers_ControleActionFichier = null;
					}
					this._Systeme_ControleAction.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ControleActionFichier = this;
						// The key is copied once, at assignment. For example, a control action
						// with Id 42 sets IdControleAction to 42; it is not refreshed if that
						// entity's Id later changes.
						this._IdControleAction = value.Id;
					}
					else
					{
						// Clearing the association leaves the non-nullable key at 0, not null.
						this._IdControleAction = default(int);
					}
					this.SendPropertyChanged("Systeme_ControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleActionFichier_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Fichier ImportsFichiers_Fichier
		{
			get
			{
				return this._ImportsFichiers_Fichier.Entity;
			}
			set
			{
				ImportsFichiers_Fichier previousValue = this._ImportsFichiers_Fichier.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_Fichier.Entity = null;
						// The file side keeps a collection, so the row is removed from the old
						// file's list before being added to the new one. Moving from file Id 5 to
						// file Id 9 leaves it only in file 9's list, with IdFichier going from 5
						// to 9.
						previousValue.ImportsFichiers_ControleActionFichier.Remove(this);
					}
					this._ImportsFichiers_Fichier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ControleActionFichier.Add(this);
						this._IdFichier = value.Id;
					}
					else
					{
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Fichier");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived class can intercept every change notification; it fires only when
		/// at least one handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, a fresh PropertyChangedEventArgs carrying the property name
		/// is built on each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Row of ControleActionValise, the same join shape as ControleActionFichier but pointing at
	/// ImportsFichiers_Valise through IdValise. The control action again holds a single
	/// back-reference, while a valise holds a collection of these rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.ControleActionValise")]
	public class ImportsFichiers_ControleActionValise : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdControleAction;
		
		private int _IdValise;
		
		private EntityRef<Systeme_ControleAction> _Systeme_ControleAction;
		
		private EntityRef<ImportsFichiers_Valise> _ImportsFichiers_Valise;

		public ImportsFichiers_ControleActionValise()
		{
			this._Systeme_ControleAction = default(EntityRef<Systeme_ControleAction>);
			this._ImportsFichiers_Valise = default(EntityRef<ImportsFichiers_Valise>);
		}
		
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdControleAction", DbType="Int NOT NULL")]
		public int IdControleAction
		{
			get
			{
				return this._IdControleAction;
			}
			set
			{
				if ((this._IdControleAction != value))
				{
					// Same rule as the other keys: once the control action is attached, only the
					// association setter may change IdControleAction.
					if (this._Systeme_ControleAction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdControleAction = value;
					this.SendPropertyChanged("IdControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdValise", DbType="Int NOT NULL")]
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
					// Throws when an ImportsFichiers_Valise is already loaded or assigned, keeping
					// IdValise equal to that valise's Id.
					if (this._ImportsFichiers_Valise.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdValise = value;
					this.SendPropertyChanged("IdValise");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Systeme_ControleAction", ThisKey="IdControleAction", OtherKey="Id", IsForeignKey=true)]
		public Systeme_ControleAction Systeme_ControleAction
		{
			get
			{
				return this._Systeme_ControleAction.Entity;
			}
			set
			{
				Systeme_ControleAction previousValue = this._Systeme_ControleAction.Entity;
				// The second clause lets an explicit null assignment on a fresh row mark the
				// reference as assigned; after that, a later IdControleAction write throws.
				if (((previousValue != value) 
							|| (this._Systeme_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_ControleAction.Entity = null;
						previousValue.ImportsFichiers_ControleActionValise = null;
					}
					this._Systeme_ControleAction.Entity = value;
					if ((value != null))
					{
						// Sets the single back-reference on the new control action, so that
						// control action now points to this row.
						value.ImportsFichiers_ControleActionValise = this;
						this._IdControleAction = value.Id;
					}
					else
					{
						this._IdControleAction = default(int);
					}
					this.SendPropertyChanged("Systeme_ControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_Valise", Storage="_ImportsFichiers_Valise", ThisKey="IdValise", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Valise ImportsFichiers_Valise
		{
			get
			{
				return this._ImportsFichiers_Valise.Entity;
			}
			set
			{
				ImportsFichiers_Valise previousValue = this._ImportsFichiers_Valise.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Valise.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_Valise.Entity = null;
						// Detaches from the old valise's collection before the reference is
						// switched, so the row is never listed under two valises.
						previousValue.ImportsFichiers_ControleActionValise.Remove(this);
					}
					this._ImportsFichiers_Valise.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ControleActionValise.Add(this);
						this._IdValise = value.Id;
					}
					else
					{
						// A null valise leaves IdValise at 0.
						this._IdValise = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Valise");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Holds a label and a value for a supplier (IdFournisseur) and a record number
	/// (IdEnregistrement), with creation and optional modification stamps. Only the supplier is a
	/// mapped association; IdEnregistrement is a plain column with no reference check.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.ExternalDatas")]
	public class ImportsFichiers_ExternalDatas : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		/// <summary>
		/// TinyInt column, so the supplier key is a byte ranging from 0 to 255.
		/// </summary>
		private byte _IdFournisseur;
		
		private int _IdEnregistrement;
		
		private string _LibelleData;
		
		private string _ValueData;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateModification;
		
		private System.Nullable<int> _IdUtilisateurModification;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;

		public ImportsFichiers_ExternalDatas()
		{
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
		}
		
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt NOT NULL")]
		public byte IdFournisseur
		{
			get
			{
				return this._IdFournisseur;
			}
			set
			{
				// The comparison is between bytes; the write throws once a Systeme_Fournisseur is
				// attached.
				if ((this._IdFournisseur != value))
				{
					if (this._Systeme_Fournisseur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFournisseur = value;
					this.SendPropertyChanged("IdFournisseur");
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
				// No association guards this key, so it can be rewritten at any time.
				if ((this._IdEnregistrement != value))
				{
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleData", DbType="VarChar(200)")]
		public string LibelleData
		{
			get
			{
				return this._LibelleData;
			}
			set
			{
				// String != compares contents, so assigning an equal but distinct string instance
				// raises no events.
				if ((this._LibelleData != value))
				{
					this.SendPropertyChanging();
					this._LibelleData = value;
					this.SendPropertyChanged("LibelleData");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this VarChar(MAX) column out of the optimistic concurrency
		/// check, so a concurrent change to it alone does not make an update fail. The other
		/// columns keep the default check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueData", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ValueData
		{
			get
			{
				return this._ValueData;
			}
			set
			{
				if ((this._ValueData != value))
				{
					this.SendPropertyChanging();
					this._ValueData = value;
					this.SendPropertyChanged("ValueData");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable, so an unset value is DateTime.MinValue, which falls outside the range SQL
		/// Server's DateTime type accepts.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateModification
		{
			get
			{
				return this._DateModification;
			}
			set
			{
				// The lifted != treats null and a date as different and two nulls as equal, so
				// clearing an already empty date raises nothing.
				if ((this._DateModification != value))
				{
					this.SendPropertyChanging();
					this._DateModification = value;
					this.SendPropertyChanged("DateModification");
				}
			}
		}
		
		/// <summary>
		/// The database column name starts with a lowercase letter; Name maps it onto this
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="idUtilisateurModification", Storage="_IdUtilisateurModification", DbType="Int")]
		public System.Nullable<int> IdUtilisateurModification
		{
			get
			{
				return this._IdUtilisateurModification;
			}
			set
			{
				if ((this._IdUtilisateurModification != value))
				{
					this.SendPropertyChanging();
					this._IdUtilisateurModification = value;
					this.SendPropertyChanged("IdUtilisateurModification");
				}
			}
		}
		
		/// <summary>
		/// A supplier keeps a collection of these rows; assigning one copies its byte Id into
		/// IdFournisseur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ImportsFichiersExternalData_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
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
						// Removes this row from the previous supplier's list before the reference
						// is switched.
						previousValue.ImportsFichiers_ExternalDatas.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ExternalDatas.Add(this);
						this._IdFournisseur = value.Id;
					}
					else
					{
						// Clearing the supplier sets IdFournisseur to 0 rather than null, since
						// the column is NOT NULL.
						this._IdFournisseur = default(byte);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	/// <summary>
	/// Feuilletage row whose primary key IdMouvement is also the foreign key to
	/// ImportsFichiers_FichierONIXMouvement, so a movement has at most one such row. The movement
	/// holds it as a single back-reference. The state, the file format and the LivreEnLigne blob
	/// each keep a collection of these rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.Feuilletage")]
	public class ImportsFichiers_Feuilletage : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Not an identity column: the value is supplied by the caller, usually by assigning the
		/// movement association.
		/// </summary>
		private int _IdMouvement;
		
		private string _Url;
		
		private Binary _SHA256;
		
		private System.Nullable<short> _IdFormat;
		
		private byte _IdEtat;
		
		private System.Nullable<int> _IdLivreEnLigne;
		
		private System.Nullable<System.DateTime> _QuandTraitement;
		
		private EntityRef<ImportsFichiers_FeuilletageEtat> _ImportsFichiers_FeuilletageEtat;
		
		private EntityRef<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;
		
		private EntityRef<DescriptionPhysique_FormatFichier> _DescriptionPhysique_FormatFichier;
		
		private EntityRef<Blob_LivreEnLigne> _Blob_LivreEnLigne;

		public ImportsFichiers_Feuilletage()
		{
			this._ImportsFichiers_FeuilletageEtat = default(EntityRef<ImportsFichiers_FeuilletageEtat>);
			this._ImportsFichiers_FichierONIXMouvement = default(EntityRef<ImportsFichiers_FichierONIXMouvement>);
			this._DescriptionPhysique_FormatFichier = default(EntityRef<DescriptionPhysique_FormatFichier>);
			this._Blob_LivreEnLigne = default(EntityRef<Blob_LivreEnLigne>);
		}
		
		/// <summary>
		/// Changing this primary key on an attached row amounts to reassigning the movement; the
		/// setter throws once the movement reference is present.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMouvement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdMouvement
		{
			get
			{
				return this._IdMouvement;
			}
			set
			{
				if ((this._IdMouvement != value))
				{
					if (this._ImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMouvement = value;
					this.SendPropertyChanged("IdMouvement");
				}
			}
		}
		
		/// <summary>
		/// Declared non-null both in DbType and by CanBeNull=false; the setter itself does not
		/// reject null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Url", DbType="NVarChar(512) NOT NULL", CanBeNull=false)]
		public string Url
		{
			get
			{
				return this._Url;
			}
			set
			{
				if ((this._Url != value))
				{
					this.SendPropertyChanging();
					this._Url = value;
					this.SendPropertyChanged("Url");
				}
			}
		}
		
		/// <summary>
		/// A 32-byte Binary column; CanBeNull=true allows rows with no digest.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHA256", DbType="Binary(32)", CanBeNull=true)]
		public System.Data.Linq.Binary SHA256
		{
			get
			{
				return this._SHA256;
			}
			set
			{
				if ((this._SHA256 != value))
				{
					this.SendPropertyChanging();
					this._SHA256 = value;
					this.SendPropertyChanged("SHA256");
				}
			}
		}
		
		/// <summary>
		/// A nullable key, so a feuilletage can exist without a file format.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFormat", DbType="SmallInt")]
		public System.Nullable<short> IdFormat
		{
			get
			{
				return this._IdFormat;
			}
			set
			{
				// A nullable comparison, so switching between null and a value counts as a change.
				if ((this._IdFormat != value))
				{
					if (this._DescriptionPhysique_FormatFichier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFormat = value;
					this.SendPropertyChanged("IdFormat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL")]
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
					// The state key is guarded like the others; set the state through
					// ImportsFichiers_FeuilletageEtat once a state is attached.
					if (this._ImportsFichiers_FeuilletageEtat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLivreEnLigne", DbType="Int")]
		public System.Nullable<int> IdLivreEnLigne
		{
			get
			{
				return this._IdLivreEnLigne;
			}
			set
			{
				// Throws when a Blob_LivreEnLigne is attached, even if the new value would be
				// null.
				if ((this._IdLivreEnLigne != value))
				{
					if (this._Blob_LivreEnLigne.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLivreEnLigne = value;
					this.SendPropertyChanged("IdLivreEnLigne");
				}
			}
		}
		
		/// <summary>
		/// Left null until a time is stored; nothing here sets it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandTraitement", DbType="DateTime")]
		public System.Nullable<System.DateTime> QuandTraitement
		{
			get
			{
				return this._QuandTraitement;
			}
			set
			{
				if ((this._QuandTraitement != value))
				{
					this.SendPropertyChanging();
					this._QuandTraitement = value;
					this.SendPropertyChanged("QuandTraitement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Feuilletage_FeuilletageEtat", Storage="_ImportsFichiers_FeuilletageEtat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_FeuilletageEtat ImportsFichiers_FeuilletageEtat
		{
			get
			{
				return this._ImportsFichiers_FeuilletageEtat.Entity;
			}
			set
			{
				ImportsFichiers_FeuilletageEtat previousValue = this._ImportsFichiers_FeuilletageEtat.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FeuilletageEtat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FeuilletageEtat.Entity = null;
						// The state holds a collection of rows, so the row is removed from the old
						// state's list and added to the new state's list below.
						previousValue.ImportsFichiers_Feuilletage.Remove(this);
					}
					this._ImportsFichiers_FeuilletageEtat.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Feuilletage.Add(this);
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("ImportsFichiers_FeuilletageEtat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Feuilletage_FichierONIXMouvement", Storage="_ImportsFichiers_FichierONIXMouvement", ThisKey="IdMouvement", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_FichierONIXMouvement ImportsFichiers_FichierONIXMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXMouvement.Entity;
			}
			set
			{
				// The movement reference defines the primary key, so reassigning it copies the new
				// movement's Id into IdMouvement.
				ImportsFichiers_FichierONIXMouvement previousValue = this._ImportsFichiers_FichierONIXMouvement.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierONIXMouvement.Entity = null;
						// The movement holds this row as a single reference, cleared here on the
						// old movement and set again on the new one.
						previousValue.ImportsFichiers_Feuilletage = null;
					}
					this._ImportsFichiers_FichierONIXMouvement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Feuilletage = this;
						this._IdMouvement = value.Id;
					}
					else
					{
						// A null movement leaves the primary key at 0.
						this._IdMouvement = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierONIXMouvement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Feuilletage_FormatFichier", Storage="_DescriptionPhysique_FormatFichier", ThisKey="IdFormat", OtherKey="Id", IsForeignKey=true)]
		public DescriptionPhysique_FormatFichier DescriptionPhysique_FormatFichier
		{
			get
			{
				return this._DescriptionPhysique_FormatFichier.Entity;
			}
			set
			{
				DescriptionPhysique_FormatFichier previousValue = this._DescriptionPhysique_FormatFichier.Entity;
				if (((previousValue != value) 
							|| (this._DescriptionPhysique_FormatFichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DescriptionPhysique_FormatFichier.Entity = null;
						previousValue.ImportsFichiers_Feuilletage.Remove(this);
					}
					this._DescriptionPhysique_FormatFichier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Feuilletage.Add(this);
						this._IdFormat = value.Id;
					}
					else
					{
						// default(Nullable<short>) is null, so removing the format makes the
						// column NULL, not 0. Compare the non-nullable keys, which fall back to 0.
						this._IdFormat = default(Nullable<short>);
					}
					this.SendPropertyChanged("DescriptionPhysique_FormatFichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Feuilletage_LivreEnLigne", Storage="_Blob_LivreEnLigne", ThisKey="IdLivreEnLigne", OtherKey="Id", IsForeignKey=true)]
		public Blob_LivreEnLigne Blob_LivreEnLigne
		{
			get
			{
				return this._Blob_LivreEnLigne.Entity;
			}
			set
			{
				Blob_LivreEnLigne previousValue = this._Blob_LivreEnLigne.Entity;
				if (((previousValue != value) 
							|| (this._Blob_LivreEnLigne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_LivreEnLigne.Entity = null;
						previousValue.ImportsFichiers_Feuilletage.Remove(this);
					}
					this._Blob_LivreEnLigne.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Feuilletage.Add(this);
						this._IdLivreEnLigne = value.Id;
					}
					else
					{
						// Likewise, clearing the blob association stores NULL in IdLivreEnLigne.
						this._IdLivreEnLigne = default(Nullable<int>);
					}
					this.SendPropertyChanged("Blob_LivreEnLigne");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Shared emptyChangingEventArgs is passed here as in the other classes; handlers cannot
		/// tell which of the seven columns or four associations is changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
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
