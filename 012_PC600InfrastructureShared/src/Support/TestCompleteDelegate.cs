/*
 * Callback signature that receives the final result of a connection test.
 */
using PC600.Infrastructure.Shared.Support.Models;

namespace PC600.Infrastructure.Shared.Support
{
    public delegate void TestCompleteDelegate(TestConnectionResult Result);
}
