/*
 * Maps one row of the FluxAuto.FluxAutoMouvement table for LINQ to SQL, keeping its scalar columns
 * in private fields and its three parent rows plus one optional XML child row in EntityRef fields.
 * Each scalar setter skips unchanged values, runs a partial Changing hook, raises
 * PropertyChanging, stores the value, then raises PropertyChanged and a partial Changed hook. Each
 * association setter detaches this row from its old partner, attaches it to the new one and copies
 * the partner's key into the matching field without going through that key's own setter. Once an
 * association has been loaded or assigned, its key property refuses any new value.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.FluxAutoMouvement")]
	public partial class FluxAuto_FluxAutoMouvement : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args instance is shared by every row and every property, so a PropertyChanging
		/// handler learns which object is about to change but not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFichier;
		
		private byte _IdEtat;
		
		private string _EAN;
		
		private System.Nullable<int> _IdEnregistrement;
		
		/// <summary>
		/// Left unset this holds DateTime.MinValue, which lies below the range the SQL DateTime
		/// column type accepts, so it needs a real value before the row is inserted.
		/// </summary>
		private System.DateTime _QuandTraitement;

        /// <summary>
        /// Each EntityRef starts with no entity and HasLoadedOrAssignedValue false; that flag is
        /// what locks the matching key property once the reference is loaded or set.
        /// </summary>
        private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;

        private EntityRef<FluxAuto_FluxAuto> _FluxAuto_FluxAuto;

        private EntityRef<FluxAuto_FluxAutoEtatMouvement> _FluxAuto_FluxAutoEtatMouvement;

        private EntityRef<FluxAuto_FluxAutoMouvementXML> _FluxAuto_FluxAutoMouvementXML;
		
		/// <summary>
		/// Hooks that another part of this partial class may implement; calls to any without a body
		/// do nothing. The Changing hooks receive the new value while the field still holds the old
		/// one.
		/// </summary>
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdFichierChanging(int value);
		partial void OnIdFichierChanged();
		partial void OnIdEtatChanging(byte value);
		partial void OnIdEtatChanged();
		partial void OnEANChanging(string value);
		partial void OnEANChanged();
		partial void OnIdEnregistrementChanging(System.Nullable<int> value);
		partial void OnIdEnregistrementChanged();
		partial void OnQuandTraitementChanging(System.DateTime value);
		partial void OnQuandTraitementChanged();
		
		public FluxAuto_FluxAutoMouvement()
		{
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._FluxAuto_FluxAuto = default(EntityRef<FluxAuto_FluxAuto>);
			this._FluxAuto_FluxAutoEtatMouvement = default(EntityRef<FluxAuto_FluxAutoEtatMouvement>);
			this._FluxAuto_FluxAutoMouvementXML = default(EntityRef<FluxAuto_FluxAutoMouvementXML>);
			// Runs after the references are reset, so an OnCreated body sees empty associations.
			OnCreated();
		}
		
		/// <summary>
		/// Identity column filled by the database; AutoSync.OnInsert makes LINQ to SQL copy the
		/// generated number back into _Id after an insert, so a new row reads 0 until then.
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int NOT NULL")]
		public int IdFichier
		{
			get
			{
				return this._IdFichier;
			}
			set
			{
				if ((this._IdFichier != value))
				{
					// After FluxAuto_FluxAuto is loaded or assigned, a different IdFichier would
					// disagree with that object, so from then on only the association setter may
					// change the key. Re-assigning the current value still passes, because the
					// equality test comes first.
					if (this._FluxAuto_FluxAuto.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdFichierChanging(value);
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
					this.OnIdFichierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL")]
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
					if (this._FluxAuto_FluxAutoEtatMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEtatChanging(value);
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
					this.OnIdEtatChanged();
				}
			}
		}
		
		/// <summary>
		/// Strings compare by content here, so assigning an equal string raises no events. The
		/// mapped column is a NOT NULL VarChar of 13.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN", DbType="VarChar(13) NOT NULL", CanBeNull=false)]
		public string EAN
		{
			get
			{
				return this._EAN;
			}
			set
			{
				if ((this._EAN != value))
				{
					this.OnEANChanging(value);
					this.SendPropertyChanging();
					this._EAN = value;
					this.SendPropertyChanged("EAN");
					this.OnEANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int")]
		public System.Nullable<int> IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				// Comparison on nullable ints: null to null counts as unchanged, null to 5 as a
				// change.
				if ((this._IdEnregistrement != value))
				{
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandTraitement", DbType="DateTime NOT NULL")]
		public System.DateTime QuandTraitement
		{
			get
			{
				return this._QuandTraitement;
			}
			set
			{
				if ((this._QuandTraitement != value))
				{
					this.OnQuandTraitementChanging(value);
					this.SendPropertyChanging();
					this._QuandTraitement = value;
					this.SendPropertyChanged("QuandTraitement");
					this.OnQuandTraitementChanged();
				}
			}
		}

        /// <summary>
        /// The body runs when the entity differs or the reference was never loaded or assigned, so
        /// even assigning null to a fresh row runs it and marks the reference assigned, after which
        /// setting IdEnregistrement to a different value throws.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoMouvement_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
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
						// The reference is cleared before Remove, so any call back into this
						// setter during Remove finds no previous entity and does not repeat the
						// detach.
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.FluxAuto_FluxAutoMouvement.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAutoMouvement.Add(this);
						// Written to the field, not the IdEnregistrement property, so no key hooks
						// run, no IdEnregistrement change event fires and the lock check cannot
						// throw. Example: assigning a parent whose Id is 42 leaves
						// IdEnregistrement at 42; assigning null sets it back to null.
						this._IdEnregistrement = value.Id;
					}
					else
					{
						this._IdEnregistrement = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}

        /// <summary>
        /// Joins on the parent's IdFichier column rather than its Id, so the key copied below is
        /// value.IdFichier.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoMouvement_FluxAuto", Storage="_FluxAuto_FluxAuto", ThisKey="IdFichier", OtherKey="IdFichier", IsForeignKey=true)]
		public FluxAuto_FluxAuto FluxAuto_FluxAuto
		{
			get
			{
				return this._FluxAuto_FluxAuto.Entity;
			}
			set
			{
				FluxAuto_FluxAuto previousValue = this._FluxAuto_FluxAuto.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_FluxAuto.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_FluxAuto.Entity = null;
						previousValue.FluxAuto_FluxAutoMouvement.Remove(this);
					}
					this._FluxAuto_FluxAuto.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAutoMouvement.Add(this);
						this._IdFichier = value.IdFichier;
					}
					else
					{
						// With no parent the NOT NULL key falls back to 0.
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("FluxAuto_FluxAuto");
				}
			}
		}

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoMouvement_FluxAutoEtatMouvement", Storage="_FluxAuto_FluxAutoEtatMouvement", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public FluxAuto_FluxAutoEtatMouvement FluxAuto_FluxAutoEtatMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoEtatMouvement.Entity;
			}
			set
			{
				FluxAuto_FluxAutoEtatMouvement previousValue = this._FluxAuto_FluxAutoEtatMouvement.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_FluxAutoEtatMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_FluxAutoEtatMouvement.Entity = null;
						previousValue.FluxAuto_FluxAutoMouvement.Remove(this);
					}
					this._FluxAuto_FluxAutoEtatMouvement.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAutoMouvement.Add(this);
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("FluxAuto_FluxAutoEtatMouvement");
				}
			}
		}

        /// <summary>
        /// One-to-one link in which the XML row holds the foreign key (its IdFluxAutoMouvement
        /// matches this Id), so no key field of this class changes here; the link is recorded by
        /// pointing the XML row's own property back at this row and the previous XML row's at null.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoMouvementXML_FichierONIXMouvement", Storage="_FluxAuto_FluxAutoMouvementXML", ThisKey="Id", OtherKey="IdFluxAutoMouvement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public FluxAuto_FluxAutoMouvementXML FluxAuto_FluxAutoMouvementXML
		{
			get
			{
				return this._FluxAuto_FluxAutoMouvementXML.Entity;
			}
			set
			{
				FluxAuto_FluxAutoMouvementXML previousValue = this._FluxAuto_FluxAutoMouvementXML.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_FluxAutoMouvementXML.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_FluxAutoMouvementXML.Entity = null;
						previousValue.FluxAuto_FluxAutoMouvement = null;
					}
					this._FluxAuto_FluxAutoMouvementXML.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAutoMouvement = this;
					}
					this.SendPropertyChanged("FluxAuto_FluxAutoMouvementXML");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field changes, so a listener tracking this entity, such as a
		/// DataContext, can capture the old values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object per call carries the property name, unlike the shared changing args.
		/// </summary>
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
