/*
 * Maps the source table to a LINQ to SQL entity. It has a one-byte Id key, an internal code, a
 * French label and a rank, plus sixteen child collections whose rows each refer back to a source
 * through an IdSource column. Scalar setters raise PropertyChanging before a new value is stored
 * and PropertyChanged after it, and they skip both when the value is unchanged. Each collection
 * gets a pair of private callbacks in the constructor: adding a row points that row at this
 * source, and removing it clears the pointer, so both navigation sides stay consistent without the
 * caller setting either.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Table : Source
	/// </summary>
	[Table(Name="Global.Source")]
	public class Global_Source : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Primary key; as a TinyInt it holds 0 to 255, so at most 256 distinct sources can exist.
		/// </summary>
		private byte _Id;
		
		/// <summary>
		/// Required internal code, mapped to a column of up to 32 characters.
		/// </summary>
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		private byte _Rang;
		
		/// <summary>
		/// Child collections, one per table that carries an IdSource column. The constructor
		/// creates them once, and the property setters below change only their contents, never the
		/// field.
		/// </summary>
		private EntitySet<Auteur_Liaison> _Auteur_Liaison;
		
		private EntitySet<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntitySet<Congres_Congres> _Congres_Congres;
		
		private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntitySet<Enregistrement_FicheSupprime> _Enregistrement_FicheSupprime;
		
		private EntitySet<Matiere_Chronologique> _Matiere_Chronologique;
		
		private EntitySet<Matiere_GenreForme> _Matiere_GenreForme;
		
		private EntitySet<Matiere_Geographique> _Matiere_Geographique;
		
		private EntitySet<Matiere_NomCommun> _Matiere_NomCommun;
		
		private EntitySet<Matiere_Oeuvre> _Matiere_Oeuvre;
		
		private EntitySet<Matiere_Serie> _Matiere_Serie;
		
		private EntitySet<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		private EntitySet<Personne_Personne> _Personne_Personne;
		
		private EntitySet<Serie_Liaison> _Serie_Liaison;
		
		private EntitySet<Serie_Serie> _Serie_Serie;
		
		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;

		public Global_Source()
		{
			// Each set gets its own attach/detach pair. The delegates are bound to this instance,
			// so a row added here is linked to this source and no other.
			_Auteur_Liaison = new EntitySet<Auteur_Liaison>(new Action<Auteur_Liaison>(this.attach_Auteur_Liaison), new Action<Auteur_Liaison>(this.detach_Auteur_Liaison));
			_Collectivite_Collectivite = new EntitySet<Collectivite_Collectivite>(new Action<Collectivite_Collectivite>(this.attach_Collectivite_Collectivite), new Action<Collectivite_Collectivite>(this.detach_Collectivite_Collectivite));
			_Congres_Congres = new EntitySet<Congres_Congres>(new Action<Congres_Congres>(this.attach_Congres_Congres), new Action<Congres_Congres>(this.detach_Congres_Congres));
			_Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
			_Enregistrement_FicheSupprime = new EntitySet<Enregistrement_FicheSupprime>(new Action<Enregistrement_FicheSupprime>(this.attach_Enregistrement_FicheSupprime), new Action<Enregistrement_FicheSupprime>(this.detach_Enregistrement_FicheSupprime));
			_Matiere_Chronologique = new EntitySet<Matiere_Chronologique>(new Action<Matiere_Chronologique>(this.attach_Matiere_Chronologique), new Action<Matiere_Chronologique>(this.detach_Matiere_Chronologique));
			_Matiere_GenreForme = new EntitySet<Matiere_GenreForme>(new Action<Matiere_GenreForme>(this.attach_Matiere_GenreForme), new Action<Matiere_GenreForme>(this.detach_Matiere_GenreForme));
			_Matiere_Geographique = new EntitySet<Matiere_Geographique>(new Action<Matiere_Geographique>(this.attach_Matiere_Geographique), new Action<Matiere_Geographique>(this.detach_Matiere_Geographique));
			_Matiere_NomCommun = new EntitySet<Matiere_NomCommun>(new Action<Matiere_NomCommun>(this.attach_Matiere_NomCommun), new Action<Matiere_NomCommun>(this.detach_Matiere_NomCommun));
			_Matiere_Oeuvre = new EntitySet<Matiere_Oeuvre>(new Action<Matiere_Oeuvre>(this.attach_Matiere_Oeuvre), new Action<Matiere_Oeuvre>(this.detach_Matiere_Oeuvre));
			_Matiere_Serie = new EntitySet<Matiere_Serie>(new Action<Matiere_Serie>(this.attach_Matiere_Serie), new Action<Matiere_Serie>(this.detach_Matiere_Serie));
			_Oeuvre_Oeuvre = new EntitySet<Oeuvre_Oeuvre>(new Action<Oeuvre_Oeuvre>(this.attach_Oeuvre_Oeuvre), new Action<Oeuvre_Oeuvre>(this.detach_Oeuvre_Oeuvre));
			_Personne_Personne = new EntitySet<Personne_Personne>(new Action<Personne_Personne>(this.attach_Personne_Personne), new Action<Personne_Personne>(this.detach_Personne_Personne));
			_Serie_Liaison = new EntitySet<Serie_Liaison>(new Action<Serie_Liaison>(this.attach_Serie_Liaison), new Action<Serie_Liaison>(this.detach_Serie_Liaison));
			_Serie_Serie = new EntitySet<Serie_Serie>(new Action<Serie_Serie>(this.attach_Serie_Serie), new Action<Serie_Serie>(this.detach_Serie_Serie));
			_Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
		}
		
		[Column(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// An unchanged value exits early, so setting Id 3 to 3 raises nothing. Changing it
				// to 4 raises PropertyChanging, stores 4, then raises PropertyChanged with "Id".
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[Column(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				// String inequality compares by value, so a new string with the same characters
				// counts as no change. Length is not checked against NVarChar(32) here; that limit
				// is the database's to enforce.
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[Column(Storage="_LibelleFr", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				// Follows the same compare-then-notify order as CodeInterne, against a
				// 20-character column.
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		[Column(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				// An ordering value from 0 to 255; nothing in this class keeps it unique among
				// sources.
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		/// <summary>
		/// Links this source's Id to IdSource on each child row. The getter returns the live set,
		/// which LINQ to SQL fills on first use by default when the entity came from a DataContext.
		/// </summary>
		[Association(Name="FK_Liaison_Source", Storage="_Auteur_Liaison", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_Liaison> Auteur_Liaison
		{
			get
			{
				return this._Auteur_Liaison;
			}
			set
			{
				// Assign replaces the set's contents in place rather than the field. Rows leaving
				// go through detach and rows entering go through attach, so their Global_Source
				// links are updated as well.
				this._Auteur_Liaison.Assign(value);
			}
		}
		
		[Association(Name="FK_Collectivite_Source", Storage="_Collectivite_Collectivite", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Collectivite> Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite;
			}
			set
			{
				this._Collectivite_Collectivite.Assign(value);
			}
		}
		
		[Association(Name="FK_Congres_Source", Storage="_Congres_Congres", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		/// Uses the same Id-to-IdSource key pair as every other collection here; only the child
		/// table differs.
		/// </summary>
		[Association(Name="FK_Fiche_Source", Storage="_Enregistrement_Fiche", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		
		[Association(Name="FK_FicheSupprime_Source", Storage="_Enregistrement_FicheSupprime", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_FicheSupprime> Enregistrement_FicheSupprime
		{
			get
			{
				return this._Enregistrement_FicheSupprime;
			}
			set
			{
				this._Enregistrement_FicheSupprime.Assign(value);
			}
		}
		
		[Association(Name="FK_Chronologique_Source", Storage="_Matiere_Chronologique", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		
		[Association(Name="FK_GenreForme_Source", Storage="_Matiere_GenreForme", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		
		[Association(Name="FK_Geographique_Source", Storage="_Matiere_Geographique", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		
		[Association(Name="FK_NomCommun_Source", Storage="_Matiere_NomCommun", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		
		/// <summary>
		/// Reading this set gives the Matiere_Oeuvre rows whose IdSource equals this Id.
		/// </summary>
		[Association(Name="FK_Oeuvre_Source", Storage="_Matiere_Oeuvre", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		
		[Association(Name="FK_Serie_Source", Storage="_Matiere_Serie", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		
		[Association(Name="FK_Oeuvre_Source", Storage="_Oeuvre_Oeuvre", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_Oeuvre> Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre;
			}
			set
			{
				this._Oeuvre_Oeuvre.Assign(value);
			}
		}
		
		[Association(Name="FK_Personne_Source", Storage="_Personne_Personne", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		
		[Association(Name="FK_Liaison_Source", Storage="_Serie_Liaison", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Liaison> Serie_Liaison
		{
			get
			{
				return this._Serie_Liaison;
			}
			set
			{
				this._Serie_Liaison.Assign(value);
			}
		}
		
		[Association(Name="FK_Serie_Source", Storage="_Serie_Serie", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		
		/// <summary>
		/// This is the last of the sixteen collections, and like the others it is mapped with
		/// DeleteRule NO ACTION.
		/// </summary>
		[Association(Name="FK_ActeurJuridique_Source", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdSource", DeleteRule="NO ACTION")]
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
		
		/// <summary>
		/// The setters and every attach/detach callback raise this event. A DataContext listens to
		/// PropertyChanging so it can copy the entity's original values before the first change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			// With no subscribers, such as an entity not attached to a DataContext, the call does
			// nothing.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the shared changing args, a new args object is made for each call so that
				// it can carry the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Allocated once for the class, which spares an allocation on every setter call and every
		/// child attach or detach.
		/// </summary>
		static private PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		#region Attachement / décroché
		/// <summary>
		/// Runs when a row is added to Auteur_Liaison. The source first reports itself as changing,
		/// then the row's Global_Source is pointed here, so both sides of the link agree.
		/// </summary>
		private void attach_Auteur_Liaison(Auteur_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		/// <summary>
		/// Runs when a row leaves Auteur_Liaison and sets its Global_Source to null. The row stays
		/// in memory and is not deleted by this callback.
		/// </summary>
		private void detach_Auteur_Liaison(Auteur_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Congres_Congres(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Congres_Congres(Congres_Congres entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		/// <summary>
		/// Deleted-record rows are linked like any other child: this change notice comes first,
		/// then the back-reference.
		/// </summary>
		private void attach_Enregistrement_FicheSupprime(Enregistrement_FicheSupprime entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Enregistrement_FicheSupprime(Enregistrement_FicheSupprime entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Matiere_Chronologique(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Matiere_Chronologique(Matiere_Chronologique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Matiere_GenreForme(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Matiere_GenreForme(Matiere_GenreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Matiere_Geographique(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Matiere_Geographique(Matiere_Geographique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		/// <summary>
		/// The notice is raised on the source even though only the child's reference changes.
		/// </summary>
		private void attach_Matiere_NomCommun(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Matiere_NomCommun(Matiere_NomCommun entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Matiere_Oeuvre(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Matiere_Oeuvre(Matiere_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Matiere_Serie(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Matiere_Serie(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		/// <summary>
		/// Added Oeuvre_Oeuvre rows are pointed at this source so they can be navigated from either
		/// side.
		/// </summary>
		private void attach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		private void attach_Serie_Liaison(Serie_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Serie_Liaison(Serie_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		/// <summary>
		/// Serie_Serie rows receive the same treatment as Serie_Liaison rows above.
		/// </summary>
		private void attach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		private void detach_Serie_Serie(Serie_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
		
		#region Attachement / décroché
		/// <summary>
		/// Runs when a row is added to Societe_ActeurJuridique, the last child set wired in the
		/// constructor.
		/// </summary>
		private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = this;
		}
		
		/// <summary>
		/// Clears the row's Global_Source when it leaves the set; this source still reports itself
		/// as changing first.
		/// </summary>
		private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Global_Source = null;
		}
		#endregion
	}
}
