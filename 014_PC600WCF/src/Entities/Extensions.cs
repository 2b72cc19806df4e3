/*
 * Converts the device's business-entity interfaces into the WCF client data types: system info,
 * punches, custom messages, employees and tips. Each extension method builds a new client object
 * with an object initializer and copies fields one for one. For each value field it sets the
 * matching ...Specified flag to true, following the XmlSerializer convention where a false flag
 * leaves the value out. So defaults such as 0 or false are sent rather than omitted. Nested
 * references become new nested client objects, or null when the source reference is null. The
 * punch and employee timestamps come from the ITimeService registered in RootWorkItem.Services,
 * with DateTime.Now as the fallback. The methods share no state.
 */
using System;
using System.Linq;
using OpenNETCF.Extensions;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using PC600.WCF.Client;

namespace PC600.WCF.Entities
{
    public static class Extensions
    {
        #region Punch Helpers

        /// <summary>
        /// A null si throws NullReferenceException at the first property read. Reference fields
        /// such as AdminPassword, Gateway and TimeZone have no Specified flag and are copied as
        /// they are. RelayMode is cast to int for the client type.
        /// </summary>
        public static SystemInfo AsWCFSystemInfo(this ISystemInfo si)
        {
            var retVal = new SystemInfo
            {
                AdminPassword = si.AdminPassword,
                AmountDecimals = si.AmountDecimals,
                AutoScrollInterval = si.AutoScrollInterval,
                Clock24Hour = si.Clock24Hour,
                CommunicationMode = si.CommunicationMode,
                DatabaseVersion = si.DatabaseVersion,
                DefaultHomeScreen = si.DefaultHomeScreen,
                DefaultScreenTimeout = si.DefaultScreenTimeout,
                DeviceSerialNumber = si.DeviceSerialNumber,
                DHCPEnabled = si.DHCPEnabled,
                DoublePunchRestrictionTime = si.DoublePunchRestrictionTime,
                DSTMode = si.DSTMode,
                ElevatedUserScreenTimeout = si.ElevatedUserScreenTimeout,
                FingerprintValidationThreshold = si.FingerprintValidationThreshold,
                Gateway = si.Gateway,
                GlobalEnvironmentID = si.GlobalEnvironmentID,
                HostIPAddress = si.HostIPAddress,
                HostDataCheckInterval = si.HostDataCheckInterval,
                HostTimeout = si.HostTimeout,
                IdleMessageTimeout = si.IdleMessageTimeout,
                IPAddress = si.IPAddress,
                IsAvailableTimeout = si.IsAvailableTimeout,
                LanguageCultureName = si.LanguageCultureName,
                MaxEmployees = si.MaxEmployees,
                MaxPunchAge = si.MaxPunchAge,
                ModelNumber = si.ModelNumber,
                PowerSaveMode = si.PowerSaveMode,
                ProgramMemoryThreshhold = si.ProgramMemoryThreshhold,
                RelayMode = (int) si.RelayMode,
                Subnet = si.Subnet,
                SupportedUserValidationTypes = si.SupportedUserValidationTypes,
                TimeSyncMode = si.TimeSyncMode,
                TimeZone = si.TimeZone,
                UseTips = si.UseTips,
                UseTransfers = si.UseTransfers,
                Volume = si.Volume,

                AmountDecimalsSpecified = true,
                AutoScrollIntervalSpecified = true,
                Clock24HourSpecified = true,
                CommunicationModeSpecified = true,
                DefaultHomeScreenSpecified = true,
                DefaultScreenTimeoutSpecified = true,
                DHCPEnabledSpecified = true,
                DoublePunchRestrictionTimeSpecified = true,
                DSTModeSpecified = true,
                ElevatedUserScreenTimeoutSpecified = true,
                FingerprintValidationThresholdSpecified = true,
                GlobalEnvironmentIDSpecified = true,
                HostDataCheckIntervalSpecified = true,
                HostTimeoutSpecified = true,
                IdleMessageTimeoutSpecified = true,
                IsAvailableTimeoutSpecified = true,
                MaxEmployeesSpecified = true,
                MaxPunchAgeSpecified = true,
                PowerSaveModeSpecified = true,
                ProgramMemoryThreshholdSpecified = true,
                SupportedUserValidationTypesSpecified = true,
                TimeSyncModeSpecified = true,
                UseTipsSpecified = true,
                UseTransfersSpecified = true,
                VolumeSpecified = true,
                RelayModeSpecified = true
            };
            return retVal;
        }

