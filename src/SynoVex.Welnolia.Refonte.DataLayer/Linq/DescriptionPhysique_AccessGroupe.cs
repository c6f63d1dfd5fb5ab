/*
 * LINQ to SQL entity for DescriptionPhysique.AccessGroupe, a group with a byte Id, a label
 * LibelleGroupe and a display Rang. It also exposes the DescriptionPhysique_AccessLibelle rows
 * whose IdGroupe equals its Id. Adding a row to that collection runs
 * attach_DescriptionPhysique_AccessLibelle, which sets the row's DescriptionPhysique_AccessGroupe
 * to this group; removing a row runs the detach callback, which sets it to null. Through that row
 * setter, the row's IdGroupe follows.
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

	/// <summary>
	/// classe générée pour la table 'DescriptionPhysique.AccessGroupe'.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="DescriptionPhysique.AccessGroupe")]
	public class DescriptionPhysique_AccessGroupe : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The key is TinyInt and not generated, so callers choose it, within the range 0 to 255.
		/// </summary>
		private byte _Id;
		
		private string _LibelleGroupe;
		
		private byte _Rang;
		
		private EntitySet<DescriptionPhysique_AccessLibelle> _DescriptionPhysique_AccessLibelle;
		
		public DescriptionPhysique_AccessGroupe()
		{
			// The attach and detach callbacks are wired to the collection here, and the collection
			// is never replaced afterwards.
			this._DescriptionPhysique_AccessLibelle = new EntitySet<DescriptionPhysique_AccessLibelle>(new Action<DescriptionPhysique_AccessLibelle>(this.attach_DescriptionPhysique_AccessLibelle), new Action<DescriptionPhysique_AccessLibelle>(this.detach_DescriptionPhysique_AccessLibelle));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleGroupe", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string LibelleGroupe
		{
			get
			{
				return this._LibelleGroupe;
			}
			set
			{
				if ((this._LibelleGroupe != value))
				{
					this.SendPropertyChanging();
					this._LibelleGroupe = value;
					this.SendPropertyChanged("LibelleGroupe");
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
		/// One-to-many side joined on Id = AccessLibelle.IdGroupe; the child class declares the
		/// same association name with IsForeignKey.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DescriptionPhysique.FK_AccessLibelle_AccessGroupe", Storage="_DescriptionPhysique_AccessLibelle", ThisKey="Id", OtherKey="IdGroupe", DeleteRule="NO ACTION")]
		public EntitySet<DescriptionPhysique_AccessLibelle> DescriptionPhysique_AccessLibelle
		{
			get
			{
				return this._DescriptionPhysique_AccessLibelle;
			}
			set
			{
				// Copies the given rows into the existing set, so each added or removed row passes
				// through the callbacks below.
				this._DescriptionPhysique_AccessLibelle.Assign(value);
			}
		}
		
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
		/// Setting the row's association also adds the row to this set; that nested Add finds the
		/// row already present, so it does not loop.
		/// </summary>
		private void attach_DescriptionPhysique_AccessLibelle(DescriptionPhysique_AccessLibelle entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_AccessGroupe = this;
		}
		
		/// <summary>
		/// Setting the row's association to null makes its setter remove the row from this group's
		/// set and reset its IdGroupe to 0.
		/// </summary>
		private void detach_DescriptionPhysique_AccessLibelle(DescriptionPhysique_AccessLibelle entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_AccessGroupe = null;
		}
	}
}
#pragma warning restore 1591
