/*
 * Declares a message range entity keyed by EnvironmentID and MessageRangeID. It pairs a StartTime
 * and StopTime with message text and a non-nullable int AudioCueID.
 */
using System;

using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IMessageRange objects.
    /// </summary>
    public interface IMessageRange : IEntity
    {
        int EnvironmentID { get; set; }
        int MessageRangeID { get; set; }
        DateTime StartTime { get; set; }
        DateTime StopTime { get; set; }
        string Message { get; set; }
        int AudioCueID { get; set; }
    }
}
