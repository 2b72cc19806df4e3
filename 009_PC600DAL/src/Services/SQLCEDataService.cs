/*
 * Provides the data service over a SQL Server Compact database, reached through an injected data
 * provider, with in-memory caches in front of most tables. Reads call a private Check...Cache
 * method that loads a table on first use, then filter the cached rows with LINQ. Writes go to the
 * provider directly or through a per-table unit of work, then drop the affected cache so the next
 * read reloads it. Two cache styles coexist: typed arrays held in fields, dropped by setting them
 * to null, and type-keyed lists in a DataCache, dropped by clearing them. The class also seeds
 * sample data, resets to factory state, stores schedules, and publishes system-info and
 * fingerprint change events; host-side operations throw NotSupportedException or
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Data;
using System.Data.SqlServerCe;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Schedule;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using PC600.DAL.UnitOfWork;
using PC600.Padarn;

namespace PC600.DAL.Services
{
    /// <summary>
    /// Several reads skip the caches and go to the provider on each call: the all and pending punch
    /// lists, custom messages, lockouts by day, event log items, schedules, the last punch for a
    /// user, and system info when PullFromDB is true.
    /// </summary>
    public class SQLCEDataService : IDataService
    {
        /// <summary>
        /// The DataProvider property fills this field whenever it is null. Methods that use the
        /// field directly depend on the injection constructor or an earlier call to that property
        /// having set it.
        /// </summary>
        Infrastructure.IDataProvider m_dataProvider;
        /// <summary>
        /// Holds the list caches for benefits, worked hours, employee benefits, employees, punches
        /// and tips. An empty list counts as not loaded, and invalidating one means clearing it in
        /// place rather than replacing it.
        /// </summary>
        DataCache m_cache = new DataCache();
        /// <summary>
        /// The array fields below are loaded whole from the provider by their Check...Cache
        /// methods. A null or zero-length array counts as not loaded, so a table with no rows is
        /// queried again on every read. Writers invalidate an entry by setting its field to null.
        /// </summary>
        IMessageRange[] m_messageRangeCache;
        IAudioCue[] m_audioCueCache;
        IMessage[] m_messageListCache;
        ILockout[] m_lockoutCache;
        ISupervisedEmployee[] m_supervisedEmployeeCache;
        ISupervisorOverride[] m_supervisorOverridesCache;
        ISupervisorOverrideCode[] m_supervisorOverrideCodeCache;
        ITransactionType[] m_transactionTypeCache;
        IDepartment[] m_departmentsCache;
        IEmployeeType[] m_employeeTypesCache;
        IFingerprintTemplate[] m_fingerprintTemplateCache;
        IFingerprintFMD[] m_fingerprintFMDCache;
        IPayClass[] m_payClassCache;
        IDayOfWeek[] m_daysOfWeekCache;
        IEmployeeClass[] m_employeeClassCache;
        IEmployeeAllowedDepartment[] m_employeeAllowedDepartmentCache;
        IEnvironment[] m_environmentsCache;
        IEnvironmentMessageRange[] m_envMessageRangeCache;
        /// <summary>
        /// Single-object caches reload only while null. If the provider hands back null, the field
        /// stays null and the next read asks the provider again.
        /// </summary>
        ISystemInfo m_systemInfoCache;
        ICompany m_companyCache;

        /// <summary>
        /// Creates none of the named DataCache lists and leaves EntityService and m_dataProvider
        /// unset; the provider can still be found later through the DataProvider property.
        /// </summary>
        public SQLCEDataService() { }
        /// <summary>
        /// Factory for new entity objects, set only by the injection constructor. Every Create...
        /// call, the sample-data builders and ClearEmployeeClassCache read it.
        /// </summary>
        private IEntityService EntityService { get; set; }

        /// <summary>
        /// Constructor used by the IoC container. It registers the six list caches before any Check
        /// method asks for them, then resolves the data provider.
        /// </summary>
        [InjectionConstructor]
        public SQLCEDataService([ServiceDependency] IEntityService entityService)
        {
            EntityService = entityService;
            // These are the lists that the GetCache<T> calls throughout the class reach by type.
            // OnTableCleared passes a raw table name to ClearCache(string), which is the only
            // later use of a string key.
            m_cache.Create<IBenefit>("Benefits");
            m_cache.Create<IWorkedHours>("WorkedHours");
            m_cache.Create<IEmployeeBenefit>("EmployeeBenefit");
            m_cache.Create<IEmployee>("Employees");
            m_cache.Create<IPunch>("Punches");
            m_cache.Create<ITip>("Tips");

            // Resolving the provider here means methods that call m_dataProvider directly find a
            // value when the object was built through this constructor.
            if (m_dataProvider == null)
                m_dataProvider = RootWorkItem.Services.Get<IDataProvider>();
        }

        /// <summary>
        /// Injected after construction. CreateTip, AddFingerprintTemplateRow and the sample
        /// builders read CurrentTime from it, so it must be set before any of them runs.
        /// </summary>
        [ServiceDependency]
        public ITimeService TimeService { get; set; }

        /// <summary>
        /// Lazy accessor: returns the held provider and resolves it from the root work item's
        /// services on first use.
        /// </summary>
        internal Infrastructure.IDataProvider DataProvider
        {
            get
            {
                if (m_dataProvider == null)
                    m_dataProvider = RootWorkItem.Services.Get<IDataProvider>();
                return m_dataProvider;
            }
            // Assigning a provider calls CheckEmployeeCache, which loads employees from the new
            // provider only when the employee list is empty; employees already cached stay as they
            // are.
            set
            {
                m_dataProvider = value;
                CheckEmployeeCache();
            }
        }

        /// <summary>
        /// Published under the FingerTemplatesChanged topic. It is raised only after a fingerprint
        /// FMD row is added, updated or deleted, never when a fingerprint template row is added.
        /// </summary>
        [OpenNETCF.IoC.EventPublication("event:FingerTemplatesChanged")]
        public event EventHandler<EventArgs> DoFingerTemplateChanged;

        /// <summary>
        /// Subscribes to the same topic this class publishes in RaiseSystemInfoChanged, and runs on
        /// the raising thread. It drops the cached system info and reloads it at once, so the next
        /// GetSystemInfo returns the reloaded row without another database read.
        /// </summary>
        [OpenNETCF.IoC.EventSubscription("event:SystemInfoChanged", ThreadOption.Caller)]
        public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
        {
            ClearSystemInfoCache();
            CheckSystemInfoCache();
        }

        /// <summary>
        /// Changes nothing and reports false for every input.
        /// </summary>
        public bool UpdateSystemInfoOnHostImmediate(ISystemInfo info)
        {
            return false;
        }

        /// <summary>
        /// Returns a new array built from the employee list. Callers can reorder or shorten it
        /// without touching the cache, but the employee objects in it are the cached ones: setting
        /// Tips or Benefits on them changes what later readers see.
        /// </summary>
        public IEmployee[] GetEmployeeList()
        {
            CheckEmployeeCache();
            return m_cache.GetCache<IEmployee>().ToArray();
        }

        /// <summary>
        /// Matches with string.Compare, which is culture-sensitive and case-sensitive. An array is
        /// returned because nothing here keeps PINs unique. A null pin matches employees whose PIN
        /// is null, since Compare treats two nulls as equal.
        /// </summary>
        public IEmployee[] GetEmployeeByPIN(string pin)
        {
            CheckEmployeeCache();
            var res = from n in m_cache.GetCache<IEmployee>()
                      where string.Compare(n.EmployeePIN, pin) == 0
                      select n;
            return res.ToArray();
        }

        /// <summary>
        /// Same matching rules as the PIN lookup, applied to BadgeNumber. An empty array means no
        /// cached employee carries that badge.
        /// </summary>
        public IEmployee[] GetEmployeeByBadgeNumber(string badge)
        {
            CheckEmployeeCache();
            var res = from n in m_cache.GetCache<IEmployee>()
                      where string.Compare(n.BadgeNumber, badge) == 0
                      select n;          
            return res.ToArray();
        }

        /// <summary>
        /// The numeric ID must match; the GUID is checked only when the identifier carries one. The
        /// check compares the text against the employee GUID's default ToString form, lowercase
        /// with hyphens, using ordinal string equality. Example: {ID 5, no GUID} returns the first
        /// cached employee with ID 5, while {ID 5, same GUID in uppercase} returns null.
        /// </summary>
        public IEmployee GetEmployeeByID(EntityIdentifier id)
        {
            CheckEmployeeCache();
            return (from e in m_cache.GetCache<IEmployee>()
                    where e.EmployeeID == id.ID &&
                          (string.IsNullOrEmpty(id.GUID) ||
                          e.GUID.ToString() == id.GUID)
                    select e).FirstOrDefault();
        }

        /// <summary>
        /// ID-only lookup. When several cached employees share an ID, the first in list order wins;
        /// null when none has it.
        /// </summary>
        public IEmployee GetEmployeeByID(int id)
        {
            CheckEmployeeCache();
            return (from e in m_cache.GetCache<IEmployee>()
                    where e.EmployeeID == id
                    select e ).FirstOrDefault();
        }

        /// <summary>
        /// The next ID is one above the highest cached EmployeeID, not the first unused gap.
        /// Example: cached IDs 1, 2 and 7 give 8; an empty employee list gives 1.
        /// </summary>
        public int GetNextEmployeeID()
        {
            int nextID = 1;
            CheckEmployeeCache();
            IEmployee emp = (from n in m_cache.GetCache<IEmployee>()
                             orderby n.EmployeeID
                             select n).LastOrDefault();
            if (emp != null)
                nextID = emp.EmployeeID + 1;
            return nextID;
        }

        /// <summary>
        /// Returns the cached array itself rather than a copy, as do the other getters that hand
        /// back an m_...Cache field directly, so changing an element changes what later readers
        /// see.
        /// </summary>
        public IEmployeeClass[] GetEmployeeClasses()
        {
            CheckEmployeeClassCache();
            return m_employeeClassCache;
        }

        /// <summary>
        /// Same shared-array return as GetEmployeeClasses. The array is reloaded after
        /// AddEmployeeAllowedDepartment or UpdateEmployeeAllowedDepartment has set the field to
        /// null.
        /// </summary>
        public IEmployeeAllowedDepartment[] GetEmployeeAllowedDepartments()
        {
            CheckEmployeeAllowedDepartmentsCache();
            return m_employeeAllowedDepartmentCache;
        }

        /// <summary>
        /// Looks for a picture in the first of two folders that exists. The file is named
        /// First_Last.png, or First_M_Last.png when MiddleInitial is not the null character.
        /// Example: first name Jo, initial Q, last name Ray gives Jo_Q_Ray.png. A missing folder, a
        /// missing file or any exception while loading leaves Picture unchanged.
        /// </summary>
        private void PopulateSampleEmployeeImage(IEmployee employee)
        {
            string[] folders = new string[] { @"\FlashDisk\pics", @"\Hard Disk\pics" };
            try
            {
                string root = null;
                // Folder order sets priority: the first folder that exists is used even when the
                // file exists only in the second one.
                foreach (string folder in folders)
                {
                    if (Directory.Exists(folder))
                    {
                        root = folder;
                        break;
                    }
                }
                if (root == null)
                    return;

                string filename;
                // Comparing a char with 0 tests for the null character, the default value of an
                // unset char.
                if (employee.MiddleInitial == 0)
                    filename = string.Format("{0}_{1}.png", employee.FirstName, employee.LastName);
                else
                    filename = string.Format("{0}_{1}_{2}.png", employee.FirstName, employee.MiddleInitial, employee.LastName);
                filename = Path.Combine(root, filename);
                if (!File.Exists(filename))
                    return;

                Bitmap bmp = new Bitmap(filename);                
                
                employee.Picture = bmp;
            }
            catch
            {
                // damned special logic to shove a pic in!
            }
        }

        /// <summary>
        /// Builds sixteen employees in memory only, with IDs 1 to 16, badges and PINs, plus eight
        /// departments and one employee type. Nothing is written here; PopulateSampleData saves
        /// them through AddEmployee. Every employee accepts badge and PIN validation; employee 1
        /// has the supervisor class and the rest have the regular class.
        /// </summary>
        private IEmployee[] GetSampleEmployees()
        {
            // Prefers the class objects EntityService already holds, so sample employees point at
            // the same classes as the rest of the program; new classes are built only when those
            // are null.
            IEmployeeClass regular = this.EntityService.RegularClass;
            IEmployeeClass supervisor = this.EntityService.SupervisorClass;

            if (regular == null)
            {
                regular = this.EntityService.CreateEmployeeClass();
                regular.EmployeeClassID = 0;
                regular.EmployeeClassName = "Normal Employee";
            }

            if (supervisor == null)
            {
                supervisor = this.EntityService.CreateEmployeeClass();
                supervisor.EmployeeClassID = Infrastructure.Constants.EmployeeClassification.Supervisor;
                supervisor.EmployeeClassName = "Supervisor";
            }

            // Departments 1 to 8 exist only as objects attached to employees.
            // PopulateSampleDepartments fills the department table separately, with its own names
            // for those IDs.
            IDepartment deptA = this.EntityService.CreateDepartment();
            deptA.DepartmentID = 1;
            deptA.DepartmentName = "Department A";

            IDepartment deptB = this.EntityService.CreateDepartment();
            deptB.DepartmentID = 2;
            deptB.DepartmentName = "Department B";

            IDepartment deptC = this.EntityService.CreateDepartment();
            deptC.DepartmentID = 3;
            deptC.DepartmentName = "Department C";

            IDepartment deptD = this.EntityService.CreateDepartment();
            deptD.DepartmentID = 4;
            deptD.DepartmentName = "Department D";

            IDepartment deptE = this.EntityService.CreateDepartment();
            deptE.DepartmentID = 5;
            deptE.DepartmentName = "Department E";

            IDepartment deptF = this.EntityService.CreateDepartment();
            deptF.DepartmentID = 6;
            deptF.DepartmentName = "Department F";

            IDepartment deptG = this.EntityService.CreateDepartment();
            deptG.DepartmentID = 7;
            deptG.DepartmentName = "Department G";

            IDepartment deptH = this.EntityService.CreateDepartment();
            deptH.DepartmentID = 8;
            deptH.DepartmentName = "Department H";

            IEmployeeType typeA = this.EntityService.CreateEmployeeType();
            typeA.EmployeeTypeID = 1;
            typeA.EmployeeTypeName = "Full Time";
            
            List<IEmployee> employeeList = new List<IEmployee>();
            // Employee 1 is the only one given the supervisor class. PopulateSampleData takes
            // empl[0]'s GUID for its supervised-employee record, so this entry must stay first in
            // the list.
            IEmployee emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 1;
            emp.FirstName = "George";
            emp.LastName = "Washington";
            emp.BadgeNumber = "0009296082";
            emp.EmployeePIN = "0001";
            emp.EmployeeClass = supervisor;
            emp.Department = deptA;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            emp.AllowAccess = true;
            PopulateSampleEmployeeImage(emp);
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            // Employee 2 carries the fullest data set: an environment, one benefit balance, one
            // tip, worked hours and ten punches.
            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 2;
            emp.FirstName = "John";
            emp.LastName = "Adams";
            emp.BadgeNumber = "EMP002";
            emp.EmployeePIN = "0002";
            emp.EmployeeClass = regular;
            emp.Department = deptA;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            PopulateSampleEmployeeImage(emp);

            // add/populate benefits
            IEnvironment env = this.EntityService.CreateEnvironment();
            env.EnvironmentID = 1;
            env.UseRanges = false;
            env.InMessage = "Environment Message";
            env.InAudioCueID = 1;
            env.LanguageCultureName = "en-us";
            emp.Environment = env;

            // Only BenefitID 2 is set on the attached benefit object; its other fields keep
            // whatever CreateBenefit gives them.
            IEmployeeBenefit bene1 = this.EntityService.CreateEmployeeBenefit();
            bene1.Allowed = new decimal(1);
            bene1.AsOf = TimeService.CurrentTime;
            bene1.Balance = new decimal(31.4);
            IBenefit benefit = this.EntityService.CreateBenefit();
            benefit.BenefitID = 2;
            bene1.Benefit = benefit;
            bene1.EmployeeID = emp.EmployeeID;
            bene1.Taken = new decimal(0);
            emp.Benefits = new IEmployeeBenefit[] { bene1 };

            // add/populate tips
            ITip tip1 = this.EntityService.CreateTip();
            tip1.Amount = new decimal(40.1);
            tip1.EmployeeID = emp.GetID();
            tip1.RecordedOn = TimeService.CurrentTime;
            tip1.TipCode = 3;
            tip1.TransactionID = 0;
            tip1.UploadedOn = TimeService.CurrentTime;
            emp.Tips = new ITip[] { tip1 };

            // add/populate worked hours
            IWorkedHours work = this.EntityService.CreateWorkedHour();
            work.AsOf = TimeService.CurrentTime;
            work.EmployeeID = emp.EmployeeID;
            work.HoursLastPeriod = new decimal(14.2);
            work.HoursThisPeriod = 9.0m;
            emp.WorkedHours = work;

            // add/populate punches
            IPunch[] punches = new IPunch[10];
            for (int i = 0; i < punches.Length; i++)
            {
                IPunch p = this.EntityService.CreatePunch();
                IDepartment dept = this.EntityService.CreateDepartment();
                dept.DepartmentID = 1;
                dept.DepartmentName = "Department A";
                p.Department = dept;
                p.DSTSinceLastPunch = false;
                p.EmployeeID = emp.GetID();
                p.RecordedOn = TimeService.CurrentTime;
                p.SupervisorOverrideID = 0;
                p.TransactionID = i + 1;
                p.TransactionType = this.EntityService.CreateTransactionType();
                p.TransactionType.TransactionTypeID = 0;
                p.TransactionType.TransactionTypeDisplay = "Punch";
                p.UploadedOn = TimeService.CurrentTime;
                p.VerifiedDirection = 0;
                punches[i] = p;
            }
            emp.Punches = punches;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 3;
            emp.FirstName = "Thomas";
            emp.LastName = "Jefferson";
            emp.BadgeNumber = "EMP003";
            emp.EmployeePIN = "0003";
            emp.EmployeeClass = regular;
            emp.Department = deptB;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 4;
            emp.FirstName = "James";
            emp.LastName = "Madison";
            emp.BadgeNumber = "EMP004";
            emp.EmployeePIN = "0004";
            emp.EmployeeClass = regular;
            emp.Department = deptC;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 5;
            emp.FirstName = "James";
            emp.LastName = "Monroe";
            emp.BadgeNumber = "EMP005";
            emp.EmployeePIN = "0005";
            emp.EmployeeClass = regular;
            emp.Department = deptD;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 6;
            emp.FirstName = "John";
            emp.MiddleInitial = 'Q';
            emp.LastName = "Adams";
            emp.BadgeNumber = "EMP006";
            emp.EmployeePIN = "0006";
            emp.EmployeeClass = regular;
            emp.Department = deptE;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 7;
            emp.FirstName = "Andrew";
            emp.LastName = "Jackson";
            emp.BadgeNumber = "EMP007";
            emp.EmployeePIN = "0007";
            emp.EmployeeClass = regular;
            emp.Department = deptF;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 8;
            emp.FirstName = "Martin";
            emp.LastName = "Van Buren";
            emp.BadgeNumber = "EMP008";
            emp.EmployeePIN = "0008";
            emp.EmployeeClass = regular;
            emp.Department = deptG;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 9;
            emp.FirstName = "William";
            emp.MiddleInitial = 'H';
            emp.LastName = "Harrison";
            emp.BadgeNumber = "EMP009";
            emp.EmployeePIN = "0009";
            emp.EmployeeClass = regular;
            emp.Department = deptH;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Employee 9 gets its own environment object with the same EnvironmentID 1 as employee
            // 2's, but different message text and no culture name.
            IEnvironment globalEnv = this.EntityService.CreateEnvironment();
            globalEnv.EnvironmentID = 1;
            globalEnv.UseRanges = false;
            globalEnv.InMessage = "Global Message";
            globalEnv.InAudioCueID = 1;
            emp.Environment = globalEnv;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 10;
            emp.FirstName = "John";
            emp.LastName = "Tyler";
            emp.BadgeNumber = "EMP010";
            emp.EmployeePIN = "0010";
            emp.EmployeeClass = regular;
            emp.Department = deptA;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 11;
            emp.FirstName = "James";
            emp.MiddleInitial = 'K';
            emp.LastName = "Polk";
            emp.BadgeNumber = "EMP011";
            emp.EmployeePIN = "0011";
            emp.EmployeeClass = regular;
            emp.Department = deptA;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 12;
            emp.FirstName = "Zachary";
            emp.LastName = "Taylor";
            emp.BadgeNumber = "EMP012";
            emp.EmployeePIN = "0012";
            emp.EmployeeClass = regular;
            emp.Department = deptA;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 13;
            emp.FirstName = "Millard";
            emp.LastName = "Filmore";
            emp.BadgeNumber = "EMP013";
            emp.EmployeePIN = "0013";
            emp.EmployeeClass = regular;
            emp.Department = deptA;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 14;
            emp.FirstName = "Franklin";
            emp.LastName = "Pierce";
            emp.BadgeNumber = "EMP014";
            emp.EmployeePIN = "0014";
            emp.EmployeeClass = regular;
            emp.Department = deptA;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 15;
            emp.FirstName = "James";
            emp.LastName = "Buchanan";
            emp.BadgeNumber = "EMP015";
            emp.EmployeePIN = "0015";
            emp.EmployeeClass = regular;
            emp.Department = deptA;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            emp = this.EntityService.CreateEmployee();
            emp.EmployeeID = 16;
            emp.FirstName = "Abraham";
            emp.LastName = "Lincoln";
            emp.BadgeNumber = "EMP016";
            emp.EmployeePIN = "0016";

            // The picture lookup runs only for employees 1, 2 and 16.
            PopulateSampleEmployeeImage(emp);

            emp.EmployeeClass = regular;
            emp.Department = deptA;
            emp.EmployeeStatus = Infrastructure.Constants.EmployeeStatus.Active;
            emp.EmployeeType = typeA;
            // Supported validation types
            emp.SupportedUserValidationTypes = UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly;

            employeeList.Add(emp);

            return employeeList.ToArray();
        }

        /// <summary>
        /// Returns the first cue with a matching ID, or null; all cues load on first use.
        /// </summary>
        public IAudioCue GetAudioCueByID(int id)
        {
            CheckAudioCueCache();
            IAudioCue res = (from n in m_audioCueCache
                             where n.AudioCueID == id
                             select n).FirstOrDefault();

            return res;
        }

        /// <summary>
        /// ID 0 means all cues and returns the cached array itself; any other ID returns a new
        /// filtered array, empty when nothing matches. DeleteAudioCue relies on the 0 case to
        /// delete every cue.
        /// </summary>
        public IAudioCue[] GetAudioCuesByID(int id)
        {
            CheckAudioCueCache();
            IAudioCue[] res = id == 0 ? m_audioCueCache :
               (from n in m_audioCueCache
                where n.AudioCueID == id
                select n).ToArray();

            return res;
        }

        /// <summary>
        /// ID 0 returns every employee's benefit rows. Otherwise it keeps rows whose EmployeeID
        /// equals id.ID, so the identifier's GUID plays no part.
        /// </summary>
        public IEmployeeBenefit[] GetEmployeeBenefitsByID(EntityIdentifier id)
        {
            CheckEmployeeBenefitCache();
            if (id.ID == 0)
                return m_cache.GetCache<IEmployeeBenefit>().ToArray();
            else
            {
                IEmployeeBenefit[] res = (from n in m_cache.GetCache<IEmployeeBenefit>()
                                          where n.EmployeeID == id.ID
                                          select n).ToArray();
                return res;
            }
        }

        /// <summary>
        /// First merges this employee's punches from the database into the punch list, adding only
        /// those whose GUID is not cached yet. It then filters the list by numeric employee ID. The
        /// merge runs on every call, so each call costs one provider query.
        /// </summary>
        public IPunch[] GetPunchesByID(EntityIdentifier id)
        {
            CheckPunchesCache(id.ID, DateTime.MinValue, DateTime.MaxValue);

            IPunch[] res = (from n in m_cache.GetCache<IPunch>()
                            where n.EmployeeID.ID == id.ID
                            select n).ToArray();

            return res;
        }

        /// <summary>
        /// Runs the same merge as the EntityIdentifier overload, but ID 0 returns the whole punch
        /// list. That list holds whatever earlier loads and merges gathered, not necessarily the
        /// full table.
        /// </summary>
        public IPunch[] GetPunchesByID(int id)
        {
            CheckPunchesCache(id, DateTime.MinValue, DateTime.MaxValue);

            if (id == 0)
                return m_cache.GetCache<IPunch>().ToArray();

            return (from n in m_cache.GetCache<IPunch>()
                    where n.EmployeeID.ID == id
                    select n).ToArray();
        }

        /// <summary>
        /// Reads straight from the provider, neither using nor filling the punch list.
        /// </summary>
        public IPunch[] GetAllPunches()
        {
            return m_dataProvider.GetAllPunches(DataProvider.GetDatabaseConnection());
        }

        /// <summary>
        /// Like GetAllPunches, this bypasses the punch list entirely.
        /// </summary>
        public IPunch[] GetPendingPunches()
        {
            return m_dataProvider.GetPendingPunches(DataProvider.GetDatabaseConnection());
        }

        /// <summary>
        /// CheckPunchesCache() loads all punches only when the list is completely empty. If
        /// per-employee or per-date merges already put some punches there, only those are searched,
        /// and a punch outside them gives null.
        /// </summary>
        public IPunch GetPunchByTransactionId(int transactionId)
        {
            CheckPunchesCache();
            return (from n in m_cache.GetCache<IPunch>()
                    where n.TransactionID == transactionId
                    select n).FirstOrDefault();
        }

        /// <summary>
        /// Only the calendar date of selectedDate matters. Example: a selectedDate of 3 March at
        /// 17:45 returns this employee's cached punches recorded at any time on 3 March, after
        /// loading that day from the database if none were cached.
        /// </summary>
        public IPunch[] GetPunchesByIDAndDate(EntityIdentifier id, DateTime selectedDate)
        {
            CheckPunchesCache(id, selectedDate);

            IPunch[] res = (from n in m_cache.GetCache<IPunch>()
                            where n.EmployeeID.ID == id.ID && n.RecordedOn.Date.CompareTo(selectedDate.Date) == 0
                            select n).ToArray();

            return res;
        }

        /// <summary>
        /// ID 0 returns the cached lockout array itself; other IDs return a new filtered array.
        /// </summary>
        public ILockout[] GetLockoutsByID(int lockoutID)
        {
            CheckLockoutsCache();
            ILockout[] res = lockoutID == 0 ? m_lockoutCache : (from n in m_lockoutCache
                                                                where n.LockoutID == lockoutID
                                                                select n).ToArray();

            return res;
        }

        /// <summary>
        /// Empties one DataCache list by type. The matching Check method reloads it on the next
        /// read, because an empty list counts as not loaded.
        /// </summary>
        private void ClearCache<T>()
        {
            m_cache.GetCache<T>().Clear();
        }

        /// <summary>
        /// ID 0 returns every tip; other IDs filter on the numeric part of the employee identifier.
        /// The full tip list loads on first use.
        /// </summary>
        public ITip[] GetTipsByID(EntityIdentifier id)
        {
            CheckTipsCache();
            if (id.ID == 0)
                return m_cache.GetCache<ITip>().ToArray();
            else
            {
                ITip[] res = (from n in m_cache.GetCache<ITip>()
                              where n.EmployeeID.ID == id.ID
                              select n).ToArray();
                return res;
            }
        }

        /// <summary>
        /// Returns the first cached worked-hours row for the numeric employee ID, or null.
        /// ReplaceWorkedHoursForUser treats null as no row yet and inserts instead of replacing.
        /// </summary>
        public IWorkedHours GetWorkedHoursByID(EntityIdentifier id)
        {
            CheckWorkedHoursCache();

            IWorkedHours res = (from n in m_cache.GetCache<IWorkedHours>()
                                where n.EmployeeID == id.ID
                                select n).FirstOrDefault();

            
            return res;
        }

        /// <summary>
        /// Returns a new array over the whole worked-hours list; GetRealtimeEmployeeDetails filters
        /// it itself.
        /// </summary>
        public IWorkedHours[] GetWorkedHours()
        {
            CheckWorkedHoursCache();
            IWorkedHours[] res = (from n in m_cache.GetCache<IWorkedHours>()
                                  select n).ToArray();

            return res;
        }

        /// <summary>
        /// Environment ID 0 returns the cached array of every range; other IDs return a new
        /// filtered array.
        /// </summary>
        public IMessageRange[] GetMessageRangesByEnvironmentID(int environmentId)
        {
            CheckMessageRangeCache();
            IMessageRange[] res = environmentId == 0 ? m_messageRangeCache : (from n in m_messageRangeCache
                                                                              where n.EnvironmentID == environmentId
                                                                              select n).ToArray();

            return res;
        }

        /// <summary>
        /// Returns a copy of the cached array, unlike the ID-0 branches of the ...ByID getters,
        /// which return the cache field itself.
        /// </summary>
        public IEnvironmentMessageRange[] GetEnvironmentMessageRanges()
        {
            CheckEnvironmentMessageRangeCache();
            return m_envMessageRangeCache.ToArray();
        }

        /// <summary>
        /// Returns a copy, so callers can change the array without touching m_audioCueCache.
        /// </summary>
        public IAudioCue[] GetAudioCues()
        {
            CheckAudioCueCache();
            return m_audioCueCache.ToArray();
        }

        /// <summary>
        /// Reads the provider on every call, since custom messages have no cache. ID 0 returns
        /// every message without filtering. For other IDs, hostCreatedOnly drops rows flagged
        /// ClockCreated, such as those inserted by the new-message branch of
        /// AddOrUpdateCustomMessage.
        /// </summary>
        public ICustomMessage[] GetCustomMessagesByID(EntityIdentifier id, bool hostCreatedOnly, ICustomMessage[] clockCreated)
        {
            var customMessages = DataProvider.GetAllCustomMessages(DataProvider.GetDatabaseConnection());

            return id.ID == 0 ? customMessages
                : (from n in customMessages
                   where
                   n.EmployeeID.ID == id.ID && (!hostCreatedOnly || !n.ClockCreated)
                   select n).ToArray();
        }

        /// <summary>
        /// Returns a copy of the cached message list.
        /// </summary>
        public IMessage[] GetMessageList()
        {
            CheckMessageListCache();
            return m_messageListCache.ToArray();
        }

        /// <summary>
        /// Exact-ID lookup with no ID-0 shortcut, so DeleteMessage(0) deletes only a message whose
        /// own ID is 0.
        /// </summary>
        IMessage[] GetMessagesByID(int messageId)
        {
            CheckMessageListCache();
            IMessage[] res = (from n in m_messageListCache
                              where n.MessageID == messageId
                              select n).ToArray();
            return res;
        }

        /// <summary>
        /// Goes to the provider with the date and the numeric employee ID, leaving m_lockoutCache
        /// untouched.
        /// </summary>
        public ILockout[] GetLockoutsByIDAndDay(EntityIdentifier id, DateTime date, bool ignoreDate)
        {
            return DataProvider.GetLockoutsByDateAndEmployee(date, id.ID);
        }

        /// <summary>
        /// Returns a new array over the cached supervised-employee rows.
        /// </summary>
        public ISupervisedEmployee[] GetAllSupervisedEmployees()
        {
            CheckSupervisedEmployeeCache();
            ISupervisedEmployee[] res = (from x in m_supervisedEmployeeCache
                                         select x).ToArray();
            return res;
        }

        /// <summary>
        /// Collects the employee GUIDs recorded under this supervisor, then keeps only those
        /// belonging to an employee in the current employee list, in employee-list order. Example:
        /// if the rows name employees A, B and C but only A and C are cached, the result holds the
        /// GUIDs of A and C.
        /// </summary>
        public Guid[] GetSupervisedEmployees(Guid SupervisorId)
        {
            CheckSupervisedEmployeeCache();

            List<Guid> emps = (from x in m_supervisedEmployeeCache
                               where x.SupervisorId == SupervisorId
                               select x.EmployeeId).ToList();

            return (from x in GetEmployeeList()
                    where emps.Contains(x.GUID)
                    select x.GUID).ToArray();
        }

        /// <summary>
        /// Returns a copy of the cached overrides, loaded on first use.
        /// </summary>
        public ISupervisorOverride[] GetSupervisorOverrides()
        {
            CheckSupervisorOverridesCache();
            return m_supervisorOverridesCache.ToArray();
        }

        /// <summary>
        /// Returns every cached code with that ID as a new array, empty when none match. There is
        /// no ID-0 shortcut here; AddSupervisorOverride uses the int overload below.
        /// </summary>
        public ISupervisorOverrideCode[] GetSupervisorOverrideCodesByID(EntityIdentifier ID)
        {
            CheckSupervisorOverrideCodesCache();
            ISupervisorOverrideCode[] res = (from n in m_supervisorOverrideCodeCache
                                             where n.SupervisorOverrideCodeID == ID.ID
                                             select n).ToArray();

            return res;
        }

        public ISupervisorOverrideCode[] GetSupervisorOverrideCodesByID(int ID)
        {
            CheckSupervisorOverrideCodesCache();
            ISupervisorOverrideCode[] res = (from n in m_supervisorOverrideCodeCache
                                             where n.SupervisorOverrideCodeID == ID
                                             select n).ToArray();

            return res;
        }

        /// <summary>
        /// With LastOrDefault, when two cached types share an ID the later one in provider order
        /// wins; null when none match. CreateRegistrationForEmployee calls this with a
        /// TransactionTypes value cast to int.
        /// </summary>
        public ITransactionType GetTransactionTypeByID(int ID)
        {
            CheckTransactionTypesCache();
            ITransactionType res = (from n in m_transactionTypeCache
                                    where n.TransactionTypeID == ID
                                    select n).LastOrDefault();

            return res;
        }

        /// <summary>
        /// ID 0 returns the cached array itself, which is how DeleteTransactionType(0) deletes
        /// every type.
        /// </summary>
        public ITransactionType[] GetTransactionTypesByID(int id)
        {
            CheckTransactionTypesCache();
            if (id == 0)
                return m_transactionTypeCache;
            else
            {
                ITransactionType[] res = (from n in m_transactionTypeCache
                                          where n.TransactionTypeID == id
                                          select n).ToArray();
                return res;
            }
        }

        /// <summary>
        /// As with transaction types, the last department with a matching ID wins, and null means
        /// no match.
        /// </summary>
        public IDepartment GetDepartmentByID(int ID)
        {
            CheckDepartmentsCache();
            IDepartment res = (from n in m_departmentsCache
                               where n.DepartmentID == ID
                               select n).LastOrDefault();

            return res;
        }

        /// <summary>
        /// ID 0 means every employee type, so DeleteEmployeeType(0) deletes all of them.
        /// </summary>
        public IEmployeeType[] GetEmployeeTypesByID(int id)
        {
            CheckEmployeeTypesCache();
            IEmployeeType[] res;
            if (id == 0)
                res = m_employeeTypesCache;
            else
            {
                res = (from n in m_employeeTypesCache
                       where n.EmployeeTypeID == id
                       select n).ToArray();
            }

            return res;
        }

        /// <summary>
        /// ID 0 means every cached department, which is what DeleteDepartment(0) deletes.
        /// </summary>
        public IDepartment[] GetDepartmentsByID(int id)
        {
            CheckDepartmentsCache();
            IDepartment[] res = id == 0 ? m_departmentsCache : (from n in m_departmentsCache
                                                                where n.DepartmentID == id
                                                                select n).ToArray();

            return res;
        }

        /// <summary>
        /// ID 0 means every environment, which DeleteEnvironment(0) relies on.
        /// </summary>
        public IEnvironment[] GetEnvironmentsByID(int id)
        {
            CheckEnvironmentsCache();
            IEnvironment[] res = id == 0 ? m_environmentsCache : (from n in m_environmentsCache
                                                                    where n.EnvironmentID == id
                                                                    select n).ToArray();

            return res;
        }

        /// <summary>
        /// Returns the last cached template for the numeric employee ID, or null; the winner
        /// depends on the order the provider returned the rows.
        /// </summary>
        public IFingerprintTemplate GetFingerprintTemplateByEmployeeID(EntityIdentifier employeeID)
        {
            CheckFingerprintTemplateCache();
            return (from n in m_fingerprintTemplateCache
                    where n.EmployeeID == employeeID.ID
                    select n).LastOrDefault();
        }

        /// <summary>
        /// Matches either finger slot, so one fingerprint ID finds a template through FingerID1 or
        /// FingerID2.
        /// </summary>
        public IFingerprintTemplate GetFingerprintTemplateByFingerprintID(EntityIdentifier fingerprintID)
        {
            CheckFingerprintTemplateCache();
            return (from n in m_fingerprintTemplateCache
                    where n.FingerID1 == fingerprintID.ID ||
                          n.FingerID2 == fingerprintID.ID
                    select n).LastOrDefault();
        }

        public IFingerprintTemplate GetFingerprintTemplateByFingerprintID(int fingerprintID)
        {
            CheckFingerprintTemplateCache();
            return (from n in m_fingerprintTemplateCache
                    where n.FingerID1 == fingerprintID || n.FingerID2 == fingerprintID
                    select n).LastOrDefault();
        }

        /// <summary>
        /// Returns the cached FMD array itself. Any successful FMD update or add, or any delete
        /// attempt, sets the field to null so the next call reloads it.
        /// </summary>
        public IFingerprintFMD[] GetAllFingerprintFMDs()
        {
            CheckFingerprintFMDCache();
            return m_fingerprintFMDCache;
        }

        /// <summary>
        /// When an employee has several FMD rows, the one returned depends on the order the
        /// provider gave them; null when none match.
        /// </summary>
        public IFingerprintFMD GetFingerprintFMDByEmployeeID(EntityIdentifier employeeID)
        {
            CheckFingerprintFMDCache();
            return (from n in m_fingerprintFMDCache
                    where n.EmployeeID == employeeID.ID
                    select n).LastOrDefault();
        }

        /// <summary>
        /// Benefit ID 0 returns every benefit. The sample data and BenefitsVacationHoursForUser
        /// also use 0 as a real benefit ID, so this method cannot return that single benefit on its
        /// own.
        /// </summary>
        public IBenefit[] GetBenefitsByID(int benefitID)
        {
            CheckBenefitCache();
            if (benefitID == 0)
                return m_cache.GetCache<IBenefit>().ToArray();
            else
            {
                return (from n in m_cache.GetCache<IBenefit>()
                        where n.BenefitID == benefitID
                        select n).ToArray();
            }
        }

        /// <summary>
        /// Pay class ID 0 means all classes and returns the cached array itself.
        /// </summary>
        public IPayClass[] GetPayClassesByID(int payClassId)
        {
            CheckPayClassCache();
            IPayClass[] res = payClassId == 0 ? m_payClassCache : (from n in m_payClassCache
                                                                   where n.PayClassID == payClassId
                                                                   select n).ToArray();

            return res;
        }

        /// <summary>
        /// Day ID 0 means all days. The sample day list gives Sunday ID 0, so Sunday alone cannot
        /// be fetched through this method.
        /// </summary>
        public IDayOfWeek[] GetDaysOfWeekByID(int id)
        {
            CheckDaysOfWeekCache();
            IDayOfWeek[] res = id == 0 ? m_daysOfWeekCache : (from n in m_daysOfWeekCache
                                                                   where n.DayOfWeekID == id
                                                                   select n).ToArray();

            return res;
        }

        /// <summary>
        /// Loads system info once and keeps it until ClearSystemInfoCache, OnSystemInfoChanged or
        /// OnTableCleared drops it.
        /// </summary>
        public ISystemInfo GetSystemInfo()
        {
            CheckSystemInfoCache();
            return m_systemInfoCache;
        }

        /// <summary>
        /// With PullFromDB, the row is read fresh and returned without being stored in
        /// m_systemInfoCache, so the cached copy is left as it was; false behaves like
        /// GetSystemInfo().
        /// </summary>
        public ISystemInfo GetSystemInfo(bool PullFromDB)
        {
            ISystemInfo sysinfo = null;

            if (PullFromDB)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                sysinfo = DataProvider.GetSystemInfo(connection);
            }
            else
            {
                CheckSystemInfoCache();
                sysinfo = m_systemInfoCache;
            }
            return sysinfo;
         }

        /// <summary>
        /// Event log items have no cache and are read from the provider each time.
        /// </summary>
        public IEventLogItem[] GetEventLogItems()
        {
            IEventLogItem[] items = null;
            IDbConnection connection = DataProvider.GetDatabaseConnection();

            items = DataProvider.GetAllEventLogItems(connection);

            return items;
        }

        /// <summary>
        /// Returns the cached company, loaded while the field is null; UpdateCompany replaces it
        /// directly.
        /// </summary>
        public ICompany GetCompany()
        {
            CheckCompanyCache();
            return m_companyCache;
        }

        public DateTime GetDatabaseServerDateTime()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds an employee inquiry from local data only. It uses the latest RecordedOn among the
        /// employee's punches (merged from the database first), or MinValue when there are none. It
        /// adds the employee's worked hours and freshly read benefits, and always reports Online
        /// status.
        /// </summary>
        public RealtimeEmployeeInquiry GetRealtimeEmployeeDetails(EntityIdentifier id)
        {
            IPunch lastPunch = GetPunchesByID(id).OrderByDescending(p => p.RecordedOn).FirstOrDefault();
            IWorkedHours work = GetWorkedHours().Where(w => w.EmployeeID == id.ID).FirstOrDefault();
            // CT-3280: Always reload benefits
            this.ClearCache<IEmployeeBenefit>();
            IEmployeeBenefit[] benefitList = GetEmployeeBenefitsByID(id);

            var inquiry = new RealtimeEmployeeInquiry(id,
                lastPunch == null ? DateTime.MinValue : lastPunch.RecordedOn,   // last punch
                PunchStatus.Online,                                             // status
                work,   // hours
                benefitList,
                false, false);
            return inquiry;
        }

        #region EmployeeManager calls

        public decimal WorkedHoursForUser(EntityIdentifier ID, RealtimeEmployeeInquiry realTimeInfo)
        {
            throw new NotSupportedException();
        }

        public DateTime LastPunchForUser(EntityIdentifier ID, out PunchStatus punchDirection, RealtimeEmployeeInquiry realTimeInfo)
        {
            throw new NotSupportedException();
        }
        
        public string BenefitsTotalHoursForUser(EntityIdentifier ID, RealtimeEmployeeInquiry realTimeInfo)
        {
            throw new NotSupportedException();
        }

        public IEmployeeBenefit[] GetEmployeeBenefitsByID(global::PC600.Infrastructure.Constants.EntityIdentifier id, RealtimeEmployeeInquiry realTimeInfo)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Stamps StoredOn with the current UTC time before saving.
        /// </summary>
        public bool UpdateFingerprintFMD(IFingerprintFMD fmd)
        {
            return UpdateFingerprintFMD(fmd, true);
        }

        /// <summary>
        /// When UpdateStoredOn is true, the caller's fmd.StoredOn is overwritten before the update,
        /// so it holds the new stamp even if no row changes. The cache is dropped and listeners are
        /// notified only when the provider reports at least one changed row, and the return value
        /// reports the same condition.
        /// </summary>
        public bool UpdateFingerprintFMD(IFingerprintFMD fmd, bool UpdateStoredOn)
        {
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            if (UpdateStoredOn)
                fmd.StoredOn = DateTime.UtcNow;

            int updateCount = DataProvider.UpdateFingerprintFMDRow(fmd, connection);
            if (updateCount > 0)
            {
                // only clear the cache when we actually make change as it will trigger a full 
                // reload of the cache on next use
                m_fingerprintFMDCache = null;
                DoFingerTemplateChanged.Fire(null, new EventArgs());
            }
            return updateCount > 0;
        }

        /// <summary>
        /// The connection is fetched through the DataProvider property first, which fills
        /// m_dataProvider when needed, so the field is safe to use on the next line. On success,
        /// the passed object becomes the cached system info without a reload.
        /// </summary>
        public bool CreateSystemInfo(ISystemInfo info)
        {
            IDbConnection connection = DataProvider.GetDatabaseConnection();
            bool retval = m_dataProvider.InsertSystemInfoRow(info, connection);
            if (retval)
                m_systemInfoCache = info;
            return retval;
        }

        public bool UpdateSystemInfo(ISystemInfo info)
        {
            return UpdateSystemInfo(info, false);
        }

        /// <summary>
        /// Follows the same order as CreateSystemInfo: the property first, then the field. The
        /// cache takes the passed object only when at least one row was updated, so a failed update
        /// leaves the previous cached info in place.
        /// </summary>
        public bool UpdateSystemInfo(ISystemInfo info, bool raiseChangeEvent)
        {
            IDbConnection connection = DataProvider.GetDatabaseConnection();
            bool retval = m_dataProvider.UpdateSystemInfo(info, connection) > 0;
            if (retval)
                m_systemInfoCache = info;
            
            return retval;
        }

        /// <summary>
        /// Applies raw table data through the provider, reads system info through the cache, and
        /// raises SystemInfoChanged with it. Because this class subscribes to that topic too,
        /// OnSystemInfoChanged then drops and reloads the cached row. Reports true in every case.
        /// </summary>
        public bool UpdateSystemInfo(TableData data)
        {
            m_dataProvider.UpdateTableFromTableData(data, null);
            var info = GetSystemInfo();

            RaiseSystemInfoChanged(info);

            return true;
        }

        /// <summary>
        /// Same as UpdateSystemInfo(info); no change event is raised.
        /// </summary>
        public bool UpdateSystemInfoNow(ISystemInfo info)
        {
            return UpdateSystemInfo(info);
        }

        /// <summary>
        /// This class also subscribes to this topic in OnSystemInfoChanged.
        /// </summary>
        [OpenNETCF.IoC.EventPublication("event:SystemInfoChanged")]
        public event EventHandler<GenericEventArgs<ISystemInfo>> SystemInfoChanged;

        /// <summary>
        /// Raises with a null sender, and does nothing when no handler is attached.
        /// </summary>
        internal void RaiseSystemInfoChanged(ISystemInfo info)
        {
            if (SystemInfoChanged != null)
                SystemInfoChanged(null, new GenericEventArgs<ISystemInfo> (info));
        }

        /// <summary>
        /// newValue only chooses the operation: 0 deletes the row, and any other value updates it
        /// from the object's own fields. Returns true when the provider reports at least one
        /// affected row.
        /// </summary>
        public bool UpdateOrDeleteCustomMessage(ICustomMessage customMessage, int newValue)
        {
            int retval = 0;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            if (newValue == 0)
                retval = DataProvider.DeleteCustomMessageRow(customMessage, connection);
            else
                retval = DataProvider.UpdateCustomMessageRow(customMessage, connection);
            return retval > 0;
        }

        /// <summary>
        /// The employee list is cleared before the unit of work runs, so the next read reloads it
        /// from the database whether or not the commit succeeds. A failed commit is reported as
        /// NONFATAL rather than thrown.
        /// </summary>
        public EmployeeErrorType UpdateEmployee(IEmployee employee)
        {
            m_cache.GetCache<IEmployee>().Clear();

            EmployeeUnitOfWork work = new EmployeeUnitOfWork(DataProvider);
            work.Update(employee);
            // if we can't commit we are wounded
            if (!work.Commit())
                return EmployeeErrorType.NONFATAL;

            return EmployeeErrorType.NONE;
        }

        /// <summary>
        /// Clears the tip list and the cached employee's Tips array, so GetTipsByID and TipsForUser
        /// fetch fresh tips next time. The lookup uses the full identifier, so a GUID that does not
        /// match the cached employee leaves that employee's Tips untouched.
        /// </summary>
        public bool UpdateTip(ITip tip)
        {
            m_cache.GetCache<ITip>().Clear();

            IEmployee emp = GetEmployeeByID(tip.EmployeeID);
            if (emp != null)
            {
                emp.Tips = null;
            }

            TipUnitOfWork work = new TipUnitOfWork();
            work.Update(tip);
            return work.Commit();
        }

        /// <summary>
        /// The employee-type array is dropped before the commit, so the next read reloads it even
        /// when the commit fails.
        /// </summary>
        public bool UpdateEmployeeType(IEmployeeType type)
        {
            m_employeeTypesCache = null;

            EmployeeTypeUnitOfWork work = new EmployeeTypeUnitOfWork();
            work.Update(type);
            return work.Commit();
        }

        /// <summary>
        /// Writes through a unit of work and returns its commit result. Only the database changes
        /// here; cached departments refresh after ClearDepartmentCache or ClearAllCaches.
        /// </summary>
        public bool UpdateDepartment(IDepartment dept)
        {
            DepartmentUnitOfWork work = new DepartmentUnitOfWork();
            work.Update(dept);
            return work.Commit();
        }

        /// <summary>
        /// Same pattern as the other Update... methods: invalidate the cache, then commit a single
        /// update through a new unit of work.
        /// </summary>
        public bool UpdateEnvironment(IEnvironment env)
        {
            m_environmentsCache = null;

            EnvironmentsUnitOfWork work = new EnvironmentsUnitOfWork();
            work.Update(env);
            return work.Commit();
        }

        public bool UpdateAudioCue(IAudioCue cue)
        {
            m_audioCueCache = null;

            AudioCuesUnitOfWork work = new AudioCuesUnitOfWork();
            work.Update(cue);
            return work.Commit();
        }

        /// <summary>
        /// The benefit list is cleared before the commit, so CheckBenefitCache reloads it from the
        /// database on the next read.
        /// </summary>
        public bool UpdateBenefit(IBenefit benefit)
        {
            m_cache.GetCache<IBenefit>().Clear();

            BenefitsUnitOfWork work = new BenefitsUnitOfWork();
            work.Update(benefit);
            return work.Commit();            
        }

        public bool UpdateTransactionType(ITransactionType txType)
        {
            m_transactionTypeCache = null;

            TransactionTypesUnitOfWork work = new TransactionTypesUnitOfWork();
            work.Update(txType);
            return work.Commit();
        }

        public void UpdateVersionNumber()
        {

        }

        public bool UpdatePayClass(IPayClass payClass)
        {
            m_payClassCache = null;

            PayClassesUnitOfWork work = new PayClassesUnitOfWork();
            work.Update(payClass);
            return work.Commit();
        }

        public bool UpdateDayOfWeek(IDayOfWeek dayOfWeek)
        {
            m_daysOfWeekCache = null;

            DaysOfWeekUnitOfWork work = new DaysOfWeekUnitOfWork();
            work.Update(dayOfWeek);
            return work.Commit();
        }

        public bool UpdateMessage(IMessage msg)
        {
            m_messageListCache = null;

            MessageListUnitOfWork work = new MessageListUnitOfWork();
            work.Update(msg);
            return work.Commit();
        }

        /// <summary>
        /// Clears only this service's class array; EntityService.ClearEmployeeClasses is called
        /// from ClearEmployeeClassCache, not here.
        /// </summary>
        public bool UpdateEmployeeClass(IEmployeeClass @class)
        {
            m_employeeClassCache = null;

            EmployeeClassesUnitOfWork work = new EmployeeClassesUnitOfWork();
            work.Update(@class);
            return work.Commit();            
        }

        public bool UpdateEmployeeAllowedDepartment(PC600.Infrastructure.BusinessEntities.IEmployeeAllowedDepartment dept)
        {
            m_employeeAllowedDepartmentCache = null;
            EmployeeAllowedDepartmentUnitOfWork work = new EmployeeAllowedDepartmentUnitOfWork();
            work.Update(dept);
            return work.Commit();
        }

        /// <summary>
        /// Replaces every cached punch with the same GUID by the passed object, but only when at
        /// least one is cached; a punch not already in the list stays out of it. The database write
        /// follows through a unit of work, with useNewConnection handed to Commit.
        /// </summary>
        public bool UpdatePunch(IPunch punch, bool useNewConnection)
        {
            // ToList takes a snapshot of the matches first; removing items from the list while a
            // query over it is still being enumerated would make the enumeration fail.
            var punches = (from a in m_cache.GetCache<IPunch>()
                           where a.GUID == punch.GUID
                           select a).ToList();
            if (punches.Count() > 0)
            {
                foreach (var p in punches)
                    m_cache.GetCache<IPunch>().Remove(p);
                m_cache.GetCache<IPunch>().Add(punch);
            }

            PunchesUnitOfWork work = new PunchesUnitOfWork();
            work.Update(punch);
            return work.Commit(useNewConnection);
        }

        public bool UpdateLockout(ILockout lockout)
        {
            m_lockoutCache = null;

            LockoutUnitOfWork work = new LockoutUnitOfWork();
            work.Update(lockout);
            return work.Commit();
        }

        /// <summary>
        /// The cache takes the passed company even when no row was updated, so GetCompany returns
        /// it either way while the return value reports the database result.
        /// </summary>
        public bool UpdateCompany(ICompany company)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.UpdateCompany(company, connection) > 0;
            m_companyCache = company;
            return retVal;
        }

        public bool UpdateDatabaseSystemCulture(CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public bool DSTModeEnabled { get; set; }

        public TimeSource TimeSource { get; set; }

        public bool UpdateDatabaseTimeZone(string tzDisplay)
        {
            throw new NotImplementedException();
        }

        public bool UpdateDatabaseTimeFormat(ClockType clockType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Deletes all of this employee's benefit rows, then inserts the given ones. The result is
        /// the insert's alone, and a delete that removes nothing does not stop the insert. On
        /// success AddEmployeeBenefits clears the benefit list so later reads reload it.
        /// </summary>
        public bool ReplaceEmployeeBenefitsForUser(EntityIdentifier ID, IEmployeeBenefit[] benefits)
        {
            bool retVal = false;
            GetEmployeeBenefitsByID(ID);
            DeleteEmployeeBenefits(ID);
            retVal = AddEmployeeBenefits(benefits);
            return retVal;
        }

        /// <summary>
        /// With no existing row, the new one is simply inserted. Otherwise the old row is deleted
        /// first, and if the delete reports no rows, nothing is inserted and false is returned.
        /// </summary>
        public bool ReplaceWorkedHoursForUser(EntityIdentifier ID, IWorkedHours workedHours)
        {
            bool retVal = false;
            IWorkedHours currentHours = GetWorkedHoursByID(ID);
            if (currentHours == null)
                retVal = AddWorkedHour(workedHours);
            else if (DeleteWorkedHour(ID))
                retVal = AddWorkedHour(workedHours);
            return retVal;
        }

        /// <summary>
        /// Wraps the single employee in an array and delegates to the batch overload.
        /// </summary>
        public EmployeeErrorType AddEmployee(IEmployee employee, ISupervisedEmployee Supervisor, ref string badgeNumber, ref string pinNumber)
        {
            return AddEmployee(new IEmployee[] { employee }, Supervisor);
        }

        /// <summary>
        /// Clears the employee list, queues one insert per employee in a single unit of work and
        /// commits once for the batch. A failed commit maps to NONFATAL.
        /// </summary>
        public EmployeeErrorType AddEmployee(IEnumerable<IEmployee> employees, ISupervisedEmployee Supervisor)
        {
            m_cache.GetCache<IEmployee>().Clear();

            EmployeeUnitOfWork work = new EmployeeUnitOfWork(DataProvider);
            foreach (var employee in employees)
                work.Insert(employee);

            // if we can't commit we are wounded
            if (!work.Commit())
                return EmployeeErrorType.NONFATAL;

            return EmployeeErrorType.NONE;
        }

        /// <summary>
        /// Looks for this employee's counted message (Remaining set) with the same InPunch. If none
        /// exists, the new one is inserted with Remaining 1 and ClockCreated true. If one exists,
        /// its row is deleted and reinserted after merging: identical text and cue add 1 to
        /// Remaining; a match on non-empty text or a positive cue takes the other new values and
        /// keeps Remaining; otherwise Remaining resets to 1. Example: existing 'Hi', cue 3,
        /// Remaining 2; new 'Hi', cue 3 gives Remaining 3; new 'Hi', cue 5 gives cue 5, Remaining
        /// 2; new 'Bye', cue 0 gives 'Bye', cue 3, Remaining 1.
        /// </summary>
        public bool AddOrUpdateCustomMessage(ICustomMessage customMessage)
        {
            bool retval = false;
            // The employee must be in the employee list: GetEmployeeByID returns null otherwise,
            // and GetID is called on its result.
            var firstOrDefault = (from n in GetCustomMessagesByID(GetEmployeeByID(customMessage.EmployeeID).GetID(), false, null)
                                       where n.EmployeeID.ID == customMessage.EmployeeID.ID &&
                                             n.Remaining.HasValue && n.InPunch == customMessage.InPunch
                                       select n).FirstOrDefault();
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;

            if (firstOrDefault != null)
            {
                // The old row is deleted before the merged one is inserted. If the delete affects
                // no row, nothing is inserted and the method returns false.
                if (DataProvider.DeleteCustomMessageRow(firstOrDefault, connection) > 0)
                {
                    if (customMessage.Message == firstOrDefault.Message && customMessage.AudioCueID == firstOrDefault.AudioCueID)
                    {
                        firstOrDefault.Remaining = firstOrDefault.Remaining + 1;
                        firstOrDefault.AudioCueID = customMessage.AudioCueID;
                        firstOrDefault.Message = customMessage.Message;

                    }
                    else if (!string.IsNullOrEmpty(customMessage.Message) && customMessage.Message == firstOrDefault.Message
                        || customMessage.AudioCueID > 0 && customMessage.AudioCueID == firstOrDefault.AudioCueID)
                    {
                        if (customMessage.AudioCueID > 0)
                            firstOrDefault.AudioCueID = customMessage.AudioCueID;
                        if (!string.IsNullOrEmpty(customMessage.Message))
                            firstOrDefault.Message = customMessage.Message;
                    }
                    else
                    {
                        // They differ so we need to update the tag
                        firstOrDefault.Remaining = 1;
                        firstOrDefault.AudioCueID = customMessage.AudioCueID > 0 ? customMessage.AudioCueID : firstOrDefault.AudioCueID;
                        firstOrDefault.Message = !string.IsNullOrEmpty(customMessage.Message) ? customMessage.Message : firstOrDefault.Message;
                    }
                    retval = DataProvider.InsertCustomMessageRow(firstOrDefault, connection) > 0;
                }
            }
            else
            {
                customMessage.Remaining = 1;
                customMessage.ClockCreated = true;
                retval = DataProvider.InsertCustomMessageRow(customMessage, connection) > 0;
            }
            return retval;
        }

        /// <summary>
        /// Builds a punch for the employee but does not save it. The next transaction ID comes from
        /// the database, RecordedOn keeps its clock value with Kind set to Unspecified, and the
        /// department is filled only for transfers. The caller stores the punch, for example
        /// through AddPunch.
        /// </summary>
        public IPunch CreateRegistrationForEmployee(IEmployee employee, DateTime recordedOn, int supervisorOverrideID,
            TransactionTypes regType)
        {
            if (employee == null)
                throw new ArgumentNullException();

            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;

            int selNextTransactionID = DataProvider.GetNextTransactionID(connection);
            // True when the employee has any custom message whose InPunch is null; the ordering
            // does not change the count.
            bool hasCustomMessage = GetCustomMessagesByID(employee.GetID(), false, null).Where(e=>e.InPunch == null).OrderBy(e => e.EmployeeID.ID).Count() > 0;

            IPunch punch = this.EntityService.CreatePunch();
            if (punch != null)
            {
                punch.TransactionID = selNextTransactionID;
                punch.VerifiedDirection = 0;
                punch.EmployeeID = employee.GetID();
                punch.GUID = Guid.NewGuid();
                punch.RecordedOn = DateTime.SpecifyKind(recordedOn, DateTimeKind.Unspecified);
                punch.SupervisorOverrideID = supervisorOverrideID;
                punch.Department = regType == TransactionTypes.Transfer ? employee.Department : null;
                // Looks the type up by the enum's integer value, so a row with that
                // TransactionTypeID must exist, or the punch gets a null TransactionType.
                punch.TransactionType = GetTransactionTypeByID((int)regType);
                punch.CustomMessageFromClock = hasCustomMessage;
            }
            return punch;
        }

        /// <summary>
        /// Truncates to the whole minute. Example: 10:42:37.500 becomes 10:42:00.000. The result's
        /// Kind is Unspecified because this DateTime constructor takes no kind.
        /// </summary>
        private DateTime StripSeconds(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0);
        }

        /// <summary>
        /// Stores the punch with its seconds removed, then adds it to the punch list unless a
        /// cached punch already has its GUID. The returned inquiry carries the employee, the stored
        /// time and Online status, with no hours or benefits.
        /// </summary>
        public RealtimeEmployeeInquiry AddPunch(IPunch punch)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;

            if (punch != null)
            {
                // The truncation changes the caller's punch object. DeletePunch later matches on
                // RecordedOn exactly, so the stored and cached values agree.
                punch.RecordedOn = StripSeconds(punch.RecordedOn);
                retVal = DataProvider.InsertPunchesRows(new IPunch[] { punch }, connection) > 0;
                if (retVal)
                {
                    // Add to TimeLog cache
                    int index = m_cache.GetCache<IPunch>().FindIndex((IPunch t) => { return t.GUID == punch.GUID; });
                    if (index == -1)
                        m_cache.GetCache<IPunch>().Add(punch);
                }
            }

            RealtimeEmployeeInquiry punchResult = new RealtimeEmployeeInquiry(punch.EmployeeID, punch.RecordedOn, PunchStatus.Online, null, null, false, false);

            return punchResult;
        }

        /// <summary>
        /// The supervised-employee array is dropped only after a successful insert.
        /// </summary>
        public bool AddSupervisedEmployee(ISupervisedEmployee item)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertSupervisedEmployee(item, connection);
            if (retVal)
                m_supervisedEmployeeCache = null;
            return retVal;
        }

        public int AddSupervisorOverride(IEmployee supervisor, IEmployee employee)
        {
            return AddSupervisorOverride(supervisor, employee, true);
        }

        /// <summary>
        /// Sets the next override ID to one above the highest stored ID, or 1 when none exist,
        /// attaches the first override code with ID 2, and inserts. The return value is the
        /// supervisor's EmployeeID on success and 0 on failure.
        /// </summary>
        public int AddSupervisorOverride(IEmployee supervisor, IEmployee employee, bool overrideNextPunch)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            ISupervisorOverride supCode = (from e in DataProvider.GetAllSupervisorOverrides(connection)
                                           orderby e.SupervisorOverrideID
                                           select e).LastOrDefault();

            ISupervisorOverride newSupOverRide = this.EntityService.CreateSupervisorOverride();
            newSupOverRide.SupervisorID = supervisor.EmployeeID;
            // The prefix increment also writes the new value back into the fetched supCode object
            // before it is copied.
            newSupOverRide.SupervisorOverrideID = supCode != null ? ++supCode.SupervisorOverrideID : 1;
            newSupOverRide.SupervisorOverrideCode = GetSupervisorOverrideCodesByID(2).FirstOrDefault();
            retVal = DataProvider.InsertSupervisorOverride(newSupOverRide, connection);
            if (retVal)
                m_supervisorOverridesCache = null;
            return retVal ? newSupOverRide.SupervisorID : 0;
        }

        /// <summary>
        /// The override-code array is dropped only after a successful insert, so
        /// GetSupervisorOverrideCodesByID reloads it.
        /// </summary>
        public bool AddSupervisorOverrideCode(ISupervisorOverrideCode item)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertSupervisorOverrideCode(item, connection);
            if (retVal)
                m_supervisorOverrideCodeCache = null;
            return retVal;
        }

        public bool AddDepartment(IDepartment dept)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertDepartmentRow(dept, connection) > 0;
            return retVal;
        }

        /// <summary>
        /// The environment array is dropped only when the provider reports an inserted row.
        /// </summary>
        public bool AddEnvironment(IEnvironment environment)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertEnvironmentRow(environment, connection) > 0;
            if (retVal)
                m_environmentsCache = null;
            return retVal;
        }

        public bool AddEnvironmentMessageRange(IEnvironmentMessageRange environmentMsgRange)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertEnvironmentMessageRangeRow(environmentMsgRange, connection);
            if (retVal)
                m_envMessageRangeCache = null;
            return retVal;
        }

        public bool AddBenefit(IBenefit benefit)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertBenefitRow(benefit, connection) > 0;
            if (retVal)
                m_cache.GetCache<IBenefit>().Clear();
            return retVal;
        }

        /// <summary>
        /// Builds the tip with CreateTip and saves it with AddTip. Returns false when no tip object
        /// could be made or the insert fails.
        /// </summary>
        public bool AddTip(EntityIdentifier employeeID, decimal amount)
        {
            bool retVal = false;
            ITip tip = CreateTip(employeeID, amount);
            if (tip != null)
                retVal = AddTip(tip);
            return retVal;
        }

        /// <summary>
        /// After a successful insert, the tip list is cleared and the cached employee's Tips is set
        /// to null, so GetTipsByID and TipsForUser both read fresh data next time.
        /// </summary>
        public bool AddTip(ITip tip)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertTipRow(tip, connection) > 0;
            if (retVal)
            {
                this.ClearCache<ITip>();
                IEmployee emp = GetEmployeeByID(tip.EmployeeID);
                if (emp != null)
                {
                    emp.Tips = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// The transaction ID is one above the highest TransactionID among all stored tips, found
        /// by sorting the provider's full tip list, or 1 when there are none. Example: stored IDs
        /// 4, 9 and 6 give 10. RecordedOn comes from TimeService with Kind Unspecified and TipCode
        /// starts at 0. The tip is not saved here.
        /// </summary>
        public ITip CreateTip(EntityIdentifier employeeID, decimal amount)
        {
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            ITip currTip = (from e in DataProvider.GetAllTips(connection)
                                       orderby e.TransactionID
                                       select e).LastOrDefault();

            ITip newTip = this.EntityService.CreateTip();
            if (newTip != null)
            {
                newTip.Amount = amount;
                newTip.EmployeeID = employeeID;
                newTip.GUID = Guid.NewGuid();
                newTip.RecordedOn = DateTime.SpecifyKind(TimeService.CurrentTime, DateTimeKind.Unspecified);
                newTip.TipCode = 0;
                // As in AddSupervisorOverride, the prefix increment also raises TransactionID on
                // the fetched tip object.
                newTip.TransactionID = currTip != null ? ++currTip.TransactionID : 1;
            }
            return newTip;
        }

        public bool AddEmployeeType(IEmployeeType type)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertEmployeeTypeRow(type, connection) > 0;
            if(retVal)
                m_employeeTypesCache = null;
            return retVal;
        }

        public bool AddAudioCue(IAudioCue cue)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertAudioCueRow(cue, connection) > 0;
            if (retVal)
                m_audioCueCache = null;
            return retVal;
        }

        /// <summary>
        /// TemplateID follows the same highest-plus-one rule, computed from the provider's rows
        /// rather than the cache. The template cache is dropped only after a successful insert, and
        /// this path raises no FingerTemplatesChanged event.
        /// </summary>
        public bool AddFingerprintTemplateRow(EntityIdentifier employeeID, int fingerprintID1, int fingerprintID2,
            byte[] fpData1, byte[] fpData2)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            IFingerprintTemplate currTpl = (from e in DataProvider.GetAllFingerprintTemplates(connection)
                                       orderby e.TemplateID
                                       select e).LastOrDefault();
            
            IFingerprintTemplate newFPTemplate = this.EntityService.CreateFingerprintTemplate();
            if (newFPTemplate != null)
            {
                newFPTemplate.EmployeeID = employeeID.ID;
                newFPTemplate.TemplateID = currTpl != null ? ++currTpl.TemplateID : 1;
                newFPTemplate.FingerID1 = fingerprintID1;
                newFPTemplate.FingerID2 = fingerprintID2;
                newFPTemplate.PrintData1 = fpData1;
                newFPTemplate.PrintData2 = fpData2;
                newFPTemplate.StoredOn = TimeService.CurrentTime;

                retVal = DataProvider.InsertFingerprintTemplateRow(newFPTemplate, connection);
                if(retVal)
                    m_fingerprintTemplateCache = null;
            }
            return retVal;
        }
        
        /// <summary>
        /// Defaults StoredOn to the current UTC time and supplies a new GUID.
        /// </summary>
        public bool AddFingerprintFMDRow(EntityIdentifier employeeID, int savedIndex, int fingerNumber, string fmdData)
        {
            return AddFingerprintFMDRow(employeeID, savedIndex, fingerNumber, fmdData, DateTime.UtcNow, Guid.NewGuid());
        }

        public bool AddFingerprintFMDRow(EntityIdentifier employeeID, int savedIndex, int fingerNumber, string fmdData, DateTime StoredOn, Guid FingerprintGuid)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;

            IFingerprintFMD newFPTemplate = this.EntityService.CreateFingerprintFMD();
            if (newFPTemplate != null)
            {
                newFPTemplate.EmployeeID = employeeID.ID;
                // A Guid.Empty from the caller is replaced by a fresh GUID, so every inserted row
                // gets a non-empty one.
                newFPTemplate.GUID = FingerprintGuid == Guid.Empty ? Guid.NewGuid() : FingerprintGuid;
                newFPTemplate.FingerID = fingerNumber;
                newFPTemplate.FMDString = fmdData;
                newFPTemplate.SavedIndex = savedIndex;
                newFPTemplate.StoredOn = StoredOn;

                newFPTemplate.Flags = 0;

                // As in UpdateFingerprintFMD, the FMD cache is dropped and listeners notified only
                // after a successful insert.
                retVal = DataProvider.InsertFingerprintFMDRow(newFPTemplate, connection);
                if (retVal)
                {
                    // only clear the cache when we actually make change as it will trigger a full 
                    // reload of the cache on next use
                    m_fingerprintFMDCache = null;
                    DoFingerTemplateChanged.Fire(null, new EventArgs());
                }
            }
            return retVal;
        }

        public bool AddTransactionType(ITransactionType txType)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertTransactionTypeRow(txType, connection) > 0;
            if (retVal)
                m_transactionTypeCache = null;
            return retVal;
        }

        public bool AddPayClass(IPayClass payClass)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertPayClassRow(payClass, connection) > 0;
            if (retVal)
                m_payClassCache = null;
            return retVal;
        }

        public bool AddDayOfWeek(IDayOfWeek dayOfWeek)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertDayOfWeekRow(dayOfWeek, connection) > 0;
            if (retVal)
                m_daysOfWeekCache = null;
            return retVal;
        }

        public bool AddMessage(IMessage msg)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertMessageListRow(msg, connection) > 0;
            if (retVal)
                m_messageListCache = null;
            return retVal;
        }

        public bool AddMessageRange(IMessageRange item)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertMessageRangeRow(item, connection);
            if (retVal)
                m_messageRangeCache = null;
            return retVal;
        }

        public bool AddLockout(ILockout lockout)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertLockout(lockout, connection) > 0;
            if (retVal)
                m_lockoutCache = null;
            return retVal;
        }

        public bool AddEmployeeClass(IEmployeeClass @class)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertEmployeeClassRow(@class, connection) > 0;
            if (retVal)
                m_employeeClassCache = null;
            return retVal;
        }

        /// <summary>
        /// One provider call inserts the whole array; the employee-benefit list is cleared only
        /// when it reports at least one row.
        /// </summary>
        public bool AddEmployeeBenefits(IEmployeeBenefit[] benefit)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertEmployeeBenefitRows(benefit, connection) > 0;
            if (retVal)
                m_cache.GetCache<IEmployeeBenefit>().Clear();
            return retVal;
        }

        public bool AddEmployeeAllowedDepartment(IEmployeeAllowedDepartment dept)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertEmployeeAllowedDepartmentRow(dept, connection) > 0;
            if (retVal)
                m_employeeAllowedDepartmentCache = null;
            return retVal;
        }

        public bool AddEventLogItem(IEventLogItem eventItem)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertEventLogRow(eventItem, connection);

            return retVal;
        }

        public bool AddCompany(ICompany company)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertCompany(company, connection);

            return retVal;
        }

        /// <summary>
        /// On success the worked-hours list is cleared through the DataCache, so GetWorkedHoursByID
        /// reloads from the database next time.
        /// </summary>
        public bool AddWorkedHour(IWorkedHours item)
        {
            bool retVal = false;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertWorkedHoursRow(item, connection);
            if (retVal)
                m_cache.ClearCache<IWorkedHours>();
            return retVal;
        }

        /// <summary>
        /// Custom messages have no cache, so nothing needs invalidating after the insert.
        /// </summary>
        public bool AddCustomMessage(ICustomMessage message)
        {
            bool retVal = false;

            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            retVal = DataProvider.InsertCustomMessageRow(message, connection) > 0;

            return retVal;
        }

        /// <summary>
        /// The FMD cache is dropped before the delete whatever its outcome, while
        /// FingerTemplatesChanged is raised only when a row was removed.
        /// </summary>
        public bool DeleteFingerprintFMD(IFingerprintFMD fmd)
        {
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            m_fingerprintFMDCache = null;
            bool retVal = DataProvider.DeleteFingerprintFMDRow(fmd, connection) > 0;
            if (retVal)
                DoFingerTemplateChanged.Fire(null, new EventArgs());
            return retVal;
        }

        /// <summary>
        /// Resolves the identifier with GetEmployeeByID's GUID rule, then deletes that one employee
        /// through the batch overload.
        /// </summary>
        public bool DeleteEmployee(EntityIdentifier id)
        {
            var emp = GetEmployeeByID(id);

            return DeleteEmployee(new IEmployee[] { emp });
        }

        /// <summary>
        /// Clears the employee list, queues a delete per employee in one unit of work and returns
        /// the single commit's result.
        /// </summary>
        public bool DeleteEmployee(IEnumerable<IEmployee> employees)
        {
            m_cache.GetCache<IEmployee>().Clear();

            EmployeeUnitOfWork work = new EmployeeUnitOfWork(DataProvider);
            foreach (var employee in employees)
                work.Delete(employee);
            return work.Commit();
        }

        /// <summary>
        /// Deletes every tip of the employee. The tip list is cleared first, so GetTipsByID reloads
        /// it and the deletes act on current rows. An identifier with ID 0 makes GetTipsByID return
        /// all tips, so every tip is deleted.
        /// </summary>
        public bool DeleteTip(EntityIdentifier employeeId)
        {
            this.ClearCache<ITip>();

            // This lookup uses only the numeric ID, unlike UpdateTip and AddTip, which pass the
            // full identifier.
            IEmployee emp = GetEmployeeByID(employeeId.ID);
            if (emp != null)
            {
                emp.Tips = null;
            }
            ITip[] tips = GetTipsByID(employeeId);
            TipUnitOfWork work = new TipUnitOfWork();
            foreach(var tip in tips)
                work.Delete(tip);
            return work.Commit();
        }

        /// <summary>
        /// Nulling the cache first forces GetEmployeeTypesByID to read current rows. ID 0 deletes
        /// every type, and any other ID deletes the rows carrying it.
        /// </summary>
        public bool DeleteEmployeeType(int employeeTypeId)
        {
            m_employeeTypesCache = null;
            var types = GetEmployeeTypesByID(employeeTypeId);
            EmployeeTypeUnitOfWork work = new EmployeeTypeUnitOfWork();
            foreach(var type in types)
                work.Delete(type);
            return work.Commit();            
        }

        /// <summary>
        /// Reads departments from the cache without refreshing it first, then deletes the matches;
        /// ID 0 deletes every cached department.
        /// </summary>
        public bool DeleteDepartment(int deptID)
        {
            var departments = GetDepartmentsByID(deptID);
            DepartmentUnitOfWork work = new DepartmentUnitOfWork();
            foreach (var dept in departments)
                work.Delete(dept);
            return work.Commit();
        }

        /// <summary>
        /// The environment cache is reset first so the delete list comes from current rows; ID 0
        /// deletes every environment.
        /// </summary>
        public bool DeleteEnvironment(int envID)
        {
            m_environmentsCache = null;
            var envs = GetEnvironmentsByID(envID);
            EnvironmentsUnitOfWork work = new EnvironmentsUnitOfWork();
            foreach (var env in envs)
                work.Delete(env);
            return work.Commit();
        }

        /// <summary>
        /// Benefit ID 0 deletes every benefit, including a benefit whose own ID is 0.
        /// </summary>
        public bool DeleteBenefit(int benefitID)
        {
            m_cache.GetCache<IBenefit>().Clear();

            IBenefit[] benefits = GetBenefitsByID(benefitID);
            BenefitsUnitOfWork work = new BenefitsUnitOfWork();
            foreach (var benefit in benefits)
                work.Delete(benefit);
            return work.Commit();
        }

        /// <summary>
        /// ID 0 deletes every pay class, read fresh after the cache reset.
        /// </summary>
        public bool DeletePayClass(int payClassID)
        {
            m_payClassCache = null;
            var payClasses = GetPayClassesByID(payClassID);
            PayClassesUnitOfWork work = new PayClassesUnitOfWork();
            foreach (var payClass in payClasses)
                work.Delete(payClass);
            return work.Commit();
        }

        /// <summary>
        /// ID 0 deletes every day row, read fresh after the cache reset.
        /// </summary>
        public bool DeleteDayOfWeek(int dayOfWeekID)
        {
            m_daysOfWeekCache = null;
            var daysOfWeek = GetDaysOfWeekByID(dayOfWeekID);
            DaysOfWeekUnitOfWork work = new DaysOfWeekUnitOfWork();
            foreach (var dayOfWeek in daysOfWeek)
                work.Delete(dayOfWeek);
            return work.Commit();
        }
        /// <summary>
        /// ID 0 deletes every audio cue, read fresh after the cache reset.
        /// </summary>
        public bool DeleteAudioCue(int audioCueID)
        {
            m_audioCueCache = null;
            var audioCues = GetAudioCuesByID(audioCueID);
            AudioCuesUnitOfWork work = new AudioCuesUnitOfWork();
            foreach (var cue in audioCues)
                work.Delete(cue);
            return work.Commit();
        }

        /// <summary>
        /// Among this employee's punches, finds the last one with the same employee GUID and
        /// exactly the same RecordedOn, and deletes that row. The cache entry removed afterwards is
        /// the one whose GUID equals the argument's GUID.
        /// </summary>
        public bool DeletePunch(IPunch punch)
        {
            int retVal = 0;
            IPunch punchToDelete = (from n in GetPunchesByID(punch.EmployeeID)
                                    where n.EmployeeID.GUID == punch.EmployeeID.GUID
                                                && n.RecordedOn == punch.RecordedOn
                                    select n).LastOrDefault();
            if (punchToDelete != null)
            {
                SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
                retVal = DataProvider.DeletePunchRow(punchToDelete, connection);

                if (retVal > 0)
                {
                    // Remove from TimeLog cache if it's there
                    IPunch p = m_cache.GetCache<IPunch>().SingleOrDefault((IPunch a) => { return a.GUID == punch.GUID; });
                    if (p != null)
                        m_cache.GetCache<IPunch>().Remove(p);
                }
            }

            return retVal > 0;
        }

        /// <summary>
        /// Returns true when the provider removed at least one row; ReplaceEmployeeBenefitsForUser
        /// calls it before inserting.
        /// </summary>
        private bool DeleteEmployeeBenefits(EntityIdentifier ID)
        {
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            return DataProvider.DeleteEmployeeBenefitRow(ID, connection) > 0;
        }

        /// <summary>
        /// Returns true when the provider removed at least one row; ReplaceWorkedHoursForUser
        /// inserts only after this succeeds.
        /// </summary>
        private bool DeleteWorkedHour(EntityIdentifier ID)
        {
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            return DataProvider.DeleteWorkedHoursRow(ID, connection) > 0;
        }

        /// <summary>
        /// ID 0 makes GetTransactionTypesByID return every type, so every type is deleted.
        /// </summary>
        public bool DeleteTransactionType(int txTypeID)
        {
            m_transactionTypeCache = null;
            TransactionTypesUnitOfWork work = new TransactionTypesUnitOfWork();
            ITransactionType[] types = GetTransactionTypesByID(txTypeID);
            foreach (var type in types)
                work.Delete(type);
            return work.Commit();
        }

        /// <summary>
        /// The read goes straight to the database; ID 0 returns every custom message, so every one
        /// is deleted.
        /// </summary>
        public bool DeleteCustomMessage(EntityIdentifier employeeId)
        {
            CustomMessagesUnitOfWork work = new CustomMessagesUnitOfWork();
            ICustomMessage[] cms = GetCustomMessagesByID(employeeId, false, null);
            foreach (var cm in cms)
                work.Delete(cm);
            return work.Commit();
        }

        /// <summary>
        /// Uses the exact-ID lookup, so there is no delete-all case.
        /// </summary>
        public bool DeleteMessage(int messageId)
        {
            m_messageListCache = null;
            MessageListUnitOfWork work = new MessageListUnitOfWork();
            IMessage[] msgs = GetMessagesByID(messageId);
            foreach (var msg in msgs)
                work.Delete(msg);
            return work.Commit();
        }

        /// <summary>
        /// Deletes the first cached class with that classification value through a unit of work.
        /// </summary>
        public bool DeleteEmployeeClass(PC600.Infrastructure.Constants.EmployeeClassification classId)
        {
            CheckEmployeeClassCache();
            EmployeeClassesUnitOfWork work = new EmployeeClassesUnitOfWork();
            IEmployeeClass cl = (from e in m_employeeClassCache
                                    where e.EmployeeClassID == classId
                                    select e).FirstOrDefault();
            work.Delete(cl);
            return work.Commit();
        }

        /// <summary>
        /// Deletes the first cached pairing of this employee and department.
        /// </summary>
        public bool DeleteEmployeeAllowedDepartment(int employeeId, int departmentId)
        {
            CheckEmployeeAllowedDepartmentsCache();
            EmployeeAllowedDepartmentUnitOfWork work = new EmployeeAllowedDepartmentUnitOfWork();
            IEmployeeAllowedDepartment cl = (from e in m_employeeAllowedDepartmentCache
                                 where e.EmployeeID == employeeId && e.DepartmentID == departmentId
                                 select e).FirstOrDefault();
            work.Delete(cl);
            return work.Commit();
        }

        public void ClearAudioCuesCache()
        {
            m_audioCueCache = null;
        }

        public void ClearBenefitCache()
        {
            m_cache.GetCache<IBenefit>().Clear();
        }

        public void ClearCompanyCache()
        {
            m_companyCache = null;
        }

        public void ClearDayOfWeekCache()
        {
            m_daysOfWeekCache = null;
        }

        public void ClearDepartmentCache()
        {
            m_departmentsCache = null;
        }

        /// <summary>
        /// Also calls EntityService.ClearEmployeeClasses. The sample-data builders read
        /// EntityService.RegularClass and SupervisorClass and build their own classes when those
        /// are null.
        /// </summary>
        public void ClearEmployeeClassCache()
        {
            m_employeeClassCache = null;
            EntityService.ClearEmployeeClasses();    
        }

        public void ClearEmployeeTypeCache()
        {
            m_employeeTypesCache = null;
        }

        public void ClearEnvironmentsCache()
        {
            m_environmentsCache = null;
        }

        public void ClearMessagesCache()
        {
            m_messageListCache = null;
        }

        public void ClearMessageRangesCache()
        {
            m_messageRangeCache = null;
        }

        public void ClearPayClassesCache()
        {
            m_payClassCache = null;
        }

        public void ClearPunchesCache()
        {
            m_cache.GetCache<IPunch>().Clear();
        }

        public void ClearTransactionTypesCache()
        {
            m_transactionTypeCache = null;
        }

        public void ClearSupervisedEmployeesCache()
        {
            m_supervisedEmployeeCache = null;
        }

        public void ClearSupervisorOverrideCodesCache()
        {
            m_supervisorOverrideCodeCache = null;
        }

        public void ClearSystemInfoCache()
        {
            m_systemInfoCache = null;
        }

        public void ClearEmployeeAllowedDepartmentsCache()
        {
            m_employeeAllowedDepartmentCache = null;
        }

        /// <summary>
        /// Has nothing to clear, because GetCustomMessagesByID reads the provider on every call.
        /// </summary>
        public void ClearCustomMessagesCache()
        {
        }

        public void ClearEmployeeBenefitsCache()
        {
            m_cache.GetCache<IEmployeeBenefit>().Clear();
        }

        public void ClearEmployeesCache()
        {
            m_cache.GetCache<IEmployee>().Clear();
        }

        public void ClearEnvironmentMessageRangesCache()
        {
            m_envMessageRangeCache = null;
        }

        public void ClearLockoutsCache()
        {
            m_lockoutCache = null;
        }

        public void ClearWorkedHoursCache()
        {
            m_cache.GetCache<IWorkedHours>().Clear();
        }

        /// <summary>
        /// Takes the template with the highest TemplateID and returns one above the larger of its
        /// two finger IDs, or 1 when no templates exist. Example: if that template has FingerID1 7
        /// and FingerID2 9, the result is 10. Only that newest template is examined, not the
        /// largest finger ID across all templates.
        /// </summary>
        public int GetNextFingerprintID()
        {
            CheckFingerprintTemplateCache();
            IFingerprintTemplate currTpl = (from n in m_fingerprintTemplateCache
                                                orderby n.TemplateID
                                                select n).LastOrDefault();
            if (currTpl != null)
                return Math.Max(currTpl.FingerID1, currTpl.FingerID2) + 1;
            else
                return 1;
        }

        /// <summary>
        /// Reports true on every call.
        /// </summary>
        public bool DoesTerminalExist()
        {
            return true;
        }

        public bool LogMetrics(int networkDisconnections, bool usingWifi, int uiTransitions)
        {
            throw new NotImplementedException();
        }

        public bool UpdateRequired(out bool terminalExists)
        {
            throw new NotImplementedException();
        }

        public bool TerminalUpdated()
        {
            throw new NotImplementedException();
        }

        public bool WCFCanConnect()
        {
            throw new NotImplementedException();
        }

        public bool WCFCanConnect(bool CheckLiveSyncMode)
        {
            throw new NotImplementedException();
        }

        public bool TestHostedMode()
        {
            throw new NotImplementedException();
        }
        #region DataMux
        
        public int AddSupervisorOverrideAndPunch(IEmployee supervisor, IEmployee employee)
        {
            throw new NotSupportedException("Must call from DataMux");
        }

        public bool EmployeeCanPunch(IEmployee employee)
        {
            throw new NotSupportedException("Must call from DataMux");
        }

        public bool NeedRecoverTerminal()
        {
            throw new NotImplementedException();
        }

        public void RecoverTerminal()
        {
            throw new NotImplementedException();
        }

        public void RecoverTerminal(IPunch[] AllPunches)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sums the Balance of every benefit row attached to the employee, loading them into
        /// emp.Benefits on first use. The total is formatted with two decimals in the current
        /// culture. Example: balances 31.4 and 20 give 51.40. The employee must be found by
        /// GetEmployeeByID, since its Benefits property is read directly.
        /// </summary>
        public string BenefitsTotalHoursForUser(EntityIdentifier ID)
        {
            decimal retVal = 0.0m;
            IEmployee emp = GetEmployeeByID(ID);
            if (emp.Benefits == null)
            {
                // Stored on the cached employee, so later calls reuse this array until something
                // sets Benefits back to null.
                emp.Benefits = GetEmployeeBenefitsByID(ID);
            }
            if (emp.Benefits != null)
            {
                foreach (IEmployeeBenefit benefit in emp.Benefits)
                    retVal += benefit.Balance;
            }
            return retVal.ToString("0.00");
        }

        /// <summary>
        /// Same as the total, but only rows whose benefit has ID 0, the ID the sample data names
        /// Vacation. Each row's Benefit must be set, because its BenefitID is read.
        /// </summary>
        public string BenefitsVacationHoursForUser(EntityIdentifier ID)
        {
            decimal retVal = 0.0m;
            IEmployee emp = GetEmployeeByID(ID);
            if (emp.Benefits == null)
            {
                emp.Benefits = GetEmployeeBenefitsByID(ID);
            }
            if (emp.Benefits != null)
            {
                foreach (IEmployeeBenefit benefit in emp.Benefits)
                    if (benefit.Benefit.BenefitID == 0) //Vacation
                        retVal += benefit.Balance;
            }
            return retVal.ToString("0.00");
        }

        /// <summary>
        /// Same pattern, keeping only benefit ID 1, named Sick in the sample benefits.
        /// </summary>
        public string BenefitsSickHoursForUser(EntityIdentifier ID)
        {
            decimal retVal = 0.0m;
            IEmployee emp = GetEmployeeByID(ID);
            if (emp.Benefits == null)
            {
                emp.Benefits = GetEmployeeBenefitsByID(ID);
            }
            if (emp.Benefits != null)
            {
                foreach (IEmployeeBenefit benefit in emp.Benefits)
                    if (benefit.Benefit.BenefitID == 1) //Sick
                        retVal += benefit.Balance;
            }
            return retVal.ToString("0.00");
        }

        /// <summary>
        /// Same pattern, keeping only benefit ID 2, named Personal in the sample benefits.
        /// </summary>
        public string BenefitsPersonalHoursForUser(EntityIdentifier ID)
        {
            decimal retVal = 0.0m;
            IEmployee emp = GetEmployeeByID(ID);
            if (emp.Benefits == null)
            {
                emp.Benefits = GetEmployeeBenefitsByID(ID);
            }
            if (emp.Benefits != null)
            {
                foreach (IEmployeeBenefit benefit in emp.Benefits)
                    if (benefit.Benefit.BenefitID == 2) //Personal
                        retVal += benefit.Balance;
            }
            return retVal.ToString("0.00");
        }

        /// <summary>
        /// Asks the provider for the most recent punch directly; MinValue when there is none.
        /// </summary>
        public DateTime LastPunchForUser(EntityIdentifier ID)
        {
            DateTime retVal = DateTime.MinValue;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
            IPunch mostRecent = DataProvider.GetMostRecentPunch(connection, ID);
            if (mostRecent !=null)
                retVal = mostRecent.RecordedOn;
            return retVal;
        }

        /// <summary>
        /// Adds up the employee's tip amounts, loading them into emp.Tips on first use, and formats
        /// the total as currency in the current culture. AddTip, UpdateTip and DeleteTip set
        /// emp.Tips to null so the next call reloads. With no tips the result is a formatted zero
        /// amount.
        /// </summary>
        public string TipsForUser(EntityIdentifier ID)
        {
            decimal retVal = 0.0m;
            IEmployee emp = GetEmployeeByID(ID);
            if (emp.Tips == null)
            {
                emp.Tips = GetTipsByID(ID);
            }
            foreach (ITip tip in emp.Tips)
            {
                retVal += tip.Amount;
            }
            return string.Format("{0:C}",retVal);
        }

        /// <summary>
        /// Returns HoursThisPeriod from the employee's worked-hours row, or 0 when there is none.
        /// </summary>
        public decimal WorkedHoursForUser(EntityIdentifier ID)
        {
            decimal retVal = 0.0m;
            IWorkedHours hours = GetWorkedHoursByID(ID);
            if (hours != null)
            {
                retVal = hours.HoursThisPeriod;
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// Inserts two audio cues and five messages straight through the provider on the passed
        /// connection, so none of the cache fields change here.
        /// </summary>
        private void PopulateSampleMessages(SqlCeConnection connection)
        {
            IAudioCue cue1 = this.EntityService.CreateAudioCue();
            cue1.AudioCueID = 1;
            cue1.Filename = "TestSound.wav";
            cue1.FriendlyName = "Environment Audio";
            
            DataProvider.InsertAudioCueRow(cue1, connection);

            IAudioCue cue2 = this.EntityService.CreateAudioCue();
            cue2.AudioCueID = 2;
            cue2.Filename = "TestSound.wav";
            cue2.FriendlyName = "MsgRange Audio";
            DataProvider.InsertAudioCueRow(cue2, connection);
            IMessage msg1 = this.EntityService.CreateMessage();
            msg1.MessageID = 1;
            msg1.MessageText = "Test Message Item 1";
            DataProvider.InsertMessageListRow(msg1, connection);

            IMessage msg2 = this.EntityService.CreateMessage();
            msg2.MessageID = 2;
            msg2.MessageText = "Test Message Item 2";
            DataProvider.InsertMessageListRow(msg2, connection);

            IMessage msg3 = this.EntityService.CreateMessage();
            msg3.MessageID = 3;
            msg3.MessageText = "Test Message Item 3";
            DataProvider.InsertMessageListRow(msg3, connection);

            IMessage msg4 = this.EntityService.CreateMessage();
            msg4.MessageID = 4;
            msg4.MessageText = "Test Message Item 4";
            DataProvider.InsertMessageListRow(msg4, connection);

            IMessage msg5 = this.EntityService.CreateMessage();
            msg5.MessageID = 5;
            msg5.MessageText = "Test Message Item 5";
            DataProvider.InsertMessageListRow(msg5, connection);
        }

        /// <summary>
        /// Inserts benefit definitions with IDs 2, 1 and 0, named Personal, Sick and Vacation, the
        /// IDs the Benefits...HoursForUser methods filter on.
        /// </summary>
        private void PopulateSampleBenefits(SqlCeConnection connection)
        {
            IBenefit item = this.EntityService.CreateBenefit();
            item.BenefitID = 2;
            item.BenefitName = "Personal";
            DataProvider.InsertBenefit(item, connection);

            item = this.EntityService.CreateBenefit();
            item.BenefitID = 1;
            item.BenefitName = "Sick";
            DataProvider.InsertBenefit(item, connection);

            item = this.EntityService.CreateBenefit();
            item.BenefitID = 0;
            item.BenefitName = "Vacation";
            DataProvider.InsertBenefit(item, connection);

            List<IEmployeeBenefit> itemList = new List<IEmployeeBenefit>();
            IEmployeeBenefit empItem = this.EntityService.CreateEmployeeBenefit();
            empItem.EmployeeID = 16;
            empItem.Balance = new decimal(20.00);
            empItem.Benefit = item;
            
            // Save results
            AddEmployeeBenefits(itemList.ToArray());
        }

        /// <summary>
        /// Inserts four departments through AddDepartment, plus six allowed-department pairings:
        /// employee 16 in departments 1 to 4, and employee 2 in departments 2 and 4. Each Add call
        /// fetches its own connection through DataProvider.
        /// </summary>
        private void PopulateSampleDepartments(SqlCeConnection connection)
        {
            IDepartment item = this.EntityService.CreateDepartment();
            item.DepartmentID = 1;
            item.DepartmentName = "Department A";
            AddDepartment(item);

            item = this.EntityService.CreateDepartment();
            item.DepartmentID = 2;
            item.DepartmentName = "Department Aa";
            AddDepartment(item);

            item = this.EntityService.CreateDepartment();
            item.DepartmentID = 3;
            item.DepartmentName = "Department B";
            AddDepartment(item);

            item = this.EntityService.CreateDepartment();
            item.DepartmentID = 4;
            item.DepartmentName = "Department C";
            AddDepartment(item);

            IEmployeeAllowedDepartment item2 = this.EntityService.CreateEmployeeAllowedDepartment();
            item2.EmployeeID = 16;
            item2.DepartmentID = 1;
            AddEmployeeAllowedDepartment(item2);

            item2 = this.EntityService.CreateEmployeeAllowedDepartment();
            item2.EmployeeID = 16;
            item2.DepartmentID = 2;
            AddEmployeeAllowedDepartment(item2);

            item2 = this.EntityService.CreateEmployeeAllowedDepartment();
            item2.EmployeeID = 16;
            item2.DepartmentID = 3;
            AddEmployeeAllowedDepartment(item2);

            item2 = this.EntityService.CreateEmployeeAllowedDepartment();
            item2.EmployeeID = 16;
            item2.DepartmentID = 4;
            AddEmployeeAllowedDepartment(item2);

            item2 = this.EntityService.CreateEmployeeAllowedDepartment();
            item2.EmployeeID = 2;
            item2.DepartmentID = 2;
            AddEmployeeAllowedDepartment(item2);

            item2 = this.EntityService.CreateEmployeeAllowedDepartment();
            item2.EmployeeID = 2;
            item2.DepartmentID = 4;
            AddEmployeeAllowedDepartment(item2);
        }

        /// <summary>
        /// Adds four event log entries with IDs 1 to 4 (one error, one warning, two info), all
        /// stamped with the same current time.
        /// </summary>
        private void PopulateSampleEvents(SqlCeConnection connection)
        {
            IEventLogItem item = this.EntityService.CreateEventLogItem();
            item.EventDetail = "This is an error event item";
            item.EventTime = TimeService.CurrentTime;
            item.EventType = LogZone.Error;
            item.ID = 1;
            AddEventLogItem(item);

            item = this.EntityService.CreateEventLogItem();
            item.EventDetail = "This is a warning event item";
            item.EventTime = TimeService.CurrentTime;
            item.EventType = LogZone.Warning;
            item.ID = 2;
            AddEventLogItem(item);

            item = this.EntityService.CreateEventLogItem();
            item.EventDetail = "This is an info event item";
            item.EventTime = TimeService.CurrentTime;
            item.EventType = LogZone.Info;
            item.ID = 3;
            AddEventLogItem(item);

            item = this.EntityService.CreateEventLogItem();
            item.EventDetail = "This is another info event item";
            item.EventTime = TimeService.CurrentTime;
            item.EventType = LogZone.Info;
            item.ID = 4;
            AddEventLogItem(item);
        }

        // Create sample items for each table in our database scheme
        public void PopulateSampleData()
        {
            // Seeds the database in three phases. The sample employees go through AddEmployee and
            // its unit of work. Messages, benefits, departments and events are then inserted
            // directly. Last, employee classes, system info, three transaction types and the
            // company are inserted in one transaction, rolled back and rethrown on any exception.
            // Only that last phase is inside the transaction, so a failure there leaves the
            // earlier rows in place.
            ClearEmployeesCache();

            IEmployee[] empl = GetSampleEmployees();
            ISupervisedEmployee supItem = this.EntityService.CreateSupervisedEmployee();
            // set the admin
            supItem.EmployeeId = empl[0].GUID;

            AddEmployee(empl, supItem);

            SqlCeTransaction tran;
            SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;

            PopulateSampleMessages(connection);
            PopulateSampleBenefits(connection);
            PopulateSampleDepartments(connection);
            PopulateSampleEvents(connection);

            // Only inserts made on this connection after BeginTransaction belong to the
            // transaction; the Populate... calls above have already run.
            tran = connection.BeginTransaction();
            try
            {
                IAudioCue cue1 = this.EntityService.CreateAudioCue();
                cue1.AudioCueID = 1;
                cue1.Filename = "TestSound.wav";
                cue1.FriendlyName = "Environment Audio";

                IAudioCue cue2 = this.EntityService.CreateAudioCue();
                cue2.AudioCueID = 2;
                cue2.Filename = "TestSound.wav";
                cue2.FriendlyName = "MsgRange Audio";

                IEnvironmentMessageRange envMsgRangeItem = this.EntityService.CreateEnvironmentMessageRange();
                envMsgRangeItem.EnvironmentID = 1;
                envMsgRangeItem.MessageRangeID = 1;

                IEnvironmentMessageRange envMsgRangeItem2 = this.EntityService.CreateEnvironmentMessageRange();
                envMsgRangeItem2.EnvironmentID = 1;
                envMsgRangeItem2.MessageRangeID = 2;

                IMessageRange item = this.EntityService.CreateMessageRange();
                item.AudioCueID = 0; // Silent
                item.Message = "MessageRange Message";
                item.MessageRangeID = 1;
                item.StartTime = TimeService.CurrentTime.AddHours(-4.0);
                item.StopTime = TimeService.CurrentTime.AddHours(4.0);

                IMessageRange item2 = this.EntityService.CreateMessageRange();
                item2.AudioCueID = 2; // Audio2
                item2.MessageRangeID = 2;
                item2.StartTime = TimeService.CurrentTime.AddHours(-4.0);
                item2.StopTime = TimeService.CurrentTime.AddHours(4.0);

                IMessage msg1 = this.EntityService.CreateMessage();
                msg1.MessageID = 1;
                msg1.MessageText = "Test Message Item 1";

                IMessage msg2 = this.EntityService.CreateMessage();
                msg2.MessageID = 2;
                msg2.MessageText = "Test Message Item 2";

                IMessage msg3 = this.EntityService.CreateMessage();
                msg3.MessageID = 3;
                msg3.MessageText = "Test Message Item 3";

                IMessage msg4 = this.EntityService.CreateMessage();
                msg4.MessageID = 4;
                msg4.MessageText = "Test Message Item 4";

                IMessage msg5 = this.EntityService.CreateMessage();
                msg5.MessageID = 5;
                msg5.MessageText = "Test Message Item 5";

                IEventLogItem eventItem = this.EntityService.CreateEventLogItem();
                eventItem.EventDetail = "Test item";
                eventItem.EventTime = TimeService.CurrentTime;
                eventItem.EventType = LogZone.Error;
                eventItem.ID = 1;

                IEventLogItem eventItem2 = this.EntityService.CreateEventLogItem();
                eventItem2.EventDetail = "Test item 2";
                eventItem2.EventTime = TimeService.CurrentTime;
                eventItem2.EventType = LogZone.Error;
                eventItem2.ID = 2;

                IEventLogItem eventItem3 = this.EntityService.CreateEventLogItem();
                eventItem3.EventDetail = "Test item 3";
                eventItem3.EventTime = TimeService.CurrentTime;
                eventItem3.EventType = LogZone.Error;
                eventItem3.ID = 3;

                ICustomMessage msg = this.EntityService.CreateCustomMessage();
                msg.EmployeeID = new EntityIdentifier(2);
                msg.Message = "Custom Message In";
                msg.Remaining = 2;
                msg.AudioCueID = 0;
                msg.InPunch = true;

                ICustomMessage msg2Out = this.EntityService.CreateCustomMessage();
                msg2Out.EmployeeID = new EntityIdentifier(2);
                msg2Out.Message = "Custom Message Out";
                msg2Out.Remaining = 2;
                msg2Out.AudioCueID = 0;
                msg2Out.InPunch = false;

                IDayOfWeek sunday = this.EntityService.CreateDayOfWeek();
                sunday.DayOfWeekDisplay = "Sunday";
                sunday.DayOfWeekID = 0;

                IDayOfWeek monday = this.EntityService.CreateDayOfWeek();
                monday.DayOfWeekDisplay = "Monday";
                monday.DayOfWeekID = 1;

                IDayOfWeek tuesday = this.EntityService.CreateDayOfWeek();
                tuesday.DayOfWeekDisplay = "Tuesday";
                tuesday.DayOfWeekID = 2;

                IDayOfWeek wednesday = this.EntityService.CreateDayOfWeek();
                wednesday.DayOfWeekDisplay = "Wednesday";
                wednesday.DayOfWeekID = 3;

                IDayOfWeek thursday = this.EntityService.CreateDayOfWeek();
                thursday.DayOfWeekDisplay = "Thursday";
                thursday.DayOfWeekID = 4;

                IDayOfWeek friday = this.EntityService.CreateDayOfWeek();
                friday.DayOfWeekDisplay = "Friday";
                friday.DayOfWeekID = 5;

                IDayOfWeek saturday = this.EntityService.CreateDayOfWeek();
                saturday.DayOfWeekDisplay = "Saturday";
                saturday.DayOfWeekID = 6;

                IBenefit benefit = this.EntityService.CreateBenefit();
                benefit.BenefitID = 2;
                benefit.BenefitName = "Personal";

                IFingerprintTemplate item3 = this.EntityService.CreateFingerprintTemplate();
                item3.EmployeeID = 1;
                item3.TemplateID = 1;
                item3.FingerID1 = 1;
                item3.PrintData1 = new byte[] { 0, 4, 6, 8 };
                item3.StoredOn = TimeService.CurrentTime;

                ILockout lockoutIn = this.EntityService.CreateLockout();
                lockoutIn.LockoutDate = new DateTime(2010, 3, 3);
                lockoutIn.LockoutTime = new DateTime(2000, 1, 1, 5, 0, 0);
                lockoutIn.EmployeeID = new EntityIdentifier(2);
                lockoutIn.LockoutType = LockoutType.IN;
                lockoutIn.LockoutID = 1;

                ILockout lockoutOut = this.EntityService.CreateLockout();
                lockoutOut.LockoutDate = new DateTime(2010, 3, 3);
                lockoutOut.LockoutTime = new DateTime(2000, 1, 1, 19, 0, 0, 0);
                lockoutOut.EmployeeID = new EntityIdentifier(2);
                lockoutOut.LockoutType = LockoutType.OUT;
                lockoutOut.LockoutID = 2;

                ILockout lockoutPay = this.EntityService.CreateLockout();
                lockoutPay.LockoutDate = new DateTime(2010, 3, 3);
                lockoutPay.LockoutTime = new DateTime(2000, 1, 1, 23, 0, 0, 0);
                lockoutPay.EmployeeID = new EntityIdentifier(2);
                lockoutPay.LockoutType = LockoutType.IN;
                lockoutPay.LockoutID = 3;

                // CreateRegistrationForEmployee looks types up by a TransactionTypes value cast to
                // int, so these IDs are the ones such lookups can find.
                ITransactionType txPunch = this.EntityService.CreateTransactionType();
                txPunch.TransactionTypeID = 0;
                txPunch.TransactionTypeDisplay = "Punch";

                ITransactionType txTransfer = this.EntityService.CreateTransactionType();
                txTransfer.TransactionTypeID = 1;
                txTransfer.TransactionTypeDisplay = "Transfer";

                ITransactionType txPunchAsSuper = this.EntityService.CreateTransactionType();
                txPunchAsSuper.TransactionTypeID = 2;
                txPunchAsSuper.TransactionTypeDisplay = "PunchAsSupervisor";

                ISystemInfo sysInfoItem = this.EntityService.CreateSystemInfo();
                sysInfoItem.AdminPassword = "99999";
                sysInfoItem.Clock24Hour = false;
                sysInfoItem.CommunicationMode = (int)CommunicationMode.StandAlone;
                sysInfoItem.DatabaseVersion = "2.1.0";
                sysInfoItem.DefaultHomeScreen = 0;
                sysInfoItem.GUID = Guid.NewGuid();
                // Serial number used when the device service cannot be resolved or its MAC address
                // read fails; any exception there is swallowed.
                string deviceSerialNumber = "RalnenexDevice";
                try
                {
                    deviceSerialNumber = RootWorkItem.Services.Get<IDeviceService>().MACAddress;
                }
                catch
                {
                }
                sysInfoItem.DeviceSerialNumber = deviceSerialNumber;
                sysInfoItem.FingerprintValidationThreshold = 5;
                sysInfoItem.GlobalEnvironmentID = 1;
                sysInfoItem.HostIPAddress = "localhost";
                sysInfoItem.MaxEmployees = 10;
                sysInfoItem.TimeZone = "(GMT-05:00) Eastern Time (US & Canada)";
                sysInfoItem.DSTMode = true;
                sysInfoItem.DefaultScreenTimeout = 30000;
                sysInfoItem.LanguageCultureName = "en-us";
                sysInfoItem.ProgramMemoryThreshhold = 50;
                sysInfoItem.SupportedUserValidationTypes = (int)(UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly);

                // If resolving the connectivity service throws, the gateway, IP address and subnet
                // are set to Unknown; when it succeeds they are left unset here.
                IConnectivityService connectivity = null;
                try
                {
                    connectivity = RootWorkItem.Services.Get<IConnectivityService>();
                }
                catch
                {
                    sysInfoItem.Gateway = "Unknown";
                    sysInfoItem.IPAddress = "Unknown";
                    sysInfoItem.Subnet = "Unknown";
                }

                sysInfoItem.HostDataCheckInterval = 30000;
                sysInfoItem.IsAvailableTimeout = 5000;
                sysInfoItem.UseTips = true;
                sysInfoItem.UseTransfers = true;

                sysInfoItem.AutoScrollInterval = 750;
                sysInfoItem.ElevatedUserScreenTimeout = 45000;
                sysInfoItem.AmountDecimals = 2;
                sysInfoItem.IdleMessageTimeout = 6000;
                sysInfoItem.HostTimeout = 5000;
                sysInfoItem.RelayMode = RelayMode.LegacyValue2;
                sysInfoItem.SignalDuration = 10;

                ICompany companyItem = this.EntityService.CreateCompany();
                companyItem.CompanyName = "Ralnenex Corp.";
                companyItem.LicenseCode = "TEST123456";
             
                // Class rows are inserted only for classes built here, so classes EntityService
                // already held are not inserted a second time.
                bool createdRegular = false;
                bool createdSupervisor = false;

                IEmployeeClass regular = this.EntityService.RegularClass;
                IEmployeeClass supervisor = this.EntityService.SupervisorClass;

                if (regular == null)
                {
                    createdRegular = true;
                    regular = this.EntityService.CreateEmployeeClass();
                    regular.EmployeeClassID = Infrastructure.Constants.EmployeeClassification.Regular;
                    regular.EmployeeClassName = "Normal Employee";
                }

                if (supervisor == null)
                {
                    createdSupervisor = true;
                    supervisor = this.EntityService.CreateEmployeeClass();
                    supervisor.EmployeeClassID = Infrastructure.Constants.EmployeeClassification.Supervisor;
                    supervisor.EmployeeClassName = "Supervisor";
                }

                if (createdRegular)
                    DataProvider.InsertEmployeeClassRow(regular, connection);
                if (createdSupervisor)
                    DataProvider.InsertEmployeeClassRow(supervisor, connection);

                DataProvider.InsertSystemInfoRow(sysInfoItem, connection);
                DataProvider.InsertTransactionType(txPunch, connection);
                DataProvider.InsertTransactionType(txTransfer, connection);
                DataProvider.InsertTransactionType(txPunchAsSuper, connection);
                DataProvider.InsertCompany(companyItem, connection);
            

                tran.Commit();

            }
            catch (Exception exc)
            {
                // Rolls back only the transactional phase, then rethrows to the caller.
                tran.Rollback();
                throw exc;
            }

        }

        /// <summary>
        /// Resets the device to factory state while keeping its identity. The current system info
        /// is read before anything is truncated. Every table except SystemInfo and Schedule,
        /// compared case-insensitively, is emptied. A fresh system info row keeps the old database
        /// version, serial number, model number and admin password, with factory values for the
        /// rest, and all caches are cleared at the end.
        /// </summary>
        public void RevertDatabaseToFactoryState()
        {
            ISystemInfo info = GetSystemInfo();

            foreach (var tableName in DataProvider.GetAllTableNames())
            {
                // SystemInfo is kept so the UpdateSystemInfo call below has a row to update, since
                // that call updates and never inserts.
                if (string.Compare(tableName, "SystemInfo", true) == 0)
                    continue;
                if (string.Compare(tableName, "Schedule", true) == 0)
                    continue;

                DataProvider.TruncateTable(tableName);
            }

            ISystemInfo newInfo = this.EntityService.CreateSystemInfo();
            newInfo.DatabaseVersion = info.DatabaseVersion;
            newInfo.DeviceSerialNumber = info.DeviceSerialNumber;
            newInfo.ModelNumber = info.ModelNumber;
            newInfo.AdminPassword = info.AdminPassword;
            newInfo.SignalDuration = 5;
            // Integer arithmetic: uint.MaxValue 4294967295 / 5 = 858993459, times 2 = 1717986918,
            // which fits in an int.
            newInfo.Volume = (int)(uint.MaxValue / 5 * 2);
            newInfo.UseLiveResultMode = true;
            newInfo.IsHostedMode = true;
            newInfo.IsAvailableTimeout = 8000;
            newInfo.CommunicationMode = 1;
            newInfo.LastSyncDateTime = null;
            // Uses the model number just copied from the old info: one model string gets
            // fingerprint-only validation, another gets badge plus fingerprint, and every other
            // value gets badge or PIN.
            newInfo.SupportedUserValidationTypes =
                (newInfo.ModelNumber == "CT72") ? (int)UserValidationTypes.FingerprintOnly :
                (newInfo.ModelNumber == "CT74") ? (int)UserValidationTypes.BadgeFingerprint :
                (int)(UserValidationTypes.BadgeOnly | UserValidationTypes.PINOnly);

            // UpdateSystemInfo caches newInfo only when the update succeeds, and ClearAllCaches
            // then drops it anyway, so the next read comes from the database.
            UpdateSystemInfo(newInfo);

            ClearAllCaches();
        }

        /// <summary>
        /// Reloads when the field is null or empty, so a table with no rows is read again on every
        /// call; every array-backed Check method below follows this rule.
        /// </summary>
        private void CheckDaysOfWeekCache()
        {
            if (m_daysOfWeekCache == null || m_daysOfWeekCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_daysOfWeekCache = DataProvider.GetAllDaysOfWeek(connection);
            }
        }

        private void CheckPayClassCache()
        {
            if (m_payClassCache == null || m_payClassCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_payClassCache = DataProvider.GetAllPayClasses(connection);
            }
        }

        /// <summary>
        /// The DataCache lists use Count == 0 to mean not loaded. AddRange fills the existing list
        /// in place, so code holding the list from GetCache sees the new rows.
        /// </summary>
        private void CheckBenefitCache()
        {
            var cache = m_cache.GetCache<IBenefit>();
            if (cache.Count == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                cache.AddRange(DataProvider.GetAllBenefits(connection));
            }
        }

        /// <summary>
        /// Loads only while null. A provider that returns null leaves the field null, and the next
        /// call asks again.
        /// </summary>
        private void CheckSystemInfoCache()
        {
            if (m_systemInfoCache == null)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_systemInfoCache = DataProvider.GetSystemInfo(connection);
            }
        }

        private void CheckCompanyCache()
        {
            if (m_companyCache == null)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_companyCache = DataProvider.GetCompany(connection);
            }
        }

        /// <summary>
        /// Replaces the whole schedule: the table is truncated first, then each event is inserted.
        /// The &amp;= keeps going after a failed insert and returns false if any one failed. An
        /// empty array leaves the table empty and returns true.
        /// </summary>
        public bool SetSchedule(RecurringEvent[] events)
        {
            bool retVal = true;
            IDbConnection connection = DataProvider.GetDatabaseConnection();
            DataProvider.TruncateTable("Schedule");

            foreach (var item in events)
                retVal &= DataProvider.InsertSchedule(item, connection);

            return retVal;
        }

        /// <summary>
        /// Schedules have no cache; this and the other schedule methods go straight to the
        /// provider.
        /// </summary>
        public bool DeleteScheduleEvent(Guid eventID)
        {
            IDbConnection connection = DataProvider.GetDatabaseConnection();
            return DataProvider.DeleteScheduleEvent(eventID, connection);
        }

        public bool SetScheduleDuration(int durationMs)
        {
            IDbConnection connection = DataProvider.GetDatabaseConnection();
            return DataProvider.SetScheduleDuration(durationMs, connection);
        }

        public bool AddScheduleEvent(RecurringEvent @event)
        {
            bool retVal = false;
            IDbConnection connection = DataProvider.GetDatabaseConnection();

            retVal = DataProvider.InsertSchedule(@event, connection);

            return retVal;
        }

        public RecurringEvent[] GetSchedule()
        {
            IDbConnection connection = DataProvider.GetDatabaseConnection();
            return DataProvider.GetAllSchedules(connection);
        }

        /// <summary>
        /// An empty list triggers a full load. A DatabaseEmptyException from the provider leaves
        /// the list cleared, so callers see no employees and the next call tries again.
        /// </summary>
        private void CheckEmployeeCache()
        {
            var cache = m_cache.GetCache<IEmployee>();
            if (cache.Count == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
              
                try
                {
                    cache.AddRange(DataProvider.GetAllEmployees(connection));
                }
                catch (DatabaseEmptyException)
                {
                    ClearEmployeesCache();
                }
            }
        }

        private void CheckEmployeeClassCache()
        {
            if (m_employeeClassCache == null || m_employeeClassCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_employeeClassCache = DataProvider.GetAllEmployeeClasses(connection);
            }
        }

        private void CheckEmployeeAllowedDepartmentsCache()
        {
            if (m_employeeAllowedDepartmentCache == null || m_employeeAllowedDepartmentCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_employeeAllowedDepartmentCache = DataProvider.GetAllEmployeeAllowedDepartments(connection);
            }
        }

        private void CheckEmployeeBenefitCache()
        {
            var cache = m_cache.GetCache<IEmployeeBenefit>();
            if (cache.Count == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                cache.AddRange(DataProvider.GetAllEmployeeBenefits(connection));
            }
        }

        /// <summary>
        /// A full load happens only when the punch list is empty. Once any punch is cached, later
        /// calls do nothing, even if the list holds only some employees or days.
        /// </summary>
        private void CheckPunchesCache()
        {
            var cache = m_cache.GetCache<IPunch>();
            if (cache.Count == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                cache.AddRange(DataProvider.GetAllPunches(connection));
            }
        }

        /// <summary>
        /// Merges punches in the date range into the list, skipping any whose GUID is already
        /// cached, and queries the database on every call. Each new punch is checked against the
        /// whole list, so the cost grows with cached punches times returned punches.
        /// </summary>
        private void CheckPunchesCache(DateTime start, DateTime end)
        {
            var cache = m_cache.GetCache<IPunch>();
            IDbConnection connection = DataProvider.GetDatabaseConnection();
            var realtime = DataProvider.GetPunchesForDateRange(connection, start, end);
            foreach (var punch in realtime)
            {
                if (cache.Count(t => t.GUID == punch.GUID) == 0)
                    cache.Add(punch);
            }
        }

        /// <summary>
        /// Same GUID-checked merge, limited to one employee; GetPunchesByID passes MinValue and
        /// MaxValue to pull that employee's whole history.
        /// </summary>
        private void CheckPunchesCache(int id, DateTime start, DateTime end)
        {
            var cache = m_cache.GetCache<IPunch>();
            IDbConnection connection = DataProvider.GetDatabaseConnection();
            var realtime = DataProvider.GetPunchesForDateRangeById(connection, id, start, end);
            foreach (var punch in realtime)
            {
                if (cache.Count(t => t.GUID == punch.GUID) == 0)
                    cache.Add(punch);
            }
        }

        /// <summary>
        /// Queries the database only when no cached punch exists for this employee on that calendar
        /// date. The returned rows are added without a GUID check, relying on that empty result to
        /// avoid duplicates. A day with no punches in the database is queried again on every call.
        /// </summary>
        private void CheckPunchesCache(EntityIdentifier id, DateTime selectedDate)
        {
            var cache = m_cache.GetCache<IPunch>();

            //if the list only contains todays punches then reload the cache so we have access to everything. 
            // stand alone change - if there is a punch in the cache then we can assume it's a full cache already
            // (pulled in from all punches and switched to a live mode) 
            var punches = from n in cache
                          where n.EmployeeID.ID == id.ID && n.RecordedOn.Date.CompareTo(selectedDate.Date) == 0
                          select n;
            if (punches.ToArray().Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                cache.AddRange(DataProvider.GetPunchesForDateById(connection, id.ID, selectedDate));
            }
        }

        private void CheckTipsCache()
        {
            var cache = m_cache.GetCache<ITip>();
            if (cache.Count == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_cache.GetCache<ITip>().AddRange(DataProvider.GetAllTips(connection));
            }
        }

        private void CheckWorkedHoursCache()
        {
            var cache = m_cache.GetCache<IWorkedHours>();
            if (cache.Count == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                cache.AddRange(DataProvider.GetAllWorkedHours(connection));
            }
        }

        private void CheckAudioCueCache()
        {
            if (m_audioCueCache == null || m_audioCueCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_audioCueCache = DataProvider.GetAllAudioCues(connection);
            }
        }

        private void CheckMessageRangeCache()
        {
            if (m_messageRangeCache == null || m_messageRangeCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_messageRangeCache = DataProvider.GetAllMessageRanges(connection);
            }
        }

        private void CheckMessageListCache()
        {
            if (m_messageListCache == null || m_messageListCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_messageListCache = DataProvider.GetAllMessages(connection);
            }
        }

        private void CheckSupervisedEmployeeCache()
        {
            if (m_supervisedEmployeeCache == null || m_supervisedEmployeeCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_supervisedEmployeeCache = DataProvider.GetAllSupervisedEmployees(connection);
            }
        }

        private void CheckSupervisorOverridesCache()
        {
            if (m_supervisorOverridesCache == null || m_supervisorOverridesCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_supervisorOverridesCache = DataProvider.GetAllSupervisorOverrides(connection);
            }
        }

        private void CheckSupervisorOverrideCodesCache()
        {
            if (m_supervisorOverrideCodeCache == null || m_supervisorOverrideCodeCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_supervisorOverrideCodeCache = DataProvider.GetAllSupervisorOverrideCodes(connection);
            }
        }

        private void CheckLockoutsCache()
        {
            if (m_lockoutCache == null || m_lockoutCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_lockoutCache = DataProvider.GetAllLockouts(connection);
            }
        }

        private void CheckTransactionTypesCache()
        {
            if (m_transactionTypeCache == null || m_transactionTypeCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_transactionTypeCache = DataProvider.GetAllTransactionTypes(connection);
            }
        }

        private void CheckDepartmentsCache()
        {
            if (m_departmentsCache == null || m_departmentsCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_departmentsCache = DataProvider.GetAllDepartments(connection);
            }
        }

        private void CheckEnvironmentsCache()
        {
            if (m_environmentsCache == null || m_environmentsCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_environmentsCache = DataProvider.GetAllEnvironments(connection);
            }
        }

        private void CheckEmployeeTypesCache()
        {
            if (m_employeeTypesCache == null || m_employeeTypesCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_employeeTypesCache = DataProvider.GetAllEmployeeTypes(connection);
            }
        }

        private void CheckFingerprintTemplateCache()
        {
            if (m_fingerprintTemplateCache == null || m_fingerprintTemplateCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_fingerprintTemplateCache = DataProvider.GetAllFingerprintTemplates(connection);
            }
        }

        private void CheckFingerprintFMDCache()
        {
            if (m_fingerprintFMDCache == null || m_fingerprintFMDCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_fingerprintFMDCache = DataProvider.GetAllFingerprintFMDs(connection);
            }
        }

        private void CheckEnvironmentMessageRangeCache()
        {
            if (m_envMessageRangeCache == null || m_envMessageRangeCache.Length == 0)
            {
                IDbConnection connection = DataProvider.GetDatabaseConnection();
                m_envMessageRangeCache = DataProvider.GetAllEnvironmentMessageRanges(connection);
            }
        }

        /// <summary>
        /// Drops most caches, then forces a garbage collection. The punch, tip,
        /// supervised-employee, supervisor-override and both fingerprint caches are not cleared by
        /// this method.
        /// </summary>
        public void ClearAllCaches()
        {
            ClearAudioCuesCache();
            ClearBenefitCache();
            ClearCompanyCache();
            ClearCustomMessagesCache();
            ClearDayOfWeekCache();
            ClearDepartmentCache();
            ClearEmployeeAllowedDepartmentsCache();
            ClearEmployeeBenefitsCache();
            ClearEmployeeClassCache();
            ClearEmployeesCache();
            ClearEmployeeTypeCache();
            ClearEnvironmentMessageRangesCache();
            ClearEnvironmentsCache();
            ClearLockoutsCache();
            ClearMessageRangesCache();
            ClearMessagesCache();
            ClearPayClassesCache();
            ClearSupervisorOverrideCodesCache();
            ClearSystemInfoCache();
            ClearTransactionTypesCache();
            ClearWorkedHoursCache();

            GC.Collect();
        }

        /// <summary>
        /// Preloads caches, for example after ClearAllCaches. Punches load only for today's range,
        /// from local midnight to the next midnight by DateTime.Now rather than TimeService. Audio
        /// cues, the message list, supervised employees, fingerprint data and employee benefits
        /// load on their first read instead.
        /// </summary>
        public void RebuildAllCaches()
        {
            CheckEmployeeCache();
            CheckPunchesCache(DateTime.Now.Date, DateTime.Now.Date.AddDays(1));
            CheckTipsCache();
            CheckWorkedHoursCache();
            CheckMessageRangeCache();
            CheckLockoutsCache();
            CheckSupervisorOverridesCache();
            CheckSupervisorOverrideCodesCache();
            CheckTransactionTypesCache();
            CheckDepartmentsCache();
            CheckEmployeeTypesCache();
            CheckBenefitCache();
            CheckPayClassCache();
            CheckDaysOfWeekCache();
            CheckEmployeeClassCache();
            CheckEmployeeAllowedDepartmentsCache();
            CheckEnvironmentsCache();
            CheckEnvironmentMessageRangeCache();
            CheckSystemInfoCache();
            CheckCompanyCache();

            // custom messages don't get cached
        }

        /// <summary>
        /// Runs on the UI thread. The table name is lowercased, so SystemInfo in any letter case
        /// drops the system-info field. Every other name goes, in its original case, to the
        /// DataCache's ClearCache, and no other array field is reset here.
        /// </summary>
        [EventSubscription("event:TableCleared", ThreadOption.UserInterface)]
        public void OnTableCleared(object o, GenericEventArgs<string> tableName)
        {
            switch (tableName.Value.ToLower())
            {
                case "systeminfo":
                    ClearSystemInfoCache();
                    break;
                default:
                    m_cache.ClearCache(tableName.Value);
                    break;
            }
        }

        public IDepartment[] GetDepartmentsForEmployee(IEmployee employee)
        {
            throw new NotImplementedException();
        }

        public IFingerprintFMD[] FetchServerFingerPrintFMDs(bool IncludeAllTemplates)
        {
            throw new NotImplementedException();
        }

        public bool UpdateServerFingerPrintFMDs(DateTime SyncTime, IFingerprintFMD[] Fingers)
        {
            throw new NotImplementedException();
        }

        public void CompleteSyncOperation(DateTime UpdateTime, DateTime LastSync)
        {
            throw new NotImplementedException();
        }

        public string GetWebServiceAddress()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Passes straight through to the provider; the cached punch objects are not updated.
        /// </summary>
        public bool UpdatePunchSentDate(Guid PunchGuid, DateTime SentDateTime)
        {
            return DataProvider.UpdatePunchSentDate(PunchGuid, SentDateTime);
        }
    }
}
