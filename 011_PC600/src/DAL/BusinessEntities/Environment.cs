using System;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.BusinessEntities
{
    /// <summary>
    /// Per-environment clock-in and clock-out messages and audio cues; UseRanges picks between
    /// time-ranged messages and the fixed In/Out messages.
    /// </summary>
    public class Environment : EntityBase, IEnvironment
    {
        /// <summary>
        /// Gets or sets the environment ID.  In the PC600 database, this is the EE_ENV_ID field.
        /// </summary>
        /// <value>The environment ID.</value>
        public int EnvironmentID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the language culture name.
        /// </summary>
        /// <value>The language culture.</value>
        public string LanguageCultureName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to use <see cref="IMessageRange"/>s.  In the PC600 database, this value is represented by the EE_ENV_USE_RANGES field. 
        /// </summary>
        /// <value>If <c>true</c> message ranges are checked and a message will be displayed if in one; otherwise the InMessage and OutMessage fields are used.</value>
        public bool UseRanges
        {
            // When true, InMessage and OutMessage are ignored in favour of matching message
            // ranges.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the message to display when an employee clocks in.  In the PC600 database, this value is represented by the EE_ENV_MSG_IN field. (Used if UseRanges is off)
        /// </summary>
        /// <value>The in message.</value>
        public string InMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the message to display when an employee clocks out.  In the PC600 database, this value is represented by the EE_ENV_MSG_OUT field.  (Used if UseRanges is off)
        /// </summary>
        /// <value>The out message.</value>
        public string OutMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the AudioCue IDto play inside of an employee clocks in.
        /// </summary>
        /// <value>The in audio cue ID.</value>
        public int InAudioCueID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the AudioCue ID to play inside of an employee clocks out.
        /// </summary>
        /// <value>The out audio cue ID.</value>
        public int OutAudioCueID
        {
            get;
            set;
        }

    }
}
