/*
 * Maps the Auteur.Categorie lookup table: categories keyed by a byte Id, each with a code, a
 * French label and a rank, plus the authors that point to it. Its Auteur_Auteur collection is the
 * parent side of FK_Auteur_Categorie. Adding or removing an author through the set calls attach or
 * detach, which rewrite that author's Auteur_Categorie reference.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.Categorie")]
	public class Auteur_Categorie : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private byte _Rang;
		
		private EntitySet<Auteur_Auteur> _Auteur_Auteur;

		#region Constructor
		
		public Auteur_Categorie()
		{
			// The two callbacks are handed to the set at construction, so every add and remove
			// made through it also updates the author side.
			this._Auteur_Auteur = new EntitySet<Auteur_Auteur>(new Action<Auteur_Auteur>(this.attach_Auteur_Auteur), new Action<Auteur_Auteur>(this.detach_Auteur_Auteur));
		}
		
		#endregion

		#region	Properties

		/// <summary>
		/// Mapped to TinyInt, so ids run from 0 to 255; unlike the link tables, there is no
		/// reference to check before this key changes.
		/// </summary>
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
		/// Byte rank column, limited to 0 to 255 like Id.
		/// </summary>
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
		/// Matches this Id against the authors' IdCategorie; this side is not the foreign key, and
		/// the delete rule recorded for the constraint is NO ACTION.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Auteur_Categorie", Storage="_Auteur_Auteur", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_Auteur> Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur;
			}
			set
			{
				// Assign replaces the set's contents with the given items instead of swapping the
				// EntitySet instance, so the attach and detach callbacks stay wired.
				this._Auteur_Auteur.Assign(value);
			}
		}
		#endregion

		#region INotifyPropertyChanging members
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		#endregion

		#region INotifyPropertyChanged members

		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Raises PropertyChanging on this category before the added author's Auteur_Categorie is
		/// pointed here.
		/// </summary>
		private void attach_Auteur_Auteur(Auteur_Auteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Categorie = this;
		}
		
		/// <summary>
		/// A removed author gets its category reference set to null; the author itself is not
		/// deleted here.
		/// </summary>
		private void detach_Auteur_Auteur(Auteur_Auteur entity)
		{
			this.SendPropertyChanging();
			entity.Auteur_Categorie = null;
		}
		#endregion
	}
}
