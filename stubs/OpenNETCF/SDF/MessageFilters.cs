// Stand-in for the OpenNETCF.Windows.Forms message filters (CE filters see Microsoft.WindowsCE.Forms.Message),
// written from the callers in this tree: each filter is installed with System.Windows.Forms.Application.AddMessageFilter.
namespace OpenNETCF.Windows.Forms
{
    public interface IMessageFilter
    {
        bool PreFilterMessage(ref Microsoft.WindowsCE.Forms.Message m);
    }

    public static partial class Application2
    {
        public static void AddMessageFilter(IMessageFilter value)
        {
            System.Windows.Forms.Application.AddMessageFilter(new FilterAdapter(value));
        }

        private class FilterAdapter : System.Windows.Forms.IMessageFilter
        {
            private readonly IMessageFilter m_filter;

            internal FilterAdapter(IMessageFilter filter)
            {
                m_filter = filter;
            }

            public bool PreFilterMessage(ref System.Windows.Forms.Message m)
            {
                var ce = Microsoft.WindowsCE.Forms.Message.Create(m.HWnd, m.Msg, m.WParam, m.LParam);
                bool handled = m_filter.PreFilterMessage(ref ce);
                m.Result = ce.Result;
                return handled;
            }
        }
    }
}
