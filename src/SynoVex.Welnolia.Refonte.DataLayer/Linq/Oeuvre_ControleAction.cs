/*
 * Maps a row of Oeuvre.ControleAction to an object for LINQ to SQL. The row links one
 * Oeuvre_Oeuvre and one Systeme_ControleAction through the foreign keys IdOeuvre and
 * IdControleAction, and carries an optional XML context. Each key can be set as a raw id or
 * through its association property. Once the association has been loaded or assigned, only the
 * association property may change the key, and that setter copies the parent's Id into the key
 * field. The association setters also update the parent side: the work's collection through Remove
 * and Add, and the control action's single back-reference by direct assignment.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Diagnostics;	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using System.Xml.Linq;
	using System.Data.Common;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.ControleAction")]
	public class Oeuvre_ControleAction : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared args object with an empty property name is reused for every
		/// PropertyChanging event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdOeuvre;
		
		private int _IdControleAction;
		
		private System.Xml.Linq.XElement _Contexte;
		
		private EntityRef<Systeme_ControleAction> _Systeme_ControleAction;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		public Oeuvre_ControleAction()
		{
			// Both references start neither loaded nor assigned, so the first assignment to either
			// association always goes through its setter, even with null.
			this._Systeme_ControleAction = default(EntityRef<Systeme_ControleAction>);
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
		}

		/// <summary>
		/// The database fills Id on insert, and AutoSync copies it back into _Id afterwards.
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
					// Once the Oeuvre_Oeuvre reference is loaded or assigned, a raw key change
					// would disagree with it, so this throws and the change must go through the
					// Oeuvre_Oeuvre property.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdControleAction", DbType="Int NOT NULL")]
		public int IdControleAction
		{
			get
			{
				return this._IdControleAction;
			}
			set
			{
				if ((this._IdControleAction != value))
				{
					// The same guard as IdOeuvre applies: after Systeme_ControleAction is loaded
					// or assigned, this key can only change through that property.
					if (this._Systeme_ControleAction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdControleAction = value;
					this.SendPropertyChanged("IdControleAction");
				}
			}
		}
		
		/// <summary>
		/// The column allows null, and UpdateCheck.Never keeps the XML column out of the
		/// optimistic-concurrency comparison on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Contexte", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Contexte
		{
			get
			{
				return this._Contexte;
			}
			set
			{
				// XElement is compared by reference, so editing the same element in place raises
				// no events and is not seen as a change.
				if ((this._Contexte != value))
				{
					this.SendPropertyChanging();
					this._Contexte = value;
					this.SendPropertyChanged("Contexte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Systeme_ControleAction", ThisKey="IdControleAction", OtherKey="Id", IsForeignKey=true)]
		public Systeme_ControleAction Systeme_ControleAction
		{
			get
			{
				return this._Systeme_ControleAction.Entity;
			}
			set
			{
				Systeme_ControleAction previousValue = this._Systeme_ControleAction.Entity;
				// The second condition lets a first assignment run even when the value matches the
				// current one, which marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Systeme_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_ControleAction.Entity = null;
						// The previous control action holds a single reference back to this row,
						// not a collection, so that reference is cleared directly.
						previousValue.Oeuvre_ControleAction = null;
					}
					this._Systeme_ControleAction.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_ControleAction = this;
						// The key field is written directly, which skips the IdControleAction
						// setter and its exception; a control action whose Id is 7 sets
						// IdControleAction to 7.
						this._IdControleAction = value.Id;
					}
					else
					{
						// With no control action assigned, the key falls back to 0.
						this._IdControleAction = default(int);
					}
					this.SendPropertyChanged("Systeme_ControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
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
						// Entity is cleared before Remove, so if the removal calls back into this
						// setter with null, the setter finds null equal to null on an assigned
						// reference and returns without recursing.
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_ControleAction.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						// Entity already holds the new work before Add, so a callback that assigns
						// the same work stops at the equality check.
						value.Oeuvre_ControleAction.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						// Assigning null resets IdOeuvre to 0 through the field, not the guarded
						// setter.
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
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
