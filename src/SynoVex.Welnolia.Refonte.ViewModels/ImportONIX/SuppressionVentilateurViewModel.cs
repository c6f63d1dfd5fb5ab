/*
 * Ventilation panel for suppression searches, grouping results by Fournisseur, Marque and Format.
 * m_Path is the chain of selected nodes. Apply turns that path into query filters. Reload rebuilds
 * the tree as that chain followed by fresh groups under its deepest node.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.ImportONIX;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.Search;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	public class SuppressionVentilateurViewModel : VentilateurViewModel<SuppressionVentilationType, SuppressionQuery, SuppressionVentilateur>
	{
		public SuppressionVentilateurViewModel( SuppressionQuery query )
			: base( query )
		{
		}

		/// <summary>
		/// Builds a new query from the given one and narrows it by each path node in order.
		/// Fournisseur and Format replace their collections with the single selected id, and Marque
		/// sets the value; a later node of the same type wins. An unrecognised type throws.
		/// </summary>
		public override SuppressionQuery Apply( SuppressionQuery suppressionQuery )
		{
			SuppressionQuery retour = new SuppressionQuery( suppressionQuery );
			foreach( ClientLayer.Ventilateur.VentilateurNodeId<SuppressionVentilationType> nodeData in m_Path )
			{
				switch( nodeData.VentilationType )
				{
					case SuppressionVentilationType.Fournisseur:
						retour.FournisseurCollection.Clear();
						retour.FournisseurCollection.Add( (Fournisseur)nodeData.Id );
						break;
					case SuppressionVentilationType.Marque:
						retour.Marque = (string)nodeData.Id;
						break;
					case SuppressionVentilationType.Format:
						retour.IdFormatFichierCollection.Clear();
						retour.IdFormatFichierCollection.Add( (short)nodeData.Id );
						break;
					default:
						throw new Exception( String.Format( "Unknown ventilationtype {0} {1}", nodeData.VentilationType, nodeData.Id ) );
				}
			}
			return retour;
		}

		/// <summary>
		/// A path of [supplier A, format B] gives root → "Liste complète" (PathIndex 0) → A (1) → B
		/// (2). B's Children is returned, so new groups appear under B. With an empty path the root
		/// collection is returned and nothing is added.
		/// </summary>
		ICollection<VentilateurNodeBase> AddExistingVentilationPath( ICollection<VentilateurNodeBase> rootChildren )
		{
			if( m_Path.Count == 0 )
				return rootChildren;

			ClientLayer.InstanceData instance = ClientLayer.InstanceData.Instance;
			int pathIndex = 0;

			VentilateurNode<SuppressionVentilationType> beforeNode = new VentilateurNode<SuppressionVentilationType>( m_Command ) { Text = "Liste complète", IsExpanded = true, PathIndex = pathIndex++ };
			rootChildren.Add( beforeNode );
			foreach( ClientLayer.Ventilateur.VentilateurNodeId<SuppressionVentilationType> nodeData in m_Path )
			{
				VentilateurNode<SuppressionVentilationType> newNode = new VentilateurNode<SuppressionVentilationType>( m_Command ) { NodeId = nodeData, IsExpanded = true, PathIndex = pathIndex++ };
				switch( nodeData.VentilationType )
				{
					case SuppressionVentilationType.Fournisseur:
						newNode.Text = instance.Systeme.Fournisseur.GetLibelle( (Fournisseur)nodeData.Id );
						break;
					case SuppressionVentilationType.Marque:
						newNode.Text = (string)nodeData.Id;
						break;
					case SuppressionVentilationType.Format:
						newNode.Text = instance.DescriptionPhysique.FormatFichier.GetLibelle( (short)nodeData.Id );
						break;
					default:
						throw new Exception( String.Format( "Unknown ventilationtype {0} {1}", nodeData.VentilationType, nodeData.Id ) );
				}

				beforeNode.Children.Add( newNode );
				beforeNode = newNode;
			}
			return beforeNode.Children;
		}

		public override void Reload( SuppressionVentilateur ventilator )
		{
			// Items is cleared first, so a null ventilator leaves an empty tree.
			ICollection<VentilateurNodeBase> nodes = Items;

			nodes.Clear();
			if( ventilator == null )
				return;

			// From here, nodes points at the children of the deepest path node, not at the root.
			nodes = AddExistingVentilationPath( nodes );

			var instance = ClientLayer.InstanceData.Instance;

			// One group per ventilation type, each entry labelled with its name and its count; for
			// example, a format with 12 rows shows its label followed by (12).
			AppendVentilateurNode( m_Command, nodes, ventilator.TotalCount, SuppressionVentilationType.Fournisseur, ventilator.Fournisseur, "Fournisseur", "Fournisseurs", ( item ) => instance.Systeme.Fournisseur.GetLibelle( item.Id ) + " (" + item.Count + ")" );
			AppendVentilateurNode( m_Command, nodes, ventilator.TotalCount, SuppressionVentilationType.Marque, ventilator.Marque, "Marque", "Marques", ( item ) => item.Id + " (" + item.Count + ")" );
			AppendVentilateurNode( m_Command, nodes, ventilator.TotalCount, SuppressionVentilationType.Format, ventilator.Format, "Format", "Formats", ( item ) => instance.DescriptionPhysique.FormatFichier.GetLibelle( item.Id ) + " (" + item.Count + ")" );
		}
	}
}
