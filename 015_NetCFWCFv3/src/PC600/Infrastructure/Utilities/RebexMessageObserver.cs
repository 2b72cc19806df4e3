using System.Collections.Generic;
using System.ServiceModel.Channels;
using Rebex.WCF;

namespace PC600.Infrastructure.Utilities
{
    /// <summary>
    /// Puts one SOAP header (name, namespace, value) on every outgoing request, unless the message
    /// already carries it (the endpoint address header of the same name).
    /// </summary>
    public class RebexMessageObserver : IWcfMessageObserver
    {
        private readonly string m_value;
        private readonly string m_name;
        private readonly string m_namespace;

        public RebexMessageObserver(string value, string name, string ns)
        {
            m_value = value;
            m_name = name;
            m_namespace = ns;
        }

        public void BeforeSendingMessage(Message request)
        {
            if (request.Headers.FindHeader(m_name, m_namespace) < 0)
                request.Headers.Add(MessageHeader.CreateHeader(m_name, m_namespace, m_value, new DBSerializer()));
        }

        public void AfterReceivedMessage(Message response, IList<WcfMessageHeader> headers)
        {
        }
    }
}
