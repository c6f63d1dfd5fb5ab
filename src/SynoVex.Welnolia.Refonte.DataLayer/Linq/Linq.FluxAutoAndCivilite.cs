#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	/// <summary>
	/// Mode de filtrage
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.MarquesGestionFilterMode")]
	public class FluxAuto_MarquesGestionFilterMode : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Builds the filter set with attach and detach callbacks, so adding a filter to it points
		/// that filter at this mode and removing one clears that link.
		/// </summary>
		public FluxAuto_MarquesGestionFilterMode()
		{
			_FluxAuto_MarquesGestionFilter = new EntitySet<FluxAuto_MarquesGestionFilter>(new Action<FluxAuto_MarquesGestionFilter>(this.attach_FluxAuto_MarquesGestionFilter), new Action<FluxAuto_MarquesGestionFilter>(this.detach_FluxAuto_MarquesGestionFilter));
		}

		private int _Id;

		private string _Libelle;

		private global::System.Data.Linq.EntitySet<FluxAuto_MarquesGestionFilter> _FluxAuto_MarquesGestionFilter;

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Primary key filled by the database identity column; AutoSync.OnInsert copies the
		/// generated value back into _Id after an insert, so a new row reads 0 until then unless it
		/// is set by hand.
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
				// The equality guard means assigning the current value raises no event, so nothing
				// is reported as changed; for a real change the changing event fires before the
				// write and the changed event after it.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Mapped as a non-null column of at most 20 characters, but the setter itself checks
		/// neither null nor length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}

		/// <summary>
		/// One-to-many link from this mode to the filter rows whose IdMode equals this Id; the
		/// mapped delete rule is NO ACTION, so the key is not cascaded to those rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MarquesGestionFilter_MarquesGestionFilterMode", Storage="_FluxAuto_MarquesGestionFilter", ThisKey="Id", OtherKey="IdMode", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_MarquesGestionFilter> FluxAuto_MarquesGestionFilter
		{
			get
			{
				return this._FluxAuto_MarquesGestionFilter;
			}
			set
			{
				// Assign refills the existing set from the given entities instead of replacing the
				// field, so the callbacks wired in the constructor stay in place.
				this._FluxAuto_MarquesGestionFilter.Assign(value);
			}
		}

		/// <summary>
		/// Every call passes the same shared empty-named args, so subscribers learn that the entity
		/// is about to change but not which property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this one builds new args carrying the property name on each
		/// call; nothing is raised when no handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Invoked by the set when a filter is added: this mode first reports its own change, then
		/// points the filter's back-reference at itself so both sides of the link agree.
		/// </summary>
		private void attach_FluxAuto_MarquesGestionFilter(FluxAuto_MarquesGestionFilter entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_MarquesGestionFilterMode = this;
		}

		/// <summary>
		/// Invoked when a filter leaves the set; clearing the filter's back-reference keeps it from
		/// still naming this mode.
		/// </summary>
		private void detach_FluxAuto_MarquesGestionFilter(FluxAuto_MarquesGestionFilter entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_MarquesGestionFilterMode = null;
		}
	}

	/// <summary>
	/// Operateur logique d'un filtre sql de marques
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.MarquesGestionFilterOperateur")]
	public class FluxAuto_MarquesGestionFilterOperateur : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		public FluxAuto_MarquesGestionFilterOperateur()
		{
			// Same wiring as the mode class, but the set holds conditions linked through their
			// IdOperateur column.
			_FluxAuto_MarquesGestionFilterCondition = new EntitySet<FluxAuto_MarquesGestionFilterCondition>(new Action<FluxAuto_MarquesGestionFilterCondition>(this.attach_FluxAuto_MarquesGestionFilterCondition), new Action<FluxAuto_MarquesGestionFilterCondition>(this.detach_FluxAuto_MarquesGestionFilterCondition));
		}

		private int _Id;

		private string _Libelle;

		private global::System.Data.Linq.EntitySet<FluxAuto_MarquesGestionFilterCondition> _FluxAuto_MarquesGestionFilterCondition;

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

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
		/// The operator label is mapped to at most 10 characters, against 20 for the mode label.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}

		/// <summary>
		/// Lists the conditions whose IdOperateur equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MarquesGestionFilterCondition_MarquesGestionFilterOperateur", Storage="_FluxAuto_MarquesGestionFilterCondition", ThisKey="Id", OtherKey="IdOperateur", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_MarquesGestionFilterCondition> FluxAuto_MarquesGestionFilterCondition
		{
			get
			{
				return this._FluxAuto_MarquesGestionFilterCondition;
			}
			set
			{
				this._FluxAuto_MarquesGestionFilterCondition.Assign(value);
			}
		}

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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Adding a condition here makes this operator its operator reference; detaching sets that
		/// reference to null.
		/// </summary>
		private void attach_FluxAuto_MarquesGestionFilterCondition(FluxAuto_MarquesGestionFilterCondition entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_MarquesGestionFilterOperateur = this;
		}

		private void detach_FluxAuto_MarquesGestionFilterCondition(FluxAuto_MarquesGestionFilterCondition entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_MarquesGestionFilterOperateur = null;
		}
	}

	/// <summary>
	/// Type de condition
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.MarquesGestionFilterType")]
	public class FluxAuto_MarquesGestionFilterType : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		public FluxAuto_MarquesGestionFilterType()
		{
			// Conditions are linked to a type through IdType, the second link a condition carries
			// next to its operator.
			_FluxAuto_MarquesGestionFilterCondition = new EntitySet<FluxAuto_MarquesGestionFilterCondition>(new Action<FluxAuto_MarquesGestionFilterCondition>(this.attach_FluxAuto_MarquesGestionFilterCondition), new Action<FluxAuto_MarquesGestionFilterCondition>(this.detach_FluxAuto_MarquesGestionFilterCondition));
		}

		private int _Id;

		private string _Libelle;

		private global::System.Data.Linq.EntitySet<FluxAuto_MarquesGestionFilterCondition> _FluxAuto_MarquesGestionFilterCondition;

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}

		/// <summary>
		/// Lists the conditions whose IdType equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MarquesGestionFilterCondition_MarquesGestionFilterType", Storage="_FluxAuto_MarquesGestionFilterCondition", ThisKey="Id", OtherKey="IdType", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_MarquesGestionFilterCondition> FluxAuto_MarquesGestionFilterCondition
		{
			get
			{
				return this._FluxAuto_MarquesGestionFilterCondition;
			}
			set
			{
				this._FluxAuto_MarquesGestionFilterCondition.Assign(value);
			}
		}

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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Keeps the condition's type reference equal to the set it sits in: this type on add, null
		/// on remove.
		/// </summary>
		private void attach_FluxAuto_MarquesGestionFilterCondition(FluxAuto_MarquesGestionFilterCondition entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_MarquesGestionFilterType = this;
		}

		private void detach_FluxAuto_MarquesGestionFilterCondition(FluxAuto_MarquesGestionFilterCondition entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_MarquesGestionFilterType = null;
		}
	}

	/// <summary>
	/// Public destinataires des tranche audience
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.PublicFromAudienceRange")]
	public class FluxAuto_PublicFromAudienceRange : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// The two ids together form the composite primary key, so each pairing of an audience
		/// range with a public can exist only once.
		/// </summary>
		private int _IdAudienceRange;

		private int _IdPublic;

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// No navigation reference is mapped for either id, so both keys are set directly and no
		/// foreign key check guards these setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAudienceRange", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAudienceRange
		{
			get
			{
				return this._IdAudienceRange;
			}
			set
			{
				if ((this._IdAudienceRange != value))
				{
					this.SendPropertyChanging();
					this._IdAudienceRange = value;
					this.SendPropertyChanged("IdAudienceRange");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPublic", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPublic
		{
			get
			{
				return this._IdPublic;
			}
			set
			{
				if ((this._IdPublic != value))
				{
					this.SendPropertyChanging();
					this._IdPublic = value;
					this.SendPropertyChanged("IdPublic");
				}
			}
		}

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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Valise contenant des fichiers à traiter (zip + contenu zip) + valise repackagées
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.Valise")]
	public class FluxAuto_Valise : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		public FluxAuto_Valise()
		{
			// The two sets get callbacks because this valise is the parent side of those links;
			// the three references start empty.
			_FluxAuto_Fichier = new EntitySet<FluxAuto_Fichier>(new Action<FluxAuto_Fichier>(this.attach_FluxAuto_Fichier), new Action<FluxAuto_Fichier>(this.detach_FluxAuto_Fichier));
			// A default EntityRef is unloaded and unassigned, so HasLoadedOrAssignedValue stays
			// false until the reference is read from the database or set, which the key setters
			// below test.
			_Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			_IdValiseParentFluxAuto_Valise = default(EntityRef<FluxAuto_Valise>);
			_Valise_Valise = new EntitySet<FluxAuto_Valise>(new Action<FluxAuto_Valise>(this.attach_Valise_Valise), new Action<FluxAuto_Valise>(this.detach_Valise_Valise));
			_FluxAuto_ValiseErronee = default(EntityRef<FluxAuto_ValiseErronee>);
		}

		private int _Id;

		/// <summary>
		/// Byte key matching a TinyInt column, so supplier ids range from 0 to 255.
		/// </summary>
		private byte _IdFournisseur;

		/// <summary>
		/// Null when the valise has no parent; otherwise the Id of the valise it was repackaged
		/// from, through the self-referencing link.
		/// </summary>
		private System.Nullable<int> _IdValiseParent;

		private string _Nom;

		private int _Taille;

		private System.DateTime _QuandLivraison;

		private System.DateTime _QuandImport;

		private string _MimeType;

		private global::System.Data.Linq.EntitySet<FluxAuto_Fichier> _FluxAuto_Fichier;

		private global::System.Data.Linq.EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;

		private global::System.Data.Linq.EntityRef<FluxAuto_Valise> _IdValiseParentFluxAuto_Valise;

		private global::System.Data.Linq.EntitySet<FluxAuto_Valise> _Valise_Valise;

		private global::System.Data.Linq.EntityRef<FluxAuto_ValiseErronee> _FluxAuto_ValiseErronee;

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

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
					// Once the supplier reference is loaded or assigned, the raw key may no longer
					// be written, because it would then disagree with the referenced supplier;
					// change the supplier through the Systeme_Fournisseur property, which copies
					// its Id here.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdValiseParent", DbType="Int")]
		public System.Nullable<int> IdValiseParent
		{
			get
			{
				return this._IdValiseParent;
			}
			set
			{
				// Lifted comparison on the nullable key: null against 5 counts as a change, null
				// against null does not.
				if ((this._IdValiseParent != value))
				{
					// Same rule as the supplier key: after the parent reference is known, move the
					// valise through IdValiseParentFluxAuto_Valise instead.
					if (this._IdValiseParentFluxAuto_Valise.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdValiseParent = value;
					this.SendPropertyChanged("IdValiseParent");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return this._Nom;
			}
			set
			{
				if ((this._Nom != value))
				{
					this.SendPropertyChanging();
					this._Nom = value;
					this.SendPropertyChanged("Nom");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Taille", DbType="Int NOT NULL")]
		public int Taille
		{
			get
			{
				return this._Taille;
			}
			set
			{
				if ((this._Taille != value))
				{
					this.SendPropertyChanging();
					this._Taille = value;
					this.SendPropertyChanged("Taille");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandLivraison", DbType="DateTime NOT NULL")]
		public System.DateTime QuandLivraison
		{
			get
			{
				return this._QuandLivraison;
			}
			set
			{
				if ((this._QuandLivraison != value))
				{
					this.SendPropertyChanging();
					this._QuandLivraison = value;
					this.SendPropertyChanged("QuandLivraison");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandImport", DbType="DateTime NOT NULL")]
		public System.DateTime QuandImport
		{
			get
			{
				return this._QuandImport;
			}
			set
			{
				if ((this._QuandImport != value))
				{
					this.SendPropertyChanging();
					this._QuandImport = value;
					this.SendPropertyChanged("QuandImport");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MimeType", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string MimeType
		{
			get
			{
				return this._MimeType;
			}
			set
			{
				if ((this._MimeType != value))
				{
					this.SendPropertyChanging();
					this._MimeType = value;
					this.SendPropertyChanged("MimeType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fichier_Valise", Storage="_FluxAuto_Fichier", ThisKey="Id", OtherKey="IdValise", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_Fichier> FluxAuto_Fichier
		{
			get
			{
				return this._FluxAuto_Fichier;
			}
			set
			{
				this._FluxAuto_Fichier.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Valise_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Fournisseur Systeme_Fournisseur
		{
			get
			{
				return this._Systeme_Fournisseur.Entity;
			}
			set
			{
				Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
				// Also proceeds when the value is unchanged but the reference was never loaded or
				// assigned, so a first assignment is always recorded even if it equals the stored
				// entity.
				if (((previousValue != value) 
							|| (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old reference is cleared before removing this valise from the old
						// supplier's list, so any callback that sets the reference back to null
						// finds it already null.
						this._Systeme_Fournisseur.Entity = null;
						previousValue.FluxAuto_Valise.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_Valise.Add(this);
						// Copies the supplier's Id into the key field directly, skipping the
						// IdFournisseur setter, which would throw now that the reference is
						// assigned.
						this._IdFournisseur = value.Id;
					}
					else
					{
						// With no supplier the key falls back to 0, the default byte value.
						this._IdFournisseur = default(byte);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Valise_Valise", Storage="_IdValiseParentFluxAuto_Valise", ThisKey="IdValiseParent", OtherKey="Id", IsForeignKey=true)]
		public FluxAuto_Valise IdValiseParentFluxAuto_Valise
		{
			get
			{
				return this._IdValiseParentFluxAuto_Valise.Entity;
			}
			set
			{
				// Trace with parent P replacing Q: the entity is cleared, Q.Valise_Valise.Remove
				// runs detach, which sets this property to null, a no-op because the entity is
				// already null and assigned; then the entity becomes P, P.Valise_Valise.Add runs
				// attach, which sets this property to P, again a no-op because the entity already
				// equals P; finally _IdValiseParent takes P.Id.
				FluxAuto_Valise previousValue = this._IdValiseParentFluxAuto_Valise.Entity;
				if (((previousValue != value) 
							|| (this._IdValiseParentFluxAuto_Valise.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdValiseParentFluxAuto_Valise.Entity = null;
						previousValue.Valise_Valise.Remove(this);
					}
					this._IdValiseParentFluxAuto_Valise.Entity = value;
					if ((value != null))
					{
						value.Valise_Valise.Add(this);
						this._IdValiseParent = value.Id;
					}
					else
					{
						// A null parent leaves the nullable key null rather than 0.
						this._IdValiseParent = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdValiseParentFluxAuto_Valise");
				}
			}
		}

		/// <summary>
		/// Reverse side of the same FK_Valise_Valise link: the valises whose IdValiseParent equals
		/// this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Valise_Valise", Storage="_Valise_Valise", ThisKey="Id", OtherKey="IdValiseParent", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_Valise> Valise_Valise
		{
			get
			{
				return this._Valise_Valise;
			}
			set
			{
				this._Valise_Valise.Assign(value);
			}
		}

		/// <summary>
		/// One-to-one link whose key sits on the error row, whose IdValise is also its primary key,
		/// so a valise has at most one error row and this side stores no key of its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseErronee_Valise", Storage="_FluxAuto_ValiseErronee", ThisKey="Id", OtherKey="IdValise", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public FluxAuto_ValiseErronee FluxAuto_ValiseErronee
		{
			get
			{
				return this._FluxAuto_ValiseErronee.Entity;
			}
			set
			{
				FluxAuto_ValiseErronee previousValue = this._FluxAuto_ValiseErronee.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_ValiseErronee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_ValiseErronee.Entity = null;
						// Detaching the old error row makes it clear its own entity and call back
						// here with null, which stops at the guard because this entity is already
						// null and assigned.
						previousValue.FluxAuto_Valise = null;
					}
					this._FluxAuto_ValiseErronee.Entity = value;
					if ((value != null))
					{
						// The error row's setter copies this Id into its IdValise and calls back
						// here with itself, which stops at the guard because the entity was stored
						// just above.
						value.FluxAuto_Valise = this;
					}
					this.SendPropertyChanged("FluxAuto_ValiseErronee");
				}
			}
		}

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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Ties each file added to the valise back to it through the file's valise reference, and
		/// clears that reference on removal.
		/// </summary>
		private void attach_FluxAuto_Fichier(FluxAuto_Fichier entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_Valise = this;
		}

		private void detach_FluxAuto_Fichier(FluxAuto_Fichier entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_Valise = null;
		}

		/// <summary>
		/// Keeps the child valise's parent reference equal to this valise; the parent setter then
		/// stores this Id as the child's IdValiseParent.
		/// </summary>
		private void attach_Valise_Valise(FluxAuto_Valise entity)
		{
			this.SendPropertyChanging();
			entity.IdValiseParentFluxAuto_Valise = this;
		}

		private void detach_Valise_Valise(FluxAuto_Valise entity)
		{
			this.SendPropertyChanging();
			entity.IdValiseParentFluxAuto_Valise = null;
		}
	}

	/// <summary>
	/// dictionnaire des erreurs sur les valises
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.ValiseErronee")]
	public class FluxAuto_ValiseErronee : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		public FluxAuto_ValiseErronee()
		{
			// Starts with an unloaded valise reference, so IdValise can be written until the
			// reference is loaded or assigned.
			_FluxAuto_Valise = default(EntityRef<FluxAuto_Valise>);
		}

		private int _IdValise;

		private string _Erreur;

		private global::System.Data.Linq.EntityRef<FluxAuto_Valise> _FluxAuto_Valise;

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Primary key and foreign key in one: the error row takes its identity from the valise it
		/// describes, so at most one error row exists per valise.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdValise", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdValise
		{
			get
			{
				return this._IdValise;
			}
			set
			{
				if ((this._IdValise != value))
				{
					// Blocks a key change that would contradict an already known valise; set
					// FluxAuto_Valise instead.
					if (this._FluxAuto_Valise.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdValise = value;
					this.SendPropertyChanged("IdValise");
				}
			}
		}

		/// <summary>
		/// Error text up to 256 characters and never null in the database; the setter does no
		/// length check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Erreur", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Erreur
		{
			get
			{
				return this._Erreur;
			}
			set
			{
				if ((this._Erreur != value))
				{
					this.SendPropertyChanging();
					this._Erreur = value;
					this.SendPropertyChanged("Erreur");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseErronee_Valise", Storage="_FluxAuto_Valise", ThisKey="IdValise", OtherKey="Id", IsForeignKey=true)]
		public FluxAuto_Valise FluxAuto_Valise
		{
			get
			{
				return this._FluxAuto_Valise.Entity;
			}
			set
			{
				// Trace with valise V assigned to a fresh row: the previous entity is null, so the
				// entity becomes V, then V.FluxAuto_ValiseErronee = this makes V store this row
				// and call back here with V, which stops at the guard; finally _IdValise takes
				// V.Id.
				FluxAuto_Valise previousValue = this._FluxAuto_Valise.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_Valise.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_Valise.Entity = null;
						// Clearing the old valise's side keeps it from still pointing at this row
						// once the reference moves.
						previousValue.FluxAuto_ValiseErronee = null;
					}
					this._FluxAuto_Valise.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_ValiseErronee = this;
						this._IdValise = value.Id;
					}
					else
					{
						// Without a valise the key falls back to 0, which is also this row's
						// primary key value.
						this._IdValise = default(int);
					}
					this.SendPropertyChanged("FluxAuto_Valise");
				}
			}
		}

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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Table des civilité
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.Civilite")]
	public class Global_Civilite : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		public Global_Civilite()
		{
			// Civility is the parent side of the contact link, so its set of contacts gets attach
			// and detach callbacks.
			_Contact_Contact = new EntitySet<Contact_Contact>(new Action<Contact_Contact>(this.attach_Contact_Contact), new Action<Contact_Contact>(this.detach_Contact_Contact));
		}

		private byte _Id;

		private byte _Rang;

		private string _CodeInterne;

		private string _AbreviationFr;

		private string _LibelleFr;

		private global::System.Data.Linq.EntitySet<Contact_Contact> _Contact_Contact;

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key stored as TinyInt, so generated ids must fit in a byte, from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="TinyInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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

		/// <summary>
		/// Byte position column; the setter does no ordering or range check beyond the byte type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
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

		/// <summary>
		/// The three text columns are all non-null, with lengths 32, 32 and 64 for the code,
		/// abbreviation and label.
		/// </summary>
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbreviationFr", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string AbreviationFr
		{
			get
			{
				return this._AbreviationFr;
			}
			set
			{
				if ((this._AbreviationFr != value))
				{
					this.SendPropertyChanging();
					this._AbreviationFr = value;
					this.SendPropertyChanged("AbreviationFr");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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

		/// <summary>
		/// Contacts whose IdCivilite equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Contact_Civilite", Storage="_Contact_Contact", ThisKey="Id", OtherKey="IdCivilite", DeleteRule="NO ACTION")]
		public EntitySet<Contact_Contact> Contact_Contact
		{
			get
			{
				return this._Contact_Contact;
			}
			set
			{
				this._Contact_Contact.Assign(value);
			}
		}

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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Adding a contact here sets its civility reference to this row; removal sets it to null.
		/// </summary>
		private void attach_Contact_Contact(Contact_Contact entity)
		{
			this.SendPropertyChanging();
			entity.Global_Civilite = this;
		}

		private void detach_Contact_Contact(Contact_Contact entity)
		{
			this.SendPropertyChanging();
			entity.Global_Civilite = null;
		}
	}
}
#pragma warning restore 1591
