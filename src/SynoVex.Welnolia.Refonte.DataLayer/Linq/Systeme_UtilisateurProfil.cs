/*
 * Maps one row of the table Systeme.UtilisateurProfil for LINQ to SQL. Each row links a user to a
 * profile through the composite key IdUtilisateur plus IdProfil. Each key can be written directly
 * or through its reference property. The reference setters keep the key, the reference and the
 * parent's child collection in step. The key setters refuse to run once the matching reference is
 * loaded or assigned. Every write raises PropertyChanging before the field changes and
 * PropertyChanged after, so a subscribed tracker sees the old state first.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Systeme.UtilisateurProfil")]
	public class Systeme_UtilisateurProfil : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single args instance with an empty name serves every PropertyChanging call, because
		/// only the fact of a coming change is reported, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdUtilisateur;
		
		private string _IdProfil;
		
		private EntityRef<Systeme_Profil> _Systeme_Profil;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

	    public Systeme_UtilisateurProfil()
		{
			// A default EntityRef holds no entity and reports no loaded or assigned value, which
			// lets the first reference assignment pass the test in the setter even when it assigns
			// null.
			this._Systeme_Profil = default(EntityRef<Systeme_Profil>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		[Column(Storage="_IdUtilisateur", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					// Once a user is loaded or assigned, a raw key change would disagree with it,
					// so the setter throws. Change the user through Systeme_Utilisateur instead,
					// which writes the field directly.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[Column(Storage="_IdProfil", DbType="VarChar(16) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdProfil
		{
			get
			{
				return this._IdProfil;
			}
			set
			{
				if ((this._IdProfil != value))
				{
					if (this._Systeme_Profil.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProfil = value;
					this.SendPropertyChanged("IdProfil");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this row on submit when the reference is set to
		/// null, rather than keep it with a cleared key.
		/// </summary>
		[Association(Name="FK_UtilisateurProfil_Profil", Storage="_Systeme_Profil", ThisKey="IdProfil", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Systeme_Profil Systeme_Profil
		{
			get
			{
				return this._Systeme_Profil.Entity;
			}
			set
			{
				Systeme_Profil previousValue = this._Systeme_Profil.Entity;
				// The second test lets a first assignment run even when it equals the current
				// value, so an unset null reference becomes an assigned one.
				if (((previousValue != value) 
							|| (this._Systeme_Profil.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that, if the old profile's
						// removal callback writes back to this property, it finds null already
						// held and changes nothing.
						this._Systeme_Profil.Entity = null;
						previousValue.Systeme_UtilisateurProfil.Remove(this);
					}
					this._Systeme_Profil.Entity = value;
					if ((value != null))
					{
						value.Systeme_UtilisateurProfil.Add(this);
						// The key follows the new profile's Id. For example, a profile whose Id is
						// "ADM" leaves IdProfil equal to "ADM".
						this._IdProfil = value.Id;
					}
					else
					{
						// Clearing the reference leaves IdProfil null; with DeleteOnNull the row
						// is then deleted on submit.
						this._IdProfil = default(string);
					}
					this.SendPropertyChanged("Systeme_Profil");
				}
			}
		}
		
		[Association(Name="FK_UtilisateurProfil_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Systeme_UtilisateurProfil.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Systeme_UtilisateurProfil.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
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

	}
}
