// Stand-in for OpenNETCF.IoC.UI's smart parts and DeckWorkspace, written from the callers in this tree.
// A DeckWorkspace holds its smart parts as docked child controls and shows one at a time.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OpenNETCF.IoC.UI
{
    public interface ISmartPart
    {
        string Name { get; set; }
        void OnActivated();
    }

    public class SmartPart : UserControl, ISmartPart
    {
        // hidden until a workspace shows it (views test Visible in their event handlers)
        public SmartPart() { Visible = false; }
        public virtual void OnActivated() { }

        // a smart part whose focus goes to a child still gets GotFocus, as on the device
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            OnGotFocus(e);
        }
    }

    public class DeckWorkspace : Control
    {
        readonly List<ISmartPart> m_parts = new List<ISmartPart>();

        public event EventHandler<DataEventArgs<ISmartPart>> SmartPartActivated;
        public event EventHandler<DataEventArgs<ISmartPart>> SmartPartClosing;

        public ISmartPart ActiveSmartPart { get; private set; }

        public void Show(ISmartPart smartPart)
        {
            if (!m_parts.Contains(smartPart))
            {
                m_parts.Add(smartPart);
                var c = (Control)smartPart;
                c.Dock = DockStyle.Fill;
                Controls.Add(c);
            }
            Activate(smartPart);
        }

        private void Activate(ISmartPart smartPart)
        {
            var shown = (Control)smartPart;
            foreach (Control c in Controls)
                if (c != shown) c.Visible = false;
            shown.Visible = true;
            shown.BringToFront();
            shown.Select(); // as the active control of its form, so it gets GotFocus each time it is shown again
            shown.Invalidate(); // shown again: repainted like a newly shown part
            ActiveSmartPart = smartPart;
            smartPart.OnActivated();
            if (SmartPartActivated != null) SmartPartActivated(this, new DataEventArgs<ISmartPart>(smartPart));
        }

        public void Close(ISmartPart smartPart)
        {
            if (SmartPartClosing != null) SmartPartClosing(this, new DataEventArgs<ISmartPart>(smartPart));
            m_parts.Remove(smartPart);
            Controls.Remove((Control)smartPart);
            if (ActiveSmartPart == smartPart)
            {
                ActiveSmartPart = null;
                if (m_parts.Count > 0) Activate(m_parts[m_parts.Count - 1]);
            }
        }
    }
}
