namespace PC600.DAL.BusinessEntities
{
    using PC600.Infrastructure.BusinessEntities;

    /// <summary>
    /// Represents a lookup AudioCue
    /// </summary>
    public class AudioCue : EntityBase, IAudioCue
    {
        #region Properties

        public int AudioCueID { get; set; }
        public string Filename { get; set; }
        /// <summary>
        /// A user friendly display of the audio cue
        /// </summary>
        /// <example>
        /// Audio Cue 1
        /// </example>
        public string FriendlyName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when FriendlyName has not been set.
        /// </summary>
        public override string ToString()
        {
            return FriendlyName;
        }
        #endregion
    }
}
