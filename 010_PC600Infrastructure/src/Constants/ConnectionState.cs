/*
 * Connection states 0 to 3, with aliases.
 */
namespace PC600.Infrastructure.Constants
{
    public enum ConnectionState
    {
        Unknown,
        Disconnected,
        Connected,
        Full = Connected,
        None = Disconnected,
        /// <summary>
        /// Set explicitly to keep Idle distinct; an implicit value would follow None (1) and become
        /// 2, colliding with Connected.
        /// </summary>
        Idle = 3,
        Live = Connected,
        Online = Connected,
        Synchronised = Connected
    }
}
