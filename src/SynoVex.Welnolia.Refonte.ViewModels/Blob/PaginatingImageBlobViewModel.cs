/*
 * Shows a lazily loaded image that may have several pages. It watches the ImageBlobModel's
 * Content, and when a decoder arrives it records the frame count and shows the first frame. The
 * navigation commands change FrameNr, whose setter loads that frame. Each shown frame gets a
 * default zoom that fits it in a maximum box, rounded down to 5% and kept within MinZoom and
 * MaxZoom. The commands stay disabled while the model is null or reports IsDirty.
 */
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	#region PaginatingImageBlobViewModel

	public class PaginatingImageBlobViewModel : ViewModelBase
	{
		#region Constructor

		/// <summary>
		/// 20 cm is 20 / 2.54 × 96 ≈ 755.9 device-independent units.
		/// </summary>
		private const double MAX_DEFAULT_WIDTH_96DPI = 755.9055118110236;      // 20 cm at 96dpi
		private const double MAX_DEFAULT_HEIGHT_96DPI = 755.9055118110236;      // 20 cm at 96dpi
		private const double MIN_ZOOM = 0.1;
		private const double MAX_ZOOM = 2d;

		public bool HasImage
		{
			get;
			private set;
		}

		public bool HasImageFromScannériste
		{
			get;
			private set;
		}

		public ImageBlobModel ImageBlobModel
		{
			get;
			private set;
		}

		/// <summary>
		/// A null model is allowed: HasImage is false, no observer is registered and every command
		/// stays disabled. If the model is already not dirty, its Content is read right away, since
		/// no later Content change will arrive.
		/// </summary>
		public PaginatingImageBlobViewModel(ImageBlobModel imageBlobModel, double maxDefaultWidth96dpi = MAX_DEFAULT_WIDTH_96DPI, double maxDefaultHeight96dpi = MAX_DEFAULT_HEIGHT_96DPI, bool showControls = true)
		{
			HasImage = imageBlobModel != null;
			HasImageFromScannériste = HasImage && imageBlobModel.Fournisseur == Fournisseur.Scannériste;
			ImageBlobModel = imageBlobModel;

			m_MaxDefaultWidth96dpi = maxDefaultWidth96dpi;
			m_MaxDefaultHeight96dpi = maxDefaultHeight96dpi;

			ShowControls = showControls;

			m_FrameCount = 0;
			m_FrameNr = 1;

			// The first and last commands share the can-execute checks of previous and next, so
			// the first-page command is enabled exactly when the previous-page command is.
			ShowFirstFrameCommand = new DelegateCommand(ShowFirstFrame, CanShowPreviousFrame);
			ShowPreviousFrameCommand = new DelegateCommand(ShowPreviousFrame, CanShowPreviousFrame);
			ShowNextFrameCommand = new DelegateCommand(ShowNextFrame, CanShowNextFrame);
			ShowLastFrameCommand = new DelegateCommand(ShowLastFrame, CanShowNextFrame);

			if (imageBlobModel != null)
			{
				m_ContentPropertyObserver = new PropertyObserver<ImageBlobModel>(imageBlobModel);
				// Listens only for Content, so each newly loaded decoder resets the frame count
				// and shows page 1.
				m_ContentPropertyObserver.RegisterHandler("Content", OnContentPropertyChanged);

				if (!imageBlobModel.IsDirty)
				{
					OnBitmapDecoderChanged();
				}
			}
		}

		#endregion // Constructor

		#region ShowControls Property

		private bool m_ShowControls;
		public bool ShowControls
		{
			get { return m_ShowControls; }
			set
			{
				if (value != m_ShowControls)
				{
					m_ShowControls = value;
					OnPropertyChanged("ShowControls");
				}
			}
		}

		#endregion // ShowControls Property
		
		#region ImageSource Property

		private object m_ImageSource;
		public object ImageSource
		{
			get
			{
				if (m_ImageSource == null && ImageBlobModel != null)
				{
					bool hasNoContent = ImageBlobModel.Content == null;
				}
				// Gives UnsetValue instead of null when no frame is shown, so a WPF binding acts
				// as if the value were unset.
				return m_ImageSource ?? DependencyProperty.UnsetValue;
			}
			private set
			{
				if (value != m_ImageSource)
				{
					m_ImageSource = value;
					OnPropertyChanged("ImageSource");
				}
			}
		}

		#endregion // ImageSource Property

		#region Frames

		public bool HasMultipleFrames
		{
			get { return m_FrameCount > 1; }
		}

		private int m_FrameCount;
		public int FrameCount
		{
			get { return m_FrameCount; }
			private set
			{
				if (value != m_FrameCount)
				{
					m_FrameCount = value;
					OnPropertyChanged(() => this.FrameCount);
					OnPropertyChanged(() => this.HasMultipleFrames);
				}
			}
		}

		private int m_FrameNr;
		/// <summary>
		/// One-based page number. Setting it loads frame value − 1 through GetFrame, and an
		/// out-of-range number clears ImageSource instead.
		/// </summary>
		public int FrameNr
		{
			get
			{
				return m_FrameNr;
			}
			set
			{
				if (value != m_FrameNr)
				{
					m_FrameNr = value;
					OnPropertyChanged("FrameNr");
					GetFrame(m_FrameNr - 1);
				}
			}
		}

		public ICommand ShowFirstFrameCommand
		{
			get;
			private set;
		}

		public ICommand ShowPreviousFrameCommand
		{
			get;
			private set;
		}

		private bool CanShowPreviousFrame()
		{
			if (ImageBlobModel == null || ImageBlobModel.IsDirty)
			{
				return false;
			}
			return m_FrameNr > 1;
		}

		private void ShowFirstFrame()
		{
			if (ImageBlobModel == null || ImageBlobModel.IsDirty)
			{
				return;
			}
			FrameNr = 1;
		}

		private void ShowPreviousFrame()
		{
			if (ImageBlobModel == null || ImageBlobModel.IsDirty)
			{
				return;
			}
			FrameNr = FrameNr - 1;
		}

		public ICommand ShowNextFrameCommand
		{
			get;
			private set;
		}

		private bool CanShowNextFrame()
		{
			if (ImageBlobModel == null || ImageBlobModel.IsDirty)
			{
				return false;
			}
			// With 3 frames this is enabled on pages 1 and 2 only.
			return m_FrameNr < m_FrameCount;
		}

		private void ShowNextFrame()
		{
			if (ImageBlobModel == null || ImageBlobModel.IsDirty)
			{
				return;
			}
			FrameNr = FrameNr + 1;
		}


		public ICommand ShowLastFrameCommand
		{
			get;
			private set;
		}

		private void ShowLastFrame()
		{
			if (ImageBlobModel == null || ImageBlobModel.IsDirty)
			{
				return;
			}
			FrameNr = FrameCount;
		}

		#endregion // Frames

		#region Zoom

		private double m_Zoom;
		public double Zoom
		{
			get { return m_Zoom; }
			set
			{
				if (value != m_Zoom)
				{
					m_Zoom = value;
					OnPropertyChanged(() => this.Zoom);
					OnPropertyChanged(() => this.ZoomPercent);
				}
			}
		}

		public int ZoomPercent
		{
			get
			{
				// A zoom of 0.35 gives 35.
				return (int)Math.Round(100.0 * Zoom);
			}
		}

		public double MinZoom
		{
			get
			{
				return MIN_ZOOM;
			}
		}

		public double MaxZoom
		{
			get
			{
				return MAX_ZOOM;
			}
		}

		private double m_MaxDefaultWidth96dpi;
		private double m_MaxDefaultHeight96dpi;

		#endregion // Zoom

		#region Content

		private PropertyObserver<ImageBlobModel> m_ContentPropertyObserver;

		private void OnContentPropertyChanged(ImageBlobModel imageBlobModel)
		{
			OnBitmapDecoderChanged();
		}

		/// <summary>
		/// Sets FrameCount before calling GetFrame(0), because GetFrame rejects any index ≥
		/// m_FrameCount. Null content is ignored, so the shown frame stays as it was.
		/// </summary>
		private void OnBitmapDecoderChanged()
		{
			BitmapDecoder bitmapDecoder = ImageBlobModel.Content;
			if (bitmapDecoder == null)
			{
				return;
			}
			FrameCount = bitmapDecoder.Frames.Count;
			GetFrame(0);
		}

		private void GetFrame(int i)
		{
			BitmapDecoder bitmapDecoder = ImageBlobModel.Content;
			if (bitmapDecoder == null)
			{
				return;
			}
			// For example, setting FrameNr to 0 gives i = −1, which clears the image.
			if (i < 0 || i >= m_FrameCount)
			{
				ImageSource = null;
				return;
			}
			var bitmapFrame = bitmapDecoder.Frames[i];
			double zoom = 1.0;
			// Fit to the box: a 1200 × 900 frame with the default box gets 755.9 / 1200 ≈ 0.63.
			// The height check 900 × 0.63 ≈ 567 ≤ 755.9 keeps that value, and truncation then
			// gives 0.60.
			if (bitmapFrame.Width > m_MaxDefaultWidth96dpi)
			{
				zoom = m_MaxDefaultWidth96dpi / bitmapFrame.Width;
			}
			if (bitmapFrame.Height * zoom > m_MaxDefaultHeight96dpi)
			{
				zoom = m_MaxDefaultHeight96dpi / bitmapFrame.Height;
			}
			zoom = Math.Truncate(20.0 * zoom) / 20.0;  // arrondi aux 5% en dessous
			// corrige si hors borne
			if (zoom < MIN_ZOOM)
			{
				zoom = MIN_ZOOM;
			}
			else if (zoom > MAX_ZOOM)
			{
				zoom = MAX_ZOOM;
			}
			ImageSource = bitmapFrame;
			Zoom = zoom;
			// From the FrameNr setter this value is unchanged and nothing happens. From
			// OnBitmapDecoderChanged while on another page, it triggers the setter, which runs
			// GetFrame once more for the same frame and then stops.
			FrameNr = i + 1;
		}

		#endregion // Content
	}

	#endregion // PaginatingImageBlobViewModel
}
