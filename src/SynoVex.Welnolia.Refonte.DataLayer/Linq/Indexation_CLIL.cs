/*
 * Maps a row of the Indexation.CLIL table for LINQ to SQL: a four-character code, a French label,
 * a rank and an optional parent in the same table, which together form a tree. The row is also the
 * target of link, computed and indexation rows, held in three EntitySets. The parent link is kept
 * from both ends. IdParentIndexation_CLIL on the child and the CLIL_Parent set on the parent
 * update each other through the attach and detach callbacks and the guarded association setter,
 * which also keeps IdParent in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.CLIL")]
	public class Indexation_CLIL : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		/// <summary>
		/// Nullable because a root has no parent; clearing the parent reference sets this back to
		/// null, not 0.
		/// </summary>
		private System.Nullable<int> _IdParent;
		
		private int _Rang;
		
		private EntitySet<Enregistrement_LiaisonCLIL> _Enregistrement_LiaisonCLIL;
		
		private EntityRef<Indexation_CLIL> _IdParentIndexation_CLIL;
		
		/// <summary>
		/// Holds the rows whose IdParent equals this row's Id, that is, its direct children in the
		/// tree.
		/// </summary>
		private EntitySet<Indexation_CLIL> _CLIL_Parent;
		
		private EntitySet<Indexation_CLILCalcul> _Indexation_CLILCalcul;
		
		private EntitySet<Indexation_IndexationFromCLIL> _Indexation_IndexationFromCLIL;

		public Indexation_CLIL()
		{
			this._Enregistrement_LiaisonCLIL = new EntitySet<Enregistrement_LiaisonCLIL>(new Action<Enregistrement_LiaisonCLIL>(this.attach_Enregistrement_LiaisonCLIL), new Action<Enregistrement_LiaisonCLIL>(this.detach_Enregistrement_LiaisonCLIL));
			this._IdParentIndexation_CLIL = default(EntityRef<Indexation_CLIL>);
			this._CLIL_Parent = new EntitySet<Indexation_CLIL>(new Action<Indexation_CLIL>(this.attach_CLIL_Parent), new Action<Indexation_CLIL>(this.detach_CLIL_Parent));
			this._Indexation_CLILCalcul = new EntitySet<Indexation_CLILCalcul>(new Action<Indexation_CLILCalcul>(this.attach_Indexation_CLILCalcul), new Action<Indexation_CLILCalcul>(this.detach_Indexation_CLILCalcul));
			this._Indexation_IndexationFromCLIL = new EntitySet<Indexation_IndexationFromCLIL>(new Action<Indexation_IndexationFromCLIL>(this.attach_Indexation_IndexationFromCLIL), new Action<Indexation_IndexationFromCLIL>(this.detach_Indexation_IndexationFromCLIL));
		}
		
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
		
		/// <summary>
		/// Char(4) is fixed width, so a shorter code is padded with spaces and read back padded,
		/// e.g. "AB" returns as "AB  ".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(4) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdParent", DbType="Int")]
		public System.Nullable<int> IdParent
		{
			get
			{
				return this._IdParent;
			}
			set
			{
				if ((this._IdParent != value))
				{
					// A loaded or assigned parent reference locks IdParent; reparent through
					// IdParentIndexation_CLIL instead.
					if (this._IdParentIndexation_CLIL.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdParent = value;
					this.SendPropertyChanged("IdParent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int NOT NULL")]
		public int Rang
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonCLIL_CLIL", Storage="_Enregistrement_LiaisonCLIL", ThisKey="Id", OtherKey="IdCLIL", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonCLIL> Enregistrement_LiaisonCLIL
		{
			get
			{
				return this._Enregistrement_LiaisonCLIL;
			}
			set
			{
				this._Enregistrement_LiaisonCLIL.Assign(value);
			}
		}
		
		/// <summary>
		/// There is no DeleteOnNull here, so setting the parent to null only turns the row into a
		/// root with IdParent null; the row is not deleted.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CLIL_Parent", Storage="_IdParentIndexation_CLIL", ThisKey="IdParent", OtherKey="Id", IsForeignKey=true)]
		public Indexation_CLIL IdParentIndexation_CLIL
		{
			get
			{
				return this._IdParentIndexation_CLIL.Entity;
			}
			set
			{
				Indexation_CLIL previousValue = this._IdParentIndexation_CLIL.Entity;
				// Trace for moving child C from parent P1 to P2: previousValue is P1, which
				// differs from P2, so the block runs. An assignment that equals the current loaded
				// parent is skipped.
				if (((previousValue != value) 
							|| (this._IdParentIndexation_CLIL.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference first means that when P1's detach_CLIL_Parent
						// sets C's parent to null, this setter compares null with null on an
						// assigned reference and returns at once.
						this._IdParentIndexation_CLIL.Entity = null;
						previousValue.CLIL_Parent.Remove(this);
					}
					this._IdParentIndexation_CLIL.Entity = value;
					if ((value != null))
					{
						// Adding C to P2's children runs attach_CLIL_Parent, which sets C's parent
						// to P2 again. The reference already holds P2, so that nested call does
						// nothing, and IdParent is then set to P2's Id.
						value.CLIL_Parent.Add(this);
						this._IdParent = value.Id;
					}
					else
					{
						this._IdParent = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdParentIndexation_CLIL");
				}
			}
		}
		
		/// <summary>
		/// This is the other end of FK_CLIL_Parent: this row's Id is matched against each child's
		/// IdParent. The declared NO ACTION rule means the database refuses to delete a parent that
		/// still has children.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CLIL_Parent", Storage="_CLIL_Parent", ThisKey="Id", OtherKey="IdParent", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_CLIL> CLIL_Parent
		{
			get
			{
				return this._CLIL_Parent;
			}
			set
			{
				this._CLIL_Parent.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CLILCalcul_CLIL", Storage="_Indexation_CLILCalcul", ThisKey="Id", OtherKey="IdCLIL", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_CLILCalcul> Indexation_CLILCalcul
		{
			get
			{
				return this._Indexation_CLILCalcul;
			}
			set
			{
				this._Indexation_CLILCalcul.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromCLIL_IdClil", Storage="_Indexation_IndexationFromCLIL", ThisKey="Id", OtherKey="IdClil", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromCLIL> Indexation_IndexationFromCLIL
		{
			get
			{
				return this._Indexation_IndexationFromCLIL;
			}
			set
			{
				this._Indexation_IndexationFromCLIL.Assign(value);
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
		
		/// <summary>
		/// The attach and detach pairs for the three other sets follow one pattern: report this row
		/// as changing, then point the entity's Indexation_CLIL at this row on add, or at null on
		/// removal.
		/// </summary>
		private void attach_Enregistrement_LiaisonCLIL(Enregistrement_LiaisonCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_CLIL = this;
		}
		
		private void detach_Enregistrement_LiaisonCLIL(Enregistrement_LiaisonCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_CLIL = null;
		}
		
		/// <summary>
		/// Runs when a row joins this row's children. It sets the child's parent reference to this
		/// row, and that setter detaches the child from any previous parent and copies this Id into
		/// its IdParent.
		/// </summary>
		private void attach_CLIL_Parent(Indexation_CLIL entity)
		{
			this.SendPropertyChanging();
			entity.IdParentIndexation_CLIL = this;
		}
		
		/// <summary>
		/// On removal from the children, the child's parent becomes null, so its IdParent becomes
		/// null and the child becomes a root.
		/// </summary>
		private void detach_CLIL_Parent(Indexation_CLIL entity)
		{
			this.SendPropertyChanging();
			entity.IdParentIndexation_CLIL = null;
		}
		
		private void attach_Indexation_CLILCalcul(Indexation_CLILCalcul entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_CLIL = this;
		}
		
		private void detach_Indexation_CLILCalcul(Indexation_CLILCalcul entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_CLIL = null;
		}

		private void attach_Indexation_IndexationFromCLIL(Indexation_IndexationFromCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_CLIL = this;
		}
		
		private void detach_Indexation_IndexationFromCLIL(Indexation_IndexationFromCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_CLIL = null;
		}
	}
}
