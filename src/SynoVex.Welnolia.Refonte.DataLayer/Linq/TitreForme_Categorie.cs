/*
 * Maps one row of TitreForme.Categorie: a byte-keyed category with an internal code and a French
 * label. It also holds the two child collections that point to it through their IdCategorie
 * columns. Each collection is an EntitySet built in the constructor with attach and detach
 * callbacks. Adding a child to a collection therefore sets the child's TitreForme_Categorie
 * reference to this category, and removing it sets that reference to null. The category holds no
 * foreign key of its own, so its scalar setters only raise PropertyChanging, store and raise
 * PropertyChanged.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="TitreForme.Categorie")]
	public class TitreForme_Categorie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		private EntitySet<Enregistrement_RedactionLiaisonTitreForme> _Enregistrement_RedactionLiaisonTitreForme;
		
		private EntitySet<TitreForme_TitreForme> _TitreForme_TitreForme;

	    public TitreForme_Categorie()
		{
			// The callbacks are bound here, once, so every later Add, Remove or Assign on either
			// set runs them. The collection setters use Assign to keep these callbacks, since a
			// new set instance would not carry them.
			this._Enregistrement_RedactionLiaisonTitreForme = new EntitySet<Enregistrement_RedactionLiaisonTitreForme>(new Action<Enregistrement_RedactionLiaisonTitreForme>(this.attach_Enregistrement_RedactionLiaisonTitreForme), new Action<Enregistrement_RedactionLiaisonTitreForme>(this.detach_Enregistrement_RedactionLiaisonTitreForme));
			this._TitreForme_TitreForme = new EntitySet<TitreForme_TitreForme>(new Action<TitreForme_TitreForme>(this.attach_TitreForme_TitreForme), new Action<TitreForme_TitreForme>(this.detach_TitreForme_TitreForme));
		}
		
		/// <summary>
		/// Id is not marked as database-generated, so the caller must set it before the row is
		/// inserted.
		/// </summary>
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
		/// NOT NULL with CanBeNull=false means a null code is rejected when the row is submitted,
		/// even though the setter accepts it.
		/// </summary>
		[Column(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[Column(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
		/// DeleteRule records the database's rule for this foreign key; the setter below fills the
		/// existing set rather than replacing it.
		/// </summary>
		[Association(Name="FK_RedactionLiaisonTitreForme_Categorie", Storage="_Enregistrement_RedactionLiaisonTitreForme", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionLiaisonTitreForme> Enregistrement_RedactionLiaisonTitreForme
		{
			get
			{
				return this._Enregistrement_RedactionLiaisonTitreForme;
			}
			set
			{
				// Assign replaces the set's contents with those of value, and the children leave
				// and enter through the same detach and attach callbacks.
				this._Enregistrement_RedactionLiaisonTitreForme.Assign(value);
			}
		}
		
		[Association(Name="FK_TitreForme_Categorie", Storage="_TitreForme_TitreForme", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_TitreForme> TitreForme_TitreForme
		{
			get
			{
				return this._TitreForme_TitreForme;
			}
			set
			{
				this._TitreForme_TitreForme.Assign(value);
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
		private void attach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			// Raising PropertyChanging tells a tracker that this category is about to change
			// before the child is relinked. No PropertyChanged follows.
			this.SendPropertyChanging();
			// Sets the child's side of the link, so the child's reference agrees with the
			// collection it was just added to.
			entity.TitreForme_Categorie = this;
		}
		
		private void detach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			// Mirrors attach: the removed child's reference is cleared so it no longer points
			// here.
			entity.TitreForme_Categorie = null;
		}
		private void attach_TitreForme_TitreForme(TitreForme_TitreForme entity)
		{
			this.SendPropertyChanging();
			// Same pattern as for the redaction children: the child's reference is set to match
			// its new collection.
			entity.TitreForme_Categorie = this;
		}
		
		private void detach_TitreForme_TitreForme(TitreForme_TitreForme entity)
		{
			this.SendPropertyChanging();
			// The removed child's reference is cleared, matching its removal from this collection.
			entity.TitreForme_Categorie = null;
		}
	}
}
