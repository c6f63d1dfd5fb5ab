/*
 * Maps Global.NiveauLiaisonObvoLio rows, each with a one-byte Id, an optional internal code and a
 * French label. For each referring entity type it exposes an EntitySet of the rows that point at
 * this level. Each set is built in the constructor with a pair of callbacks: adding an item makes
 * it point back at this level, and removing it sets its reference to null. The column setters
 * raise PropertyChanging first and then PropertyChanged with the property name. The callbacks
 * raise only the changing notice.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using SynoVex.Welnolia.Refonte.DataLayer;

	/// <summary>
	/// Lookup table of link levels; ten entity types refer back to it through a NiveauLiaisonObvoLio
	/// column, and every relation uses NO ACTION, so a level still in use cannot be deleted.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.NiveauLiaisonObvoLio")]
	public class Global_NiveauLiaisonObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is reused for every changing notice. Its empty name tells a listener only
		/// that this level is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		/// <summary>
		/// Each EntitySet field is created once in the constructor and never replaced, so its
		/// attach and detach callbacks stay bound for the object's whole life.
		/// </summary>
		private EntitySet<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntitySet<Congres_Congres> _Congres_Congres;
		
		private EntitySet<Matiere_Chronologique> _Matiere_Chronologique;
		
		private EntitySet<Matiere_GenreForme> _Matiere_GenreForme;
		
		private EntitySet<Matiere_Geographique> _Matiere_Geographique;
		
		private EntitySet<Matiere_NomCommun> _Matiere_NomCommun;
		
		private EntitySet<Matiere_Oeuvre> _Matiere_Oeuvre;
		
		private EntitySet<Matiere_Serie> _Matiere_Serie;
		
		private EntitySet<Personne_Personne> _Personne_Personne;
		
		private EntitySet<Serie_Serie> _Serie_Serie;
		
		public Global_NiveauLiaisonObvoLio()
		{
			// The first callback runs when an item enters the set, and the second runs when it
			// leaves. The same pairing is repeated for each of the other sets below.
			this._Collectivite_Collectivite = new EntitySet<Collectivite_Collectivite>(new Action<Collectivite_Collectivite>(this.attach_Collectivite_Collectivite), new Action<Collectivite_Collectivite>(this.detach_Collectivite_Collectivite));
			this._Congres_Congres = new EntitySet<Congres_Congres>(new Action<Congres_Congres>(this.attach_Congres_Congres), new Action<Congres_Congres>(this.detach_Congres_Congres));
			this._Matiere_Chronologique = new EntitySet<Matiere_Chronologique>(new Action<Matiere_Chronologique>(this.attach_Matiere_Chronologique), new Action<Matiere_Chronologique>(this.detach_Matiere_Chronologique));
			this._Matiere_GenreForme = new EntitySet<Matiere_GenreForme>(new Action<Matiere_GenreForme>(this.attach_Matiere_GenreForme), new Action<Matiere_GenreForme>(this.detach_Matiere_GenreForme));
			this._Matiere_Geographique = new EntitySet<Matiere_Geographique>(new Action<Matiere_Geographique>(this.attach_Matiere_Geographique), new Action<Matiere_Geographique>(this.detach_Matiere_Geographique));
			this._Matiere_NomCommun = new EntitySet<Matiere_NomCommun>(new Action<Matiere_NomCommun>(this.attach_Matiere_NomCommun), new Action<Matiere_NomCommun>(this.detach_Matiere_NomCommun));
			this._Matiere_Oeuvre = new EntitySet<Matiere_Oeuvre>(new Action<Matiere_Oeuvre>(this.attach_Matiere_Oeuvre), new Action<Matiere_Oeuvre>(this.detach_Matiere_Oeuvre));
			this._Matiere_Serie = new EntitySet<Matiere_Serie>(new Action<Matiere_Serie>(this.attach_Matiere_Serie), new Action<Matiere_Serie>(this.detach_Matiere_Serie));
			this._Personne_Personne = new EntitySet<Personne_Personne>(new Action<Personne_Personne>(this.attach_Personne_Personne), new Action<Personne_Personne>(this.detach_Personne_Personne));
			this._Serie_Serie = new EntitySet<Serie_Serie>(new Action<Serie_Serie>(this.attach_Serie_Serie), new Action<Serie_Serie>(this.detach_Serie_Serie));
		}
		
		/// <summary>
		/// The database does not generate this value, so the caller chooses the Id. As a TinyInt it
		/// must fit between 0 and 255, which is the range of byte.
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
		/// The mapping has no CanBeNull=false and no NOT NULL in its DbType, so null is a valid
		/// value here, unlike LibelleFr.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32)")]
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
		
		/// <summary>
		/// The column type limits this to 40 characters. The property itself does not check the
		/// length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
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
		/// ThisKey Id is matched against each child's NiveauLiaisonObvoLio column. A child belongs
		/// to this set when that column equals this level's Id; for example, every
		/// Collectivite_Collectivite whose column holds 3 belongs to level 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_NiveauLiaisonObvoLio", Storage="_Collectivite_Collectivite", ThisKey="Id", OtherKey="NiveauLiaisonObvoLio", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Collectivite> Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite;
			}
			set
			{
				// Assign clears this set and adds the given items instead of swapping the
				// EntitySet object. The detach callback therefore runs for each old item and the
				// attach callback for each new one.
				this._Collectivite_Collectivite.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_NiveauLiaisonObvoLio", Storage="_Congres_Congres", ThisKey="Id", OtherKey="NiveauLiaisonObvoLio", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Congres> Congres_Congres
		{
			get
			{
				return this._Congres_Congres;
			}
			set
			{
				this._Congres_Congres.Assign(value);
			}
		}
		
		/// <summary>
		/// The relation name leaves out the Matiere prefix of the class. The storage field and the
		/// Id to NiveauLiaisonObvoLio key pair are what tie it to Matiere_Chronologique.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Chronologique_NiveauLiaisonObvoLio", Storage="_Matiere_Chronologique", ThisKey="Id", OtherKey="NiveauLiaisonObvoLio", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_Chronologique> Matiere_Chronologique
		{
			get
			{
				return this._Matiere_Chronologique;
			}
			set
			{
				this._Matiere_Chronologique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreForme_NiveauLiaisonObvoLio", Storage="_Matiere_GenreForme", ThisKey="Id", OtherKey="NiveauLiaisonObvoLio", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GenreForme> Matiere_GenreForme
		{
			get
			{
				return this._Matiere_GenreForme;
			}
			set
			{
				this._Matiere_GenreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Geographique_NiveauLiaisonObvoLio", Storage="_Matiere_Geographique", ThisKey="Id", OtherKey="NiveauLiaisonObvoLio", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_Geographique> Matiere_Geographique
		{
			get
			{
				return this._Matiere_Geographique;
			}
			set
			{
				this._Matiere_Geographique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommun_NiveauLiaisonObvoLio", Storage="_Matiere_NomCommun", ThisKey="Id", OtherKey="NiveauLiaisonObvoLio", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_NomCommun> Matiere_NomCommun
		{
			get
			{
				return this._Matiere_NomCommun;
			}
			set
			{
				this._Matiere_NomCommun.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_NiveauLiaisonObvoLio", Storage="_Matiere_Oeuvre", ThisKey="Id", OtherKey="NiveauLiaisonObvoLio", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_Oeuvre> Matiere_Oeuvre
		{
			get
			{
				return this._Matiere_Oeuvre;
			}
			set
			{
				this._Matiere_Oeuvre.Assign(value);
			}
		}
		
		/// <summary>
		/// Matiere_Serie and Serie_Serie both map to a relation named FK_Serie_NiveauLiaisonObvoLio;
		/// they stay apart only because their storage fields differ.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_NiveauLiaisonObvoLio", Storage="_Matiere_Serie", ThisKey="Id", OtherKey="NiveauLiaisonObvoLio", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_Serie> Matiere_Serie
		{
			get
			{
				return this._Matiere_Serie;
			}
			set
			{
				this._Matiere_Serie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_NiveauLiaisonObvoLio", Storage="_Personne_Personne", ThisKey="Id", OtherKey="NiveauLiaisonObvoLio", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Personne> Personne_Personne
		{
			get
			{
				return this._Personne_Personne;
			}
			set
			{
				this._Personne_Personne.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_NiveauLiaisonObvoLio", Storage="_Serie_Serie", ThisKey="Id", OtherKey="NiveauLiaisonObvoLio", DeleteRule="NO ACTION")]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is called before every column write and every attach or detach, so a listener
		/// always sees the state from before the change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Only the column setters raise this, each with its property's name. Adding or removing
		/// set items raises no PropertyChanged here.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// This runs when an item is added to Collectivite_Collectivite. It raises this level's
		/// changing notice first, then sets the item's reference to this level so both sides agree.
		/// </summary>
		private void attach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = this;
		}
		
		/// <summary>
		/// Setting the reference to null clears the item's NiveauLiaisonObvoLio key as well, so the
		/// item must be given another level before submit.
		/// </summary>
		private void detach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = null;
		}
		
		/// <summary>
		/// This is the Congres_Congres counterpart of the callbacks above: attach points the item
		/// at this level, and detach clears its reference.
		/// </summary>
		private void attach_Congres_Congres(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = this;
		}
		
		private void detach_Congres_Congres(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = null;
		}
		
		private void attach_Matiere_Chronologique(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = this;
		}
		
		private void detach_Matiere_Chronologique(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = null;
		}
		
		private void attach_Matiere_GenreForme(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = this;
		}
		
		private void detach_Matiere_GenreForme(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = null;
		}
		
		private void attach_Matiere_Geographique(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = this;
		}
		
		private void detach_Matiere_Geographique(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = null;
		}
		
		/// <summary>
		/// The Matiere_* callbacks keep the same order: the changing notice on this level comes
		/// first and the item's reference second, so the level is marked before any item changes.
		/// </summary>
		private void attach_Matiere_NomCommun(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = this;
		}
		
		private void detach_Matiere_NomCommun(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = null;
		}
		
		/// <summary>
		/// For example, adding a Matiere_Oeuvre to a level with Id 5 through Matiere_Oeuvre.Add
		/// runs this callback, which assigns that level to the item's reference.
		/// </summary>
		private void attach_Matiere_Oeuvre(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = this;
		}
		
		private void detach_Matiere_Oeuvre(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = null;
		}
		
		private void attach_Matiere_Serie(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = this;
		}
		
		private void detach_Matiere_Serie(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = null;
		}
		
		private void attach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = this;
		}
		
		private void detach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = null;
		}
		
		/// <summary>
		/// This is the last of the ten callback pairs. Each set has exactly one attach and one
		/// detach, named after the set.
		/// </summary>
		private void attach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = this;
		}
		
		/// <summary>
		/// Like every detach here, this does not delete the item. It only assigns null to the
		/// item's level reference.
		/// </summary>
		private void detach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_NiveauLiaisonObvoLio = null;
		}
	}
}
