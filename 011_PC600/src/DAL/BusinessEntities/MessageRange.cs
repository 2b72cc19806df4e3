using System;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.BusinessEntities
{
    /// <summary>
    /// Links a display message, its audio cue and a time window to one environment; StartTime and
    /// StopTime are plain DateTime values, so no ordering between them is enforced here.
    /// </summary>
    public class MessageRange : EntityBase, IMessageRange
    {
        /// <summary>
        /// Gets or sets the environment ID to which the <see cref="MessageRange"/> applies.
        /// </summary>
        /// <value>The environment ID.</value>
        public int EnvironmentID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the database ID of this <see cref="IMessageRange"/>.
        /// </summary>
        /// <value>The message range ID.</value>
        public int MessageRangeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the start time for the Message Range.
        /// </summary>
        /// <value>The start time.</value>
        public DateTime StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the stop time for the Message Range.
        /// </summary>
        /// <value>The stop time.</value>
        public DateTime StopTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the message to display during the Message Range.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            // Only shown when the owning Environment has UseRanges set; otherwise the
            // environment's InMessage and OutMessage apply.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the audio cue ID.
        /// </summary>
        /// <value>The audio cue ID.</value>
        public int AudioCueID
        {
            get;
            set;
        }

    }
}
