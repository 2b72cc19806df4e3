/*
 * Holds the reply to IWCFServiceProxy.IsUpdatedRequired as two flags: whether an update is
 * required and whether the terminal exists.
 */
namespace PC600.WCF.Interfaces.Models
{
    public class UpdateRequiredModel
    {
        public bool UpdateRequired { get; set; }
        public bool TerminalExists { get; set; }
    }
}
