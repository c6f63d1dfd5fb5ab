/*
 * Maps one row of the Oeuvre.Gestion table for LINQ to SQL. The row has a database-generated Id, a
 * Quand timestamp and three foreign keys, IdOeuvre, IdBlockGestion and IdUtilisateur, each paired
 * with an EntityRef to its parent row. A key can be set as a raw number or through its association
 * property. The association setter moves this row from the old parent's Oeuvre_Gestion collection
 * to the new one and copies the parent's Id into the key field. Once a reference is loaded or
 * assigned, its raw key can no longer change. Each change raises PropertyChanging before the write
 * and PropertyChanged after it.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.Gestion")]
	public class Oeuvre_Gestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging call, so
		/// nothing is allocated per change and listeners are not told which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdOeuvre;

		private short _IdBlockGestion;

		private System.DateTime _Quand;

		private int _IdUtilisateur;

		private EntityRef<Oeuvre_BlockGestion> _Oeuvre_BlockGestion;

		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		public Oeuvre_Gestion()
		{
			// Resets each reference to an empty EntityRef, so a new instance has no parent loaded
			// or assigned and all three raw key setters accept values.
			this._Oeuvre_BlockGestion = default(EntityRef<Oeuvre_BlockGestion>);
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}

		/// <summary>
		/// Because of IsDbGenerated with AutoSync.OnInsert, the identity value the database
		/// produces is read back into _Id after insert, so a new instance holds 0 until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					// Example: after Oeuvre_Oeuvre is set to a parent whose Id is 42, setting
					// IdOeuvre to 42 fails the inequality test and does nothing, while setting it
					// to 7 throws, so the key never disagrees with the assigned reference.
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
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
					if (this._Oeuvre_BlockGestion.HasLoadedOrAssignedValue)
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
		/// Storage points LINQ to SQL at _Quand, so rows read from the database fill the field
		/// without raising events; a new instance keeps DateTime.MinValue until this is set.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_BlockGestion", Storage="_Oeuvre_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_BlockGestion Oeuvre_BlockGestion
		{
			get
			{
				return this._Oeuvre_BlockGestion.Entity;
			}
			set
			{
				Oeuvre_BlockGestion previousValue = this._Oeuvre_BlockGestion.Entity;
				// Also runs when nothing was ever loaded or assigned, so assigning null to a fresh
				// instance still marks the reference as assigned and writes 0 into IdBlockGestion.
				if (((previousValue != value) 
							|| (this._Oeuvre_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old parent's collection is updated,
						// so during Remove this row already points at no parent.
						this._Oeuvre_BlockGestion.Entity = null;
						previousValue.Oeuvre_Gestion.Remove(this);
					}
					this._Oeuvre_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Gestion.Add(this);
						// Writes the field, not IdBlockGestion, whose setter would throw now that
						// the reference is assigned and would raise a second pair of events.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Oeuvre_BlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_Gestion.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Gestion.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Oeuvre_Gestion.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Gestion.Add(this);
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
		/// Raised before any field is overwritten, which lets a listener such as a DataContext
		/// change tracker record the original values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Carries the property's name in a new event args object on each call, unlike the shared
		/// empty one used for PropertyChanging.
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
