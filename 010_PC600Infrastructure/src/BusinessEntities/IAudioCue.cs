namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IAudioCue objects.
    /// </summary>
    public interface IAudioCue : IEntity
    {
        /// <summary>
        /// Numeric key alongside the GUID inherited from IEntity.
        /// </summary>
        int AudioCueID { get; set; }
        string Filename { get; set; }
        string FriendlyName { get; set; }
    }
}
