/*
 * Kinds of message form, numbered in order from AddPunch 0 through DeleteSignalEvent 17, then
 * Information 18 through ConfirmReassignmentOptIn 29, with aliases in between.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Despite [Flags], these are sequential codes, not bits: DeletePIN (3) contains the bits of
    /// AddPIN (2) and DeletePunch (1), so test with equality.
    /// </summary>
    [Flags]
    public enum MessageFormTypes
    {
        AddPunch = 0x00,
        DeletePunch,
        AddPIN,
        DeletePIN,
        OverridePunchLockout,
        OverridePunchLockoutSet,
        AddBadge,
        DeleteBadge,
        SetAudioMessage,
        SetTextMessage,
        GenericSubmission,
        ClockReset,
        AddNewEmployee,
        DefaultView,
        SoftwareUpdateRequest,
        SetServerTypeHosted,
        SetServerTypeLocal,
        DeleteSignalEvent,
        AcceptPIN = AddPIN,
        AcceptCard = AddBadge,
        OtherEmployeeBadgePresented = AddBadge,
        DeleteCard = DeleteBadge,
        SetAudio = SetAudioMessage,
        SetText = SetTextMessage,
        OverridePunchOut = OverridePunchLockout,
        AddPunchFromList = AddPunch,
        DeletePunchFromList = DeletePunch,
        ConfirmResetClock = ClockReset,
        ConfirmUpdate = SoftwareUpdateRequest,
        ConfirmDeleteEvent = DeleteSignalEvent,
        DefineServerAsLocalPrompt = SetServerTypeLocal,
        DefineServerAsSourcePrompt = SetServerTypeHosted,
        /// <summary>
        /// Set explicitly to 0x12 (18): an implicit value would follow the alias
        /// DefineServerAsSourcePrompt (15) and become 16, colliding with SetServerTypeLocal.
        /// </summary>
        Information = 0x12,
        Alert,
        Error,
        DisplayMessageDialog,
        SoftwareCurrentStatus,
        ConfirmApproveAccountVerification,
        ConfirmNewAssignment,
        ConfirmReassignment,
        ConfirmEditAssignment,
        ConfirmTransaction,
        ConfirmEditAssignmentOptIn,
        ConfirmReassignmentOptIn
    }
}
