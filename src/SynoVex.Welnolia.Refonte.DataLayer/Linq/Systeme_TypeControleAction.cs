/*
 * Maps the Systeme.TypeControleAction table: a caller-supplied short key, code, label, flags,
 * priority, and two foreign keys into Systeme_Habilitation, one for read access and one for action
 * access. Each foreign key is reachable both as a raw string column and as an EntityRef navigation
 * property. The navigation setter writes the string, and the string setter refuses to change once
 * the reference is loaded or assigned. Two child collections, control actions and their history,
 * join on IdType; their attach and detach callbacks set the child's Systeme_TypeControleAction.
 * Every setter raises PropertyChanging before and PropertyChanged after a real change.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.TypeControleAction")]
	public class Systeme_TypeControleAction : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		private bool _Bloquant;
		
		private byte _Priorite;
		
		private bool _Forcage;
		
		private string _HabilitationLecture;
		
		private string _HabilitationAction;
		
		private string _NoSpec;
		
		private EntitySet<Systeme_ControleAction> _Systeme_ControleAction;
		
		/// <summary>
		/// Backs the action-access link keyed by HabilitationAction, separate from the read-access
		/// link below despite the shared target type.
		/// </summary>
		private EntityRef<Systeme_Habilitation> _Systeme_Habilitation;
		
		/// <summary>
		/// Backs the read-access link keyed by HabilitationLecture.
		/// </summary>
		private EntityRef<Systeme_Habilitation> _HabilitationLectureSysteme_Habilitation;
		
		private EntitySet<Systeme_ControleActionHistorique> _Systeme_ControleActionHistorique;
		
		public Systeme_TypeControleAction()
		{
			this._Systeme_ControleAction = new EntitySet<Systeme_ControleAction>(new Action<Systeme_ControleAction>(this.attach_Systeme_ControleAction), new Action<Systeme_ControleAction>(this.detach_Systeme_ControleAction));
			// An empty EntityRef holds no entity and reports no loaded or assigned value, which
			// lets the string key setters run until a reference is set.
			this._Systeme_Habilitation = default(EntityRef<Systeme_Habilitation>);
			this._HabilitationLectureSysteme_Habilitation = default(EntityRef<Systeme_Habilitation>);
			this._Systeme_ControleActionHistorique = new EntitySet<Systeme_ControleActionHistorique>(new Action<Systeme_ControleActionHistorique>(this.attach_Systeme_ControleActionHistorique), new Action<Systeme_ControleActionHistorique>(this.detach_Systeme_ControleActionHistorique));
		}
		
		/// <summary>
		/// Not database-generated: the caller must set Id before inserting, and SmallInt limits it
		/// to the short range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bloquant", DbType="Bit NOT NULL")]
		public bool Bloquant
		{
			get
			{
				return this._Bloquant;
			}
			set
			{
				if ((this._Bloquant != value))
				{
					this.SendPropertyChanging();
					this._Bloquant = value;
					this.SendPropertyChanged("Bloquant");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Priorite", DbType="TinyInt NOT NULL")]
		public byte Priorite
		{
			get
			{
				return this._Priorite;
			}
			set
			{
				if ((this._Priorite != value))
				{
					this.SendPropertyChanging();
					this._Priorite = value;
					this.SendPropertyChanged("Priorite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Forcage", DbType="Bit NOT NULL")]
		public bool Forcage
		{
			get
			{
				return this._Forcage;
			}
			set
			{
				if ((this._Forcage != value))
				{
					this.SendPropertyChanging();
					this._Forcage = value;
					this.SendPropertyChanged("Forcage");
				}
			}
		}
		
		/// <summary>
		/// Key into Systeme_Habilitation for read access; VarChar, unlike the NVarChar columns
		/// here, stores non-Unicode text of up to 32 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HabilitationLecture", DbType="VarChar(32) NOT NULL", CanBeNull=false)]
		public string HabilitationLecture
		{
			get
			{
				return this._HabilitationLecture;
			}
			set
			{
				if ((this._HabilitationLecture != value))
				{
					// Once the read-access reference is loaded or assigned, the key can only
					// change through HabilitationLectureSysteme_Habilitation; this setter throws
					// instead of letting the key and the referenced entity disagree.
					if (this._HabilitationLectureSysteme_Habilitation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._HabilitationLecture = value;
					this.SendPropertyChanged("HabilitationLecture");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HabilitationAction", DbType="VarChar(32) NOT NULL", CanBeNull=false)]
		public string HabilitationAction
		{
			get
			{
				return this._HabilitationAction;
			}
			set
			{
				if ((this._HabilitationAction != value))
				{
					// Same guard for the action-access key: after Systeme_Habilitation is loaded
					// or assigned, editing the string throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._Systeme_Habilitation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._HabilitationAction = value;
					this.SendPropertyChanged("HabilitationAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoSpec", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
		public string NoSpec
		{
			get
			{
				return this._NoSpec;
			}
			set
			{
				if ((this._NoSpec != value))
				{
					this.SendPropertyChanging();
					this._NoSpec = value;
					this.SendPropertyChanged("NoSpec");
				}
			}
		}
		
		/// <summary>
		/// Child control actions whose IdType equals this Id; the mapping records a CASCADE delete
		/// rule for them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_TypeControleAction", Storage="_Systeme_ControleAction", ThisKey="Id", OtherKey="IdType", DeleteRule="CASCADE")]
		public EntitySet<Systeme_ControleAction> Systeme_ControleAction
		{
			get
			{
				return this._Systeme_ControleAction;
			}
			set
			{
				this._Systeme_ControleAction.Assign(value);
			}
		}
		
		/// <summary>
		/// Action-access habilitation, resolved by matching HabilitationAction against
		/// Systeme_Habilitation.Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TypeControleAction_Habilitation_Action", Storage="_Systeme_Habilitation", ThisKey="HabilitationAction", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Habilitation Systeme_Habilitation
		{
			get
			{
				return this._Systeme_Habilitation.Entity;
			}
			set
			{
				Systeme_Habilitation previousValue = this._Systeme_Habilitation.Entity;
				// Runs when the entity differs, or when nothing has been loaded or assigned yet,
				// so a first assignment goes through even if it equals the current empty value.
				if (((previousValue != value) 
							|| (this._Systeme_Habilitation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this from the old parent's
						// Systeme_TypeControleAction set means any call back into this setter
						// during that removal sees null as the previous value.
						this._Systeme_Habilitation.Entity = null;
						previousValue.Systeme_TypeControleAction.Remove(this);
					}
					this._Systeme_Habilitation.Entity = value;
					if ((value != null))
					{
						// Registers this with the new parent and copies its Id into the key:
						// assigning a habilitation whose Id is H sets _HabilitationAction to H.
						// The field is written directly, so no HabilitationAction change events
						// are raised.
						value.Systeme_TypeControleAction.Add(this);
						this._HabilitationAction = value.Id;
					}
					else
					{
						// Assigning null resets the action key to null, the default for string.
						this._HabilitationAction = default(string);
					}
					this.SendPropertyChanged("Systeme_Habilitation");
				}
			}
		}
		
		/// <summary>
		/// Read-access habilitation keyed by HabilitationLecture. DeleteOnNull means that setting
		/// this reference to null marks this TypeControleAction for deletion at the next submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TypeControleAction_Habilitation_Lecture", Storage="_HabilitationLectureSysteme_Habilitation", ThisKey="HabilitationLecture", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Systeme_Habilitation HabilitationLectureSysteme_Habilitation
		{
			get
			{
				return this._HabilitationLectureSysteme_Habilitation.Entity;
			}
			set
			{
				Systeme_Habilitation previousValue = this._HabilitationLectureSysteme_Habilitation.Entity;
				if (((previousValue != value) 
							|| (this._HabilitationLectureSysteme_Habilitation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HabilitationLectureSysteme_Habilitation.Entity = null;
						// Uses the old parent's TypeControleAction_Habilitation_Lecture set, not
						// Systeme_TypeControleAction, because this is the read-access link.
						previousValue.TypeControleAction_Habilitation_Lecture.Remove(this);
					}
					this._HabilitationLectureSysteme_Habilitation.Entity = value;
					if ((value != null))
					{
						value.TypeControleAction_Habilitation_Lecture.Add(this);
						// Copies the new parent's Id into the read key directly, bypassing the
						// guarded HabilitationLecture setter and its events.
						this._HabilitationLecture = value.Id;
					}
					else
					{
						this._HabilitationLecture = default(string);
					}
					this.SendPropertyChanged("HabilitationLectureSysteme_Habilitation");
				}
			}
		}
		
		/// <summary>
		/// History rows joined on IdType, also declared with a CASCADE delete rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Systeme.FK_ControleActionHistorique_TypeControleAction", Storage="_Systeme_ControleActionHistorique", ThisKey="Id", OtherKey="IdType", DeleteRule="CASCADE")]
		public EntitySet<Systeme_ControleActionHistorique> Systeme_ControleActionHistorique
		{
			get
			{
				return this._Systeme_ControleActionHistorique;
			}
			set
			{
				this._Systeme_ControleActionHistorique.Assign(value);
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
		
		private void attach_Systeme_ControleAction(Systeme_ControleAction entity)
		{
			this.SendPropertyChanging();
			// Points the added control action at this type so its reference matches the
			// collection.
			entity.Systeme_TypeControleAction = this;
		}
		
		private void detach_Systeme_ControleAction(Systeme_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_TypeControleAction = null;
		}
		
		private void attach_Systeme_ControleActionHistorique(Systeme_ControleActionHistorique entity)
		{
			this.SendPropertyChanging();
			// Same back-reference step for history rows added to the set.
			entity.Systeme_TypeControleAction = this;
		}
		
		private void detach_Systeme_ControleActionHistorique(Systeme_ControleActionHistorique entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_TypeControleAction = null;
		}
	}
}
