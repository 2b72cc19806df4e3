/*
 * Payload of copy-progress events: a file name and a byte count.
 */
namespace PC600.Updater.Entities
{
    public struct CopyProgressInfo
    {
        public string FileName { get; set; }
        public int BytesCopied { get; set; }
    }
}
