/*
 * Turns typed keys into simulated proximity badge reads. When a WM_CHAR message carries a mapped
 * character, the matching badge number is published through the BadgePresented event.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Win32;
using Microsoft.WindowsCE.Forms;
using PC600.Infrastructure;
using OpenNETCF.Windows.Forms;
using EventTopicNames = PC600.Infrastructure.Constants.EventNames;

namespace PC600.Shell.Simulators
{
    public class ProxBadgeSimulator : IMessageFilter
    {
        /// <summary>
        /// Maps the lowercase keys 'a' and 'b' to fixed badge numbers. Any other character is
        /// ignored.
        /// </summary>
        private Dictionary<char, string> m_keyToBadgeMap = new Dictionary<char, string>();

        [EventPublication(EventTopicNames.BadgePresented)]
        public event EventHandler<GenericEventArgs<string>> BadgePresented;

        public ProxBadgeSimulator()
        {
            m_keyToBadgeMap.Add('a', "0000000001");
            m_keyToBadgeMap.Add('b', "0000000002");
        }

        public bool PreFilterMessage(ref Message m)
        {
            if ((WM)m.Msg == WM.CHAR)
            {
                var key = (char)((IntPtr)m.WParam).ToInt32();
                if (m_keyToBadgeMap.ContainsKey(key))
                {
                    RaiseBadgePresented(m_keyToBadgeMap[key]);
                }
            }

            // Returning false lets every message, including mapped key presses, continue to normal
            // processing.
            return false;
        }

        private void RaiseBadgePresented(string badgeNumber)
        {
            if (BadgePresented != null)
            {
                // Subscribers run on a thread-pool thread, not the UI thread that is filtering
                // messages.
                ThreadPool.QueueUserWorkItem(a => BadgePresented(this, new GenericEventArgs<string>(badgeNumber)));
            }
        }
    }
}
