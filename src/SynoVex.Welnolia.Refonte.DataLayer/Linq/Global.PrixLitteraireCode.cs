/*
 * Maps one row of the prize code table to an object that LINQ to SQL can query and track. It holds
 * three scalar columns keyed by a one-byte Id, plus two child collections whose rows point back
 * here through IdPrixLitteraireCode. Each scalar setter raises PropertyChanging before storing a
 * new value and PropertyChanged after it. The constructor builds both EntitySet fields with attach
 * and detach callbacks, so adding or removing a child also rewires that child's reference to this
 * code.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Table : Prix littéraire -&gt; Code
	/// </summary>
	[Table(Name="Global.PrixLitteraireCode")]
	public class Global_PrixLitteraireCode : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private byte _Id;
		
		private string _LibelleFr;
		
		private byte _Rang;
		
		private EntitySet<Auteur_PrixLitteraireObtenu> _Auteur_PrixLitteraireObtenu;
		
		private EntitySet<Oeuvre_PrixLitteraireObtenu> _Oeuvre_PrixLitteraireObtenu;

		public Global_PrixLitteraireCode()
		{
			// The callbacks run whenever a row enters or leaves the set, which keeps the child's
			// back-reference in step with the collection.
			_Auteur_PrixLitteraireObtenu = new EntitySet<Auteur_PrixLitteraireObtenu>(new Action<Auteur_PrixLitteraireObtenu>(this.attach_Auteur_PrixLitteraireObtenu), new Action<Auteur_PrixLitteraireObtenu>(this.detach_Auteur_PrixLitteraireObtenu));
			_Oeuvre_PrixLitteraireObtenu = new EntitySet<Oeuvre_PrixLitteraireObtenu>(new Action<Oeuvre_PrixLitteraireObtenu>(this.attach_Oeuvre_PrixLitteraireObtenu), new Action<Oeuvre_PrixLitteraireObtenu>(this.detach_Oeuvre_PrixLitteraireObtenu));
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
				// Assigning the same value does nothing and raises no events. For example, Id 5
				// set to 5 is ignored; set to 6, it raises PropertyChanging, stores 6, then raises
				// PropertyChanged("Id").
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[Column(Storage="_LibelleFr", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				// Strings compare by value here, so an equal but distinct string raises no events.
				// The 20-character limit is left to the database.
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		[Column(Storage="_Rang", DbType="TinyInt NOT NULL")]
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
		
		[Association(Name="FK_PrixLitteraireObtenu_PrixLitteraireCode", Storage="_Auteur_PrixLitteraireObtenu", ThisKey="Id", OtherKey="IdPrixLitteraireCode", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_PrixLitteraireObtenu> Auteur_PrixLitteraireObtenu
		{
			get
			{
				return this._Auteur_PrixLitteraireObtenu;
			}
			set
			{
				// Assign keeps the same EntitySet instance and changes only its contents, so the
				// attach and detach callbacks still fire.
				this._Auteur_PrixLitteraireObtenu.Assign(value);
			}
		}
		
		[Association(Name="FK_PrixLitteraireObtenu_PrixLitteraireCode", Storage="_Oeuvre_PrixLitteraireObtenu", ThisKey="Id", OtherKey="IdPrixLitteraireCode", DeleteRule="NO ACTION")]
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// One args object is shared by every instance and carries an empty property name, so
		/// listeners learn which property changed only from the following PropertyChanged.
		/// </summary>
		static private PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		#region Attachement / décroché
		private void attach_Auteur_PrixLitteraireObtenu(Auteur_PrixLitteraireObtenu entity)
		{
			// Reports this code as changing before the child is pointed at it.
			this.SendPropertyChanging();
			entity.Global_PrixLitteraireCode = this;
		}
		
		private void detach_Auteur_PrixLitteraireObtenu(Auteur_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			// This only clears the child's link when it leaves the set; the row itself is not
			// deleted here.
			entity.Global_PrixLitteraireCode = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Oeuvre_PrixLitteraireObtenu(Oeuvre_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Global_PrixLitteraireCode = this;
		}
		
		private void detach_Oeuvre_PrixLitteraireObtenu(Oeuvre_PrixLitteraireObtenu entity)
		{
			this.SendPropertyChanging();
			entity.Global_PrixLitteraireCode = null;
		}
		#endregion
	}
}
