/*
 * Holds the reference tables of every domain in one lazily created, process-wide instance. The
 * first read of Instance creates it under a lock, opens a list service and lets each domain object
 * fill itself. The instance is published only once loading has finished. Terminate clears the
 * instance, so the next read loads everything again from the service.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ClientLayer
{
	/// <summary>
	/// The reference tables of every domain, loaded from the list service on first use and kept for the session.
	/// </summary>
	public partial class InstanceData
	{
		/// <summary>
		/// Guards both reading and replacing the shared instance.
		/// </summary>
		private static readonly object s_Lock = new object();
		private static InstanceData s_Instance;

		internal InstanceData()
		{
		}

		public static InstanceData Instance
		{
			get
			{
				// The lock is held for the whole load, so concurrent first callers wait and the
				// service is called only once.
				lock (s_Lock)
				{
					if (s_Instance == null)
					{
						// Built in a local and published only after Load returns, so a load that
						// throws leaves s_Instance null and the next access tries again.
						var instance = new InstanceData();
						// The service is disposed when loading ends, including when Load throws.
						using (var service = ServiceFactory.CreateService<IListDataService>())
						{
							instance.Load(service.Proxy);
						}
						s_Instance = instance;
					}
					return s_Instance;
				}
			}
			// Internal, so only this assembly can replace or clear the instance, for example
			// through Terminate.
			internal set
			{
				lock (s_Lock)
				{
					s_Instance = value;
				}
			}
		}

		/// <summary>Drops the tables; the next use loads them again.</summary>
		public static void Terminate()
		{
			// Goes through the setter and so takes the same lock as the getter.
			Instance = null;
		}

		/// <summary>
		/// Each domain object is created empty together with the root and filled once by Load.
		/// There are no setters, so the references never change.
		/// </summary>
		public Global.InstanceData Global { get; } = new Global.InstanceData();
		public DescriptionPhysique.InstanceData DescriptionPhysique { get; } = new DescriptionPhysique.InstanceData();
		public Indexation.InstanceData Indexation { get; } = new Indexation.InstanceData();
		public Systeme.InstanceData Systeme { get; } = new Systeme.InstanceData();
		public Lot.InstanceData Lot { get; } = new Lot.InstanceData();
		public Enregistrement.InstanceData Enregistrement { get; } = new Enregistrement.InstanceData();
		public Auteur.InstanceData Auteur { get; } = new Auteur.InstanceData();
		public Personne.InstanceData Personne { get; } = new Personne.InstanceData();
		public Serie.InstanceData Serie { get; } = new Serie.InstanceData();
		public Matiere.InstanceData Matiere { get; } = new Matiere.InstanceData();
		public Oeuvre.InstanceData Oeuvre { get; } = new Oeuvre.InstanceData();
		public ControleAction.InstanceData ControleAction { get; } = new ControleAction.InstanceData();
		public Collectivite.InstanceData Collectivite { get; } = new Collectivite.InstanceData();
		public ActeurJuridique.InstanceData ActeurJuridique { get; } = new ActeurJuridique.InstanceData();
		public ImportONIX.InstanceData ImportONIX { get; } = new ImportONIX.InstanceData();
		public Congres.InstanceData Congres { get; } = new Congres.InstanceData();
		public ObvoLio.InstanceData ObvoLio { get; } = new ObvoLio.InstanceData();
		public MoyenDeLiaison.InstanceData MoyenDeLiaison { get; } = new MoyenDeLiaison.InstanceData();
		public Societe.InstanceData Societe { get; } = new Societe.InstanceData();
		public LivresHebdo.InstanceData LivresHebdo { get; } = new LivresHebdo.InstanceData();
		public Contact.InstanceData Contact { get; } = new Contact.InstanceData();

		/// <summary>One call a domain, all on the same service channel.</summary>
		internal void Load(IListDataService dataService)
		{
			// Some domains receive their contract here, while others take the service and fetch
			// their own data.
			Global.Load(dataService.GetGlobalTableData());
			DescriptionPhysique.Load(dataService.GetDescriptionPhysiqueTableData());
			Indexation.Load(dataService.GetIndexationTableData());
			Systeme.Load(dataService.GetSystemeTableData());
			Lot.Load(dataService);
			Enregistrement.Load(dataService);
			Auteur.Load(dataService);
			Personne.Load(dataService);
			Serie.Load(dataService);
			Matiere.Load(dataService.GetMatiereTableData());
			Oeuvre.Load(dataService.GetOeuvreTableData());
			ControleAction.Load(dataService.GetControleActionTableData());
			Collectivite.Load(dataService.GetCollectiviteTableData());
			ActeurJuridique.Load(dataService);
			ImportONIX.Load(dataService);
			Congres.Load(dataService.GetCongresTableData());
			ObvoLio.Load(dataService.GetObvoLioTableData());
			MoyenDeLiaison.Load(dataService.GetMoyenDeLiaisonTableData());
			Societe.Load(dataService.GetSocieteTableData());
			LivresHebdo.Load(dataService);
			Contact.Load(dataService.GetContactTableData());
			// The partial method's body adds the title-form tables. If no implementing declaration
			// exists, the compiler removes this call.
			LoadTitreForme(dataService);
		}

		partial void LoadTitreForme(IListDataService dataService);
	}
}
