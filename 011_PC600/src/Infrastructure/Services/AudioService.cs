/*
 * Named sounds (click, error, good, startup) go through PlaySound as system sound aliases, while
 * punch audio and other media go through it as file paths. Every call adds SND_ASYNC, so each
 * method returns at once, and a newer sound cuts off one still playing.
 */
using System;
using System.Runtime.InteropServices;

namespace PC600.Infrastructure.Services
{
    /// <summary>
    /// Plays the feedback sounds and punch messages through the device's PlaySound; Volume is the
    /// device's wave volume (low word left, high word right).
    /// </summary>
    public class AudioService : IAudioService
    {
        /// <summary>
        /// Win32 PlaySound flags: SND_ALIAS reads the string as a sound alias name, SND_FILENAME
        /// reads it as a file path, and SND_ASYNC returns without waiting.
        /// </summary>
        const int SND_ASYNC = 0x0001;
        const int SND_ALIAS = 0x00010000;
        const int SND_FILENAME = 0x00020000;

        [DllImport("coredll.dll")]
        static extern bool PlaySound(string pszSound, IntPtr hmod, int fdwSound);
        [DllImport("coredll.dll")]
        static extern int waveOutSetVolume(IntPtr hwo, uint dwVolume);

        /// <summary>
        /// Holds the last value set, because the getter never reads the device's level back.
        /// </summary>
        int m_volume;

        public int Volume
        {
            get { return m_volume; }
            set
            {
                m_volume = value;
                // The int is reinterpreted as uint, so -1 becomes 0xFFFFFFFF, which is full volume
                // on both channels.
                waveOutSetVolume(IntPtr.Zero, (uint)value);
            }
        }

        public void PlayScreenClick()
        {
            PlaySound("ScreenClick", IntPtr.Zero, SND_ALIAS | SND_ASYNC);
        }

        public void PlayPunchAudio(string filename)
        {
            // Punch audio is a file and is played exactly as PlayMedia plays it.
            PlayMedia(filename);
        }

        public void PlayError()
        {
            PlaySound("SystemHand", IntPtr.Zero, SND_ALIAS | SND_ASYNC);
        }

        public void PlayMedia(string filename)
        {
            PlaySound(filename, IntPtr.Zero, SND_FILENAME | SND_ASYNC);
        }

        public void PlayGood()
        {
            PlaySound("SystemAsterisk", IntPtr.Zero, SND_ALIAS | SND_ASYNC);
        }

        public void PlayStartup()
        {
            PlaySound("SystemStart", IntPtr.Zero, SND_ALIAS | SND_ASYNC);
        }
    }
}
