/*
 * Maps a row of the Produit.TypeResultat table, a byte-keyed lookup with an internal code and a
 * label, and holds the Produit_Resultat rows whose IdTypeResultat matches its Id. The set's attach
 * and detach callbacks set or clear each result's Produit_TypeResultat reference, whose setter
 * then updates IdTypeResultat.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Produit.TypeResultat")]
	public class Produit_TypeResultat : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		private EntitySet<Produit_Resultat> _Produit_Resultat;
    
        public Produit_TypeResultat()
		{
			this._Produit_Resultat = new EntitySet<Produit_Resultat>(new Action<Produit_Resultat>(this.attach_Produit_Resultat), new Action<Produit_Resultat>(this.detach_Produit_Resultat));
		}
		
		/// <summary>
		/// Not generated by the database, so the caller sets Id, from 0 to 255, before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey = true)]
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
                    SendPropertyChanging();
					this._Id = value;
					SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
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
                    SendPropertyChanging();
					this._CodeInterne = value;
					SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
                    SendPropertyChanging();
					this._Libelle = value;
					SendPropertyChanged("Libelle");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule NO ACTION: unlike products, deleting a type does not cascade to its results
		/// in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Resultat_TypeResultat", Storage="_Produit_Resultat", ThisKey="Id", OtherKey="IdTypeResultat", DeleteRule="NO ACTION")]
		public EntitySet<Produit_Resultat> Produit_Resultat
		{
			get
			{
				return this._Produit_Resultat;
			}
			set
			{
				// Assign swaps the contents, detaching the current results and attaching value's
				// items.
				this._Produit_Resultat.Assign(value);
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
		
		private void attach_Produit_Resultat(Produit_Resultat entity)
		{
			// Setting the back-reference makes the result copy this Id into IdTypeResultat, so
			// type 3 gives IdTypeResultat 3.
			this.SendPropertyChanging();
			entity.Produit_TypeResultat = this;
		}
		
		private void detach_Produit_Resultat(Produit_Resultat entity)
		{
			// Clears the result's reference and sets its IdTypeResultat to 0; that side has no
			// DeleteOnNull, so the result is kept, not deleted.
			this.SendPropertyChanging();
			entity.Produit_TypeResultat = null;
		}
	}
}
