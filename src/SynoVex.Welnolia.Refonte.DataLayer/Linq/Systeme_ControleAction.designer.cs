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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.ControleAction")]
	public partial class Systeme_ControleAction : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(global::System.String.Empty);
		
		public const int Signature_DbMaxLength = 64;
		
		public const bool Signature_DbCanBeNull = false;
		
		public const int Libelle_DbMaxLength = 256;
		
		public const bool Libelle_DbCanBeNull = false;
		
		private int _Id;
		
		private short _IdType;
		
		private string _Signature;
		
		private int _IdEmetteur;
		
		private string _Libelle;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateResolution;
		
		private System.Nullable<int> _IdUtilisateurResponsable;
		
		private EntityRef<Auteur_ControleAction> _Auteur_ControleAction;
		
		private EntitySet<Enregistrement_FicheDialogue> _Enregistrement_FicheDialogue;
		
		private EntityRef<Enregistrement_ControleAction> _Enregistrement_ControleAction;
		
		private EntitySet<ImportsDILICOM_ControleAction> _ImportsDILICOM_ControleAction;
		
		private EntityRef<ImportsFichiers_ControleActionValise> _ImportsFichiers_ControleActionValise;
		
		private EntityRef<ImportsFichiers_ControleActionFichier> _ImportsFichiers_ControleActionFichier;
		
		private EntitySet<ImportsMAJCOM_ControleAction> _ImportsMAJCOM_ControleAction;
		
		private EntityRef<Matiere_ControleAction> _Matiere_ControleAction;
		
		private EntityRef<Oeuvre_ControleAction> _Oeuvre_ControleAction;
		
		private EntityRef<Serie_ControleAction> _Serie_ControleAction;
		
		private EntityRef<Systeme_TypeControleAction> _Systeme_TypeControleAction;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurResponsableSysteme_Utilisateur;
		
    #region Extensibility Method Definitions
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
    #endregion
		
		public Systeme_ControleAction()
		{
			_Auteur_ControleAction = default(EntityRef<Auteur_ControleAction>);
			this._Enregistrement_FicheDialogue = new EntitySet<Enregistrement_FicheDialogue>(new Action<Enregistrement_FicheDialogue>(this.attach_Enregistrement_FicheDialogue), new Action<Enregistrement_FicheDialogue>(this.detach_Enregistrement_FicheDialogue));
			_Enregistrement_ControleAction = default(EntityRef<Enregistrement_ControleAction>);
			this._ImportsDILICOM_ControleAction = new EntitySet<ImportsDILICOM_ControleAction>(new Action<ImportsDILICOM_ControleAction>(this.attach_ImportsDILICOM_ControleAction), new Action<ImportsDILICOM_ControleAction>(this.detach_ImportsDILICOM_ControleAction));
			_ImportsFichiers_ControleActionValise = default(EntityRef<ImportsFichiers_ControleActionValise>);
			_ImportsFichiers_ControleActionFichier = default(EntityRef<ImportsFichiers_ControleActionFichier>);
			this._ImportsMAJCOM_ControleAction = new EntitySet<ImportsMAJCOM_ControleAction>(new Action<ImportsMAJCOM_ControleAction>(this.attach_ImportsMAJCOM_ControleAction), new Action<ImportsMAJCOM_ControleAction>(this.detach_ImportsMAJCOM_ControleAction));
			_Matiere_ControleAction = default(EntityRef<Matiere_ControleAction>);
			_Oeuvre_ControleAction = default(EntityRef<Oeuvre_ControleAction>);
			_Serie_ControleAction = default(EntityRef<Serie_ControleAction>);
			_Systeme_TypeControleAction = default(EntityRef<Systeme_TypeControleAction>);
			_Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			_IdUtilisateurResponsableSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Auteur_ControleAction", ThisKey="Id", OtherKey="IdControleAction", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Auteur_ControleAction Auteur_ControleAction
		{
			get
			{
				return this._Auteur_ControleAction.Entity;
			}
			set
			{
				Auteur_ControleAction previousValue = this._Auteur_ControleAction.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_ControleAction.Entity = null;
						previousValue.Systeme_ControleAction = null;
					}
					this._Auteur_ControleAction.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleAction = this;
					}
					this.SendPropertyChanged("Auteur_ControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Enregistrement.FK_FicheDialogue_ControleAction", Storage="_Enregistrement_FicheDialogue", ThisKey="Id", OtherKey="IdControleAction", DeleteRule="SET NULL")]
		public EntitySet<Enregistrement_FicheDialogue> Enregistrement_FicheDialogue
		{
			get
			{
				return this._Enregistrement_FicheDialogue;
			}
			set
			{
				this._Enregistrement_FicheDialogue.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Enregistrement_ControleAction", ThisKey="Id", OtherKey="IdControleAction", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Enregistrement_ControleAction Enregistrement_ControleAction
		{
			get
			{
				return this._Enregistrement_ControleAction.Entity;
			}
			set
			{
				Enregistrement_ControleAction previousValue = this._Enregistrement_ControleAction.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_ControleAction.Entity = null;
						previousValue.Systeme_ControleAction = null;
					}
					this._Enregistrement_ControleAction.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleAction = this;
					}
					this.SendPropertyChanged("Enregistrement_ControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_ImportsDILICOM_ControleAction", ThisKey="Id", OtherKey="IdControleAction", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_ControleAction> ImportsDILICOM_ControleAction
		{
			get
			{
				return this._ImportsDILICOM_ControleAction;
			}
			set
			{
				this._ImportsDILICOM_ControleAction.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_ImportsFichiers_ControleActionValise", ThisKey="Id", OtherKey="IdControleAction", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_ControleActionValise ImportsFichiers_ControleActionValise
		{
			get
			{
				return this._ImportsFichiers_ControleActionValise.Entity;
			}
			set
			{
				ImportsFichiers_ControleActionValise previousValue = this._ImportsFichiers_ControleActionValise.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_ControleActionValise.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_ControleActionValise.Entity = null;
						previousValue.Systeme_ControleAction = null;
					}
					this._ImportsFichiers_ControleActionValise.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleAction = this;
					}
					this.SendPropertyChanged("ImportsFichiers_ControleActionValise");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleActionFichier_ControleAction", Storage="_ImportsFichiers_ControleActionFichier", ThisKey="Id", OtherKey="IdControleAction", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_ControleActionFichier ImportsFichiers_ControleActionFichier
		{
			get
			{
				return this._ImportsFichiers_ControleActionFichier.Entity;
			}
			set
			{
				ImportsFichiers_ControleActionFichier previousValue = this._ImportsFichiers_ControleActionFichier.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_ControleActionFichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_ControleActionFichier.Entity = null;
						previousValue.Systeme_ControleAction = null;
					}
					this._ImportsFichiers_ControleActionFichier.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleAction = this;
					}
					this.SendPropertyChanged("ImportsFichiers_ControleActionFichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_ControleAction_ControleAction", Storage="_ImportsMAJCOM_ControleAction", ThisKey="Id", OtherKey="IdControleAction", DeleteRule="CASCADE")]
		public EntitySet<ImportsMAJCOM_ControleAction> ImportsMAJCOM_ControleAction
		{
			get
			{
				return this._ImportsMAJCOM_ControleAction;
			}
			set
			{
				this._ImportsMAJCOM_ControleAction.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Matiere_ControleAction", ThisKey="Id", OtherKey="IdControleAction", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_ControleAction Matiere_ControleAction
		{
			get
			{
				return this._Matiere_ControleAction.Entity;
			}
			set
			{
				Matiere_ControleAction previousValue = this._Matiere_ControleAction.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_ControleAction.Entity = null;
						previousValue.Systeme_ControleAction = null;
					}
					this._Matiere_ControleAction.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleAction = this;
					}
					this.SendPropertyChanged("Matiere_ControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Oeuvre_ControleAction", ThisKey="Id", OtherKey="IdControleAction", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Oeuvre_ControleAction Oeuvre_ControleAction
		{
			get
			{
				return this._Oeuvre_ControleAction.Entity;
			}
			set
			{
				Oeuvre_ControleAction previousValue = this._Oeuvre_ControleAction.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_ControleAction.Entity = null;
						previousValue.Systeme_ControleAction = null;
					}
					this._Oeuvre_ControleAction.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleAction = this;
					}
					this.SendPropertyChanged("Oeuvre_ControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Serie_ControleAction", ThisKey="Id", OtherKey="IdControleAction", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Serie_ControleAction Serie_ControleAction
		{
			get
			{
				return this._Serie_ControleAction.Entity;
			}
			set
			{
				Serie_ControleAction previousValue = this._Serie_ControleAction.Entity;
				if (((previousValue != value) 
							|| (this._Serie_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_ControleAction.Entity = null;
						previousValue.Systeme_ControleAction = null;
					}
					this._Serie_ControleAction.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleAction = this;
					}
					this.SendPropertyChanged("Serie_ControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_TypeControleAction", Storage="_Systeme_TypeControleAction", ThisKey="IdType", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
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
						previousValue.Systeme_ControleAction.Remove(this);
					}
					this._Systeme_TypeControleAction.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleAction.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_UtilisateurEmetteur", Storage="_Systeme_Utilisateur", ThisKey="IdEmetteur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Systeme_ControleAction.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Systeme_ControleAction.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_UtilisateurResponsable", Storage="_IdUtilisateurResponsableSysteme_Utilisateur", ThisKey="IdUtilisateurResponsable", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ControleAction_UtilisateurResponsable.Remove(this);
					}
					this._IdUtilisateurResponsableSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.ControleAction_UtilisateurResponsable.Add(this);
						this._IdUtilisateurResponsable = value.Id;
					}
					else
					{
						this._IdUtilisateurResponsable = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurResponsableSysteme_Utilisateur");
				}
			}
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
		
		private void attach_Enregistrement_FicheDialogue(Enregistrement_FicheDialogue entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_ControleAction = this;
		}
		
		private void detach_Enregistrement_FicheDialogue(Enregistrement_FicheDialogue entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_ControleAction = null;
		}
		
		private void attach_ImportsDILICOM_ControleAction(ImportsDILICOM_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_ControleAction = this;
		}
		
		private void detach_ImportsDILICOM_ControleAction(ImportsDILICOM_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_ControleAction = null;
		}
		
		private void attach_ImportsMAJCOM_ControleAction(ImportsMAJCOM_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_ControleAction = this;
		}
		
		private void detach_ImportsMAJCOM_ControleAction(ImportsMAJCOM_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_ControleAction = null;
		}
	}
}
#pragma warning restore 1591
