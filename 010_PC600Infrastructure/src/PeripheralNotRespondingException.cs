using System;

namespace PC600.Infrastructure
{
    /// <summary>
    /// Used when a peripheral is configured, but not installed and responding.
    /// </summary>
    public class PeripheralNotRespondingException : Exception
    {
        /// <summary>
        /// The message is the only state kept. No inner exception is passed to the base.
        /// </summary>
        public PeripheralNotRespondingException(string message)
            : base(message)
        { }
    }
}
