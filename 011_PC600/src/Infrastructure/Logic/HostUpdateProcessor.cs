/*
 * Runs one host update as a fixed sequence of steps, walking UpdateStepEnum values from
 * CacheEmpData to FingerTemplates and calling the matching sync helper for each. Any helper that
 * fails sets UpdateFailure, which ends the loop. ProcessUpdate reports success as that flag being
 * clear, and it also turns any exception into a failure. Lookup tables synced early are held in
 * locals and passed to the employee step, whose result in turn feeds the finger-template step. The
 * constructor checks its stores, reads a configuration switch for failure injection and may
 * announce the chosen step through the static status event.
 */
using System;
using OpenNETCF;
using System.Threading;
using OpenNETCF.IoC;
using System.Diagnostics;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.BusinessEntities;
namespace PC600.Infrastructure.Logic {
    public partial class HostUpdateProcessor {
        /// <summary>
        /// The loop stops after running this step; steps with higher enum values never run.
        /// </summary>
        private const UpdateStepEnum FinalStep = UpdateStepEnum.FingerTemplates;
        /// <summary>
        /// Static, so subscribers hear every instance; FireStatusChange raises it with a null
        /// sender.
        /// </summary>
        public static event EventHandler<GenericEventArgs<String>> HostUpdateStatusChange;
        /// <summary>
        /// Shared by all instances and flipped after each step loop that finishes without throwing.
        /// The constructor's notice appears only while it is true.
        /// </summary>
        static Boolean WillFail = true;
        /// <summary>
        /// Every dependency except the log service must be non-null; the log service is
        /// null-checked wherever it is used.
        /// </summary>
        public HostUpdateProcessor(IDataService inRemoteStore, IDataService inLocalStore, IDataTransactionService inTransService, ILogService inLogService, IDataService inDataMux) {
            if(inLocalStore == null)
                throw new ArgumentNullException("inLocalStore");
            if(inRemoteStore == null)
                throw new ArgumentNullException("inRemoteStore");
            if(inTransService == null)
                throw new ArgumentNullException("inTransService");
            if(inDataMux == null)
                throw new ArgumentNullException("inDataMux");
            LocalStore = inLocalStore;
            RemoteStore = inRemoteStore;
            DataTransactionService = inTransService;
            LogService = inLogService;
            DataMux = inDataMux;
            InjectRandomFailures = LoadInjectFailureStatus();
            if(InjectRandomFailures) {
                // Picks a step from the clock: Ticks % 24 gives 0 to 23, which is cast straight to
                // the enum. Example: a remainder of 9 selects the step whose value is 9.
                FailStep = (UpdateStepEnum) Convert.ToInt32((DateTime.Now.Ticks % 24));
                if(WillFail)
                    FireStatusChange(" Will fail on \r\n" + FailStep.ToString());
            }
        }
        private void FireStatusChange(String Message) {
            // Copied to a local before the null check, so a handler removed between the check and
            // the call cannot cause a null invocation.
            EventHandler<GenericEventArgs<String>> Changed = HostUpdateStatusChange;
            if(Changed != null)
                Changed(null, new GenericEventArgs<String>(Message));
        }
        /// <summary>
        /// A missing configuration service or any exception yields false; an attached debugger is
        /// broken into first.
        /// </summary>
        private Boolean LoadInjectFailureStatus() {
            Boolean success = false;
            try {
                IConfigurationService RWIConfigurationService = RootWorkItem.Services.Get<IConfigurationService>();
                if(RWIConfigurationService != null)
                    success = RWIConfigurationService.GetEnvironmentConfiguration().FireHostUpdateFailures;
            } catch(Exception) {
                if(Debugger.IsAttached)
                    Debugger.Break();
            }
            return success;
        }
        private Boolean UpdateFailure {
            get;
            set;
        }
        private Boolean InjectRandomFailures {
            get;
            set;
        }
        /// <summary>
        /// Returns true only when no step set UpdateFailure; an exception from any step is caught
        /// and counted as a failure.
        /// </summary>
        public Boolean ProcessUpdate(ISystemInfo CurrentSysInfo, DateTime Now, DateTime LastSync) {
            try {
                ProcessUpdateSteps(CurrentSysInfo, Now, LastSync);
            } catch(Exception) {
                UpdateFailure = true;
                if(Debugger.IsAttached)
                    Debugger.Break();
            }
            return (!UpdateFailure);
        }
        private void ProcessUpdateSteps(ISystemInfo CurrentSysInfo, DateTime Now, DateTime LastSync) {
            // CacheEmpData must run first because it reads the local employee list before the
            // Employees step replaces it.
            UpdateStepEnum current = UpdateStepEnum.CacheEmpData;
            IDepartment[] departments = null;
            IEmployeeClass[] employeeClasses = null;
            IEmployeeType[] employeeTypes = null;
            IEnvironment[] environments = null;
            IPayClass[] payClasses = null;
            IEmployee[] Assigned = null;
            // True when local employees existed before this run; the finger step requests all
            // templates only when it is false.
            Boolean newStart = false;
            // The loop ends when a step sets UpdateFailure or after FinalStep; enum values without
            // a case fall through and do no work.
            while(!UpdateFailure) {
                switch(current) {
                    case UpdateStepEnum.CacheEmpData:
                        newStart = HasEmployeeAssignments();
                        break;
                    case UpdateStepEnum.SystemInfo:
                        RetrieveAndSyncSystemInfo();
                        break;
                    case UpdateStepEnum.AudioCues:
                        RetrieveAndSyncAudioCues();
                        break;
                    case UpdateStepEnum.Benefits:
                        RetrieveAndSyncBenefits();
                        break;
                    case UpdateStepEnum.Company:
                        RetrieveAndSyncCompany();
                        break;
                    case UpdateStepEnum.DayOfWeek:
                        RetrieveAndSyncDayOfWeek();
                        break;
                    case UpdateStepEnum.Messages:
                        RetrieveAndSyncMessages();
                        break;
                    case UpdateStepEnum.MessageRanges:
                        RetrieveAndSyncMessageRanges();
                        break;
                    case UpdateStepEnum.SupervisorOverrideCodes:
                        RetrieveAndSyncSupervisorOverrideCodes();
                        break;
                    case UpdateStepEnum.TransactionTypes:
                        RetrieveAndSyncTransactionTypes();
                        break;
                    case UpdateStepEnum.Departments:
                        departments = RetrieveAndSyncDepartments();
                        break;
                    case UpdateStepEnum.EmployeeClasses:
                        employeeClasses = RetrieveAndSyncEmployeeClasses();
                        break;
                    case UpdateStepEnum.EmployeeTypes:
                        employeeTypes = RetrieveAndSyncEmployeeTypes();
                        break;
                    case UpdateStepEnum.Environments:
                        environments = RetrieveAndSyncEnvironments();
                        break;
                    case UpdateStepEnum.Payclasses:
                        payClasses = RetrieveAndSyncPayClasses();
                        break;
                    case UpdateStepEnum.Employees:
                        // Relies on the five lookup locals being filled by steps with lower enum
                        // values; any that are still null leave those references unlinked.
                        Assigned = RetrieveAndSyncEmployees(departments, employeeClasses, employeeTypes, environments, payClasses);
                        break;
                    case UpdateStepEnum.SupervisedEmployees:
                        // Supervised employees are synced only on hosted-mode terminals; otherwise
                        // this step does nothing.
                        if(CurrentSysInfo.IsHostedMode)
                            RetrieveAndSyncSupervisedEmployees();
                        break;
                    case UpdateStepEnum.CustomMessages:
                        RetrieveAndSyncCustomMessages();
                        break;
                    case UpdateStepEnum.EmployeeAllowedDepartments:
                        RetrieveAndSyncEmployeeAllowedDepartments();
                        break;
                    case UpdateStepEnum.EmployeeBenefits:
                        RetrieveAndSyncEmployeeBenefits();
                        break;
                    case UpdateStepEnum.EnvironmentMessageRanges:
                        RetrieveAndSyncEnvironmentMessageRanges();
                        break;
                    case UpdateStepEnum.Lockouts:
                        RetrieveAndSyncLockouts();
                        break;
                    case UpdateStepEnum.WorkedHours:
                        RetrieveAndSyncWorkedHours();
                        break;
                    case UpdateStepEnum.FingerTemplates:
                        if(SupportsFingerTemplates(CurrentSysInfo))
                            SyncFingerTemplates(!newStart, Now, LastSync, Assigned);
                        break;
                }
                #region Failure Injection
                // When the check returns true, the run is marked failed and the loop exits at this
                // step after a five-second pause.
                if(ShouldInjectFailure(current)) {
                    UpdateFailure = true;
                    Thread.Sleep((Int32) 5000);
                    break;
                }
                #endregion Falure Injection
                if(current == FinalStep)
                    break;
                // Advances by raw integer value, so the run order follows the enum's numeric
                // values, not the order of the cases above.
                current = (UpdateStepEnum) ((Int32) current + 1);
            }
            // Not reached when a step throws, since the exception leaves this method before the
            // toggle.
            WillFail = !WillFail;
        }
    }
}
