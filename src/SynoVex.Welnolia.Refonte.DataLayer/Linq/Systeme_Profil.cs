/*
 * Maps one row of the Systeme.Profil table for LINQ to SQL, holding its key, its label and the two
 * child collections whose rows point back to it through IdProfil. Scalar setters raise
 * PropertyChanging before writing and PropertyChanged after, which is how a data context's change
 * tracker learns the row must be updated. Both EntitySet fields are built with attach and detach
 * callbacks, so adding a child to either collection sets that child's Systeme_Profil
 * back-reference to this profile, and removing it clears that reference. Both sides of each link
 * therefore stay in step whichever side is edited.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.Profil")]
	public class Systeme_Profil : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance is shared by every changing notification, so no allocation happens per
		/// change; its property name is empty, so handlers are not told which member is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Id;
		
		private string _Libelle;
		
		private EntitySet<Systeme_ProfilHabilitation> _Systeme_ProfilHabilitation;
		
		private EntitySet<Systeme_UtilisateurProfil> _Systeme_UtilisateurProfil;

		public Systeme_Profil()
		{
			// The first callback runs when an entity joins the set and the second when it leaves;
			// both rewrite the child's back-reference to this profile.
			this._Systeme_ProfilHabilitation = new EntitySet<Systeme_ProfilHabilitation>(new Action<Systeme_ProfilHabilitation>(this.attach_Systeme_ProfilHabilitation), new Action<Systeme_ProfilHabilitation>(this.detach_Systeme_ProfilHabilitation));
			this._Systeme_UtilisateurProfil = new EntitySet<Systeme_UtilisateurProfil>(new Action<Systeme_UtilisateurProfil>(this.attach_Systeme_UtilisateurProfil), new Action<Systeme_UtilisateurProfil>(this.detach_Systeme_UtilisateurProfil));
		}

		/// <summary>
		/// The key is limited to 16 characters in the database, which matches the IdProfil column
		/// on the child tables that join to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="VarChar(16) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Equal values return without raising either event, so reassigning the same value
				// does not mark the row as changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		/// <summary>
		/// ThisKey Id is matched against IdProfil on the child rows; DeleteRule records that the
		/// database deletes those rows with their profile.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ProfilHabilitation_Profil", Storage="_Systeme_ProfilHabilitation", ThisKey="Id", OtherKey="IdProfil", DeleteRule="CASCADE")]
		public EntitySet<Systeme_ProfilHabilitation> Systeme_ProfilHabilitation
		{
			get
			{
				return this._Systeme_ProfilHabilitation;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the
				// EntitySet instance, so the callbacks wired in the constructor stay attached.
				this._Systeme_ProfilHabilitation.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_UtilisateurProfil_Profil", Storage="_Systeme_UtilisateurProfil", ThisKey="Id", OtherKey="IdProfil", DeleteRule="CASCADE")]
		public EntitySet<Systeme_UtilisateurProfil> Systeme_UtilisateurProfil
		{
			get
			{
				return this._Systeme_UtilisateurProfil;
			}
			set
			{
				this._Systeme_UtilisateurProfil.Assign(value);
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Systeme_ProfilHabilitation(Systeme_ProfilHabilitation entity)
		{
			// The profile reports a pending change before the child is relinked, then the child's
			// setter points it here and copies this Id into its IdProfil.
			this.SendPropertyChanging();
			entity.Systeme_Profil = this;
		}
		
		private void detach_Systeme_ProfilHabilitation(Systeme_ProfilHabilitation entity)
		{
			// Setting the child's reference to null also empties its IdProfil, and the child's
			// mapping uses DeleteOnNull, so an orphaned row is scheduled for deletion.
			this.SendPropertyChanging();
			entity.Systeme_Profil = null;
		}
		
		private void attach_Systeme_UtilisateurProfil(Systeme_UtilisateurProfil entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Profil = this;
		}
		
		private void detach_Systeme_UtilisateurProfil(Systeme_UtilisateurProfil entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Profil = null;
		}
	}
}
