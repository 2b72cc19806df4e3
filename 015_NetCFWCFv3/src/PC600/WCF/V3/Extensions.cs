/*
 * Converts the terminal's internal entities (system settings, punches, custom messages, employees
 * and tips) into the proxy types that go over the wire to the terminal service. Each extension
 * method builds a new proxy object, copies the fields across, and sets every matching XxxSpecified
 * flag to true. The XML serializer omits a value-type member whose Specified flag is false, so
 * these flags make defaults such as 0 or false actually get sent. Nested references are copied
 * into new proxy objects only when they are non-null. The punch and employee conversions stamp a
 * timestamp from the ITimeService in the OpenNETCF IoC container, or from the local clock when no
 * such service is registered.
 */
using PC600.WCF.V3;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;
using System;

namespace PC600.WCF.V3
{
    public static class Extensions
    {
        /// <summary>
        /// Copies each setting field by field. Each value-type member is paired with Specified =
        /// true, while strings such as AdminPassword, Gateway and TimeZone have no flag. A new
        /// value-type member added to the proxy needs its Specified flag set here too, or it will
        /// silently be left out of the message. A null si throws NullReferenceException on the
        /// first property read.
        /// </summary>
        public static SystemInfo AsWCFSystemInfo(this ISystemInfo si)
        {
            return new SystemInfo()
            {
                AdminPassword = si.AdminPassword,
                AmountDecimals = si.AmountDecimals,
                AmountDecimalsSpecified = true,
                AutoScrollInterval = si.AutoScrollInterval,
                AutoScrollIntervalSpecified = true,
                Clock24Hour = si.Clock24Hour,
                Clock24HourSpecified = true,
                CommunicationMode = si.CommunicationMode,
                CommunicationModeSpecified = true,
                DatabaseVersion = si.DatabaseVersion,
                DefaultHomeScreen = si.DefaultHomeScreen,
                DefaultHomeScreenSpecified = true,
                DefaultScreenTimeout = si.DefaultScreenTimeout,
                DefaultScreenTimeoutSpecified = true,
                DeviceSerialNumber = si.DeviceSerialNumber,
                DHCPEnabled = si.DHCPEnabled,
                DHCPEnabledSpecified = true,
                DoublePunchRestrictionTime = si.DoublePunchRestrictionTime,
                DoublePunchRestrictionTimeSpecified = true,
                DSTMode = si.DSTMode,
                DSTModeSpecified = true,
                ElevatedUserScreenTimeout = si.ElevatedUserScreenTimeout,
                ElevatedUserScreenTimeoutSpecified = true,
                FingerprintValidationThreshold = si.FingerprintValidationThreshold,
                FingerprintValidationThresholdSpecified = true,
                Gateway = si.Gateway,
                GlobalEnvironmentID = si.GlobalEnvironmentID,
                GlobalEnvironmentIDSpecified = true,
                HostIPAddress = si.HostIPAddress,
                HostDataCheckInterval = si.HostDataCheckInterval,
                HostDataCheckIntervalSpecified = true,
                HostTimeout = si.HostTimeout,
                HostTimeoutSpecified = true,
                IdleMessageTimeout = si.IdleMessageTimeout,
                IdleMessageTimeoutSpecified = true,
                IPAddress = si.IPAddress,
                IsAvailableTimeout = si.IsAvailableTimeout,
                IsAvailableTimeoutSpecified = true,
                LanguageCultureName = si.LanguageCultureName,
                MaxEmployees = si.MaxEmployees,
                MaxEmployeesSpecified = true,
                MaxPunchAge = si.MaxPunchAge,
                MaxPunchAgeSpecified = true,
                ModelNumber = si.ModelNumber,
                PowerSaveMode = si.PowerSaveMode,
                PowerSaveModeSpecified = true,
                ProgramMemoryThreshhold = si.ProgramMemoryThreshhold,
                ProgramMemoryThreshholdSpecified = true,
                RelayMode = (int)si.RelayMode,
                RelayModeSpecified = true,
                Subnet = si.Subnet,
                SupportedUserValidationTypes = si.SupportedUserValidationTypes,
                SupportedUserValidationTypesSpecified = true,
                TimeSyncMode = si.TimeSyncMode,
                TimeSyncModeSpecified = true,
                TimeZone = si.TimeZone,
                UseTips = si.UseTips,
                UseTipsSpecified = true,
                UseTransfers = si.UseTransfers,
                UseTransfersSpecified = true,
                Volume = si.Volume,
                VolumeSpecified = true
            };
        }

