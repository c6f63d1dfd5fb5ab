/*
 * Maps a lookup table of availability values, keyed by a tinyint Id, with a code, a French label,
 * a rank and a short abbreviation. It also maps three child collections
 * (Enregistrement_Distribution, ImportsMAJCOM_Article and Onix_List65_Disponibilite) that point
 * back to this row. Column setters follow the compare, notify-changing, write, notify-changed
 * sequence used by the other mapped entities. Each collection is built with its own attach and
 * detach callbacks, which set or clear the child's Enregistrement_Disponibilite reference as items
 * are added or removed.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Disponibilite")]
	public class Enregistrement_Disponibilite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This shared argument object, with an empty property name, is reused for every
		/// PropertyChanging notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		private byte _Rang;
		
		private string _AbreviationFr;

        private EntitySet<Enregistrement_Distribution> _Enregistrement_Distribution;

        private EntitySet<ImportsMAJCOM_Article> _ImportsMAJCOM_Article;

        private EntitySet<Onix_List65_Disponibilite> _Onix_List65_Disponibilite;

		public Enregistrement_Disponibilite()
		{
			// Each of the three sets gets its own callback pair. All three pairs write the same
			// Enregistrement_Disponibilite property on the child type concerned.
			this._Enregistrement_Distribution = new EntitySet<Enregistrement_Distribution>(new Action<Enregistrement_Distribution>(this.attach_Enregistrement_Distribution), new Action<Enregistrement_Distribution>(this.detach_Enregistrement_Distribution));
            this._ImportsMAJCOM_Article = new EntitySet<ImportsMAJCOM_Article>(new Action<ImportsMAJCOM_Article>(this.attach_ImportsMAJCOM_Article), new Action<ImportsMAJCOM_Article>(this.detach_ImportsMAJCOM_Article));
            this._Onix_List65_Disponibilite = new EntitySet<Onix_List65_Disponibilite>(new Action<Onix_List65_Disponibilite>(this.attach_Onix_List65_Disponibilite), new Action<Onix_List65_Disponibilite>(this.detach_Onix_List65_Disponibilite));
		}
		
		/// <summary>
		/// Unlike an identity key, this Id is not generated by the database. The caller must set it
		/// before insert, within the byte range 0 to 255.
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
		
		/// <summary>
		/// CanBeNull=false declares the column non-nullable in the mapping, and the database caps
		/// it at 32 characters.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		/// Rang is a required byte, so it ranges from 0 to 255.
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
		/// The abbreviation is limited to five characters by its column type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbreviationFr", DbType="NVarChar(5) NOT NULL", CanBeNull=false)]
		public string AbreviationFr
		{
			get
			{
				return this._AbreviationFr;
			}
			set
			{
				if ((this._AbreviationFr != value))
				{
					this.SendPropertyChanging();
					this._AbreviationFr = value;
					this.SendPropertyChanged("AbreviationFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Distribution_Disponibilite", Storage="_Enregistrement_Distribution", ThisKey="Id", OtherKey="IdDisponibilite", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Distribution> Enregistrement_Distribution
		{
			get
			{
				return this._Enregistrement_Distribution;
			}
			set
			{
				this._Enregistrement_Distribution.Assign(value);
			}
		}
		
		/// <summary>
		/// This association matches ImportsMAJCOM_Article rows on their IdDisponibilite column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_Article_Disponibilite", Storage="_ImportsMAJCOM_Article", ThisKey="Id", OtherKey="IdDisponibilite", DeleteRule="NO ACTION")]
		public EntitySet<ImportsMAJCOM_Article> ImportsMAJCOM_Article
		{
			get
			{
				return this._ImportsMAJCOM_Article;
			}
			set
			{
				this._ImportsMAJCOM_Article.Assign(value);
			}
		}
		
		/// <summary>
		/// These children are matched on IdEnregistrementDisponibiliteCalipse, not on a column
		/// named IdDisponibilite as in the other two associations.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OnixList150_Categorie.FK_Enregistrement_Disponibilite", Storage="_Onix_List65_Disponibilite", ThisKey="Id", OtherKey="IdEnregistrementDisponibiliteCalipse", DeleteRule="NO ACTION")]
		public EntitySet<Onix_List65_Disponibilite> Onix_List65_Disponibilite
		{
			get
			{
				return this._Onix_List65_Disponibilite;
			}
			set
			{
				this._Onix_List65_Disponibilite.Assign(value);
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
        /// The change notice is raised first, then the child is pointed at this availability row.
        /// </summary>
        private void attach_Enregistrement_Distribution(Enregistrement_Distribution entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_Disponibilite = this;
        }
        
        /// <summary>
        /// Removal clears the child's reference to null.
        /// </summary>
        private void detach_Enregistrement_Distribution(Enregistrement_Distribution entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_Disponibilite = null;
        }

        /// <summary>
        /// This callback uses the same pattern for import articles: the notice is raised first,
        /// then the back-reference is set.
        /// </summary>
        private void attach_ImportsMAJCOM_Article(ImportsMAJCOM_Article entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_Disponibilite = this;
        }

        private void detach_ImportsMAJCOM_Article(ImportsMAJCOM_Article entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_Disponibilite = null;
        }
        
        /// <summary>
        /// This callback uses the same pattern for the Onix rows that reference this availability
        /// row.
        /// </summary>
        private void attach_Onix_List65_Disponibilite(Onix_List65_Disponibilite entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_Disponibilite = this;
        }
        
        private void detach_Onix_List65_Disponibilite(Onix_List65_Disponibilite entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_Disponibilite = null;
        }
	}
}
#pragma warning restore 1591
