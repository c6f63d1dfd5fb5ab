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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.HistoriqueUO")]
	public class Enregistrement_HistoriqueUO : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdISU;
		
		private int _IdEnregistrement;
		
		private byte _IdCategorie;
		
		private byte _IdTypeEnregistrement;
		
		private double _UO;
		
		private System.DateTime _DateChange;
		
		private string _OeuvreVsProduit;
		
		private System.Nullable<bool> _IsTitresContenus;
		
		private System.Nullable<bool> _IsTitreDeForme;
		
		private System.Nullable<bool> _IsCategorieAuteur;
		
		private string _IsMentionEdition;
		
		private string _Theme;
		
		private string _Genre;
		
		private string _Dewey;
		
		private string _Public;
		
		private string _CategorieArticle;
		
		private System.Nullable<int> _NombreVolume;
		
		private string _ActeurJuridique;
		
		private string _NiveauCompletude;
		
		private System.Nullable<bool> _IsNumerique;
		
		private string _IdTypeEvenement;
		
		private EntityRef<Enregistrement_Categorie> _Enregistrement_Categorie;
		
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<Enregistrement_Enregistrement> _IdISUEnregistrement_Enregistrement;
		
		private EntityRef<Enregistrement_Type> _Enregistrement_Type;
		
		public Enregistrement_HistoriqueUO()
		{
			this._Enregistrement_Categorie = default(EntityRef<Enregistrement_Categorie>);
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._IdISUEnregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._Enregistrement_Type = default(EntityRef<Enregistrement_Type>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdISU", DbType="Int NOT NULL")]
		public int IdISU
		{
			get
			{
				return this._IdISU;
			}
			set
			{
				if ((this._IdISU != value))
				{
					if (this._IdISUEnregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdISU = value;
					this.SendPropertyChanged("IdISU");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt NOT NULL")]
		public byte IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				if ((this._IdCategorie != value))
				{
					if (this._Enregistrement_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEnregistrement", DbType="TinyInt NOT NULL")]
		public byte IdTypeEnregistrement
		{
			get
			{
				return this._IdTypeEnregistrement;
			}
			set
			{
				if ((this._IdTypeEnregistrement != value))
				{
					if (this._Enregistrement_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeEnregistrement = value;
					this.SendPropertyChanged("IdTypeEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UO", DbType="Float NOT NULL")]
		public double UO
		{
			get
			{
				return this._UO;
			}
			set
			{
				if ((this._UO != value))
				{
					this.SendPropertyChanging();
					this._UO = value;
					this.SendPropertyChanged("UO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateChange", DbType="DateTime NOT NULL")]
		public System.DateTime DateChange
		{
			get
			{
				return this._DateChange;
			}
			set
			{
				if ((this._DateChange != value))
				{
					this.SendPropertyChanging();
					this._DateChange = value;
					this.SendPropertyChanged("DateChange");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OeuvreVsProduit", DbType="Char(10)")]
		public string OeuvreVsProduit
		{
			get
			{
				return this._OeuvreVsProduit;
			}
			set
			{
				if ((this._OeuvreVsProduit != value))
				{
					this.SendPropertyChanging();
					this._OeuvreVsProduit = value;
					this.SendPropertyChanged("OeuvreVsProduit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTitresContenus", DbType="Bit")]
		public System.Nullable<bool> IsTitresContenus
		{
			get
			{
				return this._IsTitresContenus;
			}
			set
			{
				if ((this._IsTitresContenus != value))
				{
					this.SendPropertyChanging();
					this._IsTitresContenus = value;
					this.SendPropertyChanged("IsTitresContenus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTitreDeForme", DbType="Bit")]
		public System.Nullable<bool> IsTitreDeForme
		{
			get
			{
				return this._IsTitreDeForme;
			}
			set
			{
				if ((this._IsTitreDeForme != value))
				{
					this.SendPropertyChanging();
					this._IsTitreDeForme = value;
					this.SendPropertyChanged("IsTitreDeForme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsCategorieAuteur", DbType="Bit")]
		public System.Nullable<bool> IsCategorieAuteur
		{
			get
			{
				return this._IsCategorieAuteur;
			}
			set
			{
				if ((this._IsCategorieAuteur != value))
				{
					this.SendPropertyChanging();
					this._IsCategorieAuteur = value;
					this.SendPropertyChanged("IsCategorieAuteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsMentionEdition", DbType="NChar(10)")]
		public string IsMentionEdition
		{
			get
			{
				return this._IsMentionEdition;
			}
			set
			{
				if ((this._IsMentionEdition != value))
				{
					this.SendPropertyChanging();
					this._IsMentionEdition = value;
					this.SendPropertyChanged("IsMentionEdition");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Theme", DbType="NVarChar(100)")]
		public string Theme
		{
			get
			{
				return this._Theme;
			}
			set
			{
				if ((this._Theme != value))
				{
					this.SendPropertyChanging();
					this._Theme = value;
					this.SendPropertyChanged("Theme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Genre", DbType="NVarChar(100)")]
		public string Genre
		{
			get
			{
				return this._Genre;
			}
			set
			{
				if ((this._Genre != value))
				{
					this.SendPropertyChanging();
					this._Genre = value;
					this.SendPropertyChanged("Genre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Dewey", DbType="NVarChar(100)")]
		public string Dewey
		{
			get
			{
				return this._Dewey;
			}
			set
			{
				if ((this._Dewey != value))
				{
					this.SendPropertyChanging();
					this._Dewey = value;
					this.SendPropertyChanged("Dewey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Public", DbType="NVarChar(100)")]
		public string Public
		{
			get
			{
				return this._Public;
			}
			set
			{
				if ((this._Public != value))
				{
					this.SendPropertyChanging();
					this._Public = value;
					this.SendPropertyChanged("Public");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CategorieArticle", DbType="NVarChar(100)")]
		public string CategorieArticle
		{
			get
			{
				return this._CategorieArticle;
			}
			set
			{
				if ((this._CategorieArticle != value))
				{
					this.SendPropertyChanging();
					this._CategorieArticle = value;
					this.SendPropertyChanged("CategorieArticle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NombreVolume", DbType="Int")]
		public System.Nullable<int> NombreVolume
		{
			get
			{
				return this._NombreVolume;
			}
			set
			{
				if ((this._NombreVolume != value))
				{
					this.SendPropertyChanging();
					this._NombreVolume = value;
					this.SendPropertyChanged("NombreVolume");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActeurJuridique", DbType="NVarChar(100)")]
		public string ActeurJuridique
		{
			get
			{
				return this._ActeurJuridique;
			}
			set
			{
				if ((this._ActeurJuridique != value))
				{
					this.SendPropertyChanging();
					this._ActeurJuridique = value;
					this.SendPropertyChanged("ActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NiveauCompletude", DbType="NVarChar(100)")]
		public string NiveauCompletude
		{
			get
			{
				return this._NiveauCompletude;
			}
			set
			{
				if ((this._NiveauCompletude != value))
				{
					this.SendPropertyChanging();
					this._NiveauCompletude = value;
					this.SendPropertyChanged("NiveauCompletude");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsNumerique", DbType="Bit")]
		public System.Nullable<bool> IsNumerique
		{
			get
			{
				return this._IsNumerique;
			}
			set
			{
				if ((this._IsNumerique != value))
				{
					this.SendPropertyChanging();
					this._IsNumerique = value;
					this.SendPropertyChanged("IsNumerique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEvenement", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string IdTypeEvenement
		{
			get
			{
				return this._IdTypeEvenement;
			}
			set
			{
				if ((this._IdTypeEvenement != value))
				{
					this.SendPropertyChanging();
					this._IdTypeEvenement = value;
					this.SendPropertyChanged("IdTypeEvenement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueUO_IdCategorie", Storage="_Enregistrement_Categorie", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Categorie Enregistrement_Categorie
		{
			get
			{
				return this._Enregistrement_Categorie.Entity;
			}
			set
			{
				Enregistrement_Categorie previousValue = this._Enregistrement_Categorie.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Categorie.Entity = null;
						previousValue.Enregistrement_HistoriqueUO.Remove(this);
					}
					this._Enregistrement_Categorie.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_HistoriqueUO.Add(this);
						this._IdCategorie = value.Id;
					}
					else
					{
						this._IdCategorie = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_Categorie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueUO_IdIdEnregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Enregistrement_HistoriqueUO.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_HistoriqueUO.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueUO_IdISU", Storage="_IdISUEnregistrement_Enregistrement", ThisKey="IdISU", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement IdISUEnregistrement_Enregistrement
		{
			get
			{
				return this._IdISUEnregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._IdISUEnregistrement_Enregistrement.Entity;
				if (((previousValue != value) 
							|| (this._IdISUEnregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdISUEnregistrement_Enregistrement.Entity = null;
						previousValue.HistoriqueUO_IdISU.Remove(this);
					}
					this._IdISUEnregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.HistoriqueUO_IdISU.Add(this);
						this._IdISU = value.Id;
					}
					else
					{
						this._IdISU = default(int);
					}
					this.SendPropertyChanged("IdISUEnregistrement_Enregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueUO_IdTypeEnregistrement", Storage="_Enregistrement_Type", ThisKey="IdTypeEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Type Enregistrement_Type
		{
			get
			{
				return this._Enregistrement_Type.Entity;
			}
			set
			{
				Enregistrement_Type previousValue = this._Enregistrement_Type.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Type.Entity = null;
						previousValue.Enregistrement_HistoriqueUO.Remove(this);
					}
					this._Enregistrement_Type.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_HistoriqueUO.Add(this);
						this._IdTypeEnregistrement = value.Id;
					}
					else
					{
						this._IdTypeEnregistrement = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_Type");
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
