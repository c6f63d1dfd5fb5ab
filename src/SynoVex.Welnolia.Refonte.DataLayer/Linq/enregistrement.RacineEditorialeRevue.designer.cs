namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Xml.Linq;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.RacineEditorialeRevue")]
	public partial class Enregistrement_RacineEditorialeRevue : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdRacineEditoriale;
		
		private System.Xml.Linq.XElement _Titre;

		private EntityRef<Enregistrement_RacineEditoriale> _Enregistrement_RacineEditoriale;
		
		private EntitySet<Enregistrement_RacineEditorialeRevueLiaisonAuteur> _Enregistrement_RacineEditorialeRevueLiaisonAuteur;
		
		public Enregistrement_RacineEditorialeRevue()
		{
			this._Enregistrement_RacineEditoriale = default(EntityRef<Enregistrement_RacineEditoriale>);
			this._Enregistrement_RacineEditorialeRevueLiaisonAuteur = new EntitySet<Enregistrement_RacineEditorialeRevueLiaisonAuteur>(new Action<Enregistrement_RacineEditorialeRevueLiaisonAuteur>(this.attach_Enregistrement_RacineEditorialeRevueLiaisonAuteur), new Action<Enregistrement_RacineEditorialeRevueLiaisonAuteur>(this.detach_Enregistrement_RacineEditorialeRevueLiaisonAuteur));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRacineEditoriale", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdRacineEditoriale
		{
			get
			{
				return this._IdRacineEditoriale;
			}
			set
			{
				if ((this._IdRacineEditoriale != value))
				{
					if (this._Enregistrement_RacineEditoriale.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRacineEditoriale = value;
					this.SendPropertyChanged("IdRacineEditoriale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Titre", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Titre
		{
			get
			{
				return this._Titre;
			}
			set
			{
				if ((this._Titre != value))
				{
					this.SendPropertyChanging();
					this._Titre = value;
					this.SendPropertyChanged("Titre");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditorialeRevue_RacineEditoriale", Storage="_Enregistrement_RacineEditoriale", ThisKey="IdRacineEditoriale", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_RacineEditoriale Enregistrement_RacineEditoriale
		{
			get
			{
				return this._Enregistrement_RacineEditoriale.Entity;
			}
			set
			{
				Enregistrement_RacineEditoriale previousValue = this._Enregistrement_RacineEditoriale.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_RacineEditoriale.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_RacineEditoriale.Entity = null;
						previousValue.Enregistrement_RacineEditorialeRevue = null;
					}
					this._Enregistrement_RacineEditoriale.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RacineEditorialeRevue = this;
						this._IdRacineEditoriale = value.Id;
					}
					else
					{
						this._IdRacineEditoriale = default(int);
					}
					this.SendPropertyChanged("Enregistrement_RacineEditoriale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditorialeRevueLiaisonAuteur_RacineEditorialeRevue", Storage="_Enregistrement_RacineEditorialeRevueLiaisonAuteur", ThisKey="IdRacineEditoriale", OtherKey="IdRacineEditoriale", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RacineEditorialeRevueLiaisonAuteur> Enregistrement_RacineEditorialeRevueLiaisonAuteur
		{
			get
			{
				return this._Enregistrement_RacineEditorialeRevueLiaisonAuteur;
			}
			set
			{
				this._Enregistrement_RacineEditorialeRevueLiaisonAuteur.Assign(value);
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
		
		private void attach_Enregistrement_RacineEditorialeRevueLiaisonAuteur(Enregistrement_RacineEditorialeRevueLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_RacineEditorialeRevue = this;
		}
		
		private void detach_Enregistrement_RacineEditorialeRevueLiaisonAuteur(Enregistrement_RacineEditorialeRevueLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_RacineEditorialeRevue = null;
		}
	}
}
#pragma warning restore 1591
