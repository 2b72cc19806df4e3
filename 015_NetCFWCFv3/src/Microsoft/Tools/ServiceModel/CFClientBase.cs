/*
 * Invoke builds one channel factory per client from the binding and Parameters on its first call,
 * so Parameters must be filled before that first call. After that, each call opens its own request
 * channel. It serializes the request with a cached XmlSerializer, lets the observers see it, sends
 * it, turns a fault reply into CFFaultException and deserializes the reply body. The serializer
 * cache is static, so it is shared by every client with the same TChannel.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Xml;
using System.Xml.Serialization;
using Rebex.WCF;

namespace Microsoft.Tools.ServiceModel
{
    /// <summary>
    /// Client base of the generated proxies: each call is one SOAP request/reply over the binding's
    /// request channel, with XmlSerializer bodies. The binding's message observers (WcfBinding) see
    /// each request before it is sent and each reply as it arrives.
    /// </summary>
    public class CFClientBase<TChannel> where TChannel : class
    {
        /// <summary>
        /// Per-operation data passed by the proxy methods. Action becomes the request's SOAP
        /// action, and ExtraTypes reach the XmlSerializer so that derived types in a body can be
        /// handled.
        /// </summary>
        public class CFInvokeInfo
        {
            public string Action;
            public string ReplyAction;
            public bool RequestIsWrapped;
            public bool ResponseIsWrapped;
            public Type[] ExtraTypes;
        }

        private readonly Binding m_binding;
        private readonly EndpointAddress m_remoteAddress;
        private readonly BindingParameterCollection m_parameters = new BindingParameterCollection();
        /// <summary>
        /// Created and opened once, under the m_parameters lock, on the first Invoke, then reused
        /// for every later call.
        /// </summary>
        private IChannelFactory<IRequestChannel> m_factory;
        /// <summary>
        /// Keyed by type alone, so the ExtraTypes given the first time a type is used are the ones
        /// its serializer keeps for all later calls.
        /// </summary>
        private static readonly Dictionary<Type, XmlSerializer> s_serializers = new Dictionary<Type, XmlSerializer>();

        protected CFClientBase(Binding binding, EndpointAddress remoteAddress)
        {
            m_binding = binding;
            m_remoteAddress = remoteAddress;
        }

        protected BindingParameterCollection Parameters
        {
            get { return m_parameters; }
        }

        /// <summary>
        /// With protection on, the body of that action is added to the parts to protect. With it
        /// off, parts is left unchanged.
        /// </summary>
        public static void ApplyProtection(string action, ScopedMessagePartSpecification parts, bool protection)
        {
            if (protection)
                parts.AddParts(new MessagePartSpecification(true), action);
        }

        public static bool IsSecureMessageBinding(Binding binding)
        {
            // True when any element in the binding's stack is a SecurityBindingElement, that is,
            // when the binding uses message-level security.
            return binding.CreateBindingElements().Find<SecurityBindingElement>() != null;
        }

        protected TResponse Invoke<TRequest, TResponse>(CFInvokeInfo info, TRequest request)
        {
            // The lock makes concurrent first calls build and open a single factory rather than
            // one each.
            lock (m_parameters)
            {
                if (m_factory == null)
                {
                    m_factory = m_binding.BuildChannelFactory<IRequestChannel>(m_parameters);
                    m_factory.Open();
                }
            }
            // Only a WcfBinding carries observers; any other binding gets an empty list, so both
            // observer loops do nothing.
            var observers = m_binding is WcfBinding ? ((WcfBinding)m_binding).MessageObservers : new List<object>();
            var message = Message.CreateMessage(m_binding.MessageVersion, info.Action, new SerializerBodyWriter(GetSerializer(typeof(TRequest), info.ExtraTypes), request));
            // Observers run before the message is sent, so headers they add, such as
            // RebexMessageObserver's, are part of what goes out.
            foreach (IWcfMessageObserver o in observers)
                o.BeforeSendingMessage(message);

            var channel = m_factory.CreateChannel(m_remoteAddress);
            try
            {
                channel.Open();
                // Blocks for at most the binding's SendTimeout.
                var reply = channel.Request(message, m_binding.SendTimeout);
                var headers = new List<WcfMessageHeader>();
                object property;
                // Over HTTP the reply carries its response headers as a message property, and
                // these are copied into name/value pairs for the observers. Without that property
                // the observers get an empty list.
                if (reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out property))
                {
                    var http = ((HttpResponseMessageProperty)property).Headers;
                    foreach (string name in http.AllKeys)
                        headers.Add(new WcfMessageHeader(name, http[name]));
                }
                foreach (IWcfMessageObserver o in observers)
                    o.AfterReceivedMessage(reply, headers);

                // The fault is read with a 65536-byte buffer limit. Only the reason text that
                // matches the current culture reaches the caller, as the exception message.
                if (reply.IsFault)
                    throw new CFFaultException(MessageFault.CreateFault(reply, 65536).Reason.GetMatchingTranslation().Text);
                // The reader starts at the reply's first body element, which must match
                // TResponse's XmlRoot name and namespace.
                using (var reader = reply.GetReaderAtBodyContents())
                    return (TResponse)GetSerializer(typeof(TResponse), info.ExtraTypes).Deserialize(reader);
            }
            finally
            {
                // A channel that is faulted or never reached Opened cannot be closed normally, so
                // it is aborted. This also runs when Request or deserialization throws.
                if (channel.State == CommunicationState.Opened)
                    channel.Close();
                else
                    channel.Abort();
            }
        }

        private static XmlSerializer GetSerializer(Type type, Type[] extraTypes)
        {
            lock (s_serializers)
            {
                XmlSerializer serializer;
                if (!s_serializers.TryGetValue(type, out serializer))
                    s_serializers[type] = serializer = new XmlSerializer(type, extraTypes);
                return serializer;
            }
        }

        /// <summary>
        /// Writes the request object as the SOAP body through the given XmlSerializer. Passing true
        /// marks the body as buffered, which allows it to be written more than once.
        /// </summary>
        private class SerializerBodyWriter : BodyWriter
        {
            private readonly XmlSerializer m_serializer;
            private readonly object m_body;

            public SerializerBodyWriter(XmlSerializer serializer, object body) : base(true)
            {
                m_serializer = serializer;
                m_body = body;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                m_serializer.Serialize(writer, m_body);
            }
        }
    }
}
