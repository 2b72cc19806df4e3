/*
 * Lets key presses stand in for fingers on a simulated fingerprint service. On the first filtered
 * message it fetches the item registered as "FPSIM" from the root work item and finds that item's
 * public SetSimulatedPrint method by reflection. It then maps keys '0', '1' and '2' to prints and
 * turns on background scanning. After that, each WM_CHAR whose character is in the map passes the
 * mapped print to that method, and '0' passes null.
 */
using System.Collections.Generic;
using System.Reflection;
using OpenNETCF.Win32;
using OpenNETCF.Windows.Forms;
using OpenNETCF.Fingerprint.Services;
using OpenNETCF.IoC;

namespace PC600.Shell.Simulators
{
    public class FingerprintSimulator : IMessageFilter
    {
        Dictionary<char, string> m_keyToPrintMap = new Dictionary<char, string>();
        IFingerprintService m_service;
        MethodInfo m_setMethod;

        private void Initialize()
        {
            m_service = (IFingerprintService)RootWorkItem.Items.Get("FPSIM");
            // With no "FPSIM" item, nothing is set up, so Initialize is retried on every later
            // message.
            if (m_service != null)
            {
                m_setMethod = m_service.GetType().GetMethod("SetSimulatedPrint", BindingFlags.Instance | BindingFlags.Public);
                m_keyToPrintMap.Add('0', null);
                m_keyToPrintMap.Add('1', "John Doe's finger");
                m_keyToPrintMap.Add('2', "Someone Else's finger");
                m_service.BackgroundScanForFingerPresenceEnabled = true;

            }
        }

        private void SetSimulatedPrint(string print)
        {
            m_setMethod.Invoke(m_service, new object[] { print });
        }

        #region IMessageFilter Members

        public bool PreFilterMessage(ref Microsoft.WindowsCE.Forms.Message m)
        {
            if (m_service == null)
            {
                Initialize();
            }

            if ((WM)m.Msg == WM.CHAR)
            {
                char key = (char)m.WParam.ToInt32();
                if (m_keyToPrintMap.ContainsKey(key))
                {
                    SetSimulatedPrint(m_keyToPrintMap[key]);
                }
            }
            
            // Returning false means every message, including the simulated keys, still reaches
            // normal dispatch.
            return false;
        }

        #endregion
    }
}