        /// <summary>
        /// Builds a proxy punch with its own copies of the department and transaction type. Besides
        /// the EmployeeID requirement noted below, pInternal itself must be non-null.
        /// </summary>
        public static Punch AsWCFPunch( this IPunch pInternal )
        {
            // Only the ID carries a Specified flag; DepartmentName is a reference and is sent as
            // null when unset. A null department stays null on the proxy instead of becoming an
            // empty object.
            var Department = pInternal.Department != null ? new Department()
            {
                DepartmentID = pInternal.Department.DepartmentID,
                DepartmentIDSpecified = true,
                DepartmentName = pInternal.Department.DepartmentName,
            } : null;

            // Same pattern as the department: the proxy is created only when the source is
            // non-null, and only its ID is flagged as specified.
            var TransactionType = pInternal.TransactionType != null ? new TransactionType()
            {
                TransactionTypeID = pInternal.TransactionType.TransactionTypeID,
                TransactionTypeIDSpecified = true,
                TransactionTypeDisplay = pInternal.TransactionType.TransactionTypeDisplay,
            } : null;

            // UploadedOn is stamped here at conversion time, not when the punch was recorded.
            // Converting the same punch twice, for example on a retry, can therefore produce two
            // different UploadedOn values. If no ITimeService is registered, DateTime.Now is used.
            var service = RootWorkItem.Services.Get<ITimeService>();

            // Requires pInternal.EmployeeID to be non-null, because both ID and GUID are read from
            // it. Both GUIDs are sent as strings.
            var p = new Punch()
            {
                Department = Department,
                DSTSinceLastPunch = pInternal.DSTSinceLastPunch,
                DSTSinceLastPunchSpecified = true,
                EmployeeID = pInternal.EmployeeID.ID,
                EmployeeIDSpecified = true,
                EmployeeGuid = pInternal.EmployeeID.GUID.ToString(),
                PunchGuid = pInternal.GUID.ToString(),
                RecordedOn = pInternal.RecordedOn,
                RecordedOnSpecified = true,
                SupervisorOverrideID = pInternal.SupervisorOverrideID,
                SupervisorOverrideIDSpecified = true,
                TransactionID = pInternal.TransactionID,
                TransactionIDSpecified = true,
                TransactionType = TransactionType,
                UploadedOn = service != null ? service.CurrentTime : DateTime.Now,
                UploadedOnSpecified = true,
            };

            return p;
        }

        /// <summary>
        /// Null input returns null, and an empty array returns an empty array. ret is typed as
        /// object so that one variable can hold first the list and then the final array.
        /// </summary>
        public static CustomMessage[] AsWCFCustomMessages(this ICustomMessage[] cmInternal)
        {
            var ret = cmInternal != null ? new System.Collections.Generic.List<CustomMessage>(cmInternal.Length) as object : null;
            if (ret != null)
            {
                System.Collections.Generic.List<CustomMessage> cms = ret as System.Collections.Generic.List<CustomMessage>;

                CustomMessage cm;

                // Every element must be non-null and have a non-null EmployeeID, otherwise the
                // property reads below throw. Order is preserved, so element i of the result
                // corresponds to element i of the input.
                foreach (var cmi in cmInternal)
                {
                    // A null InPunch becomes false while InPunchSpecified stays true. On the wire,
                    // a missing value therefore looks the same as an explicit out punch.
                    cm = new CustomMessage()
                    {
                        AudioCueID = cmi.AudioCueID,
                        AudioCueIDSpecified = true,
                        EmployeeGuid = cmi.EmployeeID.GUID.ToString(),
                        EmployeeID = cmi.EmployeeID.ID,
                        EmployeeIDSpecified = true,
                        InPunch = cmi.InPunch.HasValue ? cmi.InPunch.Value : false,
                        InPunchSpecified = true,
                        Message = cmi.Message,
                        Remaining = cmi.Remaining,
                        RemainingSpecified = true,
                    };

                    cms.Add( cm );
                }

                // ret now holds the CustomMessage[] built from the list.
                ret = cms.ToArray();
            }

            // This cast succeeds in both branches because ret is either null or the array assigned
            // above.
            return (CustomMessage[])ret;
        }

        /// <summary>
        /// Builds a proxy employee. The related department, class, type and environment become
        /// plain IDs on the result. eInternal must be non-null.
        /// </summary>
        public static Employee AsWCFEmployee( this IEmployee eInternal )
        {
            var ebs = eInternal.Benefits != null ? new System.Collections.Generic.List<EmployeeBenefit>(eInternal.Benefits.Length) as object : null;
            if (eInternal.Benefits != null)
            {
                EmployeeBenefit eb;

                // Each entry in Benefits must be non-null. An entry whose Benefit is null produces
                // a proxy with a null Benefit rather than one with ID 0.
                foreach (var ebi in eInternal.Benefits)
                {
                    eb = new EmployeeBenefit()
                    {
                        Allowed = ebi.Allowed,
                        AsOf = ebi.AsOf,
                        AsOfSpecified = true,
                        Balance = ebi.Balance,
                        Benefit = ebi.Benefit != null ? new Benefit()
                        {
                            BenefitID = ebi.Benefit != null ? ebi.Benefit.BenefitID : 0,
                            BenefitName = ebi.Benefit != null ? ebi.Benefit.BenefitName : null
                        } : null,
                        EmployeeID = ebi.EmployeeID,
                        EmployeeIDSpecified = true,
                        Taken = ebi.Taken,
                        TakenSpecified = true,
                    };

                    (ebs as System.Collections.Generic.List<EmployeeBenefit>).Add( eb );
                }
            }

            var department = eInternal.Department != null ? new Department()
            {
                DepartmentID = eInternal.Department.DepartmentID,
                DepartmentIDSpecified = true,
                DepartmentName = eInternal.Department.DepartmentName,
            } : null;

            // EmployeeClassID is cast to int to fit the proxy's field. The Employee below reads
            // only this ID from the object.
            var employeeClass = eInternal.EmployeeClass != null ? new EmployeeClass()
            {
                EmployeeClassID = (int)eInternal.EmployeeClass.EmployeeClassID,
                EmployeeClassIDSpecified = true,
                EmployeeClassName = eInternal.EmployeeClass.EmployeeClassName
            } : null;

            // Only EmployeeTypeID from this proxy is used when the Employee is filled in.
            var employeeType = eInternal.EmployeeType != null ? new EmployeeType()
            {
                EmployeeTypeID = eInternal.EmployeeType.EmployeeTypeID,
                EmployeeTypeIDSpecified = true,
                EmployeeTypeName = eInternal.EmployeeType.EmployeeTypeName
            } : null;

            // Every value-type field here (the environment ID, the two audio-cue IDs and
            // UseRanges) is flagged as specified. The message strings and culture name are passed
            // through as they are.
            var environment = eInternal.Environment != null ? new Environment()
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
            } : null;

