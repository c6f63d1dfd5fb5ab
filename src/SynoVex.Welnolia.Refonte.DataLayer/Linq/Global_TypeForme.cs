/*
 * LINQ to SQL entity for one row of the Global.TypeForme table, holding four scalar columns and
 * fifteen child collections, each joined on the child's IdTypeForme column to this row's Id. The
 * scalar setters skip equal values and otherwise wrap the write between PropertyChanging and
 * PropertyChanged, so change tracking can capture the original state before the first edit. The
 * constructor builds every collection with its own attach and detach callback pair. Those
 * callbacks set or clear the child's Global_TypeForme reference, so adding or removing a child
 * here also updates the child's side. No association cascades deletes; all use NO ACTION.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;


namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.TypeForme")]
	public class Global_TypeForme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging raise in this class. Its empty property name tells
		/// listeners that a change is coming without saying which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		/// <summary>
		/// A second TinyInt column, so its values run from 0 to 255, like Id.
		/// </summary>
		private byte _Rang;
		
		/// <summary>
		/// Each EntitySet field below is created once in the constructor and never reassigned. The
		/// property setters only replace the contents through Assign.
		/// </summary>
		private EntitySet<ObvoLio_CollectiviteForme> _ObvoLio_CollectiviteForme;
		
		private EntitySet<ObvoLio_CongresForme> _ObvoLio_CongresForme;
		
		private EntitySet<ObvoLio_MatiereForme> _ObvoLio_MatiereForme;
		
		private EntitySet<ObvoLio_OeuvreForme> _ObvoLio_OeuvreForme;
		
		private EntitySet<ObvoLio_PersonneForme> _ObvoLio_PersonneForme;
		
		private EntitySet<ObvoLio_TitreForme> _ObvoLio_TitreForme;
		
		private EntitySet<Collectivite_Forme> _Collectivite_Forme;
		
		private EntitySet<Congres_Forme> _Congres_Forme;
		
		private EntitySet<Matiere_ChronologiqueForme> _Matiere_ChronologiqueForme;
		
		private EntitySet<Matiere_GenreFormeForme> _Matiere_GenreFormeForme;
		
		private EntitySet<Matiere_GeographiqueForme> _Matiere_GeographiqueForme;
		
		private EntitySet<Matiere_NomCommunForme> _Matiere_NomCommunForme;
		
		private EntitySet<Matiere_OeuvreForme> _Matiere_OeuvreForme;
		
		private EntitySet<Matiere_SerieForme> _Matiere_SerieForme;
		
		private EntitySet<Personne_Forme> _Personne_Forme;

		/// <summary>
		/// The fifteen sets must exist before any association property is read or assigned, because
		/// the getters return these fields directly and the setters call Assign on them.
		/// </summary>
		public Global_TypeForme()
		{
			// The callbacks are bound to this instance, so a set only ever writes references that
			// point at the Global_TypeForme that owns it.
			this._ObvoLio_CollectiviteForme = new EntitySet<ObvoLio_CollectiviteForme>(new Action<ObvoLio_CollectiviteForme>(this.attach_ObvoLio_CollectiviteForme), new Action<ObvoLio_CollectiviteForme>(this.detach_ObvoLio_CollectiviteForme));
			this._ObvoLio_CongresForme = new EntitySet<ObvoLio_CongresForme>(new Action<ObvoLio_CongresForme>(this.attach_ObvoLio_CongresForme), new Action<ObvoLio_CongresForme>(this.detach_ObvoLio_CongresForme));
			this._ObvoLio_MatiereForme = new EntitySet<ObvoLio_MatiereForme>(new Action<ObvoLio_MatiereForme>(this.attach_ObvoLio_MatiereForme), new Action<ObvoLio_MatiereForme>(this.detach_ObvoLio_MatiereForme));
			this._ObvoLio_OeuvreForme = new EntitySet<ObvoLio_OeuvreForme>(new Action<ObvoLio_OeuvreForme>(this.attach_ObvoLio_OeuvreForme), new Action<ObvoLio_OeuvreForme>(this.detach_ObvoLio_OeuvreForme));
			this._ObvoLio_PersonneForme = new EntitySet<ObvoLio_PersonneForme>(new Action<ObvoLio_PersonneForme>(this.attach_ObvoLio_PersonneForme), new Action<ObvoLio_PersonneForme>(this.detach_ObvoLio_PersonneForme));
			this._ObvoLio_TitreForme = new EntitySet<ObvoLio_TitreForme>(new Action<ObvoLio_TitreForme>(this.attach_ObvoLio_TitreForme), new Action<ObvoLio_TitreForme>(this.detach_ObvoLio_TitreForme));
			this._Collectivite_Forme = new EntitySet<Collectivite_Forme>(new Action<Collectivite_Forme>(this.attach_Collectivite_Forme), new Action<Collectivite_Forme>(this.detach_Collectivite_Forme));
			this._Congres_Forme = new EntitySet<Congres_Forme>(new Action<Congres_Forme>(this.attach_Congres_Forme), new Action<Congres_Forme>(this.detach_Congres_Forme));
			this._Matiere_ChronologiqueForme = new EntitySet<Matiere_ChronologiqueForme>(new Action<Matiere_ChronologiqueForme>(this.attach_Matiere_ChronologiqueForme), new Action<Matiere_ChronologiqueForme>(this.detach_Matiere_ChronologiqueForme));
			this._Matiere_GenreFormeForme = new EntitySet<Matiere_GenreFormeForme>(new Action<Matiere_GenreFormeForme>(this.attach_Matiere_GenreFormeForme), new Action<Matiere_GenreFormeForme>(this.detach_Matiere_GenreFormeForme));
			this._Matiere_GeographiqueForme = new EntitySet<Matiere_GeographiqueForme>(new Action<Matiere_GeographiqueForme>(this.attach_Matiere_GeographiqueForme), new Action<Matiere_GeographiqueForme>(this.detach_Matiere_GeographiqueForme));
			this._Matiere_NomCommunForme = new EntitySet<Matiere_NomCommunForme>(new Action<Matiere_NomCommunForme>(this.attach_Matiere_NomCommunForme), new Action<Matiere_NomCommunForme>(this.detach_Matiere_NomCommunForme));
			this._Matiere_OeuvreForme = new EntitySet<Matiere_OeuvreForme>(new Action<Matiere_OeuvreForme>(this.attach_Matiere_OeuvreForme), new Action<Matiere_OeuvreForme>(this.detach_Matiere_OeuvreForme));
			this._Matiere_SerieForme = new EntitySet<Matiere_SerieForme>(new Action<Matiere_SerieForme>(this.attach_Matiere_SerieForme), new Action<Matiere_SerieForme>(this.detach_Matiere_SerieForme));
			this._Personne_Forme = new EntitySet<Personne_Forme>(new Action<Personne_Forme>(this.attach_Personne_Forme), new Action<Personne_Forme>(this.detach_Personne_Forme));
		}

		/// <summary>
		/// Not database-generated, so the caller chooses the key before insert. A fresh instance
		/// holds 0.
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
				// Comparing first means that assigning the current key raises neither event and
				// leaves the entity unmodified.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The mapping marks the column non-null with up to 32 characters, but the setter accepts
		/// any string, including null, so those limits are left to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// String inequality compares content, so writing an equal string held in another
				// instance is also a no-op.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		/// <summary>
		/// The label here is limited to 30 characters, and the setter does not shorten or check it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
		/// Rang is an ordinary column with no key or generation flags, so it is written exactly as
		/// set.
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
				// As with the other columns, an unchanged value returns early, so no events fire.
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		/// <summary>
		/// Children of type ObvoLio_CollectiviteForme, matched where their IdTypeForme equals this
		/// Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CollectiviteForme_TypeForme", Storage="_ObvoLio_CollectiviteForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_CollectiviteForme> ObvoLio_CollectiviteForme
		{
			get
			{
				return this._ObvoLio_CollectiviteForme;
			}
			set
			{
				// Assign swaps the members of the existing set rather than the set itself, so the
				// callbacks from the constructor stay attached.
				this._ObvoLio_CollectiviteForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type ObvoLio_CongresForme, joined on IdTypeForme to this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CongresForme_TypeForme", Storage="_ObvoLio_CongresForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_CongresForme> ObvoLio_CongresForme
		{
			get
			{
				return this._ObvoLio_CongresForme;
			}
			set
			{
				this._ObvoLio_CongresForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type ObvoLio_MatiereForme, joined on IdTypeForme to this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MatiereForme_TypeForme", Storage="_ObvoLio_MatiereForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_MatiereForme> ObvoLio_MatiereForme
		{
			get
			{
				return this._ObvoLio_MatiereForme;
			}
			set
			{
				this._ObvoLio_MatiereForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type ObvoLio_OeuvreForme, joined on IdTypeForme to this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreForme_TypeForme", Storage="_ObvoLio_OeuvreForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_OeuvreForme> ObvoLio_OeuvreForme
		{
			get
			{
				return this._ObvoLio_OeuvreForme;
			}
			set
			{
				this._ObvoLio_OeuvreForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type ObvoLio_PersonneForme, joined on IdTypeForme to this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PersonneForme_TypeForme", Storage="_ObvoLio_PersonneForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_PersonneForme> ObvoLio_PersonneForme
		{
			get
			{
				return this._ObvoLio_PersonneForme;
			}
			set
			{
				this._ObvoLio_PersonneForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type ObvoLio_TitreForme, joined on IdTypeForme to this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_TypeForme", Storage="_ObvoLio_TitreForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_TitreForme> ObvoLio_TitreForme
		{
			get
			{
				return this._ObvoLio_TitreForme;
			}
			set
			{
				this._ObvoLio_TitreForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type Collectivite_Forme. Each child's IdTypeForme holds this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_TypeForme", Storage="_Collectivite_Forme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Forme> Collectivite_Forme
		{
			get
			{
				return this._Collectivite_Forme;
			}
			set
			{
				this._Collectivite_Forme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type Congres_Forme. Each child's IdTypeForme holds this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_TypeForme", Storage="_Congres_Forme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Forme> Congres_Forme
		{
			get
			{
				return this._Congres_Forme;
			}
			set
			{
				this._Congres_Forme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type Matiere_ChronologiqueForme, joined through IdTypeForme.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueForme_TypeForme", Storage="_Matiere_ChronologiqueForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_ChronologiqueForme> Matiere_ChronologiqueForme
		{
			get
			{
				return this._Matiere_ChronologiqueForme;
			}
			set
			{
				this._Matiere_ChronologiqueForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type Matiere_GenreFormeForme, joined through IdTypeForme.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeForme_TypeForme", Storage="_Matiere_GenreFormeForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GenreFormeForme> Matiere_GenreFormeForme
		{
			get
			{
				return this._Matiere_GenreFormeForme;
			}
			set
			{
				this._Matiere_GenreFormeForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type Matiere_GeographiqueForme, joined through IdTypeForme.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueForme_TypeForme", Storage="_Matiere_GeographiqueForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_GeographiqueForme> Matiere_GeographiqueForme
		{
			get
			{
				return this._Matiere_GeographiqueForme;
			}
			set
			{
				this._Matiere_GeographiqueForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type Matiere_NomCommunForme, joined through IdTypeForme.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunForme_TypeForme", Storage="_Matiere_NomCommunForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_NomCommunForme> Matiere_NomCommunForme
		{
			get
			{
				return this._Matiere_NomCommunForme;
			}
			set
			{
				this._Matiere_NomCommunForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type Matiere_OeuvreForme, joined through IdTypeForme.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreForme_TypeForme", Storage="_Matiere_OeuvreForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_OeuvreForme> Matiere_OeuvreForme
		{
			get
			{
				return this._Matiere_OeuvreForme;
			}
			set
			{
				this._Matiere_OeuvreForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type Matiere_SerieForme, joined through IdTypeForme.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieForme_TypeForme", Storage="_Matiere_SerieForme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_SerieForme> Matiere_SerieForme
		{
			get
			{
				return this._Matiere_SerieForme;
			}
			set
			{
				this._Matiere_SerieForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Children of type Personne_Forme, joined through IdTypeForme. Like every association
		/// here, deleting this row does not cascade to them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_TypeForme", Storage="_Personne_Forme", ThisKey="Id", OtherKey="IdTypeForme", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Forme> Personne_Forme
		{
			get
			{
				return this._Personne_Forme;
			}
			set
			{
				this._Personne_Forme.Assign(value);
			}
		}
		
		/// <summary>
		/// A handler on this event runs before each scalar write and before each child attach or
		/// detach.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called both by the scalar setters and by every attach and detach callback, so a change
		/// to any child collection also reports this parent as about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// The shared empty-name arguments are passed on each call, so no allocation
				// happens per change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised only by the scalar setters, after the field holds its new value. Collection
		/// changes never raise it.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new arguments object carries the exact property name, unlike the changing
				// event.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when an ObvoLio_CollectiviteForme is added to its set. It first raises
		/// PropertyChanging on this parent, then points the child's Global_TypeForme at this
		/// instance.
		/// </summary>
		private void attach_ObvoLio_CollectiviteForme(ObvoLio_CollectiviteForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		/// <summary>
		/// Runs on removal from the set. It raises PropertyChanging, then sets the child's
		/// Global_TypeForme to null.
		/// </summary>
		private void detach_ObvoLio_CollectiviteForme(ObvoLio_CollectiviteForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Same order for ObvoLio_CongresForme children: raise the changing event, then link the
		/// child to this parent.
		/// </summary>
		private void attach_ObvoLio_CongresForme(ObvoLio_CongresForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		/// <summary>
		/// Unlinks an ObvoLio_CongresForme child after raising the changing event.
		/// </summary>
		private void detach_ObvoLio_CongresForme(ObvoLio_CongresForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added ObvoLio_MatiereForme child to this parent.
		/// </summary>
		private void attach_ObvoLio_MatiereForme(ObvoLio_MatiereForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_ObvoLio_MatiereForme(ObvoLio_MatiereForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added ObvoLio_OeuvreForme child to this parent.
		/// </summary>
		private void attach_ObvoLio_OeuvreForme(ObvoLio_OeuvreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_ObvoLio_OeuvreForme(ObvoLio_OeuvreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added ObvoLio_PersonneForme child to this parent.
		/// </summary>
		private void attach_ObvoLio_PersonneForme(ObvoLio_PersonneForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_ObvoLio_PersonneForme(ObvoLio_PersonneForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added ObvoLio_TitreForme child to this parent.
		/// </summary>
		private void attach_ObvoLio_TitreForme(ObvoLio_TitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_ObvoLio_TitreForme(ObvoLio_TitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added Collectivite_Forme child to this parent, after the changing event.
		/// </summary>
		private void attach_Collectivite_Forme(Collectivite_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		/// <summary>
		/// Clears a removed Collectivite_Forme child's reference, after the changing event.
		/// </summary>
		private void detach_Collectivite_Forme(Collectivite_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added Congres_Forme child to this parent.
		/// </summary>
		private void attach_Congres_Forme(Congres_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_Congres_Forme(Congres_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added Matiere_ChronologiqueForme child to this parent.
		/// </summary>
		private void attach_Matiere_ChronologiqueForme(Matiere_ChronologiqueForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_Matiere_ChronologiqueForme(Matiere_ChronologiqueForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added Matiere_GenreFormeForme child to this parent.
		/// </summary>
		private void attach_Matiere_GenreFormeForme(Matiere_GenreFormeForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_Matiere_GenreFormeForme(Matiere_GenreFormeForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added Matiere_GeographiqueForme child to this parent.
		/// </summary>
		private void attach_Matiere_GeographiqueForme(Matiere_GeographiqueForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_Matiere_GeographiqueForme(Matiere_GeographiqueForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added Matiere_NomCommunForme child to this parent.
		/// </summary>
		private void attach_Matiere_NomCommunForme(Matiere_NomCommunForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_Matiere_NomCommunForme(Matiere_NomCommunForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added Matiere_OeuvreForme child to this parent.
		/// </summary>
		private void attach_Matiere_OeuvreForme(Matiere_OeuvreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_Matiere_OeuvreForme(Matiere_OeuvreForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added Matiere_SerieForme child to this parent.
		/// </summary>
		private void attach_Matiere_SerieForme(Matiere_SerieForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		private void detach_Matiere_SerieForme(Matiere_SerieForme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
		
		/// <summary>
		/// Links an added Personne_Forme child to this parent.
		/// </summary>
		private void attach_Personne_Forme(Personne_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = this;
		}
		
		/// <summary>
		/// Last detach callback. A removed Personne_Forme child's Global_TypeForme becomes null
		/// after PropertyChanging is raised here.
		/// </summary>
		private void detach_Personne_Forme(Personne_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeForme = null;
		}
	}
}
