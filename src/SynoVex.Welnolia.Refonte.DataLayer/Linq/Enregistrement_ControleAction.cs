/*
 * Maps the Enregistrement.ControleAction table, whose rows tie one record to one control action,
 * keep an optional XML context and have a database-generated key. The control-action link is
 * one-to-one, with Systeme_ControleAction holding a single back-reference to this row. The record
 * link is one-to-many, through Enregistrement_Enregistrement's collection. Both association
 * setters empty this side first, update the other side, then copy the related Id into the key
 * column. The raw key setters throw once the matching association is loaded or assigned.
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
	[Table(Name = "Enregistrement.ControleAction")]
	public class Enregistrement_ControleAction : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _Id;
		
		private int _IdEnregistrement;
		
		private int _IdControleAction;
		
		private XElement _Contexte;
		
		private EntityRef<Systeme_ControleAction> _Systeme_ControleAction;
		
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
    public Enregistrement_ControleAction()
		{
			this._Systeme_ControleAction = default(EntityRef<Systeme_ControleAction>);
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the IDENTITY column assigns the value on
		/// insert and it is copied back here. Leave it unset on new rows.
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[Column(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					// Rejects a raw key change once the record reference is loaded or assigned,
					// because the key and the reference would then disagree. Set
					// Enregistrement_Enregistrement instead.
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[Column(Storage="_IdControleAction", DbType="Int NOT NULL")]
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
		/// UpdateCheck.Never keeps this XML column out of the optimistic concurrency comparison
		/// made when the row is updated.
		/// </summary>
		[Column(Storage="_Contexte", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement Contexte
		{
			get
			{
				return this._Contexte;
			}
			set
			{
				// XElement does not override the equality operator, so this compares references.
				// Editing the current element in place raises no events, while assigning a new
				// element with identical content does.
				if ((this._Contexte != value))
				{
					this.SendPropertyChanging();
					this._Contexte = value;
					this.SendPropertyChanged("Contexte");
				}
			}
		}
		
		[Association(Name="FK_ControleAction_ControleAction", Storage="_Systeme_ControleAction", ThisKey="IdControleAction", OtherKey="Id", IsForeignKey=true)]
		public Systeme_ControleAction Systeme_ControleAction
		{
			get
			{
				return this._Systeme_ControleAction.Entity;
			}
			set
			{
				Systeme_ControleAction previousValue = this._Systeme_ControleAction.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_ControleAction.Entity = null;
						// The old control action's single back-reference is cleared after this
						// side is emptied. If that setter calls back here with null, this setter
						// sees no change and returns.
						previousValue.Enregistrement_ControleAction = null;
					}
					this._Systeme_ControleAction.Entity = value;
					if ((value != null))
					{
						// The new control action's back-reference is pointed at this row. That
						// property holds a single reference, not a collection.
						value.Enregistrement_ControleAction = this;
						this._IdControleAction = value.Id;
					}
					else
					{
						this._IdControleAction = default(int);
					}
					this.SendPropertyChanged("Systeme_ControleAction");
				}
			}
		}
		
		[Association(Name="FK_ControleAction_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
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
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.Enregistrement_ControleAction.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_ControleAction.Add(this);
						// The key is copied from the new record: linking a record with Id 17 sets
						// IdEnregistrement to 17, and clearing the link resets the key to 0.
						this._IdEnregistrement = value.Id;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// PropertyChanging fires before any field is written, and the setters call it only
				// when a value really changes, so listeners never see it for a no-op assignment.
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
