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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.TemplateExecution")]
	public class SuiviProduction_TemplateExecution : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdTemplate;
		
		private int _Id;
		
		private System.DateTime _DateExecution;
		
		private EntityRef<SuiviProduction_Template> _SuiviProduction_Template;
		
		private EntitySet<SuiviProduction_TemplateExecutionSheet> _SuiviProduction_TemplateExecutionSheet;

		public SuiviProduction_TemplateExecution()
		{
			this._SuiviProduction_Template = default(EntityRef<SuiviProduction_Template>);
			this._SuiviProduction_TemplateExecutionSheet = new EntitySet<SuiviProduction_TemplateExecutionSheet>(new Action<SuiviProduction_TemplateExecutionSheet>(this.attach_SuiviProduction_TemplateExecutionSheet), new Action<SuiviProduction_TemplateExecutionSheet>(this.detach_SuiviProduction_TemplateExecutionSheet));
		}
		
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
					if (this._SuiviProduction_Template.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTemplate = value;
					this.SendPropertyChanged("IdTemplate");
				}
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateExecution", DbType="DateTime NOT NULL")]
		public System.DateTime DateExecution
		{
			get
			{
				return this._DateExecution;
			}
			set
			{
				if ((this._DateExecution != value))
				{
					this.SendPropertyChanging();
					this._DateExecution = value;
					this.SendPropertyChanged("DateExecution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateExecution_IdTemplate", Storage="_SuiviProduction_Template", ThisKey="IdTemplate", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_Template SuiviProduction_Template
		{
			get
			{
				return this._SuiviProduction_Template.Entity;
			}
			set
			{
				SuiviProduction_Template previousValue = this._SuiviProduction_Template.Entity;
				if (((previousValue != value) 
							|| (this._SuiviProduction_Template.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SuiviProduction_Template.Entity = null;
						previousValue.SuiviProduction_TemplateExecution.Remove(this);
					}
					this._SuiviProduction_Template.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_TemplateExecution.Add(this);
						this._IdTemplate = value.Id;
					}
					else
					{
						this._IdTemplate = default(int);
					}
					this.SendPropertyChanged("SuiviProduction_Template");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateExecutionSheet_IdTemplateExecution", Storage="_SuiviProduction_TemplateExecutionSheet", ThisKey="Id", OtherKey="IdTemplateExecution", DeleteRule="NO ACTION")]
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
		
		private void attach_SuiviProduction_TemplateExecutionSheet(SuiviProduction_TemplateExecutionSheet entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateExecution = this;
		}
		
		private void detach_SuiviProduction_TemplateExecutionSheet(SuiviProduction_TemplateExecutionSheet entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateExecution = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.TemplateExecutionField")]
	public class SuiviProduction_TemplateExecutionField : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdTemplateExecutionSheet;
		
		private int _IdTemplateField;
		
		private string _Valeur;
		
		private System.DateTime _DateCreation;
		
		private EntityRef<SuiviProduction_TemplateExecutionSheet> _SuiviProduction_TemplateExecutionSheet;
		
		private EntityRef<SuiviProduction_TemplateField> _SuiviProduction_TemplateField;

		public SuiviProduction_TemplateExecutionField()
		{
			this._SuiviProduction_TemplateExecutionSheet = default(EntityRef<SuiviProduction_TemplateExecutionSheet>);
			this._SuiviProduction_TemplateField = default(EntityRef<SuiviProduction_TemplateField>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTemplateExecutionSheet", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdTemplateExecutionSheet
		{
			get
			{
				return this._IdTemplateExecutionSheet;
			}
			set
			{
				if ((this._IdTemplateExecutionSheet != value))
				{
					if (this._SuiviProduction_TemplateExecutionSheet.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTemplateExecutionSheet = value;
					this.SendPropertyChanged("IdTemplateExecutionSheet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTemplateField", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdTemplateField
		{
			get
			{
				return this._IdTemplateField;
			}
			set
			{
				if ((this._IdTemplateField != value))
				{
					if (this._SuiviProduction_TemplateField.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTemplateField = value;
					this.SendPropertyChanged("IdTemplateField");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Valeur", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string Valeur
		{
			get
			{
				return this._Valeur;
			}
			set
			{
				if ((this._Valeur != value))
				{
					this.SendPropertyChanging();
					this._Valeur = value;
					this.SendPropertyChanged("Valeur");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateExecutionField_IdTemplateExecutionSheet", Storage="_SuiviProduction_TemplateExecutionSheet", ThisKey="IdTemplateExecutionSheet", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_TemplateExecutionSheet SuiviProduction_TemplateExecutionSheet
		{
			get
			{
				return this._SuiviProduction_TemplateExecutionSheet.Entity;
			}
			set
			{
				SuiviProduction_TemplateExecutionSheet previousValue = this._SuiviProduction_TemplateExecutionSheet.Entity;
				if (((previousValue != value) 
							|| (this._SuiviProduction_TemplateExecutionSheet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SuiviProduction_TemplateExecutionSheet.Entity = null;
						previousValue.SuiviProduction_TemplateExecutionField.Remove(this);
					}
					this._SuiviProduction_TemplateExecutionSheet.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_TemplateExecutionField.Add(this);
						this._IdTemplateExecutionSheet = value.Id;
					}
					else
					{
						this._IdTemplateExecutionSheet = default(int);
					}
					this.SendPropertyChanged("SuiviProduction_TemplateExecutionSheet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateExecutionField_IdTemplateField", Storage="_SuiviProduction_TemplateField", ThisKey="IdTemplateField", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_TemplateField SuiviProduction_TemplateField
		{
			get
			{
				return this._SuiviProduction_TemplateField.Entity;
			}
			set
			{
				SuiviProduction_TemplateField previousValue = this._SuiviProduction_TemplateField.Entity;
				if (((previousValue != value) 
							|| (this._SuiviProduction_TemplateField.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SuiviProduction_TemplateField.Entity = null;
						previousValue.SuiviProduction_TemplateExecutionField.Remove(this);
					}
					this._SuiviProduction_TemplateField.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_TemplateExecutionField.Add(this);
						this._IdTemplateField = value.Id;
					}
					else
					{
						this._IdTemplateField = default(int);
					}
					this.SendPropertyChanged("SuiviProduction_TemplateField");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.TemplateExecutionSheet")]
	public class SuiviProduction_TemplateExecutionSheet : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdTemplateExecution;
		
		private int _IdTemplateSheet;
		
		private int _Id;
		
		private string _Libelle;
		
		private System.DateTime _DateCreation;
		
		private EntitySet<SuiviProduction_TemplateExecutionField> _SuiviProduction_TemplateExecutionField;
		
		private EntityRef<SuiviProduction_TemplateExecution> _SuiviProduction_TemplateExecution;
		
		private EntityRef<SuiviProduction_TemplateSheet> _SuiviProduction_TemplateSheet;

		public SuiviProduction_TemplateExecutionSheet()
		{
			this._SuiviProduction_TemplateExecutionField = new EntitySet<SuiviProduction_TemplateExecutionField>(new Action<SuiviProduction_TemplateExecutionField>(this.attach_SuiviProduction_TemplateExecutionField), new Action<SuiviProduction_TemplateExecutionField>(this.detach_SuiviProduction_TemplateExecutionField));
			this._SuiviProduction_TemplateExecution = default(EntityRef<SuiviProduction_TemplateExecution>);
			this._SuiviProduction_TemplateSheet = default(EntityRef<SuiviProduction_TemplateSheet>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTemplateExecution", DbType="Int NOT NULL")]
		public int IdTemplateExecution
		{
			get
			{
				return this._IdTemplateExecution;
			}
			set
			{
				if ((this._IdTemplateExecution != value))
				{
					if (this._SuiviProduction_TemplateExecution.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTemplateExecution = value;
					this.SendPropertyChanged("IdTemplateExecution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTemplateSheet", DbType="Int NOT NULL")]
		public int IdTemplateSheet
		{
			get
			{
				return this._IdTemplateSheet;
			}
			set
			{
				if ((this._IdTemplateSheet != value))
				{
					if (this._SuiviProduction_TemplateSheet.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTemplateSheet = value;
					this.SendPropertyChanged("IdTemplateSheet");
				}
			}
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
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateExecutionField_IdTemplateExecutionSheet", Storage="_SuiviProduction_TemplateExecutionField", ThisKey="Id", OtherKey="IdTemplateExecutionSheet", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_TemplateExecutionField> SuiviProduction_TemplateExecutionField
		{
			get
			{
				return this._SuiviProduction_TemplateExecutionField;
			}
			set
			{
				this._SuiviProduction_TemplateExecutionField.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateExecutionSheet_IdTemplateExecution", Storage="_SuiviProduction_TemplateExecution", ThisKey="IdTemplateExecution", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_TemplateExecution SuiviProduction_TemplateExecution
		{
			get
			{
				return this._SuiviProduction_TemplateExecution.Entity;
			}
			set
			{
				SuiviProduction_TemplateExecution previousValue = this._SuiviProduction_TemplateExecution.Entity;
				if (((previousValue != value) 
							|| (this._SuiviProduction_TemplateExecution.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SuiviProduction_TemplateExecution.Entity = null;
						previousValue.SuiviProduction_TemplateExecutionSheet.Remove(this);
					}
					this._SuiviProduction_TemplateExecution.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_TemplateExecutionSheet.Add(this);
						this._IdTemplateExecution = value.Id;
					}
					else
					{
						this._IdTemplateExecution = default(int);
					}
					this.SendPropertyChanged("SuiviProduction_TemplateExecution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateExecutionSheet_IdTemplateSheet", Storage="_SuiviProduction_TemplateSheet", ThisKey="IdTemplateSheet", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_TemplateSheet SuiviProduction_TemplateSheet
		{
			get
			{
				return this._SuiviProduction_TemplateSheet.Entity;
			}
			set
			{
				SuiviProduction_TemplateSheet previousValue = this._SuiviProduction_TemplateSheet.Entity;
				if (((previousValue != value) 
							|| (this._SuiviProduction_TemplateSheet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SuiviProduction_TemplateSheet.Entity = null;
						previousValue.SuiviProduction_TemplateExecutionSheet.Remove(this);
					}
					this._SuiviProduction_TemplateSheet.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_TemplateExecutionSheet.Add(this);
						this._IdTemplateSheet = value.Id;
					}
					else
					{
						this._IdTemplateSheet = default(int);
					}
					this.SendPropertyChanged("SuiviProduction_TemplateSheet");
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
		
		private void attach_SuiviProduction_TemplateExecutionField(SuiviProduction_TemplateExecutionField entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateExecutionSheet = this;
		}
		
		private void detach_SuiviProduction_TemplateExecutionField(SuiviProduction_TemplateExecutionField entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateExecutionSheet = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.TemplateField")]
	public class SuiviProduction_TemplateField : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdTemplateSheet;
		
		private int _Id;
		
		private string _Libelle;
		
		private string _Colonne;
		
		private string _CelluleValeur;
		
		private int _IdTypeValeur;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateModification;
		
		private EntitySet<SuiviProduction_TemplateExecutionField> _SuiviProduction_TemplateExecutionField;
		
		private EntityRef<SuiviProduction_TemplateSheet> _SuiviProduction_TemplateSheet;
		
		private EntityRef<SuiviProduction_TemplateFieldTypeValeur> _SuiviProduction_TemplateFieldTypeValeur;

		public SuiviProduction_TemplateField()
		{
			this._SuiviProduction_TemplateExecutionField = new EntitySet<SuiviProduction_TemplateExecutionField>(new Action<SuiviProduction_TemplateExecutionField>(this.attach_SuiviProduction_TemplateExecutionField), new Action<SuiviProduction_TemplateExecutionField>(this.detach_SuiviProduction_TemplateExecutionField));
			this._SuiviProduction_TemplateSheet = default(EntityRef<SuiviProduction_TemplateSheet>);
			this._SuiviProduction_TemplateFieldTypeValeur = default(EntityRef<SuiviProduction_TemplateFieldTypeValeur>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTemplateSheet", DbType="Int NOT NULL")]
		public int IdTemplateSheet
		{
			get
			{
				return this._IdTemplateSheet;
			}
			set
			{
				if ((this._IdTemplateSheet != value))
				{
					if (this._SuiviProduction_TemplateSheet.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTemplateSheet = value;
					this.SendPropertyChanged("IdTemplateSheet");
				}
			}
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
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Colonne", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string Colonne
		{
			get
			{
				return this._Colonne;
			}
			set
			{
				if ((this._Colonne != value))
				{
					this.SendPropertyChanging();
					this._Colonne = value;
					this.SendPropertyChanged("Colonne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CelluleValeur", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string CelluleValeur
		{
			get
			{
				return this._CelluleValeur;
			}
			set
			{
				if ((this._CelluleValeur != value))
				{
					this.SendPropertyChanging();
					this._CelluleValeur = value;
					this.SendPropertyChanged("CelluleValeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeValeur", DbType="Int NOT NULL")]
		public int IdTypeValeur
		{
			get
			{
				return this._IdTypeValeur;
			}
			set
			{
				if ((this._IdTypeValeur != value))
				{
					if (this._SuiviProduction_TemplateFieldTypeValeur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeValeur = value;
					this.SendPropertyChanged("IdTypeValeur");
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
					this.SendPropertyChanging();
					this._DateModification = value;
					this.SendPropertyChanged("DateModification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateExecutionField_IdTemplateField", Storage="_SuiviProduction_TemplateExecutionField", ThisKey="Id", OtherKey="IdTemplateField", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_TemplateExecutionField> SuiviProduction_TemplateExecutionField
		{
			get
			{
				return this._SuiviProduction_TemplateExecutionField;
			}
			set
			{
				this._SuiviProduction_TemplateExecutionField.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateField_IdTemplateSheet", Storage="_SuiviProduction_TemplateSheet", ThisKey="IdTemplateSheet", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_TemplateSheet SuiviProduction_TemplateSheet
		{
			get
			{
				return this._SuiviProduction_TemplateSheet.Entity;
			}
			set
			{
				SuiviProduction_TemplateSheet previousValue = this._SuiviProduction_TemplateSheet.Entity;
				if (((previousValue != value) 
							|| (this._SuiviProduction_TemplateSheet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SuiviProduction_TemplateSheet.Entity = null;
						previousValue.SuiviProduction_TemplateField.Remove(this);
					}
					this._SuiviProduction_TemplateSheet.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_TemplateField.Add(this);
						this._IdTemplateSheet = value.Id;
					}
					else
					{
						this._IdTemplateSheet = default(int);
					}
					this.SendPropertyChanged("SuiviProduction_TemplateSheet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_TemplateField_IdTypeValeur", Storage="_SuiviProduction_TemplateFieldTypeValeur", ThisKey="IdTypeValeur", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_TemplateFieldTypeValeur SuiviProduction_TemplateFieldTypeValeur
		{
			get
			{
				return this._SuiviProduction_TemplateFieldTypeValeur.Entity;
			}
			set
			{
				SuiviProduction_TemplateFieldTypeValeur previousValue = this._SuiviProduction_TemplateFieldTypeValeur.Entity;
				if (((previousValue != value) 
							|| (this._SuiviProduction_TemplateFieldTypeValeur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SuiviProduction_TemplateFieldTypeValeur.Entity = null;
						previousValue.SuiviProduction_TemplateField.Remove(this);
					}
					this._SuiviProduction_TemplateFieldTypeValeur.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_TemplateField.Add(this);
						this._IdTypeValeur = value.Id;
					}
					else
					{
						this._IdTypeValeur = default(int);
					}
					this.SendPropertyChanged("SuiviProduction_TemplateFieldTypeValeur");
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
		
		private void attach_SuiviProduction_TemplateExecutionField(SuiviProduction_TemplateExecutionField entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateField = this;
		}
		
		private void detach_SuiviProduction_TemplateExecutionField(SuiviProduction_TemplateExecutionField entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_TemplateField = null;
		}
	}
}
#pragma warning restore 1591
