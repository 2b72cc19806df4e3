namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Values of ISystemInfo.CommunicationMode (an int, read as a ConnectionMode).
    /// </summary>
    public static class CommunicationMode
    {
        public const int StandAlone = 0;
        public const int Webservice = 1;
        public const int Hosted = 1;
        public const int LiveResult = 2;
    }
}
