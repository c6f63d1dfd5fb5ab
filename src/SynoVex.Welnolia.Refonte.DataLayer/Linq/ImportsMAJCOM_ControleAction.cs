/*
 * Maps one row of the ImportsMAJCOM.ControleAction table for LINQ to SQL. Each row links an
 * article (IdArticle) to an action (IdControleAction) and carries an XML context. Every setter
 * raises PropertyChanging before it writes and PropertyChanged after, so a DataContext can track
 * edits. Each foreign key can be set as a raw int or through its association property. Once an
 * association is loaded or assigned, only the association property may change the key, and that
 * property keeps the key field and the other side's collection in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsMAJCOM.ControleAction")]
	public class ImportsMAJCOM_ControleAction : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is sent with every PropertyChanging
		/// notification, so listeners learn that something is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdControleAction;
		
		private int _IdArticle;
		
		private XElement _Contexte;
		
		private EntityRef<ImportsMAJCOM_Article> _ImportsMAJCOM_Article;
		
		private EntityRef<Systeme_ControleAction> _Systeme_ControleAction;
		
		public ImportsMAJCOM_ControleAction()
		{
			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false,
			// so the raw key setters stay writable until an association is loaded or assigned.
			this._ImportsMAJCOM_Article = default(EntityRef<ImportsMAJCOM_Article>);
			this._Systeme_ControleAction = default(EntityRef<Systeme_ControleAction>);
		}
		
		/// <summary>
		/// The database generates this identity key, and AutoSync.OnInsert reads it back into _Id
		/// after an insert; on a new, unsaved entity it is still 0.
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
					// Once the action reference is loaded or assigned, the raw key cannot move on
					// its own, so the change is refused; change Systeme_ControleAction instead.
					// The same rule guards IdArticle.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdArticle", DbType="Int NOT NULL")]
		public int IdArticle
		{
			get
			{
				return this._IdArticle;
			}
			set
			{
				if ((this._IdArticle != value))
				{
					if (this._ImportsMAJCOM_Article.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdArticle = value;
					this.SendPropertyChanged("IdArticle");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this XML column out of the optimistic concurrency check on
		/// update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Contexte", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public XElement Contexte
		{
			get
			{
				return this._Contexte;
			}
			set
			{
				if ((this._Contexte != value))
				{
					this.SendPropertyChanging();
					this._Contexte = value;
					this.SendPropertyChanged("Contexte");
				}
			}
		}
		
		/// <summary>
		/// Because of DeleteOnNull, setting this reference to null makes LINQ to SQL delete the row
		/// on submit instead of saving an article key of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_ControleAction_Article", Storage="_ImportsMAJCOM_Article", ThisKey="IdArticle", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsMAJCOM_Article ImportsMAJCOM_Article
		{
			get
			{
				return this._ImportsMAJCOM_Article.Entity;
			}
			set
			{
				ImportsMAJCOM_Article previousValue = this._ImportsMAJCOM_Article.Entity;
				// The second test lets a first assignment through even when it equals the current
				// empty value. For example, setting null on a new entity still marks the reference
				// as assigned and writes key 0.
				if (((previousValue != value) 
							|| (this._ImportsMAJCOM_Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// article's collection. If that removal calls back into this setter with
						// null, previousValue and value are then both null on an assigned
						// reference, so the nested call does nothing.
						this._ImportsMAJCOM_Article.Entity = null;
						previousValue.ImportsMAJCOM_ControleAction.Remove(this);
					}
					this._ImportsMAJCOM_Article.Entity = value;
					if ((value != null))
					{
						value.ImportsMAJCOM_ControleAction.Add(this);
						// The key field is written directly, which bypasses the IdArticle setter
						// and its already-assigned check; only the association's change
						// notification is raised.
						this._IdArticle = value.Id;
					}
					else
					{
						this._IdArticle = default(int);
					}
					this.SendPropertyChanged("ImportsMAJCOM_Article");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_ControleAction_ControleAction", Storage="_Systeme_ControleAction", ThisKey="IdControleAction", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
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
						previousValue.ImportsMAJCOM_ControleAction.Remove(this);
					}
					this._Systeme_ControleAction.Entity = value;
					if ((value != null))
					{
						value.ImportsMAJCOM_ControleAction.Add(this);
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
