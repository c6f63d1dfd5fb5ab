/*
 * Maps one row of Societe.GestionActeurJuridique for LINQ to SQL. The row has an identity Id, a
 * Quand timestamp and three foreign keys, IdActeurJuridique, IdBlockGestion and IdUtilisateur,
 * each mirrored by an EntityRef. Here IdBlockGestion is tied to
 * Societe_BlockGestionActeurJuridique. All three parents expose their children through a
 * collection named Societe_GestionActeurJuridique, which the association setters update on both
 * the old and the new parent. A raw key can change only while its reference is neither loaded nor
 * assigned, and assigning a reference overwrites the key with the parent's Id. Changes are
 * announced through PropertyChanging and PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.GestionActeurJuridique")]
	public class Societe_GestionActeurJuridique : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single empty-name args object that SendPropertyChanging reuses for every instance and
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdActeurJuridique;

		private short _IdBlockGestion;

		private System.DateTime _Quand;

		private int _IdUtilisateur;

		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;

		private EntityRef<Societe_BlockGestionActeurJuridique> _Societe_BlockGestionActeurJuridique;

		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		/// <summary>
		/// All references start as empty EntityRef values, so HasLoadedOrAssignedValue is false and
		/// the key setters below are free to change.
		/// </summary>
		public Societe_GestionActeurJuridique()
		{
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._Societe_BlockGestionActeurJuridique = default(EntityRef<Societe_BlockGestionActeurJuridique>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert writes it back
		/// through the _Id field; changing it through the setter still raises both events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridique", DbType="Int NOT NULL")]
		public int IdActeurJuridique
		{
			get
			{
				return this._IdActeurJuridique;
			}
			set
			{
				if ((this._IdActeurJuridique != value))
				{
					// This guard runs only when the value actually differs. With
					// Societe_ActeurJuridique set to a parent of Id 12, assigning 12 does nothing,
					// but assigning 13 throws ForeignKeyReferenceAlreadyHasValueException before
					// any event fires.
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActeurJuridique = value;
					this.SendPropertyChanged("IdActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL")]
		public short IdBlockGestion
		{
			get
			{
				return this._IdBlockGestion;
			}
			set
			{
				if ((this._IdBlockGestion != value))
				{
					// The guard checks the Societe_BlockGestionActeurJuridique reference, the
					// association whose ThisKey is IdBlockGestion.
					if (this._Societe_BlockGestionActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// Rows read through LINQ to SQL set _Quand through Storage without events; assigning an
		/// equal DateTime here is ignored.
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
		/// FK_GestionActeurJuridique_ActeurJuridique joins IdActeurJuridique to the parent's Id;
		/// reading it returns the EntityRef's entity, which LINQ to SQL loads on first access where
		/// deferred loading applies.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionActeurJuridique_ActeurJuridique", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				// Worked case: a fresh instance with no parent, assigned null, still enters the
				// block because nothing was loaded or assigned yet; it ends with a null reference
				// marked as assigned and IdActeurJuridique at 0.
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old reference is cleared before the old parent's
						// Societe_GestionActeurJuridique collection drops this row, so the row
						// points nowhere while Remove runs.
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Societe_GestionActeurJuridique.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionActeurJuridique.Add(this);
						// Setting the field directly skips the IdActeurJuridique guard, which
						// would throw here because the reference was just assigned; only the
						// association's name is reported in PropertyChanged.
						this._IdActeurJuridique = value.Id;
					}
					else
					{
						this._IdActeurJuridique = default(int);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionActeurJuridique_BlockGestionActeurJuridique", Storage="_Societe_BlockGestionActeurJuridique", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Societe_BlockGestionActeurJuridique Societe_BlockGestionActeurJuridique
		{
			get
			{
				return this._Societe_BlockGestionActeurJuridique.Entity;
			}
			set
			{
				Societe_BlockGestionActeurJuridique previousValue = this._Societe_BlockGestionActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Societe_BlockGestionActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_BlockGestionActeurJuridique.Entity = null;
						previousValue.Societe_GestionActeurJuridique.Remove(this);
					}
					this._Societe_BlockGestionActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionActeurJuridique.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// With no parent, the SmallInt key is set to 0 rather than keeping its
						// previous value.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Societe_BlockGestionActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionActeurJuridique_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Societe_GestionActeurJuridique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_GestionActeurJuridique.Add(this);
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

		/// <summary>
		/// Fired before each write so that a subscriber, such as the tracking DataContext, can keep
		/// the pre-change state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fired after each write with the changed property's name, allocating fresh args each
		/// time.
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
