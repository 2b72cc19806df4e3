/*
 * Declares an environment entity with a culture name, a UseRanges flag, and in and out message
 * text with int audio cue IDs. IEnvironmentMessageRange and IMessageRange point to it by
 * EnvironmentID.
 */
namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IEnvironment objects.
    /// </summary>
    public interface IEnvironment : IEntity
    {
        int EnvironmentID { get; set; }
        string LanguageCultureName { get; set; }
        bool UseRanges { get; set; }
        string InMessage { get; set; }
        string OutMessage { get; set; }
        int InAudioCueID { get; set; }
        int OutAudioCueID { get; set; }
    }
}
