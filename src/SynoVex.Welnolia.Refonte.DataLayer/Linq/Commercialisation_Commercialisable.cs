/*
 * Maps one row of the Commercialisation.Commercialisable table for LINQ to SQL: a
 * database-generated key, a TinyInt column, two nullable columns and six child collections keyed
 * on this row's Id. Each scalar setter does nothing when the value is unchanged; otherwise it
 * raises PropertyChanging, stores the value, then raises PropertyChanged with the property name.
 * The constructor builds every collection as an EntitySet with an attach and a detach callback.
 * When an item enters or leaves a set, its callback points the child's
 * Commercialisation_Commercialisable reference at this object or clears it, so both ends of each
 * link stay in step.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Commercialisation.Commercialisable")]
	public class Commercialisation_Commercialisable : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument instance with an empty property name is reused for every
		/// PropertyChanging raise, so no allocation happens per change, and listeners learn only
		/// that something on this object is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Filled by the database: AutoSync.OnInsert reads the identity back after an insert, so a
		/// new object holds 0 until then, and a child linked earlier copies whatever this field
		/// holds at the moment of linking.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// Stored as byte to match TinyInt NOT NULL, so the range is 0 to 255 and a new object
		/// starts at 0.
		/// </summary>
		private byte _IdTypeEntite;
		
		/// <summary>
		/// Null here stands for a NULL in the Int column; a new object starts null.
		/// </summary>
		private System.Nullable<int> _Ingres_so_irefsocie;

        private string _Ingres_co_cnonotice;

        /// <summary>
        /// Each EntitySet field below holds the child rows whose IdCommercialisable equals this
        /// row's Id, as the association attributes on the matching properties declare.
        /// </summary>
        private EntitySet<Commercialisation_LienHierarchie> _Commercialisation_LienHierarchie;

        private EntitySet<Commercialisation_LienHierarchieHeritage> _Commercialisation_LienHierarchieHeritage;

        private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntitySet<Serie_Serie> _Serie_Serie;
		
		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntitySet<Societe_Marque> _Societe_Marque;
		
		public Commercialisation_Commercialisable()
		{
            // Each set gets its attach and detach pair at construction, so the back-reference
            // fix-up is already in place before LINQ to SQL loads children or a caller adds them.
            this._Commercialisation_LienHierarchie = new EntitySet<Commercialisation_LienHierarchie>(new Action<Commercialisation_LienHierarchie>(this.attach_Commercialisation_LienHierarchie), new Action<Commercialisation_LienHierarchie>(this.detach_Commercialisation_LienHierarchie));
            this._Commercialisation_LienHierarchieHeritage = new EntitySet<Commercialisation_LienHierarchieHeritage>(new Action<Commercialisation_LienHierarchieHeritage>(this.attach_Commercialisation_LienHierarchieHeritage), new Action<Commercialisation_LienHierarchieHeritage>(this.detach_Commercialisation_LienHierarchieHeritage));
            this._Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
			this._Serie_Serie = new EntitySet<Serie_Serie>(new Action<Serie_Serie>(this.attach_Serie_Serie), new Action<Serie_Serie>(this.detach_Serie_Serie));
			this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
			this._Societe_Marque = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Societe_Marque), new Action<Societe_Marque>(this.detach_Societe_Marque));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
                // The guard skips both events when the value is the same: setting Id to 7 twice
                // raises a single PropertyChanging/PropertyChanged pair.
                if (this._Id != value)
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEntite", DbType="TinyInt NOT NULL")]
		public byte IdTypeEntite
		{
			get
			{
				return this._IdTypeEntite;
			}
			set
			{
                if (this._IdTypeEntite != value)
                {
                    this.SendPropertyChanging();
                    this._IdTypeEntite = value;
                    this.SendPropertyChanged("IdTypeEntite");
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_irefsocie", DbType="Int")]
		public System.Nullable<int> Ingres_so_irefsocie
		{
			get
			{
				return this._Ingres_so_irefsocie;
			}
			set
			{
                // This is the lifted nullable comparison: null against null counts as equal and
                // raises nothing, while null against 5 counts as different and raises both events.
                if ((this._Ingres_so_irefsocie != value))
                {
                    this.SendPropertyChanging();
                    this._Ingres_so_irefsocie = value;
                    this.SendPropertyChanged("Ingres_so_irefsocie");
                }
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Ingres_co_cnonotice", DbType = "NVarChar(10)")]
        public string Ingres_co_cnonotice
        {
            get
            {
                return this._Ingres_co_cnonotice;
            }
            set
            {
                // String != compares contents, so assigning an equal string held in another
                // instance raises no events; the 10-character limit from the column type is not
                // checked here.
                if (this._Ingres_co_cnonotice != value)
                {
                    this.SendPropertyChanging();
                    this._Ingres_co_cnonotice = value;
                    this.SendPropertyChanged("Ingres_co_cnonotice");
                }
            }
        }

        /// <summary>
        /// Parent side of the link: Id here matches IdCommercialisable on
        /// Commercialisation.LienHierarchie, and the NO ACTION rule means the database refuses to
        /// delete this row while child rows still refer to it.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_LienHierarchie_Commercialisable", Storage = "_Commercialisation_LienHierarchie", ThisKey = "Id", OtherKey = "IdCommercialisable", DeleteRule = "NO ACTION")]
        public EntitySet<Commercialisation_LienHierarchie> Commercialisation_LienHierarchie
        {
            get
            {
                return this._Commercialisation_LienHierarchie;
            }
            set
            {
                // Assign replaces the contents of the existing set rather than the set object, so
                // the attach and detach callbacks wired in the constructor still run for every
                // item that comes in or goes out.
                this._Commercialisation_LienHierarchie.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_LienHierarchieHeritage_Commercialisable", Storage = "_Commercialisation_LienHierarchieHeritage", ThisKey = "Id", OtherKey = "IdCommercialisable", DeleteRule = "NO ACTION")]
        public EntitySet<Commercialisation_LienHierarchieHeritage> Commercialisation_LienHierarchieHeritage
        {
            get
            {
                return this._Commercialisation_LienHierarchieHeritage;
            }
            set
            {
                this._Commercialisation_LienHierarchieHeritage.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_Fiche_Commercialisable", Storage = "_Enregistrement_Fiche", ThisKey = "Id", OtherKey = "IdCommercialisable", DeleteRule = "NO ACTION")]
        public EntitySet<Enregistrement_Fiche> Enregistrement_Fiche
        {
            get
            {
                return this._Enregistrement_Fiche;
            }
            set
            {
                this._Enregistrement_Fiche.Assign(value);
            }
        }
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Commercialisable", Storage="_Serie_Serie", ThisKey="Id", OtherKey="IdCommercialisable", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Serie> Serie_Serie
		{
			get
			{
				return this._Serie_Serie;
			}
			set
			{
				this._Serie_Serie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Commercialisable", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdCommercialisable", DeleteRule="NO ACTION")]
		public EntitySet<Societe_ActeurJuridique> Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique;
			}
			set
			{
				this._Societe_ActeurJuridique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Commercialisable", Storage="_Societe_Marque", ThisKey="Id", OtherKey="IdCommercialisable", DeleteRule="NO ACTION")]
		public EntitySet<Societe_Marque> Societe_Marque
		{
			get
			{
				return this._Societe_Marque;
			}
			set
			{
				this._Societe_Marque.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before scalar changes and also from every attach and detach callback, so adding
		/// or removing a child reports this parent as changing; with no subscriber nothing is
		/// raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, a new argument object is built per call so that it can carry
		/// the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Runs when an item is added to the set: after the parent reports a change, the child's
        /// setter removes the child from any earlier parent's set, stores this object and copies
        /// this Id into the child's IdCommercialisable.
        /// </summary>
        private void attach_Commercialisation_LienHierarchie(Commercialisation_LienHierarchie entity)
        {
            this.SendPropertyChanging();
            entity.Commercialisation_Commercialisable = this;
        }

        /// <summary>
        /// Runs when an item is removed: clearing the child's reference makes its setter reset
        /// IdCommercialisable to 0. When the removal itself started in that setter, the child's
        /// reference is already null, so this assignment falls through the setter's guard.
        /// </summary>
        private void detach_Commercialisation_LienHierarchie(Commercialisation_LienHierarchie entity)
        {
            this.SendPropertyChanging();
            entity.Commercialisation_Commercialisable = null;
        }

        private void attach_Commercialisation_LienHierarchieHeritage(Commercialisation_LienHierarchieHeritage entity)
        {
            this.SendPropertyChanging();
            entity.Commercialisation_Commercialisable = this;
        }

        private void detach_Commercialisation_LienHierarchieHeritage(Commercialisation_LienHierarchieHeritage entity)
        {
            this.SendPropertyChanging();
            entity.Commercialisation_Commercialisable = null;
        }

        /// <summary>
        /// The remaining pairs follow the same pattern for their child types; what happens next
        /// depends on the Commercialisation_Commercialisable setter of each child type.
        /// </summary>
        private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.Commercialisation_Commercialisable = this;
        }

        private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.Commercialisation_Commercialisable = null;
        }


		private void attach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Commercialisable = this;
		}
		
		private void detach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Commercialisable = null;
		}
		
		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Commercialisable = this;
		}
		
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Commercialisable = null;
		}
		
		private void attach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Commercialisable = this;
		}
		
		private void detach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Commercialisation_Commercialisable = null;
		}
	}
}
