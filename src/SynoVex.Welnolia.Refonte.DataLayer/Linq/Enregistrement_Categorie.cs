/*
 * Maps the Enregistrement.Categorie lookup, a byte-keyed category with an optional label, and
 * exposes the CalculUO and HistoriqueUO rows that refer to it. The constructor wires each child
 * collection to attach and detach callbacks. Adding a child to either collection points the
 * child's Enregistrement_Categorie at this category, and removing it sets that reference to null.
 * For a CalculUO child, the reference setter also copies this Id into its
 * IdCategorieEnregistrement.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Transactions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = "Enregistrement.Categorie")]
	public class Enregistrement_Categorie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private byte _Id;
		
		private string _LibelleCategorie;
		
		private EntitySet<Enregistrement_CalculUO> _Enregistrement_CalculUO;
		
		private EntitySet<Enregistrement_HistoriqueUO> _Enregistrement_HistoriqueUO;
		
    public Enregistrement_Categorie()
		{
			// The callbacks are bound here, once per instance, so every Add or Remove on either
			// collection reaches the child's reference.
			this._Enregistrement_CalculUO = new EntitySet<Enregistrement_CalculUO>(new Action<Enregistrement_CalculUO>(this.attach_Enregistrement_CalculUO), new Action<Enregistrement_CalculUO>(this.detach_Enregistrement_CalculUO));
			this._Enregistrement_HistoriqueUO = new EntitySet<Enregistrement_HistoriqueUO>(new Action<Enregistrement_HistoriqueUO>(this.attach_Enregistrement_HistoriqueUO), new Action<Enregistrement_HistoriqueUO>(this.detach_Enregistrement_HistoriqueUO));
		}
		
		[Column(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// The DbType has no NOT NULL and CanBeNull keeps its default, so the label may be null. It
		/// is limited to 150 characters.
		/// </summary>
		[Column(Storage="_LibelleCategorie", DbType="NVarChar(150)")]
		public string LibelleCategorie
		{
			get
			{
				return this._LibelleCategorie;
			}
			set
			{
				if ((this._LibelleCategorie != value))
				{
					this.SendPropertyChanging();
					this._LibelleCategorie = value;
					this.SendPropertyChanged("LibelleCategorie");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule NO ACTION is mapping metadata only: no cascade delete is declared for these
		/// CalculUO rows.
		/// </summary>
		[Association(Name="FK_CalculUO_Categorie", Storage="_Enregistrement_CalculUO", ThisKey="Id", OtherKey="IdCategorieEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_CalculUO> Enregistrement_CalculUO
		{
			get
			{
				return this._Enregistrement_CalculUO;
			}
			set
			{
				this._Enregistrement_CalculUO.Assign(value);
			}
		}
		
		[Association(Name="FK_HistoriqueUO_IdCategorie", Storage="_Enregistrement_HistoriqueUO", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_HistoriqueUO> Enregistrement_HistoriqueUO
		{
			get
			{
				return this._Enregistrement_HistoriqueUO;
			}
			set
			{
				this._Enregistrement_HistoriqueUO.Assign(value);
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
		
		private void attach_Enregistrement_CalculUO(Enregistrement_CalculUO entity)
		{
			// PropertyChanging is raised on the category before the child changes. Because of the
			// shared empty-name arguments, a listener learns only that this category is changing.
			this.SendPropertyChanging();
			// Assigning through the child's association property rather than its key lets the
			// child take its IdCategorieEnregistrement from this Id.
			entity.Enregistrement_Categorie = this;
		}
		
		private void detach_Enregistrement_CalculUO(Enregistrement_CalculUO entity)
		{
			this.SendPropertyChanging();
			// Clearing the child's reference leaves a CalculUO child's category key at 0. The
			// child row itself is not deleted.
			entity.Enregistrement_Categorie = null;
		}
		
		private void attach_Enregistrement_HistoriqueUO(Enregistrement_HistoriqueUO entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Categorie = this;
		}
		
		private void detach_Enregistrement_HistoriqueUO(Enregistrement_HistoriqueUO entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Categorie = null;
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
