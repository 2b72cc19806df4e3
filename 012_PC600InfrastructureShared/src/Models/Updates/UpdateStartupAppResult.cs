/*
 * Outcome of rewriting the boot app entry; ErrorMessage is set on failure.
 */
namespace PC600.Infrastructure.Shared.Models.Updates
{
    public class UpdateStartupAppResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }
}
