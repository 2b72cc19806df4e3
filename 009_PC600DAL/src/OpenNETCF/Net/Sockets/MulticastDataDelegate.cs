/*
 * Declares a callback type that takes one byte array and returns nothing.
 */
namespace OpenNETCF.Net.Sockets
{
    public delegate void MulticastDataDelegate(byte[] data);
}
