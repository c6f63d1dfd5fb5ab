/*
 * Maps one row of Contact.Fonction for LINQ to SQL: a database-generated SmallInt key, a rank, two
 * codes, a label, and the Contact_Lien rows that reference it through IdFonction. The Contact_Lien
 * set is wired to attach and detach callbacks that set or clear each child's Contact_Fonction.
 * Scalar setters raise PropertyChanging and PropertyChanged only when the value differs.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Contact.Fonction")]
	public class Contact_Fonction : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private short _Rang;
		
		private string _CodeInterne;
		
		private string _CodeCalipse;
		
		private string _LibelleFr;
		
		private EntitySet<Contact_Lien> _Contact_Lien;
		
		public Contact_Fonction()
		{
			// Wiring the callbacks in the constructor means adds and removals on Contact_Lien keep
			// each child's Contact_Fonction in step from first use.
			this._Contact_Lien = new EntitySet<Contact_Lien>(new Action<Contact_Lien>(this.attach_Contact_Lien), new Action<Contact_Lien>(this.detach_Contact_Lien));
		}
		
		/// <summary>
		/// SmallInt holds at most 32767; Id is 0 until the insert, after which AutoSync.OnInsert
		/// copies the database value in.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		/// CanBeNull=false and NOT NULL declare the column required, but the setter itself checks
		/// neither null nor the 32-character limit.
		/// </summary>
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
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeCalipse", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeCalipse
		{
			get
			{
				return this._CodeCalipse;
			}
			set
			{
				if ((this._CodeCalipse != value))
				{
					this.SendPropertyChanging();
					this._CodeCalipse = value;
					this.SendPropertyChanged("CodeCalipse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Fonction", Storage="_Contact_Lien", ThisKey="Id", OtherKey="IdFonction", DeleteRule="NO ACTION")]
		public EntitySet<Contact_Lien> Contact_Lien
		{
			get
			{
				return this._Contact_Lien;
			}
			set
			{
				// Assign keeps the same EntitySet instance and swaps its contents, running detach
				// for dropped children and attach for added ones.
				this._Contact_Lien.Assign(value);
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
		
		private void attach_Contact_Lien(Contact_Lien entity)
		{
			// PropertyChanging on this entity is raised first, then the child's reference is
			// pointed here.
			this.SendPropertyChanging();
			entity.Contact_Fonction = this;
		}
		
		/// <summary>
		/// Clears the child's Contact_Fonction when it leaves the set, reversing
		/// attach_Contact_Lien.
		/// </summary>
		private void detach_Contact_Lien(Contact_Lien entity)
		{
			this.SendPropertyChanging();
			entity.Contact_Fonction = null;
		}
	}
}
#pragma warning restore 1591
