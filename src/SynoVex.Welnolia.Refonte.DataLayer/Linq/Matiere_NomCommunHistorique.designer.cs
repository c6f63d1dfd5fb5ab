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
	/// Correspond à la table [Matiere.NomCommunHistorique] de la base de données
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.NomCommunHistorique")]
	public class Matiere_NomCommunHistorique : EntityBase, IEntityReservoirHistoriqueWithEtatStatutRapprochement, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdNomCommun;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private System.Nullable<byte> _IdEtat;
		
		private System.Nullable<byte> _IdStatut;
		
		private System.Nullable<bool> _Rapprochement;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Matiere_NomCommun> _Matiere_NomCommun;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		public Matiere_NomCommunHistorique()
		{
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Matiere_NomCommun = default(EntityRef<Matiere_NomCommun>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}

		/// <summary>
		/// Correspond à la colonne [Id] de la table [Matiere.NomCommunHistorique]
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la colonne [IdNomCommun] de la table [Matiere.NomCommunHistorique]
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNomCommun", DbType="Int NOT NULL")]
		public int IdNomCommun
		{
			get
			{
				return this._IdNomCommun;
			}
			set
			{
				if ((this._IdNomCommun != value))
				{
					if (this._Matiere_NomCommun.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNomCommun = value;
					this.SendPropertyChanged("IdNomCommun");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la colonne [Quand] de la table [Matiere.NomCommunHistorique]
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la colonne [IdUtilisateur] de la table [Matiere.NomCommunHistorique]
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la colonne [IdEtat] de la table [Matiere.NomCommunHistorique]
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt")]
		public System.Nullable<byte> IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la colonne [IdStatut] de la table [Matiere.NomCommunHistorique]
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatut", DbType="TinyInt")]
		public System.Nullable<byte> IdStatut
		{
			get
			{
				return this._IdStatut;
			}
			set
			{
				if ((this._IdStatut != value))
				{
					if (this._Global_Statut.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la colonne [Rapprochement] de la table [Matiere.NomCommunHistorique]
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rapprochement", DbType="Bit")]
		public System.Nullable<bool> Rapprochement
		{
			get
			{
				return this._Rapprochement;
			}
			set
			{
				if ((this._Rapprochement != value))
				{
					this.SendPropertyChanging();
					this._Rapprochement = value;
					this.SendPropertyChanged("Rapprochement");
				}
			}
		}

		/// <summary>
		/// Correspond à la clé étrangère FK_NomCommunHistorique_Etat entre la table [Matiere.NomCommunHistorique] et la table [Global.Etat]
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunHistorique_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				Global_Etat previousValue = this._Global_Etat.Entity;
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Etat.Entity = null;
						previousValue.Matiere_NomCommunHistorique.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommunHistorique.Add(this);
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la clé étrangère FK_NomCommunHistorique_MatiereNomCommun entre la table [Matiere.NomCommunHistorique] et la table [Matiere.NomCommun]
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunHistorique_MatiereNomCommun", Storage="_Matiere_NomCommun", ThisKey="IdNomCommun", OtherKey="Id", IsForeignKey=true)]
		public Matiere_NomCommun Matiere_NomCommun
		{
			get
			{
				return this._Matiere_NomCommun.Entity;
			}
			set
			{
				Matiere_NomCommun previousValue = this._Matiere_NomCommun.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_NomCommun.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_NomCommun.Entity = null;
						previousValue.Matiere_NomCommunHistorique.Remove(this);
					}
					this._Matiere_NomCommun.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommunHistorique.Add(this);
						this._IdNomCommun = value.Id;
					}
					else
					{
						this._IdNomCommun = default(int);
					}
					this.SendPropertyChanged("Matiere_NomCommun");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la clé étrangère FK_NomCommunHistorique_Statut entre la table [Matiere.NomCommunHistorique] et la table [Global.Statut]
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunHistorique_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
		public Global_Statut Global_Statut
		{
			get
			{
				return this._Global_Statut.Entity;
			}
			set
			{
				Global_Statut previousValue = this._Global_Statut.Entity;
				if (((previousValue != value) 
							|| (this._Global_Statut.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Statut.Entity = null;
						previousValue.Matiere_NomCommunHistorique.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommunHistorique.Add(this);
						this._IdStatut = value.Id;
					}
					else
					{
						this._IdStatut = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Statut");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la clé étrangère FK_NomCommunHistorique_Utilisateur entre la table [Matiere.NomCommunHistorique] et la table [Systeme.Utilisateur]
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunHistorique_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_NomCommunHistorique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommunHistorique.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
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
}
#pragma warning restore 1591
