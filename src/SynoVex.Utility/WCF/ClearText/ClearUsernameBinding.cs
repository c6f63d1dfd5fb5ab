using System;
using System.ServiceModel.Channels;
using System.Xml;

namespace SynoVex.Utility.WCF.ClearText
{
    /// <summary>
    /// User name and password sent in clear in the SOAP security header, over HTTP or HTTPS
    /// (UseHttps). The same binding serves the client (ChannelFactory.Credentials.UserName) and
    /// the service (ServiceHost.Credentials.UserNameAuthentication checks the pair).
    /// </summary>
    public class ClearUsernameBinding : Binding
    {
        public ClearUsernameBinding()
        {
            MaxReceivedMessageSize = 65536;
            ReaderQuotas = new XmlDictionaryReaderQuotas();
        }

        public bool UseHttps { get; set; }

        public long MaxReceivedMessageSize { get; set; }

        public XmlDictionaryReaderQuotas ReaderQuotas { get; set; }

        public override string Scheme
        {
            get { return UseHttps ? "https" : "http"; }
        }

        public override BindingElementCollection CreateBindingElements()
        {
            // User name token with a timestamp; allowed over plain HTTP.
            TransportSecurityBindingElement security = SecurityBindingElement.CreateUserNameOverTransportBindingElement();
            security.AllowInsecureTransport = true;

            var encoding = new TextMessageEncodingBindingElement();
            ReaderQuotas.CopyTo(encoding.ReaderQuotas);

            HttpTransportBindingElement transport = UseHttps ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
            transport.MaxReceivedMessageSize = MaxReceivedMessageSize;
            transport.MaxBufferSize = (int)Math.Min(int.MaxValue, MaxReceivedMessageSize);

            return new BindingElementCollection { security, encoding, transport };
        }
    }
}
