/*
 * Drives the detail fiche of one ONIX import file and switches its main area between a summary and
 * the file's contents. The constructor rejects references that are not files, wires the two
 * commands, builds the two fiche parts and opens the summary. Opening the summary reloads the
 * import data from the service. The contents view builds a query from the four lot ids held in
 * that data.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.Commands;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ViewModels.Lot;
using SynoVex.Welnolia.Refonte.Search.Lot;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	public static class ImportDataExt
	{
		/// <summary>
		/// The display label is just the file name; it is used for the header and the tooltip.
		/// </summary>
		public static string Libelle( this ImportData data )
		{
			return String.Format( "{0}", data.NomFichier );
		}

		public static string NoCalipse( this ImportData data )
		{
			return FichierONIX.NoCalipse( data.IdFichier );
		}
	}

	public class ImportEditViewModel : FicheEntiteViewModel 
	{
		ICommand m_ActivateSyntheseCommand;
		ICommand m_ActivateContenuCommand;
		FichePartViewModel m_SyntheseFP;
		FichePartViewModel m_ContenuFP;

		public ImportData Data
		{
			get;
			private set;
		}

		public ImportEditViewModel( EntiteReference entiteReference )
			: base( entiteReference )
		{
			// Only file entities are accepted, and any other type fails before anything is built.
			if( entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdFichier )
				throw new ArgumentException( "Invalid TypeEntite " + entiteReference.IdTypeEntite + " for ImportEditViewModel" );

			// Init must run before ActivateSynthese, which selects a fiche part by its command.
			Init();

			ActivateSynthese();
		}

		private void Init()
		{
			m_ActivateSyntheseCommand = new DelegateCommand( ActivateSynthese );
			m_ActivateContenuCommand = new DelegateCommand( ActivateContenu );
			ConstructFicheParts();
		}

		public void Reload()
		{
			// Fetches fresh data on every call. When the service returns null, Data becomes null
			// and the header and title keep their previous values.
			using( var service = ServiceFactory.CreateService<IImportONIXService>())
				Data = service.Proxy.GetImportData( EntiteReference.Id );
			if( Data != null )
			{
				Header = new ImportHeaderViewModel( Data );
				UpdateTitleAndTooltip();
			}
		}

		private void ConstructFicheParts()
		{
			FicheParts.Clear();
			m_SyntheseFP = m_ContenuFP = null;
			FicheParts.Add( m_SyntheseFP = new FichePartViewModel( m_ActivateSyntheseCommand ) { Apercu = "Synthèse" } );
			FicheParts.Add( m_ContenuFP = new FichePartViewModel( m_ActivateContenuCommand ) { Apercu = "Contenu" } );
		}

		private void UpdateTitleAndTooltip()
		{
			Title = String.Format( "Fichier {0}", Data.NoCalipse() );
			ToolTip = Data.Libelle();
		}

		#region navigation interne

		void ActivateSynthese()
		{
			Reload();
			MainContent = new ImportSyntheseViewModel( this.Data );
			SetSelectedIndexTo( m_ActivateSyntheseCommand );
		}

		void ActivateContenu()
		{
			// Relies on the Data loaded by the constructor's call to ActivateSynthese; its four
			// lot ids become the filter.
			IsuQuery query = new IsuQuery();
			query.IdsLot = new List<int>();
			query.IdsLot.Add( Data.NbEANNouveau.Id);
			query.IdsLot.Add( Data.NbEANExistant.Id);
			query.IdsLot.Add( Data.NbEANNouveauRejet.Id);
			query.IdsLot.Add( Data.NbEANExistantRejet.Id);
			
			MainContent = new IsuListWithVentilator(query,false,false,false,null);
			SetSelectedIndexTo( m_ActivateContenuCommand );
		}

		#endregion

		protected override void MainContent_FicheChanged( object sender, EventArgs extraInfo )
		{
			//	do nothing. if this event is invoked, no refresh on data will be needed
		}
	}
}
