// Stand-in for Rebex's WCF binding (Rebex.WCF.WcfBinding, WcfMessageHeader), written from the callers in 015.
// HTTP(S) goes through Mono's own stack (BasicHttpBinding); the observers in MessageObservers
// (015's Rebex.WCF.IWcfMessageObserver) are notified by 015's CFClientBase on each request and response.
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Rebex.WCF
{
    public class WcfBinding : BasicHttpBinding
    {
        private readonly List<object> m_observers = new List<object>();

        public Rebex.Net.HttpRequestCreator RequestCreator { get; set; }

        public IList<object> MessageObservers { get { return m_observers; } }

        public override BindingElementCollection CreateBindingElements()
        {
            if (RequestCreator != null)
                ServicePointManager.SecurityProtocol |= (SecurityProtocolType)RequestCreator.Settings.SslAllowedVersions;
            return base.CreateBindingElements();
        }
    }

    public class WcfMessageHeader
    {
        public WcfMessageHeader(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
