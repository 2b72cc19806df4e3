/*
 * Callback signature for reporting whether each connection test step passed.
 */
namespace PC600.Infrastructure.Shared.Support
{
    public delegate void ProgressUpdateDelegate(TestConnectionStep Test, bool Success);
}
