#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;

    public partial class Systeme_Utilisateur : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
		private void attach_TitreForme_TitreForme(TitreForme_TitreForme entity)
		{
			
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = this;
		}

		private void detach_TitreForme_TitreForme(TitreForme_TitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Utilisateur = null;
		}
		private void attach_TitreForme_Utilisateur_MiseAJour(TitreForme_TitreForme entity)
		{
			
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = this;
		}

		private void detach_TitreForme_Utilisateur_MiseAJour(TitreForme_TitreForme entity)
		{
			this.SendPropertyChanging();
			entity.IdUtilisateurMiseAJourSysteme_Utilisateur = null;
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

    }

	[global::System.Data.Linq.Mapping.TableAttribute(Name="TitreForme.BlockGestionExposition")]
	public class TitreForme_BlockGestionExposition : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		private EntitySet<TitreForme_GestionExposition> _TitreForme_GestionExposition;
		
		private EntitySet<TitreForme_GestionLockExposition> _TitreForme_GestionLockExposition;

		public enum Const : short
		{
			Signaletique = 1,
		}

		public TitreForme_BlockGestionExposition()
		{
			this._TitreForme_GestionExposition = new EntitySet<TitreForme_GestionExposition>(new Action<TitreForme_GestionExposition>(this.attach_TitreForme_GestionExposition), new Action<TitreForme_GestionExposition>(this.detach_TitreForme_GestionExposition));
			this._TitreForme_GestionLockExposition = new EntitySet<TitreForme_GestionLockExposition>(new Action<TitreForme_GestionLockExposition>(this.attach_TitreForme_GestionLockExposition), new Action<TitreForme_GestionLockExposition>(this.detach_TitreForme_GestionLockExposition));
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionExposition_BlockGestion", Storage="_TitreForme_GestionExposition", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public System.Data.Linq.EntitySet<TitreForme_GestionExposition> TitreForme_GestionExposition
		{
			get
			{
				return this._TitreForme_GestionExposition;
			}
			set
			{
				this._TitreForme_GestionExposition.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockExposition_BlockGestion", Storage="_TitreForme_GestionLockExposition", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public System.Data.Linq.EntitySet<TitreForme_GestionLockExposition> TitreForme_GestionLockExposition
		{
			get
			{
				return this._TitreForme_GestionLockExposition;
			}
			set
			{
				this._TitreForme_GestionLockExposition.Assign(value);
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
		
		private void attach_TitreForme_GestionExposition(TitreForme_GestionExposition entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_BlockGestionExposition = this;
		}
		
		private void detach_TitreForme_GestionExposition(TitreForme_GestionExposition entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_BlockGestionExposition = null;
		}
		
		private void attach_TitreForme_GestionLockExposition(TitreForme_GestionLockExposition entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_BlockGestionExposition = this;
		}
		
		private void detach_TitreForme_GestionLockExposition(TitreForme_GestionLockExposition entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_BlockGestionExposition = null;
		}
	}

	public static class KnownIdCodePairs
	{

		public static short GetId(this TitreForme_BlockGestionExposition.Const tfbge) { return (short)tfbge; }

		public static IDictionary<short, string> TitreForme_BlockGestionExpositionDict = new Dictionary<short, string>()
		{
			{ GetId(TitreForme_BlockGestionExposition.Const.Signaletique), "signaletique" },
		};

		public static short GetId(this TitreForme_BlockGestionTitreForme.Const tfbgtf) { return (short)tfbgtf; }

		public static IDictionary<short, string> TitreForme_BlockGestionTitreFormeDict = new Dictionary<short, string>()
		{
			{ GetId(TitreForme_BlockGestionTitreForme.Const.Signaletique), "signaletique" },
		};

		public static short GetId(this Contact_BlockGestion.Const cbg) { return (short)cbg; }

		public static IDictionary<short, string> Contact_BlockGestionDict = new Dictionary<short, string>()
		{
			{ GetId(Contact_BlockGestion.Const.Signaletique), "signaletique" },
			{ GetId(Contact_BlockGestion.Const.MoyenDeLiaison), "moyenDeLiaison" },
			{ GetId(Contact_BlockGestion.Const.ContactableLiens), "contactableLiens" },
			{ GetId(Contact_BlockGestion.Const.ContactLiens), "contactLiens" },
		};

		public static short GetId(this Societe_BlockGestionActeurJuridique.Const sbgaj) { return (short)sbgaj; }

		public static IDictionary<short, string> Societe_BlockGestionActeurJuridiqueDict = new Dictionary<short, string>()
		{
			{ GetId(Societe_BlockGestionActeurJuridique.Const.Signaletique), "signaletique" },
			{ GetId(Societe_BlockGestionActeurJuridique.Const.LienRelationnel), "lienRelationnel" },
			{ GetId(Societe_BlockGestionActeurJuridique.Const.Gestion), "gestion" },
			{ GetId(Societe_BlockGestionActeurJuridique.Const.MoyenDeLiaison), "moyenDeLiaison" },
			{ GetId(Societe_BlockGestionActeurJuridique.Const.Commercialisation), "commercialisation" },
			{ GetId(Societe_BlockGestionActeurJuridique.Const.Contact), "contact" },
			{ GetId(Societe_BlockGestionActeurJuridique.Const.Fonds), "fonds" },
		};

		public static short GetId(this Societe_BlockGestionDepartementCommercial.Const sbgdc) { return (short)sbgdc; }

		public static IDictionary<short, string> Societe_BlockGestionDepartementCommercialDict = new Dictionary<short, string>()
		{
			{ GetId(Societe_BlockGestionDepartementCommercial.Const.Signaletique), "signaletique" },
			{ GetId(Societe_BlockGestionDepartementCommercial.Const.MoyenDeLiaison), "moyenDeLiaison" },
			{ GetId(Societe_BlockGestionDepartementCommercial.Const.Commercialisation), "commercialisation" },
			{ GetId(Societe_BlockGestionDepartementCommercial.Const.Contact), "contact" },
		};

		public static short GetId(this Societe_BlockGestionDepartementEditorial.Const sbgde) { return (short)sbgde; }

		public static IDictionary<short, string> Societe_BlockGestionDepartementEditorialDict = new Dictionary<short, string>()
		{
			{ GetId(Societe_BlockGestionDepartementEditorial.Const.Signaletique), "signaletique" },
			{ GetId(Societe_BlockGestionDepartementEditorial.Const.MoyenDeLiaison), "moyenDeLiaison" },
			{ GetId(Societe_BlockGestionDepartementEditorial.Const.Commercialisation), "commercialisation" },
			{ GetId(Societe_BlockGestionDepartementEditorial.Const.Contact), "contact" },
		};

		public static short GetId(this Matiere_XxxBlockGestion mxbg) { return (short)mxbg; }

		public static short GetId(this Oeuvre_BlockGestion.Const obg) { return (short)obg; }

		public static IDictionary<short, string> Oeuvre_BlockGestionDict = new Dictionary<short, string>()
		{
			{ GetId(Oeuvre_BlockGestion.Const.Signaletique), "signaletique" },
			{ GetId(Oeuvre_BlockGestion.Const.Titre), "titre" },
			{ GetId(Oeuvre_BlockGestion.Const.Indexation), "indexation" },
			{ GetId(Oeuvre_BlockGestion.Const.Update), "update" },
			{ GetId(Oeuvre_BlockGestion.Const.ConstellationType), "constellationType" },
			{ GetId(Oeuvre_BlockGestion.Const.ConstellationOpp), "constellationOpp" },
			{ GetId(Oeuvre_BlockGestion.Const.ConstellationRegroupe), "constellationRegroupe" },
			{ GetId(Oeuvre_BlockGestion.Const.ConstellationOct), "constellationOct" },
			{ GetId(Oeuvre_BlockGestion.Const.Enregistrements), "enregistrements" },
			{ GetId(Oeuvre_BlockGestion.Const.Gestion), "gestion" },
		};

		public static short GetId(this Societe_BlockGestionMarque.Const sbgm) { return (short)sbgm; }

		public static IDictionary<short, string> Societe_BlockGestionMarqueDict = new Dictionary<short, string>()
		{
			{ GetId(Societe_BlockGestionMarque.Const.Signaletique), "signaletique" },
			{ GetId(Societe_BlockGestionMarque.Const.Segment), "segment" },
			{ GetId(Societe_BlockGestionMarque.Const.Gestion), "gestion" },
			{ GetId(Societe_BlockGestionMarque.Const.MoyenDeLiaison), "moyenDeLiaison" },
			{ GetId(Societe_BlockGestionMarque.Const.Commercialisation), "commercialisation" },
			{ GetId(Societe_BlockGestionMarque.Const.Contact), "contact" },
		};

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="TitreForme.BlockGestionTitreForme")]
	public class TitreForme_BlockGestionTitreForme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		private EntitySet<TitreForme_GestionLockTitreForme> _TitreForme_GestionLockTitreForme;
		
		private EntitySet<TitreForme_GestionTitreForme> _TitreForme_GestionTitreForme;

		public enum Const : short
		{
			Signaletique = 1,
		}

		public TitreForme_BlockGestionTitreForme()
		{
			this._TitreForme_GestionLockTitreForme = new EntitySet<TitreForme_GestionLockTitreForme>(new Action<TitreForme_GestionLockTitreForme>(this.attach_TitreForme_GestionLockTitreForme), new Action<TitreForme_GestionLockTitreForme>(this.detach_TitreForme_GestionLockTitreForme));
			this._TitreForme_GestionTitreForme = new EntitySet<TitreForme_GestionTitreForme>(new Action<TitreForme_GestionTitreForme>(this.attach_TitreForme_GestionTitreForme), new Action<TitreForme_GestionTitreForme>(this.detach_TitreForme_GestionTitreForme));
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockTitreForme_BlockGestion", Storage="_TitreForme_GestionLockTitreForme", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public System.Data.Linq.EntitySet<TitreForme_GestionLockTitreForme> TitreForme_GestionLockTitreForme
		{
			get
			{
				return this._TitreForme_GestionLockTitreForme;
			}
			set
			{
				this._TitreForme_GestionLockTitreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionTitreForme_BlockGestion", Storage="_TitreForme_GestionTitreForme", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public System.Data.Linq.EntitySet<TitreForme_GestionTitreForme> TitreForme_GestionTitreForme
		{
			get
			{
				return this._TitreForme_GestionTitreForme;
			}
			set
			{
				this._TitreForme_GestionTitreForme.Assign(value);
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
		
		private void attach_TitreForme_GestionLockTitreForme(TitreForme_GestionLockTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_BlockGestionTitreForme = this;
		}
		
		private void detach_TitreForme_GestionLockTitreForme(TitreForme_GestionLockTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_BlockGestionTitreForme = null;
		}
		
		private void attach_TitreForme_GestionTitreForme(TitreForme_GestionTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_BlockGestionTitreForme = this;
		}
		
		private void detach_TitreForme_GestionTitreForme(TitreForme_GestionTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_BlockGestionTitreForme = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.LiaisonSerie")]
	public class Enregistrement_LiaisonSerie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		public const int NumeroPartie_DbMaxLength = 30;
		public const bool NumeroPartie_DbCanBeNull = false;
		public const int NumeroSousPartie_DbMaxLength = 30;
		public const bool NumeroSousPartie_DbCanBeNull = true;
		public const int NumeroSousSousPartie_DbMaxLength = 30;
		public const bool NumeroSousSousPartie_DbCanBeNull = true;

		private static string TrimNumero(string s)
		{
			return string.IsNullOrWhiteSpace(s) ? null : s.TrimEnd(' ');
		}

		public static IList<string> GetNumerosParties(int length, string numeroPartie, string numeroSousPartie, string numeroSousSousPartie)
		{
			List<string> res = new List<string>();
			if (length >= 3)
			{
				res.Add(TrimNumero(numeroSousSousPartie));
			}
			if (length >= 2)
			{
				res.Add(TrimNumero(numeroSousPartie));
			}
			if (length >= 1)
			{
				res.Add(TrimNumero(numeroPartie));
			}
			for (int i = 3; i < length; ++i)
			{
				res.Add(string.Empty);
			}
			return res;
		}

		public IList<string> GetNumerosParties(int length)
		{
			return GetNumerosParties(length, NumeroPartie, NumeroSousPartie, NumeroSousSousPartie);
		}

		private static string GetNumeroPartie(IList<string> numerosParties, int index)
		{
			return ((numerosParties != null) && (index < numerosParties.Count)) ? (string.IsNullOrWhiteSpace(numerosParties[index]) ? null : TrimNumero(numerosParties[index])) : null;
		}

		public bool SetNumerosParties(int length, IList<string> numerosParties)
		{
			string currentPartie = NumeroPartie;
			string currentSousPartie = NumeroSousPartie;
			string currentSousSousPartie = NumeroSousSousPartie;

			if (length == 1)
			{
				NumeroPartie = GetNumeroPartie(numerosParties, 0) ?? string.Empty; // n'admet pas de valeur null
				NumeroSousPartie = null;
				NumeroSousSousPartie = null;
			}
			else if (length == 2)
			{
				NumeroPartie = GetNumeroPartie(numerosParties, 1) ?? string.Empty; // n'admet pas de valeur null
				NumeroSousPartie = GetNumeroPartie(numerosParties, 0);
				NumeroSousSousPartie = null;
			}
			else if (length == 3)
			{
				NumeroPartie = GetNumeroPartie(numerosParties, 2) ?? string.Empty; // n'admet pas de valeur null
				NumeroSousPartie = GetNumeroPartie(numerosParties, 1);
				NumeroSousSousPartie = GetNumeroPartie(numerosParties, 0);
			}
			else
			{
				throw new NotImplementedException(string.Format("SetNumerosParties: Max. 3 numéros de parties, but the chain is {0} long", length));
			}

			DataContracts.Exceptions.StringTooLongException.Assert(NumeroPartie, NumeroPartie_DbMaxLength, NumeroPartie_DbCanBeNull, "NumeroPartie");
			DataContracts.Exceptions.StringTooLongException.Assert(NumeroSousPartie, NumeroSousPartie_DbMaxLength, NumeroSousPartie_DbCanBeNull, "NumeroSousPartie");
			DataContracts.Exceptions.StringTooLongException.Assert(NumeroSousSousPartie, NumeroSousSousPartie_DbMaxLength, NumeroSousSousPartie_DbCanBeNull, "NumeroSousSousPartie");

			return (currentPartie != NumeroPartie) || (currentSousPartie != NumeroSousPartie) || (currentSousSousPartie != NumeroSousSousPartie);
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdEnregistrement;
		
		private int _IdSerie;
		
		private short _Rang;
		
		private string _NumeroPartie;
		
		private string _NumeroSousPartie;
		
		private string _NumeroSousSousPartie;
		
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<Serie_Serie> _Serie_Serie;

		public Enregistrement_LiaisonSerie()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdSerie
		{
			get
			{
				return this._IdSerie;
			}
			set
			{
				if ((this._IdSerie != value))
				{
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroPartie", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string NumeroPartie
		{
			get
			{
				return this._NumeroPartie;
			}
			set
			{
				if ((this._NumeroPartie != value))
				{
					this.SendPropertyChanging();
					this._NumeroPartie = value;
					this.SendPropertyChanged("NumeroPartie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroSousPartie", DbType="NVarChar(30)")]
		public string NumeroSousPartie
		{
			get
			{
				return this._NumeroSousPartie;
			}
			set
			{
				if ((this._NumeroSousPartie != value))
				{
					this.SendPropertyChanging();
					this._NumeroSousPartie = value;
					this.SendPropertyChanged("NumeroSousPartie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroSousSousPartie", DbType="NVarChar(30)")]
		public string NumeroSousSousPartie
		{
			get
			{
				return this._NumeroSousSousPartie;
			}
			set
			{
				if ((this._NumeroSousSousPartie != value))
				{
					this.SendPropertyChanging();
					this._NumeroSousSousPartie = value;
					this.SendPropertyChanged("NumeroSousSousPartie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonSerie_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_LiaisonSerie.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonSerie.Add(this);
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Serie Serie_Serie
		{
			get
			{
				return this._Serie_Serie.Entity;
			}
			set
			{
				Serie_Serie previousValue = this._Serie_Serie.Entity;
				if (((previousValue != value) 
							|| (this._Serie_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_Serie.Entity = null;
						previousValue.Enregistrement_LiaisonSerie.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_LiaisonSerie.Add(this);
						this._IdSerie = value.Id;
					}
					else
					{
						this._IdSerie = default(int);
					}
					this.SendPropertyChanged("Serie_Serie");
				}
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
	}
}
#pragma warning restore 1591
