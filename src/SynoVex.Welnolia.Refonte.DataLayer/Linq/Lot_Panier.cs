/*
 * Maps one row of the Lot.Panier table to a LINQ to SQL entity whose properties report changes and
 * whose links keep both ends in step. Each column property raises PropertyChanging before a real
 * change and PropertyChanged after it, and the DataContext change tracker relies on these events.
 * Four user links (creation and the CCRE, SCAN and Envois validations) each pair a key column with
 * an EntityRef. Assigning the reference rewrites the key and the user's reverse collection, and
 * setting the key by hand is refused once the reference is loaded. Three child EntitySets use
 * attach/detach callbacks so that adding or removing a child also sets or clears its
 * back-reference.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lot.Panier")]
	public class Lot_Panier : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged {
		/// <summary>
		/// One shared instance with an empty property name, so no allocation happens per change;
		/// listeners cannot learn which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private System.DateTime _QuandCreation;
		private int _IdUtilisateurCreation;
		private System.Nullable<System.DateTime> _QuandValidationCCRE;
		private System.Nullable<int> _IdUtilisateurValidationCCRE;
		private System.Nullable<System.DateTime> _QuandValidationSCAN;
		private System.Nullable<int> _IdUtilisateurValidationSCAN;
		private System.Nullable<System.DateTime> _QuandValidationEnvois;
		private System.Nullable<int> _IdUtilisateurValidationEnvois;
		private System.Data.Linq.Binary _Version;
		private EntitySet<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		private EntitySet<Lot_Lot> _Lot_Lot;
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurValidationCCRESysteme_Utilisateur;
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurValidationEnvoisSysteme_Utilisateur;
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurValidationSCANSysteme_Utilisateur;
		private EntitySet<Lot_PanierGestion> _Lot_PanierGestion;

		/// <summary>
		/// True exactly when QuandValidationCCRE has a value. It has no column mapping, so it is
		/// computed in memory only. It raises no change event of its own when QuandValidationCCRE
		/// changes.
		/// </summary>
		public bool Ferme { get => QuandValidationCCRE != null; }

		/// <summary>
		/// The EntitySets must exist with their callbacks before the context fills them. The
		/// default EntityRefs count as neither loaded nor assigned, so the key setters accept
		/// values until a reference is loaded or assigned.
		/// </summary>
		public Lot_Panier() {
			this._Enregistrement_Enregistrement = new EntitySet<Enregistrement_Enregistrement>(new Action<Enregistrement_Enregistrement>(this.attach_Enregistrement_Enregistrement), new Action<Enregistrement_Enregistrement>(this.detach_Enregistrement_Enregistrement));
			this._Lot_Lot = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_Lot), new Action<Lot_Lot>(this.detach_Lot_Lot));
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurValidationCCRESysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurValidationEnvoisSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurValidationSCANSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Lot_PanierGestion = new EntitySet<Lot_PanierGestion>(new Action<Lot_PanierGestion>(this.attach_Lot_PanierGestion), new Action<Lot_PanierGestion>(this.detach_Lot_PanierGestion));
		}

		/// <summary>
		/// Identity key: it is 0 on a new object until SubmitChanges inserts the row, and
		/// AutoSync.OnInsert then reads the server value back into _Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id {
			get => this._Id;
			set {
				// Events fire only on a real change, and PropertyChanging comes before the write
				// so the tracker can keep the original value.
				if (this._Id != value) {
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime QuandCreation {
			get => this._QuandCreation;
			set {
				if (this._QuandCreation != value) {
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdUtilisateurCreation {
			get => this._IdUtilisateurCreation;
			set {
				if (this._IdUtilisateurCreation != value) {
					// Once the creation user reference is loaded or assigned, changing the raw key
					// throws. For example, after reading Systeme_Utilisateur, setting this to a
					// different id throws, while setting the same id does nothing. Change the link
					// through Systeme_Utilisateur instead.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
				}
			}
		}
		
		/// <summary>
		/// Null means not yet validated, and Ferme reads false. Any date makes Ferme true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationCCRE", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationCCRE {
			get => this._QuandValidationCCRE;
			set {
				if (this._QuandValidationCCRE != value) {
					this.SendPropertyChanging();
					this._QuandValidationCCRE = value;
					this.SendPropertyChanged("QuandValidationCCRE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationCCRE", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationCCRE {
			get => this._IdUtilisateurValidationCCRE;
			set {
				if (this._IdUtilisateurValidationCCRE != value) {
					// Same guard as the creation key: once
					// IdUtilisateurValidationCCRESysteme_Utilisateur is loaded or assigned, only
					// that reference may change this key.
					if (this._IdUtilisateurValidationCCRESysteme_Utilisateur.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurValidationCCRE = value;
					this.SendPropertyChanged("IdUtilisateurValidationCCRE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationSCAN", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationSCAN {
			get => this._QuandValidationSCAN;
			set {
				if (this._QuandValidationSCAN != value) {
					this.SendPropertyChanging();
					this._QuandValidationSCAN = value;
					this.SendPropertyChanged("QuandValidationSCAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationSCAN", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationSCAN {
			get => this._IdUtilisateurValidationSCAN;
			set {
				if (this._IdUtilisateurValidationSCAN != value) {
					// Guarded by the SCAN validation reference in the same way.
					if (this._IdUtilisateurValidationSCANSysteme_Utilisateur.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurValidationSCAN = value;
					this.SendPropertyChanged("IdUtilisateurValidationSCAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationEnvois", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationEnvois {
			get => this._QuandValidationEnvois;
			set {
				if (this._QuandValidationEnvois != value) {
					this.SendPropertyChanging();
					this._QuandValidationEnvois = value;
					this.SendPropertyChanged("QuandValidationEnvois");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationEnvois", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationEnvois {
			get => this._IdUtilisateurValidationEnvois;
			set {
				if (this._IdUtilisateurValidationEnvois != value) {
					// Guarded by the Envois validation reference in the same way.
					if (this._IdUtilisateurValidationEnvoisSysteme_Utilisateur.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurValidationEnvois = value;
					this.SendPropertyChanged("IdUtilisateurValidationEnvois");
				}
			}
		}
		
		/// <summary>
		/// Rowversion column: IsVersion makes LINQ to SQL add it to the WHERE clause of updates and
		/// deletes for optimistic concurrency. AutoSync.Always reloads it after each insert and
		/// update. Every other column is UpdateCheck.Never, so this value alone detects conflicting
		/// edits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version {
			get => this._Version;
			set {
				if (this._Version != value) {
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_Panier", Storage="_Enregistrement_Enregistrement", ThisKey="Id", OtherKey="IdPanier", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Enregistrement> Enregistrement_Enregistrement {
			get => this._Enregistrement_Enregistrement;
			// Assign replaces the set's contents, not the set object, so the attach/detach
			// callbacks wired in the constructor stay in force.
			set => this._Enregistrement_Enregistrement.Assign(value);
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Panier", Storage="_Lot_Lot", ThisKey="Id", OtherKey="IdPanier", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_Lot {
			get => this._Lot_Lot;
			set => this._Lot_Lot.Assign(value);
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Panier_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur {
			get => this._Systeme_Utilisateur.Entity;
			set {
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// The setter also runs when nothing is loaded yet, even if the new value equals
				// the current one. This lets a first assignment, including null, mark the
				// reference as assigned.
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						// The own reference is cleared before removing from the old user's
						// collection. If that removal calls back into this setter, old and new are
						// both null and the reference counts as assigned, so the call does
						// nothing.
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Lot_Panier.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null)) {
						// The reference is set before joining the new user's collection, so a call
						// back with the same user finds nothing to change.
						value.Lot_Panier.Add(this);
						// The key is written to the field directly, bypassing
						// IdUtilisateurCreation, whose setter would throw now that the reference
						// is assigned.
						this._IdUtilisateurCreation = value.Id;
					}
					else {
						// Clearing the link leaves key 0, because the column is a non-nullable
						// int.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Panier_Utilisateur_ValidationCCRE", Storage="_IdUtilisateurValidationCCRESysteme_Utilisateur", ThisKey="IdUtilisateurValidationCCRE", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurValidationCCRESysteme_Utilisateur {
			get => this._IdUtilisateurValidationCCRESysteme_Utilisateur.Entity;
			set {
				Systeme_Utilisateur previousValue = this._IdUtilisateurValidationCCRESysteme_Utilisateur.Entity;
				// Same pattern as Systeme_Utilisateur, but here the user's
				// Panier_Utilisateur_ValidationCCRE collection is kept in step.
				if (((previousValue != value) 
							|| (this._IdUtilisateurValidationCCRESysteme_Utilisateur.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._IdUtilisateurValidationCCRESysteme_Utilisateur.Entity = null;
						previousValue.Panier_Utilisateur_ValidationCCRE.Remove(this);
					}
					this._IdUtilisateurValidationCCRESysteme_Utilisateur.Entity = value;
					if ((value != null)) {
						value.Panier_Utilisateur_ValidationCCRE.Add(this);
						this._IdUtilisateurValidationCCRE = value.Id;
					}
					else {
						// The key is nullable, so clearing the link stores null rather than 0.
						this._IdUtilisateurValidationCCRE = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurValidationCCRESysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Panier_Utilisateur_ValidationEnvois", Storage="_IdUtilisateurValidationEnvoisSysteme_Utilisateur", ThisKey="IdUtilisateurValidationEnvois", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurValidationEnvoisSysteme_Utilisateur {
			get => this._IdUtilisateurValidationEnvoisSysteme_Utilisateur.Entity;
			set {
				Systeme_Utilisateur previousValue = this._IdUtilisateurValidationEnvoisSysteme_Utilisateur.Entity;
				// Same pattern, using the user's Panier_Utilisateur_ValidationEnvois collection;
				// clearing stores a null key.
				if (((previousValue != value) 
							|| (this._IdUtilisateurValidationEnvoisSysteme_Utilisateur.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._IdUtilisateurValidationEnvoisSysteme_Utilisateur.Entity = null;
						previousValue.Panier_Utilisateur_ValidationEnvois.Remove(this);
					}
					this._IdUtilisateurValidationEnvoisSysteme_Utilisateur.Entity = value;
					if ((value != null)) {
						value.Panier_Utilisateur_ValidationEnvois.Add(this);
						this._IdUtilisateurValidationEnvois = value.Id;
					}
					else {
						this._IdUtilisateurValidationEnvois = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurValidationEnvoisSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Panier_Utilisateur_ValidationSCAN", Storage="_IdUtilisateurValidationSCANSysteme_Utilisateur", ThisKey="IdUtilisateurValidationSCAN", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurValidationSCANSysteme_Utilisateur {
			get => this._IdUtilisateurValidationSCANSysteme_Utilisateur.Entity;
			set {
				Systeme_Utilisateur previousValue = this._IdUtilisateurValidationSCANSysteme_Utilisateur.Entity;
				// Same pattern, using the user's Panier_Utilisateur_ValidationSCAN collection;
				// clearing stores a null key.
				if (((previousValue != value) 
							|| (this._IdUtilisateurValidationSCANSysteme_Utilisateur.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._IdUtilisateurValidationSCANSysteme_Utilisateur.Entity = null;
						previousValue.Panier_Utilisateur_ValidationSCAN.Remove(this);
					}
					this._IdUtilisateurValidationSCANSysteme_Utilisateur.Entity = value;
					if ((value != null)) {
						value.Panier_Utilisateur_ValidationSCAN.Add(this);
						this._IdUtilisateurValidationSCAN = value.Id;
					}
					else {
						this._IdUtilisateurValidationSCAN = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurValidationSCANSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PanierGestion_Panier", Storage="_Lot_PanierGestion", ThisKey="Id", OtherKey="IdPanier", DeleteRule="NO ACTION")]
		public EntitySet<Lot_PanierGestion> Lot_PanierGestion {
			get => this._Lot_PanierGestion;
			// Like the other sets, Assign keeps the callback-bearing instance in place.
			set => this._Lot_PanierGestion.Assign(value);
		}
	
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
            // Skips raising when no handler is attached.
            if ((PropertyChanging != null)) {
                PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName) {
            // A new args object is built each time, because the changed property's name is
            // carried.
            if ((PropertyChanged != null)) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Enregistrement_Enregistrement(Enregistrement_Enregistrement entity) {
			// Called by the EntitySet when a child is added. It marks this entity as changing,
			// then points the child's Lot_Panier reference at this entity.
			this.SendPropertyChanging();
			entity.Lot_Panier = this;
		}
		
		private void detach_Enregistrement_Enregistrement(Enregistrement_Enregistrement entity) {
			// Called when a child is removed; it clears the child's Lot_Panier reference.
			this.SendPropertyChanging();
			entity.Lot_Panier = null;
		}
		
		private void attach_Lot_Lot(Lot_Lot entity) {
			// Same as the Enregistrement callbacks, for Lot_Lot children.
			this.SendPropertyChanging();
			entity.Lot_Panier = this;
		}
		
		private void detach_Lot_Lot(Lot_Lot entity) {
			this.SendPropertyChanging();
			entity.Lot_Panier = null;
		}
		
		private void attach_Lot_PanierGestion(Lot_PanierGestion entity) {
			// Same as the Enregistrement callbacks, for Lot_PanierGestion children.
			this.SendPropertyChanging();
			entity.Lot_Panier = this;
		}
		
		private void detach_Lot_PanierGestion(Lot_PanierGestion entity) {
			this.SendPropertyChanging();
			entity.Lot_Panier = null;
		}
	}
}
