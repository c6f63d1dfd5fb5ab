/*
 * LINQ to SQL entity for DescriptionPhysique.AccessLibelle, a labelled entry inside a
 * DescriptionPhysique_AccessGroupe. Its columns are an optional ONIX list and code pair, a
 * mandatory Libelle, a Rang and a ComplementLibelle flag. IdGroupe is the foreign key to the
 * group. Setting DescriptionPhysique_AccessGroupe moves this entry between groups' collections and
 * copies the group's Id into IdGroupe. The group's attach and detach callbacks, shown in
 * DescriptionPhysique_AccessGroupe, call back into this setter, and the order of steps there is
 * what stops that recursion.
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
	/// classe générée pour la table 'DescriptionPhysique.AccessLibelle'.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="DescriptionPhysique.AccessLibelle")]
	public class DescriptionPhysique_AccessLibelle : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Own byte key, not generated by the database, so it must be assigned before insert.
		/// </summary>
		private byte _Id;
		
		private byte _IdGroupe;
		
		private string _ListeONIX;
		
		private string _CodeONIX;
		
		private string _Libelle;
		
		private byte _Rang;
		
		private bool _ComplementLibelle;
		
		private EntityRef<DescriptionPhysique_AccessGroupe> _DescriptionPhysique_AccessGroupe;
		
		public DescriptionPhysique_AccessLibelle()
		{
			this._DescriptionPhysique_AccessGroupe = default(EntityRef<DescriptionPhysique_AccessGroupe>);
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGroupe", DbType="TinyInt NOT NULL")]
		public byte IdGroupe
		{
			get
			{
				return this._IdGroupe;
			}
			set
			{
				if ((this._IdGroupe != value))
				{
					// Once the group reference is loaded or assigned, IdGroupe may only change
					// through DescriptionPhysique_AccessGroupe, so key and reference cannot
					// disagree.
					if (this._DescriptionPhysique_AccessGroupe.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGroupe = value;
					this.SendPropertyChanged("IdGroupe");
				}
			}
		}
		
		/// <summary>
		/// No NOT NULL and no CanBeNull=false, so null is accepted; the same holds for CodeONIX.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListeONIX", DbType="NVarChar(10)")]
		public string ListeONIX
		{
			get
			{
				return this._ListeONIX;
			}
			set
			{
				if ((this._ListeONIX != value))
				{
					this.SendPropertyChanging();
					this._ListeONIX = value;
					this.SendPropertyChanged("ListeONIX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeONIX", DbType="NVarChar(10)")]
		public string CodeONIX
		{
			get
			{
				return this._CodeONIX;
			}
			set
			{
				if ((this._CodeONIX != value))
				{
					this.SendPropertyChanging();
					this._CodeONIX = value;
					this.SendPropertyChanged("CodeONIX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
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
		/// A Bit NOT NULL column, so a new entry is saved as false unless it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComplementLibelle", DbType="Bit NOT NULL")]
		public bool ComplementLibelle
		{
			get
			{
				return this._ComplementLibelle;
			}
			set
			{
				if ((this._ComplementLibelle != value))
				{
					this.SendPropertyChanging();
					this._ComplementLibelle = value;
					this.SendPropertyChanged("ComplementLibelle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DescriptionPhysique.FK_AccessLibelle_AccessGroupe", Storage="_DescriptionPhysique_AccessGroupe", ThisKey="IdGroupe", OtherKey="Id", IsForeignKey=true)]
		public DescriptionPhysique_AccessGroupe DescriptionPhysique_AccessGroupe
		{
			get
			{
				return this._DescriptionPhysique_AccessGroupe.Entity;
			}
			set
			{
				DescriptionPhysique_AccessGroupe previousValue = this._DescriptionPhysique_AccessGroupe.Entity;
				// The HasLoadedOrAssignedValue test lets a first assignment of the current value,
				// such as null, still run, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._DescriptionPhysique_AccessGroupe.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing Entity first matters: Remove fires the old group's detach
						// callback, which sets this property to null; that nested call sees null
						// equal to null on an assigned reference and returns at once.
						this._DescriptionPhysique_AccessGroupe.Entity = null;
						previousValue.DescriptionPhysique_AccessLibelle.Remove(this);
					}
					this._DescriptionPhysique_AccessGroupe.Entity = value;
					if ((value != null))
					{
						// Add fires the new group's attach callback, which sets this property to
						// value again; Entity already equals value, so the nested call does
						// nothing.
						value.DescriptionPhysique_AccessLibelle.Add(this);
						// Bypasses the IdGroupe setter, which would throw now that a group is
						// assigned; a group with Id 7 gives IdGroupe 7.
						this._IdGroupe = value.Id;
					}
					else
					{
						// With no group, the key falls back to 0, which may or may not name an
						// existing group.
						this._IdGroupe = default(byte);
					}
					this.SendPropertyChanged("DescriptionPhysique_AccessGroupe");
				}
			}
		}
		
		/// <summary>
		/// Sends the shared empty-name args, so listeners learn that a change is coming but not
		/// which property.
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
#pragma warning restore 1591
