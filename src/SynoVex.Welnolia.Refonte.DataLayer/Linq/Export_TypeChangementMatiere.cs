/*
 * Binds the Export.TypeChangementMatiere table to a LINQ to SQL entity whose Id is the primary key
 * and whose Export_IndexMatiere set holds the child rows joined on IdTypeChangementMatiere. Each
 * property write runs the same sequence: compare with the stored value, raise PropertyChanging,
 * store, then raise PropertyChanged with the property name. Membership changes in the child set
 * call back into this class, which fires its own changing notification and then points the child
 * at this instance or clears that reference.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.TypeChangementMatiere")]
	public class Export_TypeChangementMatiere : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		private EntitySet<Export_IndexMatiere> _Export_IndexMatiere;
		
		public Export_TypeChangementMatiere()
		{
			this._Export_IndexMatiere = new EntitySet<Export_IndexMatiere>(new Action<Export_IndexMatiere>(this.attach_Export_IndexMatiere), new Action<Export_IndexMatiere>(this.detach_Export_IndexMatiere));
		}
		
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
		
		/// <summary>
		/// Mapped as NVarChar(32) NOT NULL with CanBeNull false, so the column admits neither null
		/// nor text longer than 32 characters; the setter checks neither.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexMatiere_TypeChangementMatiere", Storage="_Export_IndexMatiere", ThisKey="Id", OtherKey="IdTypeChangementMatiere", DeleteRule="NO ACTION")]
		public EntitySet<Export_IndexMatiere> Export_IndexMatiere
		{
			get
			{
				return this._Export_IndexMatiere;
			}
			set
			{
				// Assign copies the given entities into the existing set, so the callbacks rewrite
				// the back-reference of each child that enters or leaves.
				this._Export_IndexMatiere.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		protected virtual void SendPropertyChanging()
		{
			// With no subscriber the event field is null and the call is skipped, so an instance
			// outside any DataContext can be edited without notifications.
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
		
		private void attach_Export_IndexMatiere(Export_IndexMatiere entity)
		{
			// The changing event goes out on the parent before the child is touched, so a listener
			// sees this entity as about to change first.
			this.SendPropertyChanging();
			entity.Export_TypeChangementMatiere = this;
		}
		
		private void detach_Export_IndexMatiere(Export_IndexMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Export_TypeChangementMatiere = null;
		}
	}
}
