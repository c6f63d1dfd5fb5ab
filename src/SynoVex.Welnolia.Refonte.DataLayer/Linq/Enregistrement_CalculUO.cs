/*
 * Maps the Enregistrement.CalculUO table, whose rows hold four optional floating-point UO values,
 * are keyed by record type and are linked to a record category. The type link doubles as the
 * primary key and is handled as one-to-one: assigning a type sets that type's single
 * Enregistrement_CalculUO property to this row. The category link is one-to-many and adds this row
 * to the category's collection. Each association setter copies the related Id into its key column,
 * and the raw key setters refuse changes once the matching association is loaded or assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Transactions;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = "Enregistrement.CalculUO")]
	public class Enregistrement_CalculUO : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private byte _IdTypeEnregistrement;
		
		private byte _IdCategorieEnregistrement;
		
		private System.Nullable<double> _UOCreaAP;
		
		private System.Nullable<double> _UOModifAP;
		
		private System.Nullable<double> _UOModifLivre;
		
		private System.Nullable<double> _UOCreaLivre;
		
		private EntityRef<Enregistrement_Categorie> _Enregistrement_Categorie;
		
		private EntityRef<Enregistrement_Type> _Enregistrement_Type;
		
    public Enregistrement_CalculUO()
		{
			this._Enregistrement_Categorie = default(EntityRef<Enregistrement_Categorie>);
			this._Enregistrement_Type = default(EntityRef<Enregistrement_Type>);
		}
		
		/// <summary>
		/// The same TinyInt is both the primary key and the foreign key to Enregistrement_Type, so
		/// a given type can be paired with at most one row of this table.
		/// </summary>
		[Column(Storage="_IdTypeEnregistrement", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte IdTypeEnregistrement
		{
			get
			{
				return this._IdTypeEnregistrement;
			}
			set
			{
				if ((this._IdTypeEnregistrement != value))
				{
					// Throws when the type reference is loaded or assigned, because the key would
					// then disagree with it. Change Enregistrement_Type instead.
					if (this._Enregistrement_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeEnregistrement = value;
					this.SendPropertyChanged("IdTypeEnregistrement");
				}
			}
		}
		
		[Column(Storage="_IdCategorieEnregistrement", DbType="TinyInt NOT NULL")]
		public byte IdCategorieEnregistrement
		{
			get
			{
				return this._IdCategorieEnregistrement;
			}
			set
			{
				if ((this._IdCategorieEnregistrement != value))
				{
					if (this._Enregistrement_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategorieEnregistrement = value;
					this.SendPropertyChanged("IdCategorieEnregistrement");
				}
			}
		}
		
		/// <summary>
		/// Nullable comparison treats two nulls as equal and a null against any number as
		/// different, so setting null on a value that is already null raises no events.
		/// </summary>
		[Column(Storage="_UOCreaAP", DbType="Float")]
		public System.Nullable<double> UOCreaAP
		{
			get
			{
				return this._UOCreaAP;
			}
			set
			{
				if ((this._UOCreaAP != value))
				{
					this.SendPropertyChanging();
					this._UOCreaAP = value;
					this.SendPropertyChanged("UOCreaAP");
				}
			}
		}
		
		[Column(Storage="_UOModifAP", DbType="Float")]
		public System.Nullable<double> UOModifAP
		{
			get
			{
				return this._UOModifAP;
			}
			set
			{
				if ((this._UOModifAP != value))
				{
					this.SendPropertyChanging();
					this._UOModifAP = value;
					this.SendPropertyChanged("UOModifAP");
				}
			}
		}
		
		[Column(Storage="_UOModifLivre", DbType="Float")]
		public System.Nullable<double> UOModifLivre
		{
			get
			{
				return this._UOModifLivre;
			}
			set
			{
				if ((this._UOModifLivre != value))
				{
					this.SendPropertyChanging();
					this._UOModifLivre = value;
					this.SendPropertyChanged("UOModifLivre");
				}
			}
		}
		
		[Column(Storage="_UOCreaLivre", DbType="Float")]
		public System.Nullable<double> UOCreaLivre
		{
			get
			{
				return this._UOCreaLivre;
			}
			set
			{
				if ((this._UOCreaLivre != value))
				{
					this.SendPropertyChanging();
					this._UOCreaLivre = value;
					this.SendPropertyChanged("UOCreaLivre");
				}
			}
		}
		
		[Association(Name="FK_CalculUO_Categorie", Storage="_Enregistrement_Categorie", ThisKey="IdCategorieEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Categorie Enregistrement_Categorie
		{
			get
			{
				return this._Enregistrement_Categorie.Entity;
			}
			set
			{
				Enregistrement_Categorie previousValue = this._Enregistrement_Categorie.Entity;
				// The second condition lets a first assignment through even when it equals the
				// current unloaded value, such as null, and so marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Enregistrement_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old category's collection is
						// touched. If the removal calls back into this setter with null, the
						// setter sees no change and stops.
						this._Enregistrement_Categorie.Entity = null;
						previousValue.Enregistrement_CalculUO.Remove(this);
					}
					this._Enregistrement_Categorie.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_CalculUO.Add(this);
						// The byte key follows the category: a category with Id 3 sets
						// IdCategorieEnregistrement to 3, and removing the category resets it to
						// 0.
						this._IdCategorieEnregistrement = value.Id;
					}
					else
					{
						this._IdCategorieEnregistrement = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_Categorie");
				}
			}
		}
		
		[Association(Name="FK_CalculUO_Type", Storage="_Enregistrement_Type", ThisKey="IdTypeEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Type Enregistrement_Type
		{
			get
			{
				return this._Enregistrement_Type.Entity;
			}
			set
			{
				Enregistrement_Type previousValue = this._Enregistrement_Type.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Type.Entity = null;
						// This link is one-to-one, so the old type's single back-reference is set
						// to null rather than removed from a collection. This side is emptied
						// first so that a re-entrant call ends immediately.
						previousValue.Enregistrement_CalculUO = null;
					}
					this._Enregistrement_Type.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_CalculUO = this;
						this._IdTypeEnregistrement = value.Id;
					}
					else
					{
						// Clearing the type sets the primary key to 0. A later type assignment
						// overwrites it with that type's Id.
						this._IdTypeEnregistrement = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_Type");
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