        /// <summary>
        /// pInternal must not be null, and neither may its EmployeeID, because both ID and GUID are
        /// read from it unchecked.
        /// </summary>
        public static Punch AsWCFPunch(this IPunch pInternal)
        {
            // A null Department on the source gives a null Department on the result, not an empty
            // object with ID 0.
            var dep = pInternal.Department != null
                     ? new Department
                       {
                           DepartmentID = pInternal.Department.DepartmentID,
                           DepartmentIDSpecified = true,

                           DepartmentName = pInternal.Department.DepartmentName
                       }
                     : null;
            var trans = pInternal.TransactionType != null
                     ? new TransactionType
                       {
                           TransactionTypeID = pInternal.TransactionType.TransactionTypeID,
                           TransactionTypeIDSpecified = true,

                           TransactionTypeDisplay = pInternal.TransactionType.TransactionTypeDisplay
                       }
                     : null;
            // The lookup result is checked for null below. When no time service is found,
            // UploadedOn falls back to the device clock.
            var time = RootWorkItem.Services.Get<ITimeService>();
            // The employee is sent both as a numeric ID and as a GUID string. PunchGuid comes from
            // the punch's own GUID, read through IEntity. UploadedOn is the conversion time, not
            // any time stored on the punch.
            var retVal = new Punch
                         {
                             Department = dep,
                             DSTSinceLastPunch = pInternal.DSTSinceLastPunch,
                             DSTSinceLastPunchSpecified = true,

                             EmployeeID = pInternal.EmployeeID.ID,
                             EmployeeIDSpecified = true,

                             EmployeeGuid = pInternal.EmployeeID.GUID.ToString(),
                             PunchGuid = ((IEntity) pInternal).GUID.ToString(),
                             RecordedOn = pInternal.RecordedOn,
                             RecordedOnSpecified = true,

                             SupervisorOverrideID = pInternal.SupervisorOverrideID,
                             SupervisorOverrideIDSpecified = true,

                             TransactionID = pInternal.TransactionID,
                             TransactionIDSpecified = true,

                             TransactionType = trans,
                             UploadedOn = time != null ? time.CurrentTime : DateTime.Now,
                             UploadedOnSpecified = true
                         };
            return retVal;
        }

