/*
 * Maps one row of the Global.CodeLocalite table for LINQ to SQL. The row is keyed by the pair
 * IdLocalite and IdNormalisation, and each of the two is also a foreign key to a parent row. Each
 * scalar setter skips equal values; otherwise it raises PropertyChanging, writes the field and
 * then raises PropertyChanged, so a change tracker can capture the old state. The two association
 * properties keep the key fields, the EntityRef references and the parents' Global_CodeLocalite
 * collections in step. The key setters refuse to run once the matching reference has been loaded
 * or assigned.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.CodeLocalite")]
	public class Global_CodeLocalite : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging raise. The empty property name signals a change without
		/// naming the property, and reusing one instance avoids an allocation on each write.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _IdLocalite;
		
		private byte _IdNormalisation;
		
		private string _Code;
		
		private string _Libelle;
		
		private string _LibelleEn;
		
		private string _LibelleFr;

		/// <summary>
		/// Lazy reference to the parent row matched by IdLocalite. Its HasLoadedOrAssignedValue
		/// flag decides whether the key may still be set directly.
		/// </summary>
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<Global_Normalisation> _Global_Normalisation;
		
		public Global_CodeLocalite()
		{
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._Global_Normalisation = default(EntityRef<Global_Normalisation>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLocalite", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdLocalite
		{
			get
			{
				return this._IdLocalite;
			}
			set
			{
				if ((this._IdLocalite != value))
				{
					// Once the parent object is known, the key has to change through
					// Global_Localite instead, or the number and the reference would disagree,
					// hence the exception.
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLocalite = value;
					this.SendPropertyChanged("IdLocalite");
				}
			}
		}
		
		/// <summary>
		/// Second half of the composite primary key; TinyInt limits it to 0 through 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNormalisation", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte IdNormalisation
		{
			get
			{
				return this._IdNormalisation;
			}
			set
			{
				if ((this._IdNormalisation != value))
				{
					if (this._Global_Normalisation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNormalisation = value;
					this.SendPropertyChanged("IdNormalisation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleEn", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string LibelleEn
		{
			get
			{
				return this._LibelleEn;
			}
			set
			{
				if ((this._LibelleEn != value))
				{
					this.SendPropertyChanging();
					this._LibelleEn = value;
					this.SendPropertyChanged("LibelleEn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CodeLocalite_Localite", Storage="_Global_Localite", ThisKey="IdLocalite", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				Global_Localite previousValue = this._Global_Localite.Entity;
				// The second test lets a first assignment run even when old and new are both null,
				// so a fresh entity set to null is marked assigned and gets key 0.
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means that a re-entrant call to
						// this setter with null finds old and new both null on an assigned
						// reference, and it returns without acting.
						this._Global_Localite.Entity = null;
						previousValue.Global_CodeLocalite.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Global_CodeLocalite.Add(this);
						// Writes the field rather than IdLocalite, because that setter would now
						// throw. Assigning a parent whose Id is 42 leaves IdLocalite at 42.
						this._IdLocalite = value.Id;
					}
					else
					{
						// Clearing the parent leaves the key at 0 rather than at the old parent's
						// id.
						this._IdLocalite = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CodeLocalite_Normalisation", Storage="_Global_Normalisation", ThisKey="IdNormalisation", OtherKey="Id", IsForeignKey=true)]
		public Global_Normalisation Global_Normalisation
		{
			get
			{
				return this._Global_Normalisation.Entity;
			}
			set
			{
				Global_Normalisation previousValue = this._Global_Normalisation.Entity;
				if (((previousValue != value) 
							|| (this._Global_Normalisation.HasLoadedOrAssignedValue == false)))
				{
					// Same sequence as Global_Localite, with IdNormalisation taking the parent's
					// byte Id, or 0 when cleared.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Normalisation.Entity = null;
						previousValue.Global_CodeLocalite.Remove(this);
					}
					this._Global_Normalisation.Entity = value;
					if ((value != null))
					{
						value.Global_CodeLocalite.Add(this);
						this._IdNormalisation = value.Id;
					}
					else
					{
						this._IdNormalisation = default(byte);
					}
					this.SendPropertyChanged("Global_Normalisation");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called by each setter before its field changes, so listeners observe the entity in its
		/// prior state.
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
