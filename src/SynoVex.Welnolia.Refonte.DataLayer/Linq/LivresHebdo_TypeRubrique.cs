/*
 * Maps a row of LivresHebdo.TypeRubrique: a lookup of rubrique types with an internal code and a
 * label, and the parent of LivresHebdo_SujetRubrique rows through their byte IdTypeRubrique.
 * Setters follow the guard, hook, PropertyChanging, write, PropertyChanged, hook order. The child
 * set's attach and detach callbacks assign each child's LivresHebdo_TypeRubrique reference, so
 * both sides stay consistent.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="LivresHebdo.TypeRubrique")]
	public partial class LivresHebdo_TypeRubrique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		private EntitySet<LivresHebdo_SujetRubrique> _LivresHebdo_SujetRubrique;

		partial void OnCreated();
		partial void OnIdChanging(byte value);
		partial void OnIdChanged();
		partial void OnCodeInterneChanging(string value);
		partial void OnCodeInterneChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();
		
		public LivresHebdo_TypeRubrique()
		{
			// The child set gets this object's attach and detach methods, so Add and Remove also
			// rewrite the child's reference.
			this._LivresHebdo_SujetRubrique = new EntitySet<LivresHebdo_SujetRubrique>(new Action<LivresHebdo_SujetRubrique>(this.attach_LivresHebdo_SujetRubrique), new Action<LivresHebdo_SujetRubrique>(this.detach_LivresHebdo_SujetRubrique));
			OnCreated();
		}
		
		/// <summary>
		/// This key is not database-generated, so the caller must assign it. As a byte it ranges
		/// from 0 to 255.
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
				// Changing Id does not update IdTypeRubrique on rubriques that are already linked,
				// because they copied the value when the link was made.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is NVarChar(32) and not nullable. This setter does not check the length.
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
					this.OnCodeInterneChanging(value);
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
					this.OnCodeInterneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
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
					this.OnLibelleChanging(value);
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
					this.OnLibelleChanged();
				}
			}
		}
		
		/// <summary>
		/// The set holds rubriques whose IdTypeRubrique equals this Id. It is declared with a
		/// CASCADE delete rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SujetRubrique_TypeRubrique", Storage="_LivresHebdo_SujetRubrique", ThisKey="Id", OtherKey="IdTypeRubrique", DeleteRule="CASCADE")]
		public EntitySet<LivresHebdo_SujetRubrique> LivresHebdo_SujetRubrique
		{
			get
			{
				return this._LivresHebdo_SujetRubrique;
			}
			set
			{
				// Assign refills the existing set instead of replacing it, so the callbacks keep
				// running.
				this._LivresHebdo_SujetRubrique.Assign(value);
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
		
		/// <summary>
		/// This runs on Add. The child's setter removes the child from its former type's set and
		/// copies this Id into IdTypeRubrique; if its Add back here calls this again, the child's
		/// guard sees this type already assigned and does nothing.
		/// </summary>
		private void attach_LivresHebdo_SujetRubrique(LivresHebdo_SujetRubrique entity)
		{
			this.SendPropertyChanging();
			entity.LivresHebdo_TypeRubrique = this;
		}
		
		/// <summary>
		/// On Remove, nulling the child's reference sets its IdTypeRubrique to 0 and, through
		/// DeleteOnNull, marks that rubrique for deletion on submit.
		/// </summary>
		private void detach_LivresHebdo_SujetRubrique(LivresHebdo_SujetRubrique entity)
		{
			this.SendPropertyChanging();
			entity.LivresHebdo_TypeRubrique = null;
		}
	}
}
#pragma warning restore 1591
