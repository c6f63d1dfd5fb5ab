/*
 * Maps one row of the TitreForme.Exposition table as a LINQ to SQL entity whose columns and
 * relationships are declared by attributes. Each column property raises PropertyChanging before a
 * real change and PropertyChanged after it, which lets the DataContext track edits. Foreign-key
 * scalars and their EntityRef navigations stay in step: setting the navigation copies the parent
 * key, and changing the scalar once the navigation is loaded throws. Child collections are
 * EntitySets whose attach and detach callbacks set or clear each child's back-reference to this
 * row, so adding or removing from either side keeps both ends consistent.
 */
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
	/// Every column mapping below uses UpdateCheck.Never, so on update or delete only the Version
	/// rowversion column is compared to detect concurrency conflicts.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="TitreForme.Exposition")]
	public class TitreForme_Exposition : EntityBase, IEntityReservoirWithEtat, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _Id;
		
		private System.Xml.Linq.XElement _Titre;
		
		private byte _IdEtat;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		private System.Data.Linq.Binary _Version;
		
		private System.Nullable<decimal> _Ingres_au_cnonotice;
		
		private string _Ingres_ds_cnodoc_List;
		
		/// <summary>
		/// Children whose IdExposition equals this row's Id; the constructor creates the set with
		/// callbacks that keep each child's back-reference in sync.
		/// </summary>
		private EntitySet<Enregistrement_LiaisonTitreForme> _Enregistrement_LiaisonTitreForme;
		
		private EntitySet<Enregistrement_RedactionLiaisonTitreForme> _Enregistrement_RedactionLiaisonTitreForme;
		
		/// <summary>
		/// Lazy reference to the state row chosen by _IdEtat; once it is loaded or assigned, IdEtat
		/// can no longer be set directly.
		/// </summary>
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Reference to the update user, kept apart from _Systeme_Utilisateur, which follows
		/// IdUtilisateurCreation.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntitySet<TitreForme_GestionExposition> _TitreForme_GestionExposition;
		
		private EntitySet<TitreForme_GestionLockExposition> _TitreForme_GestionLockExposition;
		
		private EntitySet<TitreForme_HistoriqueExposition> _TitreForme_HistoriqueExposition;
		
		private EntitySet<TitreForme_LiaisonCollectiviteOrganisatrice> _TitreForme_LiaisonCollectiviteOrganisatrice;

		/// <summary>
		/// Each EntitySet gets a pair of callbacks, so Add or Remove on the collection rewrites the
		/// child's TitreForme_Exposition. The EntityRef fields start empty, so no parent counts as
		/// loaded or assigned until first access or assignment.
		/// </summary>
		public TitreForme_Exposition()
		{
			this._Enregistrement_LiaisonTitreForme = new EntitySet<Enregistrement_LiaisonTitreForme>(new Action<Enregistrement_LiaisonTitreForme>(this.attach_Enregistrement_LiaisonTitreForme), new Action<Enregistrement_LiaisonTitreForme>(this.detach_Enregistrement_LiaisonTitreForme));
			this._Enregistrement_RedactionLiaisonTitreForme = new EntitySet<Enregistrement_RedactionLiaisonTitreForme>(new Action<Enregistrement_RedactionLiaisonTitreForme>(this.attach_Enregistrement_RedactionLiaisonTitreForme), new Action<Enregistrement_RedactionLiaisonTitreForme>(this.detach_Enregistrement_RedactionLiaisonTitreForme));
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._TitreForme_GestionExposition = new EntitySet<TitreForme_GestionExposition>(new Action<TitreForme_GestionExposition>(this.attach_TitreForme_GestionExposition), new Action<TitreForme_GestionExposition>(this.detach_TitreForme_GestionExposition));
			this._TitreForme_GestionLockExposition = new EntitySet<TitreForme_GestionLockExposition>(new Action<TitreForme_GestionLockExposition>(this.attach_TitreForme_GestionLockExposition), new Action<TitreForme_GestionLockExposition>(this.detach_TitreForme_GestionLockExposition));
			this._TitreForme_HistoriqueExposition = new EntitySet<TitreForme_HistoriqueExposition>(new Action<TitreForme_HistoriqueExposition>(this.attach_TitreForme_HistoriqueExposition), new Action<TitreForme_HistoriqueExposition>(this.detach_TitreForme_HistoriqueExposition));
			this._TitreForme_LiaisonCollectiviteOrganisatrice = new EntitySet<TitreForme_LiaisonCollectiviteOrganisatrice>(new Action<TitreForme_LiaisonCollectiviteOrganisatrice>(this.attach_TitreForme_LiaisonCollectiviteOrganisatrice), new Action<TitreForme_LiaisonCollectiviteOrganisatrice>(this.detach_TitreForme_LiaisonCollectiviteOrganisatrice));
		}

		/// <summary>
		/// Identity primary key: the database fills it on insert and AutoSync.OnInsert copies it
		/// back, so a new entity reads 0 until SubmitChanges. Children link to this value through
		/// their IdExposition column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Titre", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Titre
		{
			get
			{
				return this._Titre;
			}
			set
			{
				// XElement defines no equality operator, so this compares references. Assigning a
				// different instance with identical XML still raises change events, while editing
				// the current element in place raises none.
				if ((this._Titre != value))
				{
					this.SendPropertyChanging();
					this._Titre = value;
					this.SendPropertyChanged("Titre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					// Once Global_Etat has been loaded or assigned, the key may only change
					// through that navigation property. Setting IdEtat directly then throws
					// ForeignKeyReferenceAlreadyHasValueException, so the key and the loaded
					// entity cannot disagree.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Same guard as IdEtat, tied to the creation-user reference
					// Systeme_Utilisateur.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandMiseAJour", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandMiseAJour
		{
			get
			{
				return this._QuandMiseAJour;
			}
			set
			{
				if ((this._QuandMiseAJour != value))
				{
					this.SendPropertyChanging();
					this._QuandMiseAJour = value;
					this.SendPropertyChanged("QuandMiseAJour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurMiseAJour", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurMiseAJour
		{
			get
			{
				return this._IdUtilisateurMiseAJour;
			}
			set
			{
				if ((this._IdUtilisateurMiseAJour != value))
				{
					// Guarded by the update-user reference. Null means no update user, and setting
					// null over null raises no events because Nullable equality treats the two as
					// equal.
					if (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurMiseAJour = value;
					this.SendPropertyChanged("IdUtilisateurMiseAJour");
				}
			}
		}
		
		/// <summary>
		/// Rowversion set by the server: AutoSync.Always reloads it after each insert and update,
		/// and IsVersion makes it the value compared to detect concurrent changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		/// <summary>
		/// Nullable decimal that holds whole numbers of up to ten digits, per Decimal(10,0).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_au_cnonotice", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Ingres_au_cnonotice
		{
			get
			{
				return this._Ingres_au_cnonotice;
			}
			set
			{
				if ((this._Ingres_au_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Ingres_au_cnonotice = value;
					this.SendPropertyChanged("Ingres_au_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// Strings compare by value here; null maps to SQL NULL and the column holds at most 200
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ds_cnodoc_List", DbType="VarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_ds_cnodoc_List
		{
			get
			{
				return this._Ingres_ds_cnodoc_List;
			}
			set
			{
				if ((this._Ingres_ds_cnodoc_List != value))
				{
					this.SendPropertyChanging();
					this._Ingres_ds_cnodoc_List = value;
					this.SendPropertyChanged("Ingres_ds_cnodoc_List");
				}
			}
		}
		
		/// <summary>
		/// One-to-many: rows whose IdExposition equals this Id. The getter returns the same
		/// EntitySet instance each time.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTitreForme_Exposition", Storage="_Enregistrement_LiaisonTitreForme", ThisKey="Id", OtherKey="IdExposition", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonTitreForme> Enregistrement_LiaisonTitreForme
		{
			get
			{
				return this._Enregistrement_LiaisonTitreForme;
			}
			set
			{
				// Assign replaces the set's contents with the given entities rather than swapping
				// the field, so the attach and detach callbacks still run for added and removed
				// children.
				this._Enregistrement_LiaisonTitreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonTitreForme_Exposition", Storage="_Enregistrement_RedactionLiaisonTitreForme", ThisKey="Id", OtherKey="IdExposition", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionLiaisonTitreForme> Enregistrement_RedactionLiaisonTitreForme
		{
			get
			{
				return this._Enregistrement_RedactionLiaisonTitreForme;
			}
			set
			{
				this._Enregistrement_RedactionLiaisonTitreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Exposition_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				// Reading Entity can trigger a deferred load of the current state row, so
				// previousValue reflects the stored parent.
				Global_Etat previousValue = this._Global_Etat.Entity;
				// The second test lets the first assignment through even when it equals the
				// current value, for example null before anything was loaded, so the reference
				// becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any call back into this
						// setter with null finds null already stored and stops at the equality
						// test instead of recursing.
						this._Global_Etat.Entity = null;
						previousValue.TitreForme_Exposition.Remove(this);
					}
					// The new reference is stored before Add for the same reason: a call back with
					// this same value compares equal and does nothing.
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.TitreForme_Exposition.Add(this);
						// Writes the backing field rather than the IdEtat property, because the
						// property would throw now that the reference is assigned; no separate
						// IdEtat change event is raised.
						this._IdEtat = value.Id;
					}
					else
					{
						// Clearing the state leaves IdEtat at 0, the byte default, since the NOT
						// NULL column cannot hold null.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Exposition_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						// The creation user keeps this row in its TitreForme_Exposition
						// collection.
						previousValue.TitreForme_Exposition.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.TitreForme_Exposition.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// Without a creation user the key becomes 0, because the NOT NULL int
						// column has no null.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Exposition_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurMiseAJourSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = null;
						// The update user tracks this row in Exposition_Utilisateur_MiseAJour, a
						// collection separate from the creation-user one, so one user can hold the
						// row in both roles.
						previousValue.Exposition_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Exposition_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Unlike the other two keys, this one becomes null when the reference is
						// cleared, matching the nullable column.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Same one-to-many pattern. DeleteRule NO ACTION only records the database constraint;
		/// nothing here cascades deletes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionExposition_Exposition", Storage="_TitreForme_GestionExposition", ThisKey="Id", OtherKey="IdExposition", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_GestionExposition> TitreForme_GestionExposition
		{
			get
			{
				return this._TitreForme_GestionExposition;
			}
			set
			{
				this._TitreForme_GestionExposition.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockExposition_Exposition", Storage="_TitreForme_GestionLockExposition", ThisKey="Id", OtherKey="IdExposition", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_GestionLockExposition> TitreForme_GestionLockExposition
		{
			get
			{
				return this._TitreForme_GestionLockExposition;
			}
			set
			{
				this._TitreForme_GestionLockExposition.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueExposition_Exposition", Storage="_TitreForme_HistoriqueExposition", ThisKey="Id", OtherKey="IdExposition", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_HistoriqueExposition> TitreForme_HistoriqueExposition
		{
			get
			{
				return this._TitreForme_HistoriqueExposition;
			}
			set
			{
				this._TitreForme_HistoriqueExposition.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonCollectiviteOrganisatrice_Exposition", Storage="_TitreForme_LiaisonCollectiviteOrganisatrice", ThisKey="Id", OtherKey="IdExposition", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_LiaisonCollectiviteOrganisatrice> TitreForme_LiaisonCollectiviteOrganisatrice
		{
			get
			{
				return this._TitreForme_LiaisonCollectiviteOrganisatrice;
			}
			set
			{
				this._TitreForme_LiaisonCollectiviteOrganisatrice.Assign(value);
			}
		}
	  #region Pour systeme

		/// <summary>
		/// One shared instance with an empty property name is passed for every PropertyChanging
		/// event, so handlers learn only that some member of this row is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Called before each field write. LINQ to SQL's change tracker listens to this event to
		/// copy the row's original values before the first change, so edits made without it may not
		/// be detected.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the write with the property's name; a new args object is built for each
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		
		/// <summary>
		/// Runs when a child is added to the set: it raises PropertyChanging on this row and points
		/// the child's TitreForme_Exposition at it through the child's own setter.
		/// </summary>
		private void attach_Enregistrement_LiaisonTitreForme(Enregistrement_LiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = this;
		}
		
		/// <summary>
		/// Runs when a child is removed: it clears the child's back-reference, leaving the child
		/// without a parent until another is assigned.
		/// </summary>
		private void detach_Enregistrement_LiaisonTitreForme(Enregistrement_LiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = null;
		}
		
		private void attach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = this;
		}
		
		private void detach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = null;
		}
		
		private void attach_TitreForme_GestionExposition(TitreForme_GestionExposition entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = this;
		}
		
		private void detach_TitreForme_GestionExposition(TitreForme_GestionExposition entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = null;
		}
		
		private void attach_TitreForme_GestionLockExposition(TitreForme_GestionLockExposition entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = this;
		}
		
		private void detach_TitreForme_GestionLockExposition(TitreForme_GestionLockExposition entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = null;
		}
		
		private void attach_TitreForme_HistoriqueExposition(TitreForme_HistoriqueExposition entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = this;
		}
		
		private void detach_TitreForme_HistoriqueExposition(TitreForme_HistoriqueExposition entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = null;
		}
		
		/// <summary>
		/// Same attach pattern for TitreForme_LiaisonCollectiviteOrganisatrice children; each
		/// attach and detach pair in this class differs only in the child type.
		/// </summary>
		private void attach_TitreForme_LiaisonCollectiviteOrganisatrice(TitreForme_LiaisonCollectiviteOrganisatrice entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = this;
		}
		
		private void detach_TitreForme_LiaisonCollectiviteOrganisatrice(TitreForme_LiaisonCollectiviteOrganisatrice entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_Exposition = null;
		}
	}
}
#pragma warning restore 1591