            // PayClass uses ID and Name instead of the PayClassID and PayClassName names of its
            // source.
            var payClass = eInternal.PayClass != null ? new PayClass()
            {
                ID = eInternal.PayClass.PayClassID,
                IDSpecified = true,
                Name = eInternal.PayClass.PayClassName
            }: null;
            
            // UpdateDateTime below is stamped at conversion time from this service, or from
            // DateTime.Now when none is registered. It marks when the record was sent, not when
            // the employee changed.
            var service = RootWorkItem.Services.Get<ITimeService>();

            // The DepartmentID, EmployeeClassID, EmployeeTypeID and EnvironmentID fields are
            // flagged as specified even when they are 0. A missing department is therefore sent as
            // ID 0, not omitted. PayClassID falls back to 0 as well but has no Specified flag
            // here.
            var ret = new Employee()
            {
                AllowAccess = eInternal.AllowAccess,
                AllowAccessSpecified = true,
                BadgeNumber = eInternal.BadgeNumber,
                BasePay = eInternal.BasePay,
                BasePaySpecified = true,
                DateOfHire = eInternal.DateOfHire,
                DateOfHireSpecified = true,
                DepartmentID = department == null ? 0 : department.DepartmentID,
                DepartmentIDSpecified = true,
                EmployeeClassID = employeeClass == null ? 0 : employeeClass.EmployeeClassID,
                EmployeeClassIDSpecified = true,
                EmployeeGuid = eInternal.GUID.ToString(),
                EmployeeID = eInternal.EmployeeID,
                EmployeeIDSpecified = true,
                EmployeeNumber = eInternal.EmployeeNumber,
                EmployeePIN = eInternal.EmployeePIN,
                EmployeeStatus = (EmployeeStatus)eInternal.EmployeeStatus,
                EmployeeStatusSpecified = true,
                EmployeeTypeID = employeeType == null ? 0 : employeeType.EmployeeTypeID,
                EmployeeTypeIDSpecified = true,
                EnvironmentID = environment == null ? 0 : environment.EnvironmentID,
                EnvironmentIDSpecified = true,
                FingerprintValidationThreshold = eInternal.FingerprintValidationThreshold,
                FingerprintValidationThresholdSpecified = true,
                FirstName = eInternal.FirstName,
                LastName = eInternal.LastName,
                MiddleInitial = eInternal.MiddleInitial,
                MiddleInitialSpecified = true,
                OverrideNextPunch = eInternal.OverrideNextPunch,
                OverrideNextPunchSpecified = true,
                PayClassID = payClass == null ? 0 : payClass.ID,
                PunchStatus = (int)eInternal.PunchStatus,
                PunchStatusSpecified = true,
                SupportedUserValidationTypes = (UserValidationTypes)eInternal.SupportedUserValidationTypes,
                SupportedUserValidationTypesSpecified = true,
                UpdateDateTime = service != null ? service.CurrentTime : DateTime.Now,
                UpdateDateTimeSpecified = true,
            };

            return ret;
        }

        /// <summary>
        /// Unlike punches, UploadedOn is copied from the tip instead of being stamped at
        /// conversion. Requires a non-null EmployeeID.
        /// </summary>
        public static Tip AsWCFTip( this ITip iTip )
        {
            // TipGuid and EmployeeGuid are sent in Guid's default hyphenated string form, the same
            // as for punches and employees. iTip itself must be non-null.
            var ret = new Tip()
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
                  TipGuid = iTip.GUID.ToString(),
                  TransactionID = iTip.TransactionID,
                  TransactionIDSpecified = true,
                  UploadedOn = iTip.UploadedOn,
                  UploadedOnSpecified = true
              };

            return ret;
        }
    }
}
