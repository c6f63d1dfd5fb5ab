/*
 * Maps each row of the Auteur.LiaisonDewey table, which ties an author to a Dewey entry and a
 * geographic notation, marked by OeuvreOuCritique. The row also stores a Rang and a
 * CodePaysLitterature. The first four columns together form the primary key, so those four values
 * are the row's identity. Three of those keys mirror an EntityRef association whose setter copies
 * the Id into the key and updates the other side's Auteur_LiaisonDewey collection. Each scalar
 * setter that has an association behind it throws once that association holds an entity. Every
 * real change passes through the partial hooks and the PropertyChanging and PropertyChanged
 * events, in that order.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.LiaisonDewey")]
	public partial class Auteur_LiaisonDewey : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared arguments with an empty name, reused for every PropertyChanging event, so only
		/// the object, not the member, is reported.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAuteur;
		
		private int _IdDewey;
		
		private int _IdNotationGeographique;
		
		private string _OeuvreOuCritique;
		
		private byte _Rang;
		
		private string _CodePaysLitterature;

		/// <summary>
		/// Each of these references starts empty in the constructor, which leaves its scalar key
		/// settable until an entity is assigned or loaded.
		/// </summary>
		private EntityRef<Auteur_Auteur> _Auteur_Auteur;
		
		private EntityRef<Indexation_Dewey> _Indexation_Dewey;
		
		private EntityRef<Indexation_NotationGeographique> _Indexation_NotationGeographique;
		
		partial void OnIdAuteurChanging(int value);
		partial void OnIdAuteurChanged();
		partial void OnIdDeweyChanging(int value);
		partial void OnIdDeweyChanged();
		partial void OnIdNotationGeographiqueChanging(int value);
		partial void OnIdNotationGeographiqueChanged();
		partial void OnOeuvreOuCritiqueChanging(string value);
		partial void OnOeuvreOuCritiqueChanged();
		partial void OnRangChanging(byte value);
		partial void OnRangChanged();
		partial void OnCodePaysLitteratureChanging(string value);
		partial void OnCodePaysLitteratureChanged();
		
		public Auteur_LiaisonDewey()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Indexation_Dewey = default(EntityRef<Indexation_Dewey>);
			this._Indexation_NotationGeographique = default(EntityRef<Indexation_NotationGeographique>);
		}
		
		/// <summary>
		/// First of four primary key columns. None is database generated, so the caller must set
		/// all four before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				// An unchanged value raises nothing, so the row is not reported as modified.
				if ((this._IdAuteur != value))
				{
					// With the author reference loaded or assigned, a direct key change would
					// contradict it, so ForeignKeyReferenceAlreadyHasValueException is thrown and
					// the change must go through Auteur_Auteur.
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAuteurChanging(value);
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
					this.OnIdAuteurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDewey", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdDewey
		{
			get
			{
				return this._IdDewey;
			}
			set
			{
				if ((this._IdDewey != value))
				{
					// Same rule for the Dewey key: once Indexation_Dewey holds a value, change it
					// there.
					if (this._Indexation_Dewey.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdDeweyChanging(value);
					this.SendPropertyChanging();
					this._IdDewey = value;
					this.SendPropertyChanged("IdDewey");
					this.OnIdDeweyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotationGeographique", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdNotationGeographique
		{
			get
			{
				return this._IdNotationGeographique;
			}
			set
			{
				if ((this._IdNotationGeographique != value))
				{
					// Same rule for the geographic notation key and
					// Indexation_NotationGeographique.
					if (this._Indexation_NotationGeographique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdNotationGeographiqueChanging(value);
					this.SendPropertyChanging();
					this._IdNotationGeographique = value;
					this.SendPropertyChanged("IdNotationGeographique");
					this.OnIdNotationGeographiqueChanged();
				}
			}
		}
		
		/// <summary>
		/// Key column of one character that has no association behind it, so it is never blocked by
		/// a reference. It is declared non-null, but the setter itself accepts null and compares
		/// strings by value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OeuvreOuCritique", DbType="VarChar(1) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string OeuvreOuCritique
		{
			get
			{
				return this._OeuvreOuCritique;
			}
			set
			{
				if ((this._OeuvreOuCritique != value))
				{
					this.OnOeuvreOuCritiqueChanging(value);
					this.SendPropertyChanging();
					this._OeuvreOuCritique = value;
					this.SendPropertyChanged("OeuvreOuCritique");
					this.OnOeuvreOuCritiqueChanged();
				}
			}
		}
		
		/// <summary>
		/// Byte column outside the key, limited to 0 to 255. A change here updates the row without
		/// touching its identity.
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
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		/// <summary>
		/// Two-character, non-null column outside the key. Like OeuvreOuCritique, the setter
		/// enforces neither the length nor the null rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodePaysLitterature", DbType="VarChar(2) NOT NULL", CanBeNull=false)]
		public string CodePaysLitterature
		{
			get
			{
				return this._CodePaysLitterature;
			}
			set
			{
				if ((this._CodePaysLitterature != value))
				{
					this.OnCodePaysLitteratureChanging(value);
					this.SendPropertyChanging();
					this._CodePaysLitterature = value;
					this.SendPropertyChanged("CodePaysLitterature");
					this.OnCodePaysLitteratureChanged();
				}
			}
		}
		
		/// <summary>
		/// Assigning an author detaches this row from the old author's Auteur_LiaisonDewey
		/// collection, attaches it to the new one, and writes the author's Id into IdAuteur. For
		/// example, author Id 7 gives IdAuteur 7, and null gives 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// An unchanged value still goes through when nothing was loaded or assigned, so a
				// first assignment, even of null, marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a re-entrant set to null from
						// the collection side finds nothing to change.
						this._Auteur_Auteur.Entity = null;
						previousValue.Auteur_LiaisonDewey.Remove(this);
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_LiaisonDewey.Add(this);
						// The field is written directly because the IdAuteur setter would throw
						// once the reference is assigned, so no IdAuteur event is raised.
						this._IdAuteur = value.Id;
					}
					else
					{
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the Dewey entry, through its Auteur_LiaisonDewey collection. A null
		/// value resets IdDewey to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Dewey", Storage="_Indexation_Dewey", ThisKey="IdDewey", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Dewey Indexation_Dewey
		{
			get
			{
				return this._Indexation_Dewey.Entity;
			}
			set
			{
				Indexation_Dewey previousValue = this._Indexation_Dewey.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_Dewey.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Dewey.Entity = null;
						previousValue.Auteur_LiaisonDewey.Remove(this);
					}
					this._Indexation_Dewey.Entity = value;
					if ((value != null))
					{
						value.Auteur_LiaisonDewey.Add(this);
						this._IdDewey = value.Id;
					}
					else
					{
						this._IdDewey = default(int);
					}
					this.SendPropertyChanged("Indexation_Dewey");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the geographic notation. It drives IdNotationGeographique and goes
		/// through that entity's Auteur_LiaisonDewey collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_NotationGeographique", Storage="_Indexation_NotationGeographique", ThisKey="IdNotationGeographique", OtherKey="Id", IsForeignKey=true)]
		public Indexation_NotationGeographique Indexation_NotationGeographique
		{
			get
			{
				return this._Indexation_NotationGeographique.Entity;
			}
			set
			{
				Indexation_NotationGeographique previousValue = this._Indexation_NotationGeographique.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_NotationGeographique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_NotationGeographique.Entity = null;
						previousValue.Auteur_LiaisonDewey.Remove(this);
					}
					this._Indexation_NotationGeographique.Entity = value;
					if ((value != null))
					{
						value.Auteur_LiaisonDewey.Add(this);
						this._IdNotationGeographique = value.Id;
					}
					else
					{
						this._IdNotationGeographique = default(int);
					}
					this.SendPropertyChanged("Indexation_NotationGeographique");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;		

		/// <summary>
		/// With no subscriber the event is skipped. Being virtual, the method lets a subclass add
		/// to the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new arguments on each call, naming the member just written.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
