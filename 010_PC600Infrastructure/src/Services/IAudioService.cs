/*
 * Audio contract: a volume property, fixed sounds for click, error, good and startup, and playback
 * of named files.
 */
namespace PC600.Infrastructure.Services
{
    public interface IAudioService
    {
        int Volume { get; set; }

        void PlayScreenClick();
        void PlayPunchAudio(string filename);
        void PlayError();

        void PlayMedia(string filename);

        void PlayGood();
        void PlayStartup();
    }
}
