namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Xml.Linq;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.RacineEditorialeProduit")]
	public partial class Enregistrement_RacineEditorialeProduit : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdRacineEditoriale;
		
		private System.Xml.Linq.XElement _Titre;
		
		private bool _Significatif;

		private EntityRef<Enregistrement_RacineEditoriale> _Enregistrement_RacineEditoriale;
		
		public Enregistrement_RacineEditorialeProduit()
		{
			this._Enregistrement_RacineEditoriale = default(EntityRef<Enregistrement_RacineEditoriale>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Titre", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Significatif", DbType="Bit NOT NULL")]
		public bool Significatif
		{
			get
			{
				return this._Significatif;
			}
			set
			{
				if ((this._Significatif != value))
				{
					this.SendPropertyChanging();
					this._Significatif = value;
					this.SendPropertyChanged("Significatif");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RacineEditorialeProduit_RacineEditoriale", Storage="_Enregistrement_RacineEditoriale", ThisKey="IdRacineEditoriale", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Enregistrement_RacineEditorialeProduit = null;
					}
					this._Enregistrement_RacineEditoriale.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RacineEditorialeProduit = this;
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
