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
	/// Correspond à la table [Matiere.GenreFormeHistorique] de la base de données
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.GenreFormeHistorique")]
	public class Matiere_GenreFormeHistorique : EntityBase, IEntityReservoirHistoriqueWithEtatStatutRapprochement, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdGenreForme;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private System.Nullable<byte> _IdEtat;
		
		private System.Nullable<byte> _IdStatut;
		
		private System.Nullable<bool> _Rapprochement;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Matiere_GenreForme> _Matiere_GenreForme;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		public Matiere_GenreFormeHistorique()
		{
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Matiere_GenreForme = default(EntityRef<Matiere_GenreForme>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}

		/// <summary>
		/// Correspond à la colonne [Id] de la table [Matiere.GenreFormeHistorique]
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
		/// Correspond à la colonne [IdGenreForme] de la table [Matiere.GenreFormeHistorique]
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenreForme", DbType="Int NOT NULL")]
		public int IdGenreForme
		{
			get
			{
				return this._IdGenreForme;
			}
			set
			{
				if ((this._IdGenreForme != value))
				{
					if (this._Matiere_GenreForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGenreForme = value;
					this.SendPropertyChanged("IdGenreForme");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la colonne [Quand] de la table [Matiere.GenreFormeHistorique]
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
		/// Correspond à la colonne [IdUtilisateur] de la table [Matiere.GenreFormeHistorique]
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
		/// Correspond à la colonne [IdEtat] de la table [Matiere.GenreFormeHistorique]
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
		/// Correspond à la colonne [IdStatut] de la table [Matiere.GenreFormeHistorique]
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
		/// Correspond à la colonne [Rapprochement] de la table [Matiere.GenreFormeHistorique]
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
		/// Correspond à la clé étrangère FK_GenreFormeHistorique_Etat entre la table [Matiere.GenreFormeHistorique] et la table [Global.Etat]
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeHistorique_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GenreFormeHistorique.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeHistorique.Add(this);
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
		/// Correspond à la clé étrangère FK_GenreFormeHistorique_MatiereGenreForme entre la table [Matiere.GenreFormeHistorique] et la table [Matiere.GenreForme]
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeHistorique_MatiereGenreForme", Storage="_Matiere_GenreForme", ThisKey="IdGenreForme", OtherKey="Id", IsForeignKey=true)]
		public Matiere_GenreForme Matiere_GenreForme
		{
			get
			{
				return this._Matiere_GenreForme.Entity;
			}
			set
			{
				Matiere_GenreForme previousValue = this._Matiere_GenreForme.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_GenreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_GenreForme.Entity = null;
						previousValue.Matiere_GenreFormeHistorique.Remove(this);
					}
					this._Matiere_GenreForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeHistorique.Add(this);
						this._IdGenreForme = value.Id;
					}
					else
					{
						this._IdGenreForme = default(int);
					}
					this.SendPropertyChanged("Matiere_GenreForme");
				}
			}
		}
		
		/// <summary>
		/// Correspond à la clé étrangère FK_GenreFormeHistorique_Statut entre la table [Matiere.GenreFormeHistorique] et la table [Global.Statut]
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeHistorique_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GenreFormeHistorique.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeHistorique.Add(this);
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
		/// Correspond à la clé étrangère FK_GenreFormeHistorique_Utilisateur entre la table [Matiere.GenreFormeHistorique] et la table [Systeme.Utilisateur]
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeHistorique_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GenreFormeHistorique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeHistorique.Add(this);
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
