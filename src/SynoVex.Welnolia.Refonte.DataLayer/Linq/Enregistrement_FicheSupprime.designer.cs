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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.FicheSupprime")]
	public class Enregistrement_FicheSupprime : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		private byte _IdSource;
		
		private byte _IdFournisseur;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Enregistrement_FicheSupprime()
		{
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSource", DbType="TinyInt NOT NULL")]
		public byte IdSource
		{
			get
			{
				return this._IdSource;
			}
			set
			{
				if ((this._IdSource != value))
				{
					if (this._Global_Source.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSource = value;
					this.SendPropertyChanged("IdSource");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime NOT NULL")]
		public System.DateTime QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				if ((this._QuandCreation != value))
				{
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL")]
		public int IdUtilisateurCreation
		{
			get
			{
				return this._IdUtilisateurCreation;
			}
			set
			{
				if ((this._IdUtilisateurCreation != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FicheSupprime_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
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
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.Enregistrement_FicheSupprime = null;
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_FicheSupprime = this;
						this._IdEnregistrement = value.Id;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FicheSupprime_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Enregistrement_FicheSupprime.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_FicheSupprime.Add(this);
						this._IdFournisseur = value.Id;
					}
					else
					{
						this._IdFournisseur = default(byte);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FicheSupprime_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
		public Global_Source Global_Source
		{
			get
			{
				return this._Global_Source.Entity;
			}
			set
			{
				Global_Source previousValue = this._Global_Source.Entity;
				if (((previousValue != value) 
							|| (this._Global_Source.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Source.Entity = null;
						previousValue.Enregistrement_FicheSupprime.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_FicheSupprime.Add(this);
						this._IdSource = value.Id;
					}
					else
					{
						this._IdSource = default(byte);
					}
					this.SendPropertyChanged("Global_Source");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FicheSupprime_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Enregistrement_FicheSupprime.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_FicheSupprime.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
