/*
 * Maps a row of Auteur.AuteurInconnu, which attaches a free-text Libelle to one author. IdAuteur
 * is both the primary key and the foreign key to Auteur_Auteur. Assigning the author reference
 * keeps IdAuteur in step and sets the author's Auteur_AuteurInconnu back-reference, and each write
 * raises PropertyChanging, then PropertyChanged.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.AuteurInconnu")]
	public class Auteur_AuteurInconnu : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAuteur;
		
		private string _Libelle;
		
		private EntityRef<Auteur_Auteur> _Auteur_Auteur;

		#region Constructor
		
		public Auteur_AuteurInconnu()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
		}
		
		#endregion

		#region	Properties

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				if ((this._IdAuteur != value))
				{
					// Once an author entity is loaded or assigned, IdAuteur can only change by
					// assigning a different author, which rewrites the key.
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
				}
			}
		}

		/// <summary>
		/// Mapped as NOT NULL with at most 500 characters; neither rule is checked in this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				// The comparison is by string value, so assigning an equal string raises no
				// events.
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AuteurInconnu_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// Assigning the same loaded author again skips the whole block, but a first
				// assignment always runs, even with null.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The link is broken on this side first, then the old author's
						// Auteur_AuteurInconnu is reset to null.
						this._Auteur_Auteur.Entity = null;
						previousValue.Auteur_AuteurInconnu = null;
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_AuteurInconnu = this;
						// The field is written directly because the IdAuteur setter would throw
						// now that the reference holds a value; an author with Id 7 gives IdAuteur
						// 7.
						this._IdAuteur = value.Id;
					}
					else
					{
						// A null author leaves the key at 0.
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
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
		#endregion
	}

}
