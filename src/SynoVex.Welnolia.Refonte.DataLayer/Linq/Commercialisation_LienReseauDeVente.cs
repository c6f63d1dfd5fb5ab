/*
 * Maps one row of Commercialisation.LienReseauDeVente, which pairs a Commercialisation_Lien with a
 * Commercialisation_ReseauDeVente and holds an Inclure flag. The two key columns together form the
 * primary key, so a given link and network can be paired only once. Each key column is also the
 * foreign key of a reference property. Assigning a reference updates the EntityRef, copies the
 * parent's Id into the key, and moves this row between the Commercialisation_LienReseauDeVente
 * sets of the old and new parent. The network side of that exchange appears below: the network's
 * attach and detach callbacks assign back into this class's setter, which is why that setter
 * tolerates re-entry.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Commercialisation.LienReseauDeVente")]
	public class Commercialisation_LienReseauDeVente : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single empty-named args object is reused for every PropertyChanging raised by any
		/// instance.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdLien;
		private short _IdReseauDeVente;
		private bool _Inclure;
		private EntityRef<Commercialisation_Lien> _Commercialisation_Lien;
		private EntityRef<Commercialisation_ReseauDeVente> _Commercialisation_ReseauDeVente;

		#region constructors
		public Commercialisation_LienReseauDeVente()
		{
			_Commercialisation_Lien = default(EntityRef<Commercialisation_Lien>);
			_Commercialisation_ReseauDeVente = default(EntityRef<Commercialisation_ReseauDeVente>);
		}
		#endregion

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLien", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdLien
		{
			get
			{
				return this._IdLien;
			}
			set
			{
				// An unchanged value is ignored before the guard, so reassigning the same key
				// never throws, even once the reference is loaded.
				if ((this._IdLien != value))
				{
					if (this._Commercialisation_Lien.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLien = value;
					this.SendPropertyChanged("IdLien");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdReseauDeVente", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdReseauDeVente
		{
			get
			{
				return this._IdReseauDeVente;
			}
			set
			{
				if ((this._IdReseauDeVente != value))
				{
					// IdReseauDeVente is locked once the network reference is loaded or assigned.
					// Any change must then go through Commercialisation_ReseauDeVente so that key
					// and entity stay matched.
					if (this._Commercialisation_ReseauDeVente.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdReseauDeVente = value;
					this.SendPropertyChanged("IdReseauDeVente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Inclure", DbType="Bit NOT NULL")]
		public bool Inclure
		{
			get
			{
				return this._Inclure;
			}
			set
			{
				if ((this._Inclure != value))
				{
					this.SendPropertyChanging();
					this._Inclure = value;
					this.SendPropertyChanged("Inclure");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienReseauDeVente_Lien", Storage="_Commercialisation_Lien", ThisKey="IdLien", OtherKey="Id", IsForeignKey=true)]
		public Commercialisation_Lien Commercialisation_Lien
		{
			get
			{
				return this._Commercialisation_Lien.Entity;
			}
			set
			{
				Commercialisation_Lien previousValue = this._Commercialisation_Lien.Entity;
				// The second condition admits the first assignment, including null on a new row,
				// so that the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Commercialisation_Lien.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Commercialisation_Lien.Entity = null;
						previousValue.Commercialisation_LienReseauDeVente.Remove(this);
					}
					this._Commercialisation_Lien.Entity = value;
					if ((value != null))
					{
						value.Commercialisation_LienReseauDeVente.Add(this);
						this._IdLien = value.Id;
					}
					else
					{
						// Dropping the link reference sets IdLien to 0 rather than to a null,
						// because the column is NOT NULL.
						this._IdLien = default(int);
					}
					this.SendPropertyChanged("Commercialisation_Lien");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienReseauDeVente_ReseauDeVente", Storage="_Commercialisation_ReseauDeVente", ThisKey="IdReseauDeVente", OtherKey="Id", IsForeignKey=true)]
		public Commercialisation_ReseauDeVente Commercialisation_ReseauDeVente
		{
			get
			{
				return this._Commercialisation_ReseauDeVente.Entity;
			}
			set
			{
				Commercialisation_ReseauDeVente previousValue = this._Commercialisation_ReseauDeVente.Entity;
				// Trace this for a new link row L and network N. Setting L's reference to N adds L
				// to N's set. N's attach callback then assigns N back to L's reference. That
				// nested call sees previousValue equal to N with a loaded reference, so it does
				// nothing, and the exchange ends after one round.
				if (((previousValue != value) 
							|| (this._Commercialisation_ReseauDeVente.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first matters here. The old network's detach callback assigns
						// null back to this property, finds previousValue already null, and
						// returns without a second Remove.
						this._Commercialisation_ReseauDeVente.Entity = null;
						previousValue.Commercialisation_LienReseauDeVente.Remove(this);
					}
					this._Commercialisation_ReseauDeVente.Entity = value;
					if ((value != null))
					{
						value.Commercialisation_LienReseauDeVente.Add(this);
						// This copies whatever Id the network holds now. For a network not yet
						// inserted, that is 0, because its Id is filled in by the database on
						// insert.
						this._IdReseauDeVente = value.Id;
					}
					else
					{
						this._IdReseauDeVente = default(short);
					}
					this.SendPropertyChanged("Commercialisation_ReseauDeVente");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is raised before any field write, so a listener can still read the old value.
		/// </summary>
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
