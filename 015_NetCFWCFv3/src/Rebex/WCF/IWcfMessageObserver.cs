using System.Collections.Generic;
using System.ServiceModel.Channels;

namespace Rebex.WCF
{
    /// <summary>
    /// Provides an object that can be notified when a client
    /// is communicating with a WCF service.
    /// </summary>
    public interface IWcfMessageObserver
    {
        /// <summary>
        /// Notified before a request is sent.
        /// </summary>
        /// <param name="request">The request.</param>
        void BeforeSendingMessage(Message request);

        /// <summary>
        /// Notified after a response is received.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="headers">The headers.</param>
        void AfterReceivedMessage(Message response, IList<WcfMessageHeader> headers);
    }
}
