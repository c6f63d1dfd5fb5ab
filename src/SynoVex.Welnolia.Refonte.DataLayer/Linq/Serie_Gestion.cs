/*
 * Maps one row of the Serie.Gestion table for LINQ to SQL. The row has an identity Id, a Quand
 * timestamp, and the foreign keys IdSerie, IdBlockGestion and IdUtilisateur, backed by EntityRef
 * fields for Serie_Serie, Serie_BlockGestion and Systeme_Utilisateur. Assigning a parent through
 * its association property keeps both sides in step: it updates the parents' Serie_Gestion
 * collections and copies the parent Id into the raw key. The raw key setters throw once the
 * matching reference holds a value, so to change such a key, reassign the parent.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.Gestion")]
	public class Serie_Gestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared across all instances and passed to every PropertyChanging handler; its empty name
		/// means the event signals a coming change without naming the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdSerie;

		private short _IdBlockGestion;

		private System.DateTime _Quand;

		private int _IdUtilisateur;

		private EntityRef<Serie_BlockGestion> _Serie_BlockGestion;

		private EntityRef<Serie_Serie> _Serie_Serie;

		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		public Serie_Gestion()
		{
			// Starts all three references empty, which is the state the raw key setters need in
			// order to accept a value.
			this._Serie_BlockGestion = default(EntityRef<Serie_BlockGestion>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Primary key filled by the database: because IsDbGenerated is set, LINQ to SQL leaves it
		/// out of the insert, and AutoSync.OnInsert copies the new identity back into _Id.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL")]
		public int IdSerie
		{
			get
			{
				return this._IdSerie;
			}
			set
			{
				if ((this._IdSerie != value))
				{
					// Example: a Serie_Gestion loaded with its Serie_Serie, or given one by
					// assignment, throws if IdSerie goes from 5 to 6; a fresh instance with no
					// reference accepts the change and raises both events.
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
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
					if (this._Serie_BlockGestion.HasLoadedOrAssignedValue)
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
		/// A new instance holds DateTime.MinValue until assigned; assigning an equal value raises
		/// no events.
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
		/// Links IdBlockGestion to the parent's Id; the getter returns whatever entity the
		/// EntityRef holds, which LINQ to SQL can fetch on first access for a tracked row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_BlockGestion", Storage="_Serie_BlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Serie_BlockGestion Serie_BlockGestion
		{
			get
			{
				return this._Serie_BlockGestion.Entity;
			}
			set
			{
				Serie_BlockGestion previousValue = this._Serie_BlockGestion.Entity;
				// Skipped only when the same parent is assigned again after a value was already
				// loaded or assigned; the first assignment always runs, even with null.
				if (((previousValue != value) 
							|| (this._Serie_BlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Emptying the reference first means that, while the old parent's Remove
						// runs, this row no longer points at that parent.
						this._Serie_BlockGestion.Entity = null;
						previousValue.Serie_Gestion.Remove(this);
					}
					this._Serie_BlockGestion.Entity = value;
					if ((value != null))
					{
						value.Serie_Gestion.Add(this);
						// The key is copied from the parent's Id at assignment time and goes into
						// the field directly, avoiding the IdBlockGestion guard that would now
						// throw.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// With no parent, the key falls back to 0, since a short cannot be null.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Serie_BlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Serie Serie_Serie
		{
			get
			{
				return this._Serie_Serie.Entity;
			}
			set
			{
				Serie_Serie previousValue = this._Serie_Serie.Entity;
				if (((previousValue != value) 
							|| (this._Serie_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_Serie.Entity = null;
						previousValue.Serie_Gestion.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_Gestion.Add(this);
						this._IdSerie = value.Id;
					}
					else
					{
						this._IdSerie = default(int);
					}
					this.SendPropertyChanged("Serie_Serie");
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
						previousValue.Serie_Gestion.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Serie_Gestion.Add(this);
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

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Invoked after the field holds its new value, with the property's name, including
		/// association names such as Serie_Serie for reference changes.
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
