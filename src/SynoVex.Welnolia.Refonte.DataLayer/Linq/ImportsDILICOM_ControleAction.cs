/*
 * Maps one row of the ImportsDILICOM.ControleAction table for LINQ to SQL. Each row links a
 * Systeme_ControleAction to an ImportsDILICOM_MouvementArticle and carries an XML context. Every
 * column setter raises PropertyChanging before a real change and PropertyChanged after it, and the
 * DataContext change tracker relies on that pair. Each link is held twice, as an integer key field
 * and as an EntityRef association. Assigning an association entity copies its Id into the key
 * field and registers this row in the parent's collection. Once an association is loaded or
 * assigned, setting its key directly is refused.
 */
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.ControleAction")]
	public class ImportsDILICOM_ControleAction : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every object and every property. Its empty name tells
		/// listeners that something is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdControleAction;
		
		private int _IdArticle;
		
		private System.Xml.Linq.XElement _Contexte;
		
		/// <summary>
		/// This starts as default, so HasLoadedOrAssignedValue is false until the association is
		/// loaded from the database or set through Systeme_ControleAction.
		/// </summary>
		private EntityRef<Systeme_ControleAction> _Systeme_ControleAction;
		
		private EntityRef<ImportsDILICOM_MouvementArticle> _ImportsDILICOM_MouvementArticle;
		
		public ImportsDILICOM_ControleAction()
		{
			this._Systeme_ControleAction = default(EntityRef<Systeme_ControleAction>);
			this._ImportsDILICOM_MouvementArticle = default(EntityRef<ImportsDILICOM_MouvementArticle>);
		}
		
		/// <summary>
		/// Identity column: the database supplies the value on insert and AutoSync.OnInsert reads
		/// it back into _Id, so a new row keeps its default 0 until SubmitChanges.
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
					// Once the association has been loaded or assigned (even to null), the key can
					// only change through Systeme_ControleAction. Otherwise the integer and the
					// reference would disagree.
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
					// The article link follows the same rule: once ImportsDILICOM_MouvementArticle
					// is loaded or assigned, change IdArticle only through that property.
					if (this._ImportsDILICOM_MouvementArticle.HasLoadedOrAssignedValue)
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
		/// update. The column is not nullable, so a value must be set before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Contexte", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Contexte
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
		/// DeleteOnNull means that setting this association to null marks the row for deletion on
		/// SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Systeme_ControleAction", ThisKey="IdControleAction", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Systeme_ControleAction Systeme_ControleAction
		{
			get
			{
				return this._Systeme_ControleAction.Entity;
			}
			set
			{
				Systeme_ControleAction previousValue = this._Systeme_ControleAction.Entity;
				// The second test lets the first assignment run even when the value equals the
				// current one. For example, assigning null to a never-loaded reference still
				// records it as assigned.
				if (((previousValue != value) 
							|| (this._Systeme_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection. A call back into this setter with null then finds
						// nothing to change.
						this._Systeme_ControleAction.Entity = null;
						previousValue.ImportsDILICOM_ControleAction.Remove(this);
					}
					this._Systeme_ControleAction.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_ControleAction.Add(this);
                        // This keeps the key in step with the reference: a parent with Id 7 sets
                        // _IdControleAction to 7, and null below resets it to 0. It writes the
                        // field, not the property, so the key setter's guard does not throw.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_MouvementArticle", Storage="_ImportsDILICOM_MouvementArticle", ThisKey="IdArticle", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsDILICOM_MouvementArticle ImportsDILICOM_MouvementArticle
		{
			get
			{
				return this._ImportsDILICOM_MouvementArticle.Entity;
			}
			set
			{
				ImportsDILICOM_MouvementArticle previousValue = this._ImportsDILICOM_MouvementArticle.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_MouvementArticle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_MouvementArticle.Entity = null;
						// This mirrors the Systeme_ControleAction setter: it leaves the old
						// movement's collection, joins the new one, and copies its Id into
						// _IdArticle (0 when null).
						previousValue.ImportsDILICOM_ControleAction.Remove(this);
					}
					this._ImportsDILICOM_MouvementArticle.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_ControleAction.Add(this);
                        this._IdArticle = value.Id;
					}
					else
					{
						this._IdArticle = default(int);
					}
					this.SendPropertyChanged("ImportsDILICOM_MouvementArticle");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Must run before a field changes, because LINQ to SQL change tracking uses this
		/// notification to keep the original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new event args on each call and does nothing when no handler is attached.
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
