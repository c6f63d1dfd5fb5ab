/*
 * Maps one row of the Societe.FormeJuridique table for LINQ to SQL. Scalar properties hold the
 * columns, two EntityRef fields hold the related Societe_CategorieJuridique and Global_Localite
 * rows, and two EntitySet fields hold the rows whose IdFormeJuridique points at this Id. Each
 * scalar setter runs the same steps in the same order: return if the value is unchanged, call the
 * partial Changing hook, raise PropertyChanging, store the value, raise PropertyChanged, then call
 * the Changed hook. The reference setters keep the key fields and the parents' collections in
 * step, and the collection callbacks set the back reference on each child, so a relation can be
 * edited from either end and both ends still agree.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Societe.FormeJuridique")]
	public partial class Societe_FormeJuridique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance is shared by every entity and every property, so PropertyChanging
		/// handlers must not rely on its PropertyName. The LINQ to SQL change tracker only needs to
		/// hear that a change is coming so it can record the original values first.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private short _Id;

		private byte _IdCategorieJuridique;

		private short _Rang;

		private int _IdLocalitePays;

		private string _Code;

		private string _AbreviationFr;

		private string _LibelleFr;

		/// <summary>
		/// Holds the children whose IdFormeJuridique equals this Id. It is created in the
		/// constructor with attach and detach callbacks, so it is never null.
		/// </summary>
		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;

		/// <summary>
		/// Holds the category once it has been loaded or assigned. While it holds a value,
		/// IdCategorieJuridique can no longer be set directly.
		/// </summary>
		private EntityRef<Societe_CategorieJuridique> _Societe_CategorieJuridique;

		private EntityRef<Global_Localite> _Global_Localite;

		private EntitySet<Ws_FormeCategorieJuridique> _Ws_FormeCategorieJuridique;

    #region Extensibility Method Definitions
    /// <summary>
    /// These are partial hooks. The language removes the call to any hook that no other part of the
    /// class implements, so a hook costs nothing unless someone writes it.
    /// </summary>
    partial void OnCreated();
    partial void OnIdChanging(short value);
    partial void OnIdChanged();
    partial void OnIdCategorieJuridiqueChanging(byte value);
    partial void OnIdCategorieJuridiqueChanged();
    partial void OnRangChanging(short value);
    partial void OnRangChanged();
    partial void OnIdLocalitePaysChanging(int value);
    partial void OnIdLocalitePaysChanged();
    partial void OnCodeChanging(string value);
    partial void OnCodeChanged();
    partial void OnAbreviationFrChanging(string value);
    partial void OnAbreviationFrChanged();
    partial void OnLibelleFrChanging(string value);
    partial void OnLibelleFrChanged();
    #endregion

		/// <summary>
		/// The collections are given their callbacks here, and both references start unloaded.
		/// OnCreated runs last, so any implementation of it sees fields that are already set up.
		/// </summary>
		public Societe_FormeJuridique()
		{
			this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
			this._Societe_CategorieJuridique = default(EntityRef<Societe_CategorieJuridique>);
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._Ws_FormeCategorieJuridique = new EntitySet<Ws_FormeCategorieJuridique>(new Action<Ws_FormeCategorieJuridique>(this.attach_Ws_FormeCategorieJuridique), new Action<Ws_FormeCategorieJuridique>(this.detach_Ws_FormeCategorieJuridique));
			OnCreated();
		}

		/// <summary>
		/// This is an identity primary key. The database assigns the value and AutoSync.OnInsert
		/// copies it back into _Id after the insert, so a new entity reads 0 here until it has been
		/// submitted.
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public short Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// An equal value returns without hooks or events, so assigning the current value
				// again records no change.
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
		
		[Column(Storage="_IdCategorieJuridique", DbType="TinyInt NOT NULL")]
		public byte IdCategorieJuridique
		{
			get
			{
				return this._IdCategorieJuridique;
			}
			set
			{
				if ((this._IdCategorieJuridique != value))
				{
					// Once the category reference is loaded or assigned, the key has to change
					// through Societe_CategorieJuridique. Changing only the number would leave the
					// key and the reference disagreeing, so the library exception is thrown
					// instead.
					if (this._Societe_CategorieJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCategorieJuridiqueChanging(value);
					this.SendPropertyChanging();
					this._IdCategorieJuridique = value;
					this.SendPropertyChanged("IdCategorieJuridique");
					this.OnIdCategorieJuridiqueChanged();
				}
			}
		}
		
		[Column(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		[Column(Storage="_IdLocalitePays", DbType="Int NOT NULL")]
		public int IdLocalitePays
		{
			get
			{
				return this._IdLocalitePays;
			}
			set
			{
				if ((this._IdLocalitePays != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLocalitePaysChanging(value);
					this.SendPropertyChanging();
					this._IdLocalitePays = value;
					this.SendPropertyChanged("IdLocalitePays");
					this.OnIdLocalitePaysChanged();
				}
			}
		}
		
		[Column(Storage="_Code", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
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
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[Column(Storage="_AbreviationFr", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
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
					this.OnAbreviationFrChanging(value);
					this.SendPropertyChanging();
					this._AbreviationFr = value;
					this.SendPropertyChanged("AbreviationFr");
					this.OnAbreviationFrChanged();
				}
			}
		}
		
		[Column(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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
					this.OnLibelleFrChanging(value);
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
					this.OnLibelleFrChanged();
				}
			}
		}
		
		[Association(Name="FK_ActeurJuridique_FormeJuridique", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdFormeJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ActeurJuridique> Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique;
			}
			set
			{
				// Assign replaces the contents of the existing set, not the set itself, so the
				// callbacks wired in the constructor stay attached.
				this._Societe_ActeurJuridique.Assign(value);
			}
		}
		
		[Association(Name="FK_FormeJuridique_CategorieJuridique", Storage="_Societe_CategorieJuridique", ThisKey="IdCategorieJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_CategorieJuridique Societe_CategorieJuridique
		{
			get
			{
				return this._Societe_CategorieJuridique.Entity;
			}
			set
			{
				Societe_CategorieJuridique previousValue = this._Societe_CategorieJuridique.Entity;
				// The body runs when the target changes, and also when the reference has never
				// been loaded or assigned. This means assigning null to an untouched reference
				// still marks it as assigned and sets the key to 0.
				if (((previousValue != value) 
							|| (this._Societe_CategorieJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row leaves the old parent's
						// collection. If that removal sets this property back to null, the guard
						// above sees no change and the setter does not recurse.
						this._Societe_CategorieJuridique.Entity = null;
						previousValue.Societe_FormeJuridique.Remove(this);
					}
					// The new value is stored before this row joins the new parent's collection,
					// for the same reason the reference was cleared above.
					this._Societe_CategorieJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_FormeJuridique.Add(this);
						// The key field is written directly, not through the IdCategorieJuridique
						// setter, because that setter would throw now that the reference holds a
						// value. As a result, no key hooks and no PropertyChanged for the key are
						// raised. For example, a category with Id 3 sets the key to 3.
						this._IdCategorieJuridique = value.Id;
					}
					else
					{
						// With no category the key drops to 0.
						this._IdCategorieJuridique = default(byte);
					}
					this.SendPropertyChanged("Societe_CategorieJuridique");
				}
			}
		}
		
		[Association(Name="FK_FormeJuridique_Localite", Storage="_Global_Localite", ThisKey="IdLocalitePays", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				// This follows the same steps as the category reference, keyed on IdLocalitePays.
				// A locality with Id 75 sets _IdLocalitePays to 75, and null sets it to 0.
				Global_Localite previousValue = this._Global_Localite.Entity;
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Localite.Entity = null;
						previousValue.Societe_FormeJuridique.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Societe_FormeJuridique.Add(this);
						this._IdLocalitePays = value.Id;
					}
					else
					{
						this._IdLocalitePays = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[Association(Name="FK_ActivitePrincipaleEdition_FormeJuridique", Storage="_Ws_FormeCategorieJuridique", ThisKey="Id", OtherKey="IdFormeJuridique", DeleteRule="NO ACTION")]
		public EntitySet<Ws_FormeCategorieJuridique> Ws_FormeCategorieJuridique
		{
			get
			{
				return this._Ws_FormeCategorieJuridique;
			}
			set
			{
				this._Ws_FormeCategorieJuridique.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter and callback raises this before changing any field, so listeners can still
		/// read the old values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the change with the property's name. A new args object is built on each
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet calls this when a child is added. It points the child's back reference at
		/// this row so both ends match.
		/// </summary>
		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_FormeJuridique = this;
		}
		
		/// <summary>
		/// The EntitySet calls this when a child is removed. It sets the child's back reference to
		/// null.
		/// </summary>
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_FormeJuridique = null;
		}
		
		/// <summary>
		/// These are the same attach and detach steps, applied to the Ws_FormeCategorieJuridique
		/// set.
		/// </summary>
		private void attach_Ws_FormeCategorieJuridique(Ws_FormeCategorieJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_FormeJuridique = this;
		}
		
		private void detach_Ws_FormeCategorieJuridique(Ws_FormeCategorieJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Societe_FormeJuridique = null;
		}
	}
}
