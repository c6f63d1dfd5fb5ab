/*
 * Edits the packaging part of a physical description: a packaging type id, three dimensions in
 * millimetres and a nested packaging title, over a Packaging model that is created when none is
 * given. Setters write straight into the model and raise notifications for the properties derived
 * from them, such as Format, IsDefined and DescriptionSommaire. BeginEdit snapshots the scalar
 * values and the title, CancelEdit writes them back through the setters, and EndEdit stores the
 * title's model. Labels for the type come from the shared packaging lookup in InstanceData.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ClientLayer;
using System.Text;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
	{
	public class PackagingViewModel
			: ViewModelBase, IEditableObject, IDataErrorInfo
		{
		public readonly Packaging Model;
		private readonly TitresViewModelBase m_TitreDePackaging;
		private byte m_BackupIdTypePackaging;
		private int m_BackupHauteurMm;
		private int m_BackupLargeurMm;
		private int m_BackupEpaisseurMm;

		public PackagingViewModel( Packaging model )
			{
			// NB: Model can be null
			Model = model ?? new Packaging();

			// The title editor is built once from the model's current title; EndEdit copies its
			// model back into Model.TitreDePackaging.
			m_TitreDePackaging = new TitresViewModelBase( Model.TitreDePackaging, "Titre de packaging" );
			}

		/// <summary>
		/// Type id 0 means no packaging is chosen; the pack profile then stores no Packaging at
		/// all.
		/// </summary>
		public bool IsDefined
			{
			get
				{
				return IdTypePackaging != 0;
				}
			}

		/// <summary>
		/// E.g. a chosen type with dimensions 210, 148 and 20 gives "Packaging: &lt;type label&gt;,
		/// 210x148x20"; with all dimensions 0 the format part is left out, and without a type the
		/// result is empty.
		/// </summary>
		public string DescriptionSommaire
			{
			get
				{
				if( IsDefined )
					{
					StringBuilder sb = new StringBuilder();
					sb.AppendFormat( "Packaging: {0}", TypePackagingLibelle );

					string strFormat = Format;

					if( !string.IsNullOrEmpty(strFormat) )
						{
						sb.AppendFormat( ", {0}", strFormat );
						}

					return sb.ToString();
					}

				return string.Empty;
				}
			}

		public string Format
			{
			get
				{
				StringBuilder sb = new StringBuilder();

				// Dimensions print as height x width x thickness once any of them is non-zero;
				// e.g. 0, 0 and 15 still give "0x0x15".
				if( MustSpecifyFormat || HauteurMm != 0 || LargeurMm != 0 || EpaisseurMm != 0 )
					{
					sb.AppendFormat( "{0}x{1}x{2}", HauteurMm, LargeurMm, EpaisseurMm );
					}

				return sb.ToString();
				}
			}

		/// <summary>
		/// Returns false here, so the indexer's dimension checks return string.Empty and Error
		/// stays empty.
		/// </summary>
		public bool MustSpecifyFormat
			{
			get
				{
				return false;
				}
			}

		public byte IdTypePackaging
			{
			get { return Model.IdTypePackaging; }
			// A type change can alter every derived value, so the dimensions, Format,
			// DescriptionSommaire and the label are all re-announced even though only the id is
			// stored.
			set
				{
				if( value != Model.IdTypePackaging )
					{
					Model.IdTypePackaging = value;

					OnPropertyChanged( "IdTypePackaging" );
					OnPropertyChanged( "IsDefined" );
					OnPropertyChanged( "MustSpecifyFormat" );
					OnPropertyChanged( "HauteurMm" );
					OnPropertyChanged( "LargeurMm" );
					OnPropertyChanged( "EpaisseurMm" );
					OnPropertiesChanged( "Format" );
					OnPropertiesChanged( "DescriptionSommaire" );

					OnPropertyChanged( "TypePackagingLibelle" );
					}
				}
			}

		public TitresViewModelBase TitreDePackaging
			{
			get { return m_TitreDePackaging; }
			}

		public int HauteurMm
			{
			get { return Model.HauteurMm; }
			set
				{
				if( value != Model.HauteurMm )
					{
					Model.HauteurMm = value;

					OnPropertyChanged( "HauteurMm" );
					OnPropertiesChanged( "Format" );
					OnPropertiesChanged( "DescriptionSommaire" );
					}
				}
			}

		public int LargeurMm
			{
			get { return Model.LargeurMm; }
			set
				{
				if( value != Model.LargeurMm )
					{
					Model.LargeurMm = value;

					OnPropertyChanged( "LargeurMm" );
					OnPropertiesChanged( "Format" );
					OnPropertiesChanged( "DescriptionSommaire" );
					}
				}
			}

		public int EpaisseurMm
			{
			get { return Model.EpaisseurMm; }
			set
				{
				if( value != Model.EpaisseurMm )
					{
					Model.EpaisseurMm = value;

					OnPropertyChanged( "EpaisseurMm" );
					OnPropertiesChanged( "Format" );
					OnPropertiesChanged( "DescriptionSommaire" );
					}
				}
			}

		public IList<IdLibelle<byte>> PackagingList
			{
			// Choices for the type come from the application-wide lookup table, not from the
			// model.
			get { return InstanceData.Instance.DescriptionPhysique.Packaging.List; }
			}

		public string TypePackagingLibelle
			{
			get { return InstanceData.Instance.DescriptionPhysique.Packaging.GetLibelle( IdTypePackaging ); }
			}

		#region IEditableObject Members

		/// <summary>
		/// Setters write into Model immediately, so these backups are the only way CancelEdit can
		/// bring back the previous values.
		/// </summary>
		public void BeginEdit()
			{
			m_BackupIdTypePackaging = IdTypePackaging;
			m_BackupHauteurMm = HauteurMm;
			m_BackupLargeurMm = LargeurMm;
			m_BackupEpaisseurMm = EpaisseurMm;

			TitreDePackaging.BeginEdit();
			}

		public void CancelEdit()
			{
			// Restoring through the setters raises the same notifications as a user edit.
			IdTypePackaging = m_BackupIdTypePackaging;
			HauteurMm = m_BackupHauteurMm;
			LargeurMm = m_BackupLargeurMm;
			EpaisseurMm = m_BackupEpaisseurMm;

			TitreDePackaging.CancelEdit();
			}

		/// <summary>
		/// The dimensions are already in Model; only the title needs to be finished and copied
		/// back.
		/// </summary>
		public void EndEdit()
			{
			TitreDePackaging.EndEdit();
			Model.TitreDePackaging = TitreDePackaging.Model;
			}

		#endregion

		#region IDataErrorInfo Members

		/// <summary>
		/// Collects one line per failing dimension in height, width, thickness order; an empty
		/// result means valid.
		/// </summary>
		public string Error
			{
			get
				{
				var sb = new StringBuilder();

				string strError = this[ "HauteurMm" ];

				if( !string.IsNullOrEmpty( strError ) )
					{
					sb.AppendLine( strError );
					}

				strError = this[ "LargeurMm" ];

				if( !string.IsNullOrEmpty( strError ) )
					{
					sb.AppendLine( strError );
					}

				strError = this[ "EpaisseurMm" ];

				if( !string.IsNullOrEmpty( strError ) )
					{
					sb.AppendLine( strError );
					}

				return sb.ToString();
				}
			}

		public string this[ string columnName ]
			{
			get
				{
				if( columnName == "HauteurMm" && MustSpecifyFormat && HauteurMm == 0 )
					{
					return "La hauteur est obligatoire pour ce type de packaging";
					}

				if( columnName == "LargeurMm" && MustSpecifyFormat && LargeurMm == 0 )
					{
					return "La largeur est obligatoire pour ce type de packaging";
					}

				if( columnName == "EpaisseurMm" && MustSpecifyFormat && EpaisseurMm == 0 )
					{
					return "L'epaisseur est obligatoire pour ce type de packaging";
					}

				return string.Empty;
				}
			}

		#endregion
		}
	}
