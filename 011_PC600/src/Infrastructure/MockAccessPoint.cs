/*
 * Implements OpenNETCF's IAccessPoint as a plain settable object. The constructor fills in the
 * name, and every other property is an auto-property left at its default until assigned, so an
 * access point can be presented without querying a wireless adapter.
 */
using OpenNETCF.Net.NetworkInformation;

namespace PC600.Infrastructure
{
    public class MockAccessPoint : IAccessPoint
    {
        public MockAccessPoint(string name)
        {
            this.Name = name;
        }
        #region IAccessPoint Members

        public AuthenticationMode AuthenticationMode
        {
            get;
            set;
        }

        public InfrastructureMode InfrastructureMode
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public WEPStatus Privacy
        {
            get;
            set;
        }

        public SignalStrength SignalStrength
        {
            get;
            set;
        }

        #endregion
    }
}
