/*
 * Maps three SQL tables to LINQ to SQL entity classes: template field value types, template
 * sheets, and control action history rows. Each mapped property setter does nothing when the value
 * is unchanged. Otherwise it runs a partial Changing hook, raises PropertyChanging, stores the
 * value, raises PropertyChanged and runs a partial Changed hook. One-to-many links pair an
 * EntitySet on the parent, whose attach and detach callbacks set the child's back-reference, with
 * an EntityRef on the child. The EntityRef setter updates both sides and copies the parent's key
 * into the foreign key column, and scalar foreign key setters refuse changes once that reference
 * is loaded or assigned.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;


namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.TemplateFieldTypeValeur")]
	public partial class SuiviProduction_TemplateFieldTypeValeur : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Entity for the SuiviProduction.TemplateFieldTypeValeur table: an identity key, a label,
		/// creation and modification dates, and the template fields whose IdTypeValeur points at
		/// this row.
		/// </summary>
		private int _Id;
		
		private string _Libelle;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateModification;
		
		/// <summary>
		/// Children linked through FK_SP_TemplateField_IdTypeValeur; the constructor creates it
		/// with attach/detach callbacks, so it is never null after construction.
		/// </summary>
		private EntitySet<SuiviProduction_TemplateField> _SuiviProduction_TemplateField;

		#region Colonne Id
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database assigns Id on insert and LINQ to
		/// SQL reads the new value back into this field after SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", Storage="_Id")]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The equality guard keeps identical assignments from raising events or marking
				// the entity as modified for change tracking.
				if ((this._Id != value))
				{
					// Hook, PropertyChanging, store, PropertyChanged, hook: the Changing hook and
					// PropertyChanging listeners both run while the old value is still in the
					// field, so they can compare it with the incoming one.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		#endregion

		#region Colonne Libelle
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				// String != compares by content, so assigning an equal string from another
				// instance counts as no change.
				if ((this._Libelle != value))
				{
					this.OnLibelleChanging(value);
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
					this.OnLibelleChanged();
				}
			}
		}
		#endregion

		#region Colonne DateCreation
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
					this.OnDateCreationChanging(value);
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
					this.OnDateCreationChanged();
				}
			}
		}
		#endregion

		#region Colonne DateModification
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateModification
		{
			get
			{
				return this._DateModification;
			}
			set
			{
				// The lifted != on Nullable<DateTime> treats null as different from any date and
				// null as equal to null, so clearing an already null date does nothing.
				if ((this._DateModification != value))
				{
					this.OnDateModificationChanging(value);
					this.SendPropertyChanging();
					this._DateModification = value;
					this.SendPropertyChanged("DateModification");
					this.OnDateModificationChanged();
				}
			}
		}
		#endregion

		#region Association EntitySet SuiviProduction_TemplateField -> SuiviProduction_TemplateFieldTypeValeur
		/// <summary>
		/// ThisKey Id matches OtherKey IdTypeValeur on the child table; NO ACTION means the
		/// database rejects deleting this row while fields still reference it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(DeleteRule="NO ACTION", Name="FK_SP_TemplateField_IdTypeValeur", Storage="_SuiviProduction_TemplateField", ThisKey="Id", OtherKey="IdTypeValeur")]
		public EntitySet<SuiviProduction_TemplateField> SuiviProduction_TemplateField
		{
			get
			{
				return this._SuiviProduction_TemplateField;
			}
			set
			{
				// Assign loads the given children into the existing set instead of replacing the
				// set object, so the attach/detach callbacks from the constructor stay wired.
				this._SuiviProduction_TemplateField.Assign(value);
			}
		}
		#endregion

		public SuiviProduction_TemplateFieldTypeValeur()
		{
			// The callbacks run whenever a child is added to or removed from the set, which keeps
			// each child's back-reference in step with this collection.
			this._SuiviProduction_TemplateField = new EntitySet<SuiviProduction_TemplateField>(new Action<SuiviProduction_TemplateField>(this.attach_SuiviProduction_TemplateField), new Action<SuiviProduction_TemplateField>(this.detach_SuiviProduction_TemplateField));
			// Called last so any implementation of the hook sees the collection already created.
			OnCreated();
		}

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called with no property name; listeners only learn that the entity is about to change,
		/// which is what LINQ to SQL change tracking needs to snapshot original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Reuses the one static argument object instead of allocating per call.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this one allocates fresh arguments carrying the property or
		/// association name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		#region Attachement des EntitySet
		/// <summary>
		/// Raising PropertyChanging on the parent first records it as changing, then the child's
		/// back-reference setter receives this parent.
		/// </summary>
		private void attach_SuiviProduction_TemplateField(SuiviProduction_TemplateField entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateFieldTypeValeur = this;
		}
		
		/// <summary>
		/// Mirror of attach: the child's back-reference is set to null when it leaves this set.
		/// </summary>
		private void detach_SuiviProduction_TemplateField(SuiviProduction_TemplateField entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateFieldTypeValeur = null;
		}
		#endregion

		#region Déclaration du ProertyChangedEvent vide à utiliser à la place de String.Empty (optimisation)
		/// <summary>
		/// Shared by every instance of the class; the empty name is why changing handlers cannot
		/// tell which property is involved.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		#endregion

		#region Méthodes partial
		/// <summary>
		/// Extension points for another part of this partial class; a partial method with no
		/// implementing declaration has its calls dropped, arguments included, so these cost
		/// nothing unless implemented.
		/// </summary>
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();
		partial void OnDateCreationChanging(System.DateTime value);
		partial void OnDateCreationChanged();
		partial void OnDateModificationChanging(System.Nullable<System.DateTime> value);
		partial void OnDateModificationChanged();
		
		partial void OnCreated();
		#endregion
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.TemplateSheet")]
	public partial class SuiviProduction_TemplateSheet : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Entity for SuiviProduction.TemplateSheet: belongs to one template through IdTemplate and
		/// owns both template fields and template execution sheets that reference its Id.
		/// </summary>
		private int _IdTemplate;
		
		private int _Id;
		
		private string _Libelle;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateModification;
		
		private EntitySet<SuiviProduction_TemplateExecutionSheet> _SuiviProduction_TemplateExecutionSheet;
		
		private EntitySet<SuiviProduction_TemplateField> _SuiviProduction_TemplateField;
		
		/// <summary>
		/// Lazily holds the parent template; it starts empty and unloaded until read from the
		/// database or assigned.
		/// </summary>
		private EntityRef<SuiviProduction_Template> _SuiviProduction_Template;

		#region Colonne IdTemplate
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTemplate", DbType="Int NOT NULL")]
		public int IdTemplate
		{
			get
			{
				return this._IdTemplate;
			}
			set
			{
				if ((this._IdTemplate != value))
				{
					// Once the parent reference has been loaded or assigned, the key must change
					// through SuiviProduction_Template instead; for example, after reading the
					// template, setting IdTemplate from 5 to 7 throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._SuiviProduction_Template.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTemplateChanging(value);
					this.SendPropertyChanging();
					this._IdTemplate = value;
					this.SendPropertyChanged("IdTemplate");
					this.OnIdTemplateChanged();
				}
			}
		}
		#endregion

		#region Colonne Id
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", Storage="_Id")]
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
		#endregion

		#region Colonne Libelle
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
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
					this.OnLibelleChanging(value);
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
					this.OnLibelleChanged();
				}
			}
		}
		#endregion

		#region Colonne DateCreation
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
					this.OnDateCreationChanging(value);
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
					this.OnDateCreationChanged();
				}
			}
		}
		#endregion

		#region Colonne DateModification
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateModification
		{
			get
			{
				return this._DateModification;
			}
			set
			{
				if ((this._DateModification != value))
				{
					this.OnDateModificationChanging(value);
					this.SendPropertyChanging();
					this._DateModification = value;
					this.SendPropertyChanged("DateModification");
					this.OnDateModificationChanged();
				}
			}
		}
		#endregion

		#region Association EntitySet SuiviProduction_TemplateExecutionSheet -> SuiviProduction_TemplateSheet
		[global::System.Data.Linq.Mapping.AssociationAttribute(DeleteRule="NO ACTION", Name="FK_SP_TemplateExecutionSheet_IdTemplateSheet", Storage="_SuiviProduction_TemplateExecutionSheet", ThisKey="Id", OtherKey="IdTemplateSheet")]
		public EntitySet<SuiviProduction_TemplateExecutionSheet> SuiviProduction_TemplateExecutionSheet
		{
			get
			{
				return this._SuiviProduction_TemplateExecutionSheet;
			}
			set
			{
				this._SuiviProduction_TemplateExecutionSheet.Assign(value);
			}
		}
		#endregion

		#region Association EntitySet SuiviProduction_TemplateField -> SuiviProduction_TemplateSheet
		[global::System.Data.Linq.Mapping.AssociationAttribute(DeleteRule="NO ACTION", Name="FK_SP_TemplateField_IdTemplateSheet", Storage="_SuiviProduction_TemplateField", ThisKey="Id", OtherKey="IdTemplateSheet")]
		public EntitySet<SuiviProduction_TemplateField> SuiviProduction_TemplateField
		{
			get
			{
				return this._SuiviProduction_TemplateField;
			}
			set
			{
				this._SuiviProduction_TemplateField.Assign(value);
			}
		}
		#endregion

		#region Association EntityRef SuiviProduction_TemplateSheet -> SuiviProduction_Template
		/// <summary>
		/// Child side of FK_SP_TemplateSheet_IdTemplate; IsForeignKey marks IdTemplate on this
		/// table as the column holding the parent's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateSheet_IdTemplate", Storage="_SuiviProduction_Template", ThisKey="IdTemplate", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_Template SuiviProduction_Template
		{
			get
			{
				return this._SuiviProduction_Template.Entity;
			}
			set
			{
				SuiviProduction_Template previousValue = this._SuiviProduction_Template.Entity;
				// The second test lets the first assignment go through even when it equals the
				// current value, such as assigning null to a fresh sheet, so the reference becomes
				// marked as assigned and the key gets set.
				if (((previousValue != value) 
							|| (this._SuiviProduction_Template.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The stored reference is cleared before leaving the old parent's set; if
						// that removal calls back into this setter with null, the guard then sees
						// no change and the recursion stops.
						this._SuiviProduction_Template.Entity = null;
						previousValue.SuiviProduction_TemplateSheet.Remove(this);
					}
					// Store the new parent before joining its set, so a callback arriving through
					// Add finds the same parent already in place and does nothing.
					this._SuiviProduction_Template.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_TemplateSheet.Add(this);
						// The key field is written directly, bypassing the IdTemplate setter, so
						// no IdTemplate events or hooks fire and its loaded-reference check is not
						// hit.
						this._IdTemplate = value.Id;
					}
					else
					{
						// Detaching leaves IdTemplate at 0, which the NOT NULL column accepts but
						// which matches an existing template only if one has Id 0.
						this._IdTemplate = default(int);
					}
					// Only the association name is reported as changed, even though IdTemplate
					// changed too.
					this.SendPropertyChanged("SuiviProduction_Template");
				}
			}
		}
		#endregion

		public SuiviProduction_TemplateSheet()
		{
			// Both child collections get their own attach/detach pair, each setting the matching
			// back-reference on the child.
			this._SuiviProduction_TemplateExecutionSheet = new EntitySet<SuiviProduction_TemplateExecutionSheet>(new Action<SuiviProduction_TemplateExecutionSheet>(this.attach_SuiviProduction_TemplateExecutionSheet), new Action<SuiviProduction_TemplateExecutionSheet>(this.detach_SuiviProduction_TemplateExecutionSheet));
			this._SuiviProduction_TemplateField = new EntitySet<SuiviProduction_TemplateField>(new Action<SuiviProduction_TemplateField>(this.attach_SuiviProduction_TemplateField), new Action<SuiviProduction_TemplateField>(this.detach_SuiviProduction_TemplateField));
			// Resets the struct to its empty, unloaded state before the OnCreated hook runs.
			this._SuiviProduction_Template = default(EntityRef<SuiviProduction_Template>);
			OnCreated();
		}

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		#region Attachement des EntitySet
		/// <summary>
		/// Called when an execution sheet is added to this sheet's set; it points that sheet's
		/// SuiviProduction_TemplateSheet at this entity.
		/// </summary>
		private void attach_SuiviProduction_TemplateExecutionSheet(SuiviProduction_TemplateExecutionSheet entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateSheet = this;
		}
		
		private void detach_SuiviProduction_TemplateExecutionSheet(SuiviProduction_TemplateExecutionSheet entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateSheet = null;
		}
		
		/// <summary>
		/// Same pattern for template fields, setting their SuiviProduction_TemplateSheet reference.
		/// </summary>
		private void attach_SuiviProduction_TemplateField(SuiviProduction_TemplateField entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateSheet = this;
		}
		
		private void detach_SuiviProduction_TemplateField(SuiviProduction_TemplateField entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateSheet = null;
		}
		#endregion

		#region Déclaration du ProertyChangedEvent vide à utiliser à la place de String.Empty (optimisation)
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		#endregion

		#region Méthodes partial
		/// <summary>
		/// IdTemplate hooks run only for direct key assignments, not when the key is updated
		/// through the SuiviProduction_Template association.
		/// </summary>
		partial void OnIdTemplateChanging(int value);
		partial void OnIdTemplateChanged();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();
		partial void OnDateCreationChanging(System.DateTime value);
		partial void OnDateCreationChanged();
		partial void OnDateModificationChanging(System.Nullable<System.DateTime> value);
		partial void OnDateModificationChanged();
		
		partial void OnCreated();
		#endregion
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.ControleActionHistorique")]
	public partial class Systeme_ControleActionHistorique : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Entity for Systeme.ControleActionHistorique: one history row with a type, a signature,
		/// an emitting user, a label, creation and resolution dates, and an optional responsible
		/// user.
		/// </summary>
		private int _Id;
		
		private short _IdType;
		
		private string _Signature;
		
		private int _IdEmetteur;
		
		private string _Libelle;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateResolution;
		
		private System.Nullable<int> _IdUtilisateurResponsable;
		
		/// <summary>
		/// Type of the entry, linked through IdType.
		/// </summary>
		private EntityRef<Systeme_TypeControleAction> _Systeme_TypeControleAction;
		
		/// <summary>
		/// Emitting user, linked through IdEmetteur; it points at the same entity type as the next
		/// field, and the two are told apart only by key column and association name.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Optional responsible user, linked through the nullable IdUtilisateurResponsable.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurResponsableSysteme_Utilisateur;

		#region Colonne Id
		/// <summary>
		/// Unlike the other two classes, Id is not database generated, so whatever value the caller
		/// sets is written on insert and must be unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		#endregion

		#region Colonne IdType
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdType", DbType="SmallInt NOT NULL")]
		public short IdType
		{
			get
			{
				return this._IdType;
			}
			set
			{
				if ((this._IdType != value))
				{
					// Same guard as the other foreign keys: once the type entity is loaded or
					// assigned, IdType can only change through Systeme_TypeControleAction.
					if (this._Systeme_TypeControleAction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeChanging(value);
					this.SendPropertyChanging();
					this._IdType = value;
					this.SendPropertyChanged("IdType");
					this.OnIdTypeChanged();
				}
			}
		}
		#endregion

		#region Colonne Signature
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Signature", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string Signature
		{
			get
			{
				return this._Signature;
			}
			set
			{
				if ((this._Signature != value))
				{
					this.OnSignatureChanging(value);
					this.SendPropertyChanging();
					this._Signature = value;
					this.SendPropertyChanged("Signature");
					this.OnSignatureChanged();
				}
			}
		}
		#endregion

		#region Colonne IdEmetteur
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEmetteur", DbType="Int NOT NULL")]
		public int IdEmetteur
		{
			get
			{
				return this._IdEmetteur;
			}
			set
			{
				if ((this._IdEmetteur != value))
				{
					// Guards IdEmetteur against divergence from the loaded or assigned emitting
					// user.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEmetteurChanging(value);
					this.SendPropertyChanging();
					this._IdEmetteur = value;
					this.SendPropertyChanged("IdEmetteur");
					this.OnIdEmetteurChanged();
				}
			}
		}
		#endregion

		#region Colonne Libelle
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
					this.OnLibelleChanging(value);
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
					this.OnLibelleChanged();
				}
			}
		}
		#endregion

		#region Colonne DateCreation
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
					this.OnDateCreationChanging(value);
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
					this.OnDateCreationChanged();
				}
			}
		}
		#endregion

		#region Colonne DateResolution
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateResolution", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateResolution
		{
			get
			{
				return this._DateResolution;
			}
			set
			{
				if ((this._DateResolution != value))
				{
					this.OnDateResolutionChanging(value);
					this.SendPropertyChanging();
					this._DateResolution = value;
					this.SendPropertyChanged("DateResolution");
					this.OnDateResolutionChanged();
				}
			}
		}
		#endregion

		#region Colonne IdUtilisateurResponsable
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurResponsable", DbType="Int")]
		public System.Nullable<int> IdUtilisateurResponsable
		{
			get
			{
				return this._IdUtilisateurResponsable;
			}
			set
			{
				if ((this._IdUtilisateurResponsable != value))
				{
					// Guards the nullable responsible-user key the same way; the lifted comparison
					// treats null-to-null as no change.
					if (this._IdUtilisateurResponsableSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurResponsableChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurResponsable = value;
					this.SendPropertyChanged("IdUtilisateurResponsable");
					this.OnIdUtilisateurResponsableChanged();
				}
			}
		}
		#endregion

		#region Association ManyToOne
		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this history row on SubmitChanges when its type
		/// reference is set to null, instead of saving a row with no type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Systeme.FK_ControleActionHistorique_TypeControleAction", Storage="_Systeme_TypeControleAction", ThisKey="IdType", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Systeme_TypeControleAction Systeme_TypeControleAction
		{
			get
			{
				return this._Systeme_TypeControleAction.Entity;
			}
			set
			{
				Systeme_TypeControleAction previousValue = this._Systeme_TypeControleAction.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_TypeControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_TypeControleAction.Entity = null;
						previousValue.Systeme_ControleActionHistorique.Remove(this);
					}
					this._Systeme_TypeControleAction.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleActionHistorique.Add(this);
						// Type keys are SmallInt, so the parent's Id is copied as a short;
						// detaching sets it to 0.
						this._IdType = value.Id;
					}
					else
					{
						this._IdType = default(short);
					}
					this.SendPropertyChanged("Systeme_TypeControleAction");
				}
			}
		}
		#endregion

		#region Association ManyToOne
		/// <summary>
		/// The emitting user's collection of history rows is Systeme_ControleActionHistorique on
		/// Systeme_Utilisateur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Systeme.FK_ControleActionHistorique_UtilisateurEmetteur", Storage="_Systeme_Utilisateur", ThisKey="IdEmetteur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Systeme_ControleActionHistorique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleActionHistorique.Add(this);
						this._IdEmetteur = value.Id;
					}
					else
					{
						this._IdEmetteur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		#endregion

		#region Association ManyToOne
		/// <summary>
		/// The responsible user keeps these rows in a separate collection,
		/// Systeme_FK_ControleActionHistorique_UtilisateurResponsable, so one user can appear as
		/// both emitter and responsible for the same row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Systeme.FK_ControleActionHistorique_UtilisateurResponsable", Storage="_IdUtilisateurResponsableSysteme_Utilisateur", ThisKey="IdUtilisateurResponsable", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurResponsableSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurResponsableSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurResponsableSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurResponsableSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurResponsableSysteme_Utilisateur.Entity = null;
						previousValue.Systeme_FK_ControleActionHistorique_UtilisateurResponsable.Remove(this);
					}
					this._IdUtilisateurResponsableSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Systeme_FK_ControleActionHistorique_UtilisateurResponsable.Add(this);
						this._IdUtilisateurResponsable = value.Id;
					}
					else
					{
						// Because the column is nullable, detaching writes null rather than 0, so
						// the row then has no responsible user.
						this._IdUtilisateurResponsable = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurResponsableSysteme_Utilisateur");
				}
			}
		}
		#endregion

		/// <summary>
		/// No EntitySet fields here: this class is only on the child side of its three
		/// associations, so construction just resets the references.
		/// </summary>
		public Systeme_ControleActionHistorique()
		{
			this._Systeme_TypeControleAction = default(EntityRef<Systeme_TypeControleAction>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurResponsableSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			OnCreated();
		}

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Identical mechanism to the other classes; each class keeps its own events and shared
		/// argument object.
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		#region Déclaration du ProertyChangedEvent vide à utiliser à la place de String.Empty (optimisation)
		/// <summary>
		/// Static field of this class alone; the other two classes each declare their own copy.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		#endregion

		#region Méthodes partial
		/// <summary>
		/// Hooks for the scalar columns only; assignments through the three association properties
		/// write the key fields directly and skip the IdType, IdEmetteur and
		/// IdUtilisateurResponsable hooks.
		/// </summary>
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdTypeChanging(short value);
		partial void OnIdTypeChanged();
		partial void OnSignatureChanging(string value);
		partial void OnSignatureChanged();
		partial void OnIdEmetteurChanging(int value);
		partial void OnIdEmetteurChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();
		partial void OnDateCreationChanging(System.DateTime value);
		partial void OnDateCreationChanged();
		partial void OnDateResolutionChanging(System.Nullable<System.DateTime> value);
		partial void OnDateResolutionChanged();
		partial void OnIdUtilisateurResponsableChanging(System.Nullable<int> value);
		partial void OnIdUtilisateurResponsableChanged();
		
		partial void OnCreated();
		#endregion
	}
}
#pragma warning restore 1591
