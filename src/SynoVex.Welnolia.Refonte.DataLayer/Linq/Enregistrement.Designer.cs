namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Xml.Linq;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Mouvement")]
	public class Enregistrement_Mouvement : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		private System.Nullable<int> _IdMiniNoticeMouvement;
		
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<ImportsFichiers_MiniNoticeMouvement> _ImportsFichiers_MiniNoticeMouvement;

		public Enregistrement_Mouvement()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._ImportsFichiers_MiniNoticeMouvement = default(EntityRef<ImportsFichiers_MiniNoticeMouvement>);
  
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
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMiniNoticeMouvement", DbType="Int")]
		public System.Nullable<int> IdMiniNoticeMouvement
		{
			get
			{
				return this._IdMiniNoticeMouvement;
			}
			set
			{
				if ((this._IdMiniNoticeMouvement != value))
				{
					if (this._ImportsFichiers_MiniNoticeMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMiniNoticeMouvement = value;
					this.SendPropertyChanged("IdMiniNoticeMouvement");
				}
			}
		}
		
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Mouvement_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_Mouvement = null;
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Mouvement = this;
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Mouvement_MiniNoticeMouvement", Storage="_ImportsFichiers_MiniNoticeMouvement", ThisKey="IdMiniNoticeMouvement", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_MiniNoticeMouvement ImportsFichiers_MiniNoticeMouvement
		{
			get
			{
				return this._ImportsFichiers_MiniNoticeMouvement.Entity;
			}
			set
			{
				ImportsFichiers_MiniNoticeMouvement previousValue = this._ImportsFichiers_MiniNoticeMouvement.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_MiniNoticeMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_MiniNoticeMouvement.Entity = null;
						previousValue.Enregistrement_Mouvement = null;
					}
					this._ImportsFichiers_MiniNoticeMouvement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Mouvement = this;
						this._IdMiniNoticeMouvement = value.Id;
					}
					else
					{
						this._IdMiniNoticeMouvement = default(Nullable<int>);
					}
					this.SendPropertyChanged("ImportsFichiers_MiniNoticeMouvement");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.NiveauCompletude")]
	public class Enregistrement_NiveauCompletude : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _LibelleCourtFr;
		
		private string _LibelleFr;
		
		private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;

    public Enregistrement_NiveauCompletude()
		{
			this._Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
  
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleCourtFr", DbType="NVarChar(5) NOT NULL", CanBeNull=false)]
		public string LibelleCourtFr
		{
			get
			{
				return this._LibelleCourtFr;
			}
			set
			{
				if ((this._LibelleCourtFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleCourtFr = value;
					this.SendPropertyChanged("LibelleCourtFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_NiveauComplétude", Storage="_Enregistrement_Fiche", ThisKey="Id", OtherKey="IdNiveauCompletude", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche;
			}
			set
			{
				this._Enregistrement_Fiche.Assign(value);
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
		
    private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_NiveauCompletude = this;
		}
		
    private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_NiveauCompletude = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Note")]
	public class Enregistrement_Note : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		private byte _IdTypeNote;
		
		private string _Note;
		
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<Enregistrement_TypeNote> _Enregistrement_TypeNote;

		public Enregistrement_Note()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Enregistrement_TypeNote = default(EntityRef<Enregistrement_TypeNote>);
  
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
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeNote", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte IdTypeNote
		{
			get
			{
				return this._IdTypeNote;
			}
			set
			{
				if ((this._IdTypeNote != value))
				{
					if (this._Enregistrement_TypeNote.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeNote = value;
					this.SendPropertyChanged("IdTypeNote");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Note_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_Note.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Note.Add(this);
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Note_TypeNote", Storage="_Enregistrement_TypeNote", ThisKey="IdTypeNote", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_TypeNote Enregistrement_TypeNote
		{
			get
			{
				return this._Enregistrement_TypeNote.Entity;
			}
			set
			{
				Enregistrement_TypeNote previousValue = this._Enregistrement_TypeNote.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_TypeNote.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_TypeNote.Entity = null;
						previousValue.Enregistrement_Note.Remove(this);
					}
					this._Enregistrement_TypeNote.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Note.Add(this);
						this._IdTypeNote = value.Id;
					}
					else
					{
						this._IdTypeNote = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_TypeNote");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.PlateformeMaterielle")]
	public class Enregistrement_PlateformeMaterielle : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _LibelleFr;
		
		private short _Rang;

    public Enregistrement_PlateformeMaterielle()
		{
  
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Precedent")]
	public class Enregistrement_Precedent : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdEnregistrement;
		
		private System.Nullable<int> _IdEnregistrementLie;
		
		private XElement _Reference;
		
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<Enregistrement_Fiche> _IdEnregistrementLieEnregistrement_Fiche;

		public Enregistrement_Precedent()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._IdEnregistrementLieEnregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
  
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
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrementLie", DbType="Int")]
		public System.Nullable<int> IdEnregistrementLie
		{
			get
			{
				return this._IdEnregistrementLie;
			}
			set
			{
				if ((this._IdEnregistrementLie != value))
				{
					if (this._IdEnregistrementLieEnregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrementLie = value;
					this.SendPropertyChanged("IdEnregistrementLie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reference", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement Reference
		{
			get
			{
				return this._Reference;
			}
			set
			{
				if ((this._Reference != value))
				{
					this.SendPropertyChanging();
					this._Reference = value;
					this.SendPropertyChanged("Reference");
				}
			}
		}
		
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Precedent_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_Precedent.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Precedent.Add(this);
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Precedent_Fiche_Lie", Storage="_IdEnregistrementLieEnregistrement_Fiche", ThisKey="IdEnregistrementLie", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche IdEnregistrementLieEnregistrement_Fiche
		{
			get
			{
				return this._IdEnregistrementLieEnregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._IdEnregistrementLieEnregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._IdEnregistrementLieEnregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdEnregistrementLieEnregistrement_Fiche.Entity = null;
						previousValue.IdEnregistrementEnregistrement_Precedent.Remove(this);
					}
					this._IdEnregistrementLieEnregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.IdEnregistrementEnregistrement_Precedent.Add(this);
						this._IdEnregistrementLie = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrementLie = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdEnregistrementLieEnregistrement_Fiche");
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
