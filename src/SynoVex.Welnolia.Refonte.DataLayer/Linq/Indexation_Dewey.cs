/*
 * Maps one row of the Indexation.Dewey table for LINQ to SQL. Scalar columns sit in private fields
 * behind properties, and eight child collections hold the rows whose IdDewey refers to this row's
 * Id. Each scalar setter raises PropertyChanging before it writes and PropertyChanged after, so a
 * listening change tracker can record the old state and then see the new one. The constructor
 * wires each EntitySet to an attach and a detach handler, so adding a child to a collection, or
 * removing one, also rewrites that child's Indexation_Dewey reference.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.Dewey")]
	public class Indexation_Dewey : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name is raised for every PropertyChanging,
		/// so no allocation happens per change; listeners learn only that something on this entity
		/// is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key filled by the database; AutoSync.OnInsert reads it back after an
		/// insert, so on a new, unsaved entity it stays 0 until then.
		/// </summary>
		private int _Id;
		
		private string _Indice;
		
		private string _LibelleFr;
		
		private bool _NotationGeographique;
		
		private bool _OeuvreOuCritique;
		
		private bool _Indexable;
		
		private string _Note;

		/// <summary>
		/// Child rows of type Auteur_LiaisonDewey. This set and the seven below are created once in
		/// the constructor; their setters only refill them and never replace the instance.
		/// </summary>
		private EntitySet<Auteur_LiaisonDewey> _Auteur_LiaisonDewey;

		private EntitySet<Enregistrement_LiaisonDewey> _Enregistrement_LiaisonDewey;

		private EntitySet<Indexation_IndexationFromCLIL> _Indexation_IndexationFromCLIL;

		private EntitySet<Indexation_IndexationFromInterartSujet> _Indexation_IndexationFromInterartSujet;

		private EntitySet<Indexation_IndexationFromOLFID> _Indexation_IndexationFromOLFID;

		private EntitySet<Indexation_IndexationFromTHEMA> _Indexation_IndexationFromTHEMA;

		private EntitySet<Oeuvre_LiaisonDewey> _Oeuvre_LiaisonDewey;

		private EntitySet<Serie_LiaisonDewey> _Serie_LiaisonDewey;
		
		/// <summary>
		/// Each EntitySet receives this entity's attach and detach methods as its add and remove
		/// callbacks. Without them, a child put into or taken out of a collection would keep
		/// whatever Indexation_Dewey reference it had before.
		/// </summary>
		public Indexation_Dewey()
		{
			this._Auteur_LiaisonDewey = new EntitySet<Auteur_LiaisonDewey>(new Action<Auteur_LiaisonDewey>(this.attach_Auteur_LiaisonDewey), new Action<Auteur_LiaisonDewey>(this.detach_Auteur_LiaisonDewey));
			this._Enregistrement_LiaisonDewey = new EntitySet<Enregistrement_LiaisonDewey>(new Action<Enregistrement_LiaisonDewey>(this.attach_Enregistrement_LiaisonDewey), new Action<Enregistrement_LiaisonDewey>(this.detach_Enregistrement_LiaisonDewey));
			this._Indexation_IndexationFromCLIL = new EntitySet<Indexation_IndexationFromCLIL>(new Action<Indexation_IndexationFromCLIL>(this.attach_Indexation_IndexationFromCLIL), new Action<Indexation_IndexationFromCLIL>(this.detach_Indexation_IndexationFromCLIL));
			this._Indexation_IndexationFromInterartSujet = new EntitySet<Indexation_IndexationFromInterartSujet>(new Action<Indexation_IndexationFromInterartSujet>(this.attach_Indexation_IndexationFromInterartSujet), new Action<Indexation_IndexationFromInterartSujet>(this.detach_Indexation_IndexationFromInterartSujet));
			this._Indexation_IndexationFromOLFID = new EntitySet<Indexation_IndexationFromOLFID>(new Action<Indexation_IndexationFromOLFID>(this.attach_Indexation_IndexationFromOLFID), new Action<Indexation_IndexationFromOLFID>(this.detach_Indexation_IndexationFromOLFID));
			this._Indexation_IndexationFromTHEMA = new EntitySet<Indexation_IndexationFromTHEMA>(new Action<Indexation_IndexationFromTHEMA>(this.attach_Indexation_IndexationFromTHEMA), new Action<Indexation_IndexationFromTHEMA>(this.detach_Indexation_IndexationFromTHEMA));
			this._Oeuvre_LiaisonDewey = new EntitySet<Oeuvre_LiaisonDewey>(new Action<Oeuvre_LiaisonDewey>(this.attach_Oeuvre_LiaisonDewey), new Action<Oeuvre_LiaisonDewey>(this.detach_Oeuvre_LiaisonDewey));
			this._Serie_LiaisonDewey = new EntitySet<Serie_LiaisonDewey>(new Action<Serie_LiaisonDewey>(this.attach_Serie_LiaisonDewey), new Action<Serie_LiaisonDewey>(this.detach_Serie_LiaisonDewey));
		}
		
		/// <summary>
		/// A different value raises the changing event before the write, so the old value can still
		/// be captured. Assigning an equal value raises nothing and does not mark the entity
		/// changed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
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
		/// The DbType allows at most 16 characters and no null. This setter checks neither, so the
		/// limits apply only when the row is written to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indice", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string Indice
		{
			get
			{
				return this._Indice;
			}
			set
			{
				// The string != operator compares contents, so assigning an equal string that was
				// built elsewhere raises no events.
				if ((this._Indice != value))
				{
					this.SendPropertyChanging();
					this._Indice = value;
					this.SendPropertyChanged("Indice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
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
		/// A Bit NOT NULL column maps directly to bool; a new entity holds false until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NotationGeographique", DbType="Bit NOT NULL")]
		public bool NotationGeographique
		{
			get
			{
				return this._NotationGeographique;
			}
			set
			{
				if ((this._NotationGeographique != value))
				{
					this.SendPropertyChanging();
					this._NotationGeographique = value;
					this.SendPropertyChanged("NotationGeographique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OeuvreOuCritique", DbType="Bit NOT NULL")]
		public bool OeuvreOuCritique
		{
			get
			{
				return this._OeuvreOuCritique;
			}
			set
			{
				if ((this._OeuvreOuCritique != value))
				{
					this.SendPropertyChanging();
					this._OeuvreOuCritique = value;
					this.SendPropertyChanged("OeuvreOuCritique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indexable", DbType="Bit NOT NULL")]
		public bool Indexable
		{
			get
			{
				return this._Indexable;
			}
			set
			{
				if ((this._Indexable != value))
				{
					this.SendPropertyChanging();
					this._Indexable = value;
					this.SendPropertyChanged("Indexable");
				}
			}
		}
		
		/// <summary>
		/// Allows at most 600 characters and no null; as with the other text columns, this setter
		/// does not enforce either limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(600) NOT NULL", CanBeNull=false)]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
		/// <summary>
		/// Holds the rows whose IdDewey equals this Id. The DeleteRule of NO ACTION describes a
		/// relation that does not cascade deletes to these children.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Dewey", Storage="_Auteur_LiaisonDewey", ThisKey="Id", OtherKey="IdDewey", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_LiaisonDewey> Auteur_LiaisonDewey
		{
			get
			{
				return this._Auteur_LiaisonDewey;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence, so removed children
				// go through the detach handler and added ones through the attach handler, while
				// the property keeps returning the same set instance.
				this._Auteur_LiaisonDewey.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Dewey", Storage="_Enregistrement_LiaisonDewey", ThisKey="Id", OtherKey="IdDewey", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonDewey> Enregistrement_LiaisonDewey
		{
			get
			{
				return this._Enregistrement_LiaisonDewey;
			}
			set
			{
				this._Enregistrement_LiaisonDewey.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromCLIL_IdDewey", Storage="_Indexation_IndexationFromCLIL", ThisKey="Id", OtherKey="IdDewey", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromCLIL> Indexation_IndexationFromCLIL
		{
			get
			{
				return this._Indexation_IndexationFromCLIL;
			}
			set
			{
				this._Indexation_IndexationFromCLIL.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromInterartSujet_IdDewey", Storage="_Indexation_IndexationFromInterartSujet", ThisKey="Id", OtherKey="IdDewey", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromInterartSujet> Indexation_IndexationFromInterartSujet
		{
			get
			{
				return this._Indexation_IndexationFromInterartSujet;
			}
			set
			{
				this._Indexation_IndexationFromInterartSujet.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromOLFID_IdDewey", Storage="_Indexation_IndexationFromOLFID", ThisKey="Id", OtherKey="IdDewey", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromOLFID> Indexation_IndexationFromOLFID
		{
			get
			{
				return this._Indexation_IndexationFromOLFID;
			}
			set
			{
				this._Indexation_IndexationFromOLFID.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromTHEMA_IdDewey", Storage="_Indexation_IndexationFromTHEMA", ThisKey="Id", OtherKey="IdDewey", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromTHEMA> Indexation_IndexationFromTHEMA
		{
			get
			{
				return this._Indexation_IndexationFromTHEMA;
			}
			set
			{
				this._Indexation_IndexationFromTHEMA.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Dewey", Storage="_Oeuvre_LiaisonDewey", ThisKey="Id", OtherKey="IdDewey", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonDewey> Oeuvre_LiaisonDewey
		{
			get
			{
				return this._Oeuvre_LiaisonDewey;
			}
			set
			{
				this._Oeuvre_LiaisonDewey.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Dewey", Storage="_Serie_LiaisonDewey", ThisKey="Id", OtherKey="IdDewey", DeleteRule="NO ACTION")]
		public EntitySet<Serie_LiaisonDewey> Serie_LiaisonDewey
		{
			get
			{
				return this._Serie_LiaisonDewey;
			}
			set
			{
				this._Serie_LiaisonDewey.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skips raising when nobody listens. Every setter calls this before its write, so a
		/// listener still sees the entity holding its old value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A fresh args object carries the name of the changed property, unlike the shared,
		/// nameless args used for the changing event.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a child is added to Auteur_LiaisonDewey. The changing event fires on this
		/// owner first, then the child's Indexation_Dewey is pointed here so both ends of the
		/// relation agree.
		/// </summary>
		private void attach_Auteur_LiaisonDewey(Auteur_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = this;
		}
		
		/// <summary>
		/// Runs when a child is removed from the set; clearing the child's reference leaves it with
		/// no Indexation_Dewey on its side.
		/// </summary>
		private void detach_Auteur_LiaisonDewey(Auteur_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = null;
		}
		
		private void attach_Enregistrement_LiaisonDewey(Enregistrement_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = this;
		}
		
		private void detach_Enregistrement_LiaisonDewey(Enregistrement_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = null;
		}
		
		/// <summary>
		/// This pair and every pair below repeat the same pattern for another child type; each pair
		/// must stay wired to its own set in the constructor, or that collection stops updating its
		/// children.
		/// </summary>
		private void attach_Indexation_IndexationFromCLIL(Indexation_IndexationFromCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = this;
		}
		
		private void detach_Indexation_IndexationFromCLIL(Indexation_IndexationFromCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = null;
		}
		
		private void attach_Indexation_IndexationFromInterartSujet(Indexation_IndexationFromInterartSujet entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = this;
		}
		
		private void detach_Indexation_IndexationFromInterartSujet(Indexation_IndexationFromInterartSujet entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = null;
		}
		
		private void attach_Indexation_IndexationFromOLFID(Indexation_IndexationFromOLFID entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = this;
		}
		
		private void detach_Indexation_IndexationFromOLFID(Indexation_IndexationFromOLFID entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = null;
		}
		
		private void attach_Indexation_IndexationFromTHEMA(Indexation_IndexationFromTHEMA entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = this;
		}
		
		private void detach_Indexation_IndexationFromTHEMA(Indexation_IndexationFromTHEMA entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = null;
		}
		
		private void attach_Oeuvre_LiaisonDewey(Oeuvre_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = this;
		}
		
		private void detach_Oeuvre_LiaisonDewey(Oeuvre_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = null;
		}
		
		private void attach_Serie_LiaisonDewey(Serie_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = this;
		}
		
		private void detach_Serie_LiaisonDewey(Serie_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Dewey = null;
		}
	}
}
#pragma warning restore 1591
