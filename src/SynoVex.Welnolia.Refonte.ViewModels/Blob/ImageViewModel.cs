/*
 * Fetches one image's bytes from the enregistrement service through a background process as soon
 * as it is constructed, and exposes them as Source. The flag given with the id is passed straight
 * to the service.
 */
using System;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    [Obsolete("Use ImageBlobModel instead")]
    public class ImageViewModel : ViewModelBase
    {
        private readonly BackgroundProcessViewModel m_BackgroundProcess;
        private readonly int m_IdImage;
        private readonly bool m_Imagette;
        private byte[] m_Source;

        public ImageViewModel(int idImage, bool imagette)
        {
            m_IdImage = idImage;
            m_Imagette = imagette;
            m_BackgroundProcess = new BackgroundProcessViewModel();
            Load();
        }

        public int IdImage
        {
            get { return m_IdImage; }
        }

        private byte[] GetImage()
        {
            using (var elecService = ServiceFactory.CreateService<IEnregistrementService>())
            {
                // The service proxy is disposed as soon as the bytes are returned.
                return elecService.Proxy.GetImageBytes(m_IdImage, m_Imagette);
            }
        }

        private void SetImageSource(byte[] data)
        {
            Source = data;
        }

        private void Load()
        {
            m_BackgroundProcess.Run(GetImage, SetImageSource);
        }

        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }

        public object Source
        {
            // Returns DependencyProperty.UnsetValue until bytes arrive, so bindings use their
            // fallback. The setter casts to byte[], so a value of any other type throws
            // InvalidCastException.
            get { return m_Source == null ? DependencyProperty.UnsetValue : m_Source; }
            set
            {
                if (value != m_Source)
                {
                    m_Source = (byte[])value;
                    OnPropertyChanged("Source");
                }
            }
        }
    }
}
