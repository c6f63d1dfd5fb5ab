/*
 * Maps one row of Indexation.DeweyLH for LINQ to SQL: a smallint identity key, two text columns
 * and the collection of Indexation_DeweyLHCalcul rows whose IdDeweyLH refers to this row. Setters
 * raise the changing and changed events around each real change. The collection's attach and
 * detach handlers point each added child at this row, or clear the reference of a removed one, so
 * the child's own reference setter and this collection stay in step.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.DeweyLH")]
	public class Indexation_DeweyLH : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Smallint identity, so keys can reach at most 32767. The database assigns the value, and
		/// AutoSync.OnInsert copies it back after the insert.
		/// </summary>
		private short _Id;
		
		private string _Indice;
		
		private string _LibelleFr;

		/// <summary>
		/// Created once in the constructor; the property setter refills it through Assign instead
		/// of swapping in another set.
		/// </summary>
		private EntitySet<Indexation_DeweyLHCalcul> _Indexation_DeweyLHCalcul;
		
		public Indexation_DeweyLH()
		{
			this._Indexation_DeweyLHCalcul = new EntitySet<Indexation_DeweyLHCalcul>(new Action<Indexation_DeweyLHCalcul>(this.attach_Indexation_DeweyLHCalcul), new Action<Indexation_DeweyLHCalcul>(this.detach_Indexation_DeweyLHCalcul));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public short Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indice", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string Indice
		{
			get
			{
				return this._Indice;
			}
			set
			{
				if ((this._Indice != value))
				{
					this.SendPropertyChanging();
					this._Indice = value;
					this.SendPropertyChanged("Indice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DeweyLHCalcul_DeweyLH", Storage="_Indexation_DeweyLHCalcul", ThisKey="Id", OtherKey="IdDeweyLH", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_DeweyLHCalcul> Indexation_DeweyLHCalcul
		{
			get
			{
				return this._Indexation_DeweyLHCalcul;
			}
			set
			{
				this._Indexation_DeweyLHCalcul.Assign(value);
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
		
		private void attach_Indexation_DeweyLHCalcul(Indexation_DeweyLHCalcul entity)
		{
			this.SendPropertyChanging();
			// Setting the child's reference makes the child copy this Id into its IdDeweyLH and
			// drop itself from any earlier owner's set, as the child's setter does.
			entity.Indexation_DeweyLH = this;
		}
		
		private void detach_Indexation_DeweyLHCalcul(Indexation_DeweyLHCalcul entity)
		{
			this.SendPropertyChanging();
			// With a null reference, the child's setter resets its IdDeweyLH to 0.
			entity.Indexation_DeweyLH = null;
		}
	}
}
#pragma warning restore 1591