        /// <summary>
        /// A null array returns null and an empty array returns an empty array. A null element, or
        /// an element with a null EmployeeID, throws NullReferenceException while its fields are
        /// read.
        /// </summary>
        public static CustomMessage[] AsWCFCustomMessages(this ICustomMessage[] cmInternal)
        {
            // The list capacity is set to the source length, because each input element produces
            // exactly one output element.
            var retVal = cmInternal != null ? new System.Collections.Generic.List<CustomMessage>(cmInternal.Length) : null;
            if (retVal == null) return null;
            foreach (var cm in cmInternal)
            {
                // A null InPunch becomes false with InPunchSpecified true. For example, a message
                // with InPunch = null is sent as InPunch false, so the host cannot tell "unset"
                // from "out".
                var c = new CustomMessage
                        {
                            AudioCueID = cm.AudioCueID,
                            AudioCueIDSpecified = true,

                            EmployeeGuid = cm.EmployeeID.GUID.ToString(),
                            EmployeeID = cm.EmployeeID.ID,
                            EmployeeIDSpecified = true,

                            InPunch = cm.InPunch.HasValue ? cm.InPunch.Value : false,
                            InPunchSpecified = true,
                            Message = cm.Message,

                            Remaining = cm.Remaining,
                            RemainingSpecified = true
                        };
                retVal.Add(c);
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// eInternal must not be null. Each nested reference (Department, EmployeeClass,
        /// EmployeeType, Environment, PayClass) is checked for null separately before it is read.
        /// </summary>
        public static Employee AsWCFEmployee(this IEmployee eInternal)
        {
            var lstBenefit = eInternal.Benefits != null
                                 ? new System.Collections.Generic.List<EmployeeBenefit>(eInternal.Benefits.Length)
                                 : null;
            // This guard matches the null test on the line above it, so Add is only ever called on
            // a list that was created.
            if (eInternal.Benefits != null)
            {
                foreach (var b in eInternal.Benefits)
                {
                    var eb = new EmployeeBenefit
                             {
                                 Allowed = b.Allowed,
                                 AsOf = b.AsOf,
                                 AsOfSpecified = true,

                                 Balance = b.Balance,
                                 Benefit = b.Benefit != null
                                               ? new Benefit
                                                 {
                                                     BenefitID = b.Benefit != null ? b.Benefit.BenefitID : 0,
                                                     BenefitName = b.Benefit != null ? b.Benefit.BenefitName : null
                                                 }
                                               : null,
                                 EmployeeID = b.EmployeeID,
                                 EmployeeIDSpecified = true,

                                 Taken = b.Taken,
                                 TakenSpecified = true
                             };
                    lstBenefit.Add(eb);
                }
            }
            // The nested client objects built here are read below only for their IDs, and each
            // null one maps to ID 0.
            var dep = eInternal.Department != null
                          ? new Department
                            {
                                DepartmentID = eInternal.Department.DepartmentID,
                                DepartmentIDSpecified = true,

                                DepartmentName = eInternal.Department.DepartmentName
                            }
                          : null;
            // The EmployeeClassID source value is cast to int to fit the client field.
            var cl = eInternal.EmployeeClass != null
                         ? new EmployeeClass
                           {
                               EmployeeClassID = (int) eInternal.EmployeeClass.EmployeeClassID,
                               EmployeeClassIDSpecified = true,

                               EmployeeClassName = eInternal.EmployeeClass.EmployeeClassName
                           }
                         : null;
            var et = eInternal.EmployeeType != null
                         ? new EmployeeType
                           {
                               EmployeeTypeID = eInternal.EmployeeType.EmployeeTypeID,
                               EmployeeTypeIDSpecified = true,

                               EmployeeTypeName = eInternal.EmployeeType.EmployeeTypeName
                           }
                         : null;
            var env = eInternal.Environment != null
                          ? new Environment
                            {
                                EnvironmentID = eInternal.Environment.EnvironmentID,
                                EnvironmentIDSpecified = true,

                                InAudioCueID = eInternal.Environment.InAudioCueID,
                                InAudioCueIDSpecified = true,

                                InMessage = eInternal.Environment.InMessage,
                                LanguageCultureName = eInternal.Environment.LanguageCultureName,
                                OutAudioCueID = eInternal.Environment.OutAudioCueID,
                                OutAudioCueIDSpecified = true,

                                OutMessage = eInternal.Environment.OutMessage,
                                UseRanges = eInternal.Environment.UseRanges,
                                UseRangesSpecified = true
                            }
                          : null;
            var pc = eInternal.PayClass != null
                         ? new PayClass
                           {
                               ID = eInternal.PayClass.PayClassID,
                               IDSpecified = true,

                               Name = eInternal.PayClass.PayClassName
                           }
                         : null;

            var time = RootWorkItem.Services.Get<ITimeService>();

            var retVal = new Employee
                         {
                             AllowAccess = eInternal.AllowAccess,
                             AllowAccessSpecified = true,

                             BadgeNumber = eInternal.BadgeNumber,
                             BasePay = eInternal.BasePay,
                             BasePaySpecified = true,

                             DateOfHire = eInternal.DateOfHire,
                             DateOfHireSpecified = true,

                             DepartmentID = dep == null ? 0 : dep.DepartmentID,
                             DepartmentIDSpecified = true,

                             EmployeeClassID = cl == null ? 0 : cl.EmployeeClassID,
                             EmployeeClassIDSpecified = true,

                             EmployeeGuid = eInternal.GUID.ToString(),
                             EmployeeID = eInternal.EmployeeID,
                             EmployeeIDSpecified = true,

                             EmployeeNumber = eInternal.EmployeeNumber,
                             EmployeePIN = eInternal.EmployeePIN,
                             EmployeeStatus = eInternal.EmployeeStatus,
                             EmployeeStatusSpecified = true,

                             EmployeeTypeID = et == null ? 0 : et.EmployeeTypeID,
                             EmployeeTypeIDSpecified = true,

                             EnvironmentID = env != null ? (int?) env.EnvironmentID : 0,
                             EnvironmentIDSpecified = true,

                             FingerprintValidationThreshold = eInternal.FingerprintValidationThreshold,
                             FingerprintValidationThresholdSpecified = true,

                             FirstName = eInternal.FirstName,
                             LastName = eInternal.LastName,

                             MiddleInitial = (int) eInternal.MiddleInitial,
                             MiddleInitialSpecified = true,

                             OverrideNextPunch = eInternal.OverrideNextPunch,
                             OverrideNextPunchSpecified = true,

                             PayClassID = pc == null ? 0 : pc.ID,
                             PunchStatus = (int) eInternal.PunchStatus,
                             PunchStatusSpecified = true,

                             SupportedUserValidationTypes = eInternal.SupportedUserValidationTypes,
                             SupportedUserValidationTypesSpecified = true,

                             UpdateDateTime = time != null ? time.CurrentTime : DateTime.Now,
                             UpdateDateTimeSpecified = true
                         };
            return retVal;
        }

        /// <summary>
        /// iTip and its EmployeeID must not be null. Unlike the punch conversion, UploadedOn is
        /// copied from the source tip rather than stamped with the current time. TipGuid comes from
        /// the tip's GUID, read through IEntity.
        /// </summary>
        public static Tip AsWCFTip(this ITip iTip)
        {
            var retVal = new Tip
                         {
                             Amount = iTip.Amount,
                             AmountSpecified = true,

                             EmployeeID = iTip.EmployeeID.ID,
                             EmployeeIDSpecified = true,

                             EmployeeGuid = iTip.EmployeeID.GUID.ToString(),
                             RecordedOn = iTip.RecordedOn,
                             RecordedOnSpecified = true,

                             TipCode = iTip.TipCode,
                             TipCodeSpecified = true,

                             TipGuid = ((IEntity) iTip).GUID.ToString(),
                             TransactionID = iTip.TransactionID,
                             TransactionIDSpecified = true,

                             UploadedOn = iTip.UploadedOn,
                             UploadedOnSpecified = true
                         };
            return retVal;
        }
        #endregion
    }
}
