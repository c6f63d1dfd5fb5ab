/*
 * Maps Global.PrixLitteraire rows, each with a caller-assigned short Id, a French label and a
 * rank. Each row holds two sets of records, Auteur_PrixLitteraireObtenu and
 * Oeuvre_PrixLitteraireObtenu, both matched on their IdPrixLitteraire column. Adding to or
 * removing from either set goes through the paired callbacks bound in the constructor. Those
 * callbacks raise this row's changing notice, then set or clear the item's Global_PrixLitteraire
 * reference.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using SynoVex.Welnolia.Refonte.DataLayer;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.PrixLitteraire")]
	public class Global_PrixLitteraire : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _LibelleFr;
		
		private short _Rang;
		
		private EntitySet<Auteur_PrixLitteraireObtenu> _Auteur_PrixLitteraireObtenu;
		
		private EntitySet<Oeuvre_PrixLitteraireObtenu> _Oeuvre_PrixLitteraireObtenu;
		
		public Global_PrixLitteraire()
		{
			this._Auteur_PrixLitteraireObtenu = new EntitySet<Auteur_PrixLitteraireObtenu>(new Action<Auteur_PrixLitteraireObtenu>(this.attach_Auteur_PrixLitteraireObtenu), new Action<Auteur_PrixLitteraireObtenu>(this.detach_Auteur_PrixLitteraireObtenu));
			this._Oeuvre_PrixLitteraireObtenu = new EntitySet<Oeuvre_PrixLitteraireObtenu>(new Action<Oeuvre_PrixLitteraireObtenu>(this.attach_Oeuvre_PrixLitteraireObtenu), new Action<Oeuvre_PrixLitteraireObtenu>(this.detach_Oeuvre_PrixLitteraireObtenu));
		}
		
		/// <summary>
		/// The database does not generate this value, so the caller must supply a distinct Id.
		/// SmallInt limits it to -32768 through 32767, the range of short.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// Rang is stored exactly as given. Nothing in this class sorts by it or checks its range
		/// beyond what short allows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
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
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		/// <summary>
		/// Both sets carry the relation name FK_PrixLitteraireObtenu_PrixLitteraire. Their storage
		/// fields and element types tell them apart.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_PrixLitteraire", Storage="_Auteur_PrixLitteraireObtenu", ThisKey="Id", OtherKey="IdPrixLitteraire", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_PrixLitteraireObtenu> Auteur_PrixLitteraireObtenu
		{
			get
			{
				return this._Auteur_PrixLitteraireObtenu;
			}
			set
			{
				// Assign clears the set and adds the supplied items, so the detach and attach
				// callbacks run for each item rather than being bypassed.
				this._Auteur_PrixLitteraireObtenu.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PrixLitteraireObtenu_PrixLitteraire", Storage="_Oeuvre_PrixLitteraireObtenu", ThisKey="Id", OtherKey="IdPrixLitteraire", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_PrixLitteraireObtenu> Oeuvre_PrixLitteraireObtenu
		{
			get
			{
				return this._Oeuvre_PrixLitteraireObtenu;
			}
			set
			{
				this._Oeuvre_PrixLitteraireObtenu.Assign(value);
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
		
		/// <summary>
		/// Only the three column setters call this. Changes to set membership raise the changing
		/// notice alone.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises the changing notice first, then sets the item's reference to this row, which
		/// keeps the Auteur record and the set in step.
		/// </summary>
		private void attach_Auteur_PrixLitteraireObtenu(Auteur_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Global_PrixLitteraire = this;
		}
		
		private void detach_Auteur_PrixLitteraireObtenu(Auteur_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Global_PrixLitteraire = null;
		}
		
		private void attach_Oeuvre_PrixLitteraireObtenu(Oeuvre_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Global_PrixLitteraire = this;
		}
		
		/// <summary>
		/// Mirrors the Auteur detach for Oeuvre records: null is assigned to the item's reference,
		/// and the item itself is not deleted.
		/// </summary>
		private void detach_Oeuvre_PrixLitteraireObtenu(Oeuvre_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Global_PrixLitteraire = null;
		}
	}
}
