/*
 * Topic strings passed to OpenNETCF IoC event attributes such as [EventPublication]; publishers
 * and subscribers connect only when their strings match exactly. Being const, each value is copied
 * into referencing assemblies at compile time, so changing one needs those assemblies rebuilt.
 */
namespace PC600.Infrastructure.Constants
{
    public static class EventNames
    {
        /// <summary>
        /// Most topics carry an "event:" prefix followed by the constant's own name, keeping them
        /// apart from the "item:" and "workspace:" keys elsewhere.
        /// </summary>
        public const string ViewChangeRequest = "event:ViewChangeRequest";
        public const string SystemIdle = "event:SystemIdle";
        public const string CultureChanged = "event:CultureChanged";
        public const string TimeChanged = "event:TimeChanged";
        public const string ActiveEmployeeChanged = "event:ActiveEmployeeChanged";
        public const string AdministeredEmployeeChanged = "event:AdministeredEmployeeChanged";
        public const string BadgePresented = "event:BadgePresented";
        public const string FingerprintDataChanged = "event:FingerprintDataChanged";
        public const string EmployeeAccessLevelChanged = "event:EmployeeAccessLevelChanged";
        public const string UseCaseChanged = "event:UseCaseChanged";
        public const string HeaderShownChanged = "event:HeaderShownChanged";
        public const string MessageViewSubmitted = "event:MessageViewSubmitted";
        public const string PowerStatusChanged = "event:PowerStatusChanged";
        public const string FingerprintFPPresent = "event:FingerprintFPPresent";
        public const string FingerprintServiceStateChanged = "event:FingerprintServiceStateChanged";
        public const string FingerprintErrorOccurred = "event:FingerprintErrorOccurred";
        public const string FingerprintRegistrationStateChanged = "event:FingerprintRegistrationStateChanged";
        public const string FingerprintUserChange = "event:FingerprintUserChange";
        public const string Shutdown = "event:Shutdown";
        public const string SystemInfoChanged = "event:SystemInfoChanged";
        public const string AutoScrollingChanged = "event:AutoScrollingChanged";
        /// <summary>
        /// DataUpdateRequired and SoftwareUpdateRequired hold the same string, so the broker treats
        /// them as one topic: a subscriber to either receives publications of both.
        /// </summary>
        public const string DataUpdateRequired = "event:UpdateRequired";
        public const string SoftwareUpdateRequired = "event:UpdateRequired";
        public const string SetBadgePunchEnabled = "event:SetBadgePunchEnabled";
        public const string ResetIdleTimerRequested = "event:ResetIdleTimerRequested";
        public const string HostUpdateAllowedNavigation = "event:HostUpdateAllowedNavigation";
        public const string GoHome = "event:GoHome";
        public const string IPAddressChanged = "event:IPAddressChanged";
        public const string SubnetChanged = "event:SubnetChanged";
        public const string TableCleared = "event:TableCleared";
        public const string TableMarkedAsSent = "event:TableMarkedAsSent";
        public const string RequestUserMessageChange = "event:RequestUserMessageChange";
        public const string RequestEnableScreenTimeout = "event:RequestEnableScreenTimeout";
        public const string RequestScreenClick = "event:RequestScreenClick";
        public const string ChangeIndicatorStatus = "event:ChangeIndicatorStatus";

        public const string DataSyncStatusChanged = "event:DataSyncStatusChanged";
        /// <summary>
        /// Unlike its neighbours this topic has no "event:" prefix, so it matches only code using
        /// this constant or the same bare string.
        /// </summary>
        public const string HostSyncImmediate = "HostSyncImmediate";

        public const string HostConnectionError = "event:HostConnectionError";
        public const string SystemInfoUpdateQueued = "event:SystemInfoUpdateQueued";

        public const string WiFiSignalChanged = "event:WiFiSignalChanged";
        public const string WiFiEnabledStateChanged = "event:WiFiEnabledStateChanged";
        public const string ToggleIdleScreenEnabled = "event:ToggleIdleScreenEnabled";
        public const string PINEntered = "event:PINEntered";

        public const string HostUpdateSyncStarted = "event:HostUpdateSyncStarted";
        public const string HostUpdateSyncFinished = "event:HostUpdateSyncFinished";

        /// <summary>
        /// Authentication outcomes use separate success and failure topics, so a listener wanting
        /// both results must subscribe to each.
        /// </summary>
        public const string FingerAuthenticateSuccess = "event:FingerAuthenticateSuccess";
        public const string FingerAuthenticateFailure = "event:FingerAuthenticateFailure";
        public const string FingerCaptured = "event:FingerCaptured";

        public const string FactoryResetRequested = "event:FactoryResetRequested";

        /// <summary>
        /// HostSyncRequired differs from HostSyncImmediate in wording and in carrying the prefix,
        /// so the two are distinct topics.
        /// </summary>
        public const string HostSyncRequired = "event:HostSyncRequired";
        public const string FingerTemplatesChanged = "event:FingerTemplatesChanged";
    }
}
