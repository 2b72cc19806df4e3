/*
 * Pulls each reference table from the remote store and, when the host returns data, writes it
 * through the transaction service and then clears the matching local cache. When the host returns
 * null, it sets UpdateFailure and logs the table name instead. Nearly every RetrieveAndSync method
 * is a thin wrapper that hands a fetch lambda and a cache-clear lambda to ProcessEntities or
 * ProcessEntity. System info is not written as a table: it is merged field by field into the local
 * record, and the local record is pushed back to the host when the host returns none. Employees
 * are linked to the lookup arrays synced earlier in the run, and finger templates go through a
 * separate staged processor.
 */
using System;
using System.Linq;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
namespace PC600.Infrastructure.Logic {
    public partial class HostUpdateProcessor {
        /// <summary>
        /// Source of all host data; every fetch in these helpers goes through it.
        /// </summary>
        private IDataService RemoteStore;
        /// <summary>
        /// Used to read current local records and to clear caches after a table write; the
        /// constructor rejects null for it and for the other stores.
        /// </summary>
        private IDataService LocalStore;
        /// <summary>
        /// Writes each fetched table under the name given; ProcessEntity and ProcessEntities are
        /// its only callers here.
        /// </summary>
        private IDataTransactionService DataTransactionService;
        /// <summary>
        /// Optional: every use is null-checked, and the constructor accepts null for it.
        /// </summary>
        private ILogService LogService;
        /// <summary>
        /// Receives the merged system info record; it is the only writer used for that record here.
        /// </summary>
        private IDataService DataMux;
        /// <summary>
        /// Same pattern as the other wrappers: a null from the host marks the update failed and
        /// leaves the local table and cache untouched.
        /// </summary>
        private IAudioCue[] RetrieveAndSyncAudioCues() {
            return ProcessEntities("AudioCues", () => {
                return RemoteStore.GetAudioCues();
            }, () => {
                LocalStore.ClearAudioCuesCache();
            });
        }
        private IBenefit[] RetrieveAndSyncBenefits() {
            return ProcessEntities("Benefits", () => {
                return RemoteStore.GetBenefitsByID(0);
            }, () => {
                LocalStore.ClearBenefitCache();
            });
        }
        /// <summary>
        /// Company is a single record, so it goes through ProcessEntity, which wraps it in a
        /// one-element array before writing.
        /// </summary>
        private ICompany RetrieveAndSyncCompany() {
            return ProcessEntity("Company", () => {
                return RemoteStore.GetCompany();
            }, () => {
                LocalStore.ClearCompanyCache();
            });
        }
        private IDayOfWeek[] RetrieveAndSyncDayOfWeek() {
            return ProcessEntities("DaysOfWeek", () => {
                return RemoteStore.GetDaysOfWeekByID(0);
            }, () => {
                LocalStore.ClearDayOfWeekCache();
            });
        }
        private IDepartment[] RetrieveAndSyncDepartments() {
            return ProcessEntities("Departments", () => {
                return RemoteStore.GetDepartmentsByID(0);
            }, () => {
                LocalStore.ClearDepartmentCache();
            });
        }
        private IEmployeeClass[] RetrieveAndSyncEmployeeClasses() {
            return ProcessEntities("EmployeeClasses", () => {
                return RemoteStore.GetEmployeeClasses();
            }, () => {
                LocalStore.ClearEmployeeClassCache();
            });
        }
        private IEmployeeType[] RetrieveAndSyncEmployeeTypes() {
            return ProcessEntities("EmployeeTypes", () => {
                return RemoteStore.GetEmployeeTypesByID(0);
            }, () => {
                LocalStore.ClearEmployeeTypeCache();
            });
        }
        private IEnvironment[] RetrieveAndSyncEnvironments() {
            return ProcessEntities("Environments", () => {
                return RemoteStore.GetEnvironmentsByID(0);
            }, () => {
                LocalStore.ClearEnvironmentsCache();
            });
        }
        private IMessage[] RetrieveAndSyncMessages() {
            return ProcessEntities("MessageList", () => {
                return RemoteStore.GetMessageList();
            }, () => {
                LocalStore.ClearMessagesCache();
            });
        }
        private IMessageRange[] RetrieveAndSyncMessageRanges() {
            return ProcessEntities("MessageRanges", () => {
                return RemoteStore.GetMessageRangesByEnvironmentID(0);
            }, () => {
                LocalStore.ClearMessageRangesCache();
            });
        }
        private IPayClass[] RetrieveAndSyncPayClasses() {
            return ProcessEntities("PayClasses", () => {
                return RemoteStore.GetPayClassesByID(0);
            }, () => {
                LocalStore.ClearPayClassesCache();
            });
        }
        private ISupervisedEmployee[] RetrieveAndSyncSupervisedEmployees() {
            // The name written and logged is "SupervisorEmployees", not the method's name;
            // changing it changes the table name handed to WriteTableData.
            return ProcessEntities("SupervisorEmployees", () => {
                return RemoteStore.GetAllSupervisedEmployees();
            }, () => {
                LocalStore.ClearSupervisedEmployeesCache();
            });
        }
        private ISupervisorOverrideCode[] RetrieveAndSyncSupervisorOverrideCodes() {
            return ProcessEntities("SupervisorOverrideCodes", () => {
                return RemoteStore.GetSupervisorOverrideCodesByID(0);
            }, () => {
                LocalStore.ClearSupervisorOverrideCodesCache();
            });
        }
        /// <summary>
        /// Copies the host's settings onto the existing local record and saves that record through
        /// DataMux. If the host returns nothing, the local record is pushed to the host instead.
        /// Returns hostInfo, which may be null; the step loop ignores it.
        /// </summary>
        private ISystemInfo RetrieveAndSyncSystemInfo() {
            ISystemInfo hostInfo = RemoteStore.GetSystemInfo();
            ISystemInfo localInfo = LocalStore.GetSystemInfo(true);
            if(hostInfo != null) {
                // If the host answered but no local record exists, nothing is written and the sync
                // is not marked failed.
                if(localInfo != null) {
                    localInfo.AdminPassword = hostInfo.AdminPassword;
                    localInfo.AmountDecimals = hostInfo.AmountDecimals;
                    localInfo.AutoScrollInterval = hostInfo.AutoScrollInterval;
                    localInfo.Clock24Hour = hostInfo.Clock24Hour;
                    // A hosted-mode terminal keeps Hosted whatever the host sends; otherwise the
                    // host's mode is taken. Example: local IsHostedMode true and a different host
                    // mode still gives Hosted.
                    localInfo.CommunicationMode = (localInfo.IsHostedMode ? ConfigurationModeEnum.Hosted : hostInfo.CommunicationMode);
                    localInfo.DefaultHomeScreen = hostInfo.DefaultHomeScreen;
                    localInfo.DefaultScreenTimeout = hostInfo.DefaultScreenTimeout;
                    localInfo.DoublePunchRestrictionTime = hostInfo.DoublePunchRestrictionTime;
                    localInfo.DSTMode = hostInfo.DSTMode;
                    localInfo.ElevatedUserScreenTimeout = hostInfo.ElevatedUserScreenTimeout;
                    localInfo.GlobalEnvironmentID = hostInfo.GlobalEnvironmentID;
                    localInfo.HostDataCheckInterval = hostInfo.HostDataCheckInterval;
                    localInfo.HostIPAddress = hostInfo.HostIPAddress;
                    localInfo.HostTimeout = hostInfo.HostTimeout;
                    localInfo.IdleMessageTimeout = hostInfo.IdleMessageTimeout;
                    localInfo.IsAvailableTimeout = hostInfo.IsAvailableTimeout;
                    localInfo.LanguageCultureName = hostInfo.LanguageCultureName;
                    localInfo.MaxEmployees = hostInfo.MaxEmployees;
                    localInfo.PowerSaveMode = hostInfo.PowerSaveMode;
                    localInfo.ProgramMemoryThreshhold = hostInfo.ProgramMemoryThreshhold;
                    localInfo.SupportedUserValidationTypes = hostInfo.SupportedUserValidationTypes;
                    localInfo.TimeSyncMode = hostInfo.TimeSyncMode;
                    localInfo.TimeZone = hostInfo.TimeZone;
                    localInfo.UseTips = hostInfo.UseTips;
                    localInfo.UseTransfers = hostInfo.UseTransfers;
                    localInfo.Volume = hostInfo.Volume;
                    localInfo.DatabaseVersion = localInfo.DatabaseVersion;
                    localInfo.RelayMode = hostInfo.RelayMode;
                    localInfo.UseLiveResultMode = hostInfo.UseLiveResultMode;
                    IConnectivityService connectivityService = RootWorkItem.Services.Get<IConnectivityService>();
                    IDeviceService deviceService = RootWorkItem.Services.Get<IDeviceService>();
                    // The serial is filled from the device service's MAC address only when it is
                    // blank, so an existing serial is never replaced here.
                    if(deviceService != null && String.IsNullOrEmpty(localInfo.DeviceSerialNumber))
                        localInfo.DeviceSerialNumber = deviceService.MACAddress;
                    // The single write of the merged record, made only when both the host and
                    // local records exist.
                    DataMux.UpdateSystemInfo(localInfo, true);
                }
            } else {
                // Stays false unless the push succeeds, so a hosted-mode terminal always fails
                // this path when the host returns no record.
                bool localUpdate = false;
                // A missing local record counts as a failed sync on this path.
                if(RemoteStore != null && localInfo != null && !localInfo.IsHostedMode) {
                    localUpdate = RemoteStore.UpdateSystemInfoOnHostImmediate(localInfo);
                }
                if(!localUpdate) {
                    UpdateFailure = true;
                    if(LogService != null)
                        LogService.Log(LogZone.Channel2, "SystemInfo Host Sync Failed!");
                }
            }
            return hostInfo;
        }
        private ITransactionType[] RetrieveAndSyncTransactionTypes() {
            return ProcessEntities("TransactionTypes", () => {
                return RemoteStore.GetTransactionTypesByID(0);
            }, () => {
                LocalStore.ClearTransactionTypesCache();
            });
        }
        /// <summary>
        /// Compares after upper-casing the model number, so "ct72" also matches; only that model
        /// syncs finger templates.
        /// </summary>
        private Boolean SupportsFingerTemplates(ISystemInfo Info) {
            return Info.ModelNumber.ToUpper() == "CT72";
        }
        /// <summary>
        /// Runs the processor stages in order, each only after the previous one reports success.
        /// First it drops templates of employees not in Assigned, then it pulls server templates,
        /// then it pushes local templates changed since LastSyncTime, and finally it cleans up. Any
        /// false stops the chain.
        /// </summary>
        private void SyncFingerTemplates(Boolean IncludeAllTemplates, DateTime SyncTime, DateTime LastSyncTime, IEmployee[] Assigned) {
            Boolean success = false;
            IFingerprintFMD[] localFingers = LocalStore.GetAllFingerprintFMDs();
            // Set by ProcessServerFingers; when true, the local template list is read again after
            // cleanup.
            Boolean newServerFingers = false;
            CTFingerSyncProcessor FingerProcessor = new CTFingerSyncProcessor(SyncTime, LocalStore, RemoteStore, LogService, localFingers);
            if(FingerProcessor.RemoveUnassignedEmployeeFingers(localFingers, Assigned)) {
                if(FingerProcessor.ProcessServerFingers(IncludeAllTemplates, out newServerFingers)) {
                    if(FingerProcessor.ProcessLocalFingers(LastSyncTime)) {
                        FingerProcessor.CleanUpLocalFingers();
                        if(newServerFingers)
                            LocalStore.GetAllFingerprintFMDs();
                        success = true;
                    }
                }
            }
            // OR-assigned so that a success here never clears a failure set by an earlier step.
            UpdateFailure |= !success;
        }
        /// <summary>
        /// Fetches employees and replaces each nested reference with the matching object from the
        /// lookup arrays synced earlier in the same run. A null array leaves that reference as the
        /// host sent it.
        /// </summary>
        private IEmployee[] RetrieveAndSyncEmployees(IDepartment[] departments, IEmployeeClass[] employeeClasses, IEmployeeType[] employeeTypes, IEnvironment[] environments, IPayClass[] payClasses) {
            return ProcessEntities("Employees", () => {
                IEmployee[] employees = RemoteStore.GetEmployeeList();
                if(employees != null) {
                    foreach(var emp in employees) {
                        if(departments != null)
                            emp.Department = departments.FirstOrDefault(x => x.DepartmentID == emp.Department.DepartmentID);
                        if(employeeClasses != null)
                            emp.EmployeeClass = employeeClasses.FirstOrDefault(x => x.EmployeeClassID == emp.EmployeeClass.EmployeeClassID);
                        if(employeeTypes != null)
                            emp.EmployeeType = employeeTypes.FirstOrDefault(x => x.EmployeeTypeID == emp.EmployeeType.EmployeeTypeID);
                        if(environments != null)
                            emp.Environment = environments.FirstOrDefault(x => x.EnvironmentID == emp.Environment.EnvironmentID);
                        if(payClasses != null)
                            emp.PayClass = payClasses.FirstOrDefault(x => x.PayClassID == emp.PayClass.PayClassID);
                    }
                    // The linked array is both written and returned; the step loop keeps it as
                    // Assigned for the finger-template step.
                    return employees;
                } else
                    return null;
            }, () => {
                LocalStore.ClearEmployeesCache();
            });
        }
        private ICustomMessage[] RetrieveAndSyncCustomMessages() {
            return ProcessEntities("CustomMessages", () => {
                // Reads the local custom messages and keeps those flagged ClockCreated, which are
                // passed along with the host request. Whatever the host returns is what gets
                // written.
                ICustomMessage[] localCustomMessages = LocalStore.GetCustomMessagesByID(new EntityIdentifier(), true);
                ICustomMessage[] localPendingUploadMessages = localCustomMessages.Where(x => x.ClockCreated).ToArray();
                return RemoteStore.GetCustomMessagesByID(new EntityIdentifier(), false, localPendingUploadMessages);
            }, () => {
                LocalStore.ClearCustomMessagesCache();
            });
        }
        private IEmployeeAllowedDepartment[] RetrieveAndSyncEmployeeAllowedDepartments() {
            return ProcessEntities("EmployeeAllowedDepartments", () => {
                return RemoteStore.GetEmployeeAllowedDepartments();
            }, () => {
                LocalStore.ClearEmployeeAllowedDepartmentsCache();
            });
        }
        private IEmployeeBenefit[] RetrieveAndSyncEmployeeBenefits() {
            return ProcessEntities("EmployeeBenefit",
                () => {
                    return RemoteStore.GetEmployeeBenefitsByID(new EntityIdentifier());
                }, () => {
                    LocalStore.ClearEmployeeBenefitsCache();
                });
        }
        private IEnvironmentMessageRange[] RetrieveAndSyncEnvironmentMessageRanges() {
            return ProcessEntities("EnvironmentMessageRange", () => {
                return RemoteStore.GetEnvironmentMessageRanges();
            }, () => {
                LocalStore.ClearEnvironmentMessageRangesCache();
            });
        }
        private ILockout[] RetrieveAndSyncLockouts() {
            return ProcessEntities("Lockouts",
                () => {
                    return RemoteStore.GetLockoutsByID(0);
                }, () => {
                    LocalStore.ClearLockoutsCache();
                });
        }
        private IWorkedHours[] RetrieveAndSyncWorkedHours() {
            return ProcessEntities("WorkedHours",
                () => {
                    return RemoteStore.GetWorkedHours();
                }, () => {
                    LocalStore.ClearWorkedHoursCache();
                });
        }
        /// <summary>
        /// True only when the local store returns a non-empty employee list; null and empty both
        /// give false.
        /// </summary>
        private Boolean HasEmployeeAssignments() {
            IEmployee[] employee = LocalStore.GetEmployeeList();
            if(employee == null)
                return false;
            return (employee.Length > 0);
        }
        /// <summary>
        /// Single-record variant of ProcessEntities: a non-null result is written as a one-element
        /// array, then the cache is cleared.
        /// </summary>
        private T ProcessEntity<T>(String TableName, Func<T> LoadEntity, Action ClearCache) {
            T entity = LoadEntity();
            if(entity != null) {
                DataTransactionService.WriteTableData<T>(TableName, new T[] { entity });
                // The cache is cleared only after WriteTableData returns; if the write throws, the
                // cache stays and the exception reaches ProcessUpdate.
                ClearCache();
            } else {
                UpdateFailure = true;
                if(LogService != null)
                    LogService.Log(LogZone.Channel2, TableName + " Host Sync Failed!");
            }
            return entity;
        }
        /// <summary>
        /// Shared body of the table wrappers: fetch, then either write and clear the cache, or flag
        /// failure. An empty array is not null, so it counts as success and is still written.
        /// </summary>
        private T[] ProcessEntities<T>(String TableName, Func<T[]> LoadEntities, Action ClearCache) {
            T[] Entities = LoadEntities();
            if(Entities != null) {
                DataTransactionService.WriteTableData<T>(TableName, Entities);
                ClearCache();
            } else {
                // On null nothing is written and the cache is kept; the flag ends the step loop
                // before the next step runs.
                UpdateFailure = true;
                if(LogService != null)
                    LogService.Log(LogZone.Channel2, TableName + " Host Sync Failed!");
            }
            // Returned as fetched, null included, so the lookup locals in the step loop hold null
            // after a failure.
            return Entities;
        }
    }
}
