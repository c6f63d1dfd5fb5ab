/*
 * Maps one row of a LINQ to SQL table holding physical description data: nullable integer
 * measurements, XML, binary and text columns, four required flags, and the set of
 * Enregistrement_Fiche rows whose IdDescriptionPhysique points back to this Id. Each column setter
 * compares the new value with the stored field and, only when they differ, raises PropertyChanging
 * with the shared empty-name arguments, writes the field, then raises PropertyChanged with the
 * property name. A change-tracking DataContext can therefore capture the entity's state before the
 * write. The child collection is created in the constructor with attach and detach callbacks, so
 * adding or removing a Fiche sets or clears that Fiche's back-reference to this object.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.DescriptionPhysique")]
	public class Enregistrement_DescriptionPhysique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One static instance is reused for every PropertyChanging notification on every object of
		/// this type. Its empty property name tells listeners only that this entity is about to
		/// change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _Epaisseur;
		
		private System.Nullable<int> _Largeur;
		
		private System.Nullable<int> _Hauteur;
		
		private System.Nullable<int> _Poids;
		
		private System.Nullable<int> _Migration_IdEnregistrement;
		
		private System.Xml.Linq.XElement _Description;
		
		private System.Xml.Linq.XElement _TitreCouverture;
		
		private string _Migration_CodeFamille;
		
		private string _DescriptionPhysique;
		
		private System.Data.Linq.Binary _Profil;
		
		private System.Nullable<short> _NbUnite;
		
		private bool _CoffretLivres;
		
		private bool _PackPromotionnel;
		
		private bool _KitEducatif;
		
		private bool _ProduitMixte;
		
		private System.Data.Linq.Binary _Unites;
		
		private string _AccessibilitesJsonList;

        private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;

		public Enregistrement_DescriptionPhysique()
		{
            // The EntitySet calls attach_Enregistrement_Fiche on each Add and
            // detach_Enregistrement_Fiche on each Remove. Without these callbacks, the collection
            // and each child's back-reference could disagree.
            this._Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
		}
		
		/// <summary>
		/// The database generates the identity value. AutoSync.OnInsert copies it back into _Id
		/// after the row is inserted, so a new object keeps the default 0 until it is submitted.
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
				// Skipping equal values means that assigning the current value raises no events
				// and does not mark the entity as modified.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Epaisseur", DbType="Int")]
		public System.Nullable<int> Epaisseur
		{
			get
			{
				return this._Epaisseur;
			}
			set
			{
				// The comparison uses lifted nullable semantics: null against null counts as
				// equal, while null against 5 differs. Setting 5 on an empty Epaisseur therefore
				// raises both events.
				if ((this._Epaisseur != value))
				{
					this.SendPropertyChanging();
					this._Epaisseur = value;
					this.SendPropertyChanged("Epaisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Largeur", DbType="Int")]
		public System.Nullable<int> Largeur
		{
			get
			{
				return this._Largeur;
			}
			set
			{
				if ((this._Largeur != value))
				{
					this.SendPropertyChanging();
					this._Largeur = value;
					this.SendPropertyChanged("Largeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hauteur", DbType="Int")]
		public System.Nullable<int> Hauteur
		{
			get
			{
				return this._Hauteur;
			}
			set
			{
				if ((this._Hauteur != value))
				{
					this.SendPropertyChanging();
					this._Hauteur = value;
					this.SendPropertyChanged("Hauteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Poids", DbType="Int")]
		public System.Nullable<int> Poids
		{
			get
			{
				return this._Poids;
			}
			set
			{
				if ((this._Poids != value))
				{
					this.SendPropertyChanging();
					this._Poids = value;
					this.SendPropertyChanged("Poids");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdEnregistrement", DbType="Int")]
		public System.Nullable<int> Migration_IdEnregistrement
		{
			get
			{
				return this._Migration_IdEnregistrement;
			}
			set
			{
				if ((this._Migration_IdEnregistrement != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdEnregistrement = value;
					this.SendPropertyChanged("Migration_IdEnregistrement");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this XML column out of the optimistic concurrency comparison
		/// made when the row is updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				// XElement is compared by reference. A new instance with identical content still
				// counts as a change, while editing the stored instance in place raises no event.
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreCouverture", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreCouverture
		{
			get
			{
				return this._TitreCouverture;
			}
			set
			{
				if ((this._TitreCouverture != value))
				{
					this.SendPropertyChanging();
					this._TitreCouverture = value;
					this.SendPropertyChanged("TitreCouverture");
				}
			}
		}
		
		/// <summary>
		/// VarChar(1) holds a single non-Unicode character.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_CodeFamille", DbType="VarChar(1)")]
		public string Migration_CodeFamille
		{
			get
			{
				return this._Migration_CodeFamille;
			}
			set
			{
				if ((this._Migration_CodeFamille != value))
				{
					this.SendPropertyChanging();
					this._Migration_CodeFamille = value;
					this.SendPropertyChanged("Migration_CodeFamille");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) text is also excluded from concurrency checks, like the XML and binary
		/// columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescriptionPhysique", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string DescriptionPhysique
		{
			get
			{
				return this._DescriptionPhysique;
			}
			set
			{
				if ((this._DescriptionPhysique != value))
				{
					this.SendPropertyChanging();
					this._DescriptionPhysique = value;
					this.SendPropertyChanged("DescriptionPhysique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Profil", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Profil
		{
			get
			{
				return this._Profil;
			}
			set
			{
				if ((this._Profil != value))
				{
					this.SendPropertyChanging();
					this._Profil = value;
					this.SendPropertyChanged("Profil");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbUnite", DbType="SmallInt")]
		public System.Nullable<short> NbUnite
		{
			get
			{
				return this._NbUnite;
			}
			set
			{
				if ((this._NbUnite != value))
				{
					this.SendPropertyChanging();
					this._NbUnite = value;
					this.SendPropertyChanged("NbUnite");
				}
			}
		}
		
		/// <summary>
		/// This column is Bit NOT NULL, so it maps to a plain bool, and a newly constructed entity
		/// starts with false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoffretLivres", DbType="Bit NOT NULL")]
		public bool CoffretLivres
		{
			get
			{
				return this._CoffretLivres;
			}
			set
			{
				if ((this._CoffretLivres != value))
				{
					this.SendPropertyChanging();
					this._CoffretLivres = value;
					this.SendPropertyChanged("CoffretLivres");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackPromotionnel", DbType="Bit NOT NULL")]
		public bool PackPromotionnel
		{
			get
			{
				return this._PackPromotionnel;
			}
			set
			{
				if ((this._PackPromotionnel != value))
				{
					this.SendPropertyChanging();
					this._PackPromotionnel = value;
					this.SendPropertyChanged("PackPromotionnel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KitEducatif", DbType="Bit NOT NULL")]
		public bool KitEducatif
		{
			get
			{
				return this._KitEducatif;
			}
			set
			{
				if ((this._KitEducatif != value))
				{
					this.SendPropertyChanging();
					this._KitEducatif = value;
					this.SendPropertyChanged("KitEducatif");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProduitMixte", DbType="Bit NOT NULL")]
		public bool ProduitMixte
		{
			get
			{
				return this._ProduitMixte;
			}
			set
			{
				if ((this._ProduitMixte != value))
				{
					this.SendPropertyChanging();
					this._ProduitMixte = value;
					this.SendPropertyChanged("ProduitMixte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unites", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Unites
		{
			get
			{
				return this._Unites;
			}
			set
			{
				if ((this._Unites != value))
				{
					this.SendPropertyChanging();
					this._Unites = value;
					this.SendPropertyChanged("Unites");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessibilitesJsonList", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string AccessibilitesJsonList
		{
			get
			{
				return this._AccessibilitesJsonList;
			}
			set
			{
				if ((this._AccessibilitesJsonList != value))
				{
					this.SendPropertyChanging();
					this._AccessibilitesJsonList = value;
					this.SendPropertyChanged("AccessibilitesJsonList");
				}
			}
		}
		
		/// <summary>
		/// This association selects Fiche rows whose IdDescriptionPhysique equals this Id. This
		/// side holds no foreign key, so the property exposes a collection rather than a single
		/// reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_DescriptionPhysique", Storage="_Enregistrement_Fiche", ThisKey="Id", OtherKey="IdDescriptionPhysique", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche;
			}
			set
			{
				// Assign loads the given items into the existing EntitySet instead of replacing
				// it, so the callbacks wired in the constructor stay in place.
				this._Enregistrement_Fiche.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The null check skips raising the event when nothing is subscribed. The method is
		/// virtual, so derived types can change how the notification is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call allocates new arguments because they carry the
		/// property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
        
        /// <summary>
        /// The change notice is raised before the child's reference is set, so a tracker can record
        /// this entity's state before the relationship moves.
        /// </summary>
        private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_DescriptionPhysique = this;
        }
        
        /// <summary>
        /// Clearing the back-reference to null detaches the child from this description in memory.
        /// </summary>
        private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_DescriptionPhysique = null;
        }
	}
}
#pragma warning restore 1591
