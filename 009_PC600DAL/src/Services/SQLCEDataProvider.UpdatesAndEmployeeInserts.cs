/*
 * Writes single records to a SQL Server Compact database: it updates employee classes, lockouts,
 * environments, punches, system info and company rows, and inserts employee, employee class and
 * allowed-department rows. Each method builds its table's command once through the table's
 * GetUpdateCommand or GetInsertCommand, caches it in an instance field, then points it at the
 * caller's connection and overwrites every parameter before executing. Because the cached commands
 * and their parameters are shared state of this provider, calls on one instance must not overlap.
 * Most methods call RowExists first, so an update of a missing row or an insert of an existing key
 * does nothing.
 */
namespace PC600.DAL.Services
{
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.IO;

    using PC600.Infrastructure;
    using PC600.Infrastructure.BusinessEntities;
    using PC600.DAL.Tables;

    public partial class SQLCEDataProvider
    {
        #region Update Implementation

        /// <summary>
        /// Returns the number of rows changed, or 0 without touching the database when no row with
        /// this class ID exists.
        /// </summary>
        public int UpdateEmployeeClassRow(IEmployeeClass employeeClass, IDbConnection connection)
        {
            // The ID is cast to int for the existence lookup, the same cast InsertEmployeeClassRow
            // uses.
            if (!RowExists(EmployeeClassesTable, (int)employeeClass.EmployeeClassID, connection))
            {
                return 0;
            }

            // The command is built once and reused; later calls only replace its connection and
            // parameter values.
            if (this.EmployeeClassUpdateCommand == null)
            {
                this.EmployeeClassUpdateCommand = (SqlCeCommand)EmployeeClassesTable.GetUpdateCommand();
            }

            // The connection is reassigned on every call because the cached command may last have
            // run on another connection; the cast requires a SqlCeConnection.
            this.EmployeeClassUpdateCommand.Connection = (SqlCeConnection)connection;
            this.EmployeeClassUpdateCommand.Parameters["@EmployeeClassID"].Value = employeeClass.EmployeeClassID;
            this.EmployeeClassUpdateCommand.Parameters["@EmployeeClassName"].Value = employeeClass.EmployeeClassName;
            // DateTime.MinValue marks "not sent yet" and is written as NULL, the same mapping used
            // for every SentToHost below.
            this.EmployeeClassUpdateCommand.Parameters["@SentToHost"].Value = employeeClass.SentToHost == DateTime.MinValue ? (object)DBNull.Value : employeeClass.SentToHost;

            // @Key selects the row to update; it holds the same ID as @EmployeeClassID, so the ID
            // itself does not change.
            this.EmployeeClassUpdateCommand.Parameters["@Key"].Value = employeeClass.EmployeeClassID;

            return this.EmployeeClassUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates a lockout by LockoutID and returns the affected row count, or 0 when no such
        /// lockout is stored.
        /// </summary>
        public int UpdateLockoutRow(ILockout lockout, IDbConnection connection)
        {
            if (!RowExists(LockoutsTable, lockout.LockoutID, connection))
            {
                return 0;
            }

            if (this.LockoutsUpdateCommand == null)
            {
                this.LockoutsUpdateCommand = (SqlCeCommand)LockoutsTable.GetUpdateCommand();
            }

            this.LockoutsUpdateCommand.Connection = (SqlCeConnection)connection;
            this.LockoutsUpdateCommand.Parameters["@LockoutID"].Value = lockout.LockoutID;
            // The employee is stored twice: by numeric ID and by GUID, the GUID written in its
            // string form.
            this.LockoutsUpdateCommand.Parameters["@EmployeeID"].Value = lockout.EmployeeID.ID;
            this.LockoutsUpdateCommand.Parameters["@EmployeeGuid"].Value = lockout.EmployeeID.GUID.ToString();
            // The date, time and scheduled time columns each turn DateTime.MinValue into NULL
            // independently, so any one of them can be empty.
            this.LockoutsUpdateCommand.Parameters["@LockoutDate"].Value = lockout.LockoutDate == DateTime.MinValue ? (object)DBNull.Value : lockout.LockoutDate;
            this.LockoutsUpdateCommand.Parameters["@LockoutTime"].Value = lockout.LockoutTime == DateTime.MinValue ? (object)DBNull.Value : lockout.LockoutTime;
            this.LockoutsUpdateCommand.Parameters["@ScheduledTime"].Value = lockout.ScheduledTime == DateTime.MinValue ? (object)DBNull.Value : lockout.ScheduledTime;
            // The lockout type enum is stored as its integer value.
            this.LockoutsUpdateCommand.Parameters["@LockoutType"].Value = (int)lockout.LockoutType;
            this.LockoutsUpdateCommand.Parameters["@SentToHost"].Value = lockout.SentToHost == DateTime.MinValue ? (object)DBNull.Value : lockout.SentToHost;


            // Keyed by LockoutID, matching @LockoutID, so the ID is not changed by this update.
            this.LockoutsUpdateCommand.Parameters["@Key"].Value = lockout.LockoutID;

            return this.LockoutsUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns 0 without a query when the environment ID is not found; otherwise returns the
        /// rows updated.
        /// </summary>
        public int UpdateEnvironmentRow(IEnvironment env, IDbConnection connection)
        {
            if (!RowExists(EnvironmentsTable, env.EnvironmentID, connection))
            {
                return 0;
            }

            if (this.EnvironmentUpdateCommand == null)
            {
                this.EnvironmentUpdateCommand = (SqlCeCommand)EnvironmentsTable.GetUpdateCommand();
            }

            this.EnvironmentUpdateCommand.Connection = (SqlCeConnection)connection;
            this.EnvironmentUpdateCommand.Parameters["@EnvironmentID"].Value = env.EnvironmentID;
            this.EnvironmentUpdateCommand.Parameters["@InAudioCueID"].Value = env.InAudioCueID;
            this.EnvironmentUpdateCommand.Parameters["@InMessage"].Value = env.InMessage;
            // @Key is set from EnvironmentID like @EnvironmentID; parameters are addressed by
            // name, so their order here does not matter.
            this.EnvironmentUpdateCommand.Parameters["@Key"].Value = env.EnvironmentID;
            this.EnvironmentUpdateCommand.Parameters["@OutAudioCueID"].Value = env.OutAudioCueID;
            this.EnvironmentUpdateCommand.Parameters["@OutMessage"].Value = env.OutMessage;
            this.EnvironmentUpdateCommand.Parameters["@SentToHost"].Value = env.SentToHost == DateTime.MinValue ? (object)DBNull.Value : env.SentToHost;
            // Messages, culture name and UseRanges are passed as they are, with no null-to-DBNull
            // mapping.
            this.EnvironmentUpdateCommand.Parameters["@LanguageCultureName"].Value = env.LanguageCultureName;
            this.EnvironmentUpdateCommand.Parameters["@UseRanges"].Value = env.UseRanges;

            return this.EnvironmentUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates the punch whose TransactionID matches and returns the row count, or 0 when the
        /// transaction is not stored.
        /// </summary>
        public int UpdatePunchRow(IPunch punch, IDbConnection connection)
        {
            if (!RowExists(PunchesTable, punch.TransactionID, connection))
            {
                return 0;
            }

            if (this.PunchesUpdateCommand == null)
            {
                this.PunchesUpdateCommand = (SqlCeCommand)PunchesTable.GetUpdateCommand();
            }

            this.PunchesUpdateCommand.Connection = (SqlCeConnection)connection;
            // A punch with no department is written with DepartmentID -1 rather than NULL, unlike
            // InsertEmployeeRow, which writes NULL for a missing department.
            this.PunchesUpdateCommand.Parameters["@DepartmentID"].Value = punch.Department == null ? (object)-1 : punch.Department.DepartmentID;
            this.PunchesUpdateCommand.Parameters["@DSTSinceLastPunch"].Value = punch.DSTSinceLastPunch;
            // punch.EmployeeID and punch.TransactionType are dereferenced without a null check.
            this.PunchesUpdateCommand.Parameters["@EmployeeID"].Value = punch.EmployeeID.ID;
            this.PunchesUpdateCommand.Parameters["@Key"].Value = punch.TransactionID;
            this.PunchesUpdateCommand.Parameters["@RecordedOn"].Value = punch.RecordedOn;
            this.PunchesUpdateCommand.Parameters["@SentToHost"].Value = punch.SentToHost == DateTime.MinValue ? (object)DBNull.Value : punch.SentToHost;
            this.PunchesUpdateCommand.Parameters["@SupervisorOverrideID"].Value = punch.SupervisorOverrideID;
            this.PunchesUpdateCommand.Parameters["@TransactionID"].Value = punch.TransactionID;
            this.PunchesUpdateCommand.Parameters["@TransactionTypeID"].Value = punch.TransactionType.TransactionTypeID;
            // Dates before 1753-01-01, the lower bound of SQL Server's datetime type, are raised
            // to that date; for example an unset UploadedOn of DateTime.MinValue (0001-01-01) is
            // stored as 1753-01-01, never NULL.
            this.PunchesUpdateCommand.Parameters["@UploadedOn"].Value = punch.UploadedOn < new DateTime(1753, 1, 1) ? new DateTime(1753, 1, 1) : punch.UploadedOn;
            this.PunchesUpdateCommand.Parameters["@VerifiedDirection"].Value = punch.VerifiedDirection;
            // The punch GUID is stored as a string.
            this.PunchesUpdateCommand.Parameters["@GUID"].Value = punch.GUID.ToString();

            return this.PunchesUpdateCommand.ExecuteNonQuery();
        }

        public int UpdateSystemInfo(ISystemInfo sysInfo, IDbConnection connection)
        {
            if (this.SystemInfoUpdateCommand == null)
            {
                this.SystemInfoUpdateCommand = (SqlCeCommand)SystemInfoTable.GetUpdateCommand();
            }

            // Copied into an object so it can be swapped for DBNull when the property yields null.
            object lastSyncDateTime = sysInfo.LastSyncDateTime;
            if (lastSyncDateTime == null)
            {
                lastSyncDateTime = DBNull.Value;
            }

            this.SystemInfoUpdateCommand.Connection = (SqlCeConnection)connection;
            // Nearly all settings are passed through unchanged; only SentToHost and
            // LastSyncDateTime get NULL mapping.
            this.SystemInfoUpdateCommand.Parameters["@AdminPassword"].Value = sysInfo.AdminPassword;
            this.SystemInfoUpdateCommand.Parameters["@AmountDecimals"].Value = sysInfo.AmountDecimals;
            this.SystemInfoUpdateCommand.Parameters["@AutoScrollInterval"].Value = sysInfo.AutoScrollInterval;
            this.SystemInfoUpdateCommand.Parameters["@Clock24Hour"].Value = sysInfo.Clock24Hour;
            this.SystemInfoUpdateCommand.Parameters["@CommunicationMode"].Value = sysInfo.CommunicationMode;
            this.SystemInfoUpdateCommand.Parameters["@DefaultHomeScreen"].Value = sysInfo.DefaultHomeScreen;
            this.SystemInfoUpdateCommand.Parameters["@DefaultScreenTimeout"].Value = sysInfo.DefaultScreenTimeout;
            this.SystemInfoUpdateCommand.Parameters["@DeviceSerialNumber"].Value = sysInfo.DeviceSerialNumber;
            this.SystemInfoUpdateCommand.Parameters["@DHCPEnabled"].Value = sysInfo.DHCPEnabled;
            this.SystemInfoUpdateCommand.Parameters["@DoublePunchRestrictionTime"].Value = sysInfo.DoublePunchRestrictionTime;
            this.SystemInfoUpdateCommand.Parameters["@DSTMode"].Value = sysInfo.DSTMode;
            this.SystemInfoUpdateCommand.Parameters["@ElevatedUserScreenTimeout"].Value = sysInfo.ElevatedUserScreenTimeout;
            this.SystemInfoUpdateCommand.Parameters["@FingerprintValidationThreshold"].Value = sysInfo.FingerprintValidationThreshold;
            this.SystemInfoUpdateCommand.Parameters["@Gateway"].Value = sysInfo.Gateway;
            this.SystemInfoUpdateCommand.Parameters["@GlobalEnvironmentID"].Value = sysInfo.GlobalEnvironmentID;
            this.SystemInfoUpdateCommand.Parameters["@HostDataCheckInterval"].Value = sysInfo.HostDataCheckInterval;
            this.SystemInfoUpdateCommand.Parameters["@IsAvailableTimeout"].Value = sysInfo.IsAvailableTimeout;
            this.SystemInfoUpdateCommand.Parameters["@HostIPAddress"].Value = sysInfo.HostIPAddress;
            this.SystemInfoUpdateCommand.Parameters["@HostTimeout"].Value = sysInfo.HostTimeout;
            this.SystemInfoUpdateCommand.Parameters["@IdleMessageTimeout"].Value = sysInfo.IdleMessageTimeout;
            this.SystemInfoUpdateCommand.Parameters["@IPAddress"].Value = sysInfo.IPAddress;
            this.SystemInfoUpdateCommand.Parameters["@LanguageCultureName"].Value = sysInfo.LanguageCultureName;
            this.SystemInfoUpdateCommand.Parameters["@MaxEmployees"].Value = sysInfo.MaxEmployees;
            this.SystemInfoUpdateCommand.Parameters["@PowerSaveMode"].Value = sysInfo.PowerSaveMode;
            this.SystemInfoUpdateCommand.Parameters["@ProgramMemoryThreshhold"].Value = sysInfo.ProgramMemoryThreshhold;
            this.SystemInfoUpdateCommand.Parameters["@RelayMode"].Value = sysInfo.RelayMode;
            this.SystemInfoUpdateCommand.Parameters["@SentToHost"].Value = sysInfo.SentToHost == DateTime.MinValue ? (object)DBNull.Value : sysInfo.SentToHost;
            this.SystemInfoUpdateCommand.Parameters["@SignalDuration"].Value = sysInfo.SignalDuration;
            this.SystemInfoUpdateCommand.Parameters["@Subnet"].Value = sysInfo.Subnet;
            // The parameter name's casing differs from the property name and must match the name
            // defined in the table's update command, since lookup is by name.
            this.SystemInfoUpdateCommand.Parameters["@SupportedUSerValidationTypes"].Value = sysInfo.SupportedUserValidationTypes;
            this.SystemInfoUpdateCommand.Parameters["@TimeSyncMode"].Value = sysInfo.TimeSyncMode;
            this.SystemInfoUpdateCommand.Parameters["@TimeZone"].Value = sysInfo.TimeZone;
            this.SystemInfoUpdateCommand.Parameters["@UseTips"].Value = sysInfo.UseTips;
            this.SystemInfoUpdateCommand.Parameters["@UseTransfers"].Value = sysInfo.UseTransfers;
            this.SystemInfoUpdateCommand.Parameters["@Volume"].Value = sysInfo.Volume;
            this.SystemInfoUpdateCommand.Parameters["@MaxPunchAge"].Value = sysInfo.MaxPunchAge;
            this.SystemInfoUpdateCommand.Parameters["@IsHostedMode"].Value = sysInfo.IsHostedMode;
            this.SystemInfoUpdateCommand.Parameters["@ModelNumber"].Value = sysInfo.ModelNumber;
            // Uses the local prepared above, which is DBNull when the stored value was null.
            this.SystemInfoUpdateCommand.Parameters["@LastSyncDateTime"].Value = lastSyncDateTime;
            this.SystemInfoUpdateCommand.Parameters["@UseLiveResultMode"].Value = sysInfo.UseLiveResultMode;

            return this.SystemInfoUpdateCommand.ExecuteNonQuery();
        }

        public int UpdateCompany(ICompany company, IDbConnection connection)
        {
            if (this.CompanyUpdateCommand == null)
            {
                this.CompanyUpdateCommand = (SqlCeCommand)CompanyTable.GetUpdateCommand();
            }

            this.CompanyUpdateCommand.Connection = (SqlCeConnection)connection;
            this.CompanyUpdateCommand.Parameters["@CompanyID"].Value = company.CompanyID;
            // Each text field that is null or empty becomes NULL; for example a Fax of "" is
            // stored as NULL, not as an empty string.
            this.CompanyUpdateCommand.Parameters["@CompanyName"].Value = string.IsNullOrEmpty(company.CompanyName) ? (object)DBNull.Value : company.CompanyName;
            this.CompanyUpdateCommand.Parameters["@Address1"].Value = string.IsNullOrEmpty(company.Address1) ? (object)DBNull.Value : company.Address1;
            this.CompanyUpdateCommand.Parameters["@Address2"].Value = string.IsNullOrEmpty(company.Address2) ? (object)DBNull.Value : company.Address2;
            this.CompanyUpdateCommand.Parameters["@City"].Value = string.IsNullOrEmpty(company.City) ? (object)DBNull.Value : company.City;
            this.CompanyUpdateCommand.Parameters["@State"].Value = string.IsNullOrEmpty(company.State) ? (object)DBNull.Value : company.State;
            this.CompanyUpdateCommand.Parameters["@PostalCode"].Value = string.IsNullOrEmpty(company.PostalCode) ? (object)DBNull.Value : company.PostalCode;
            this.CompanyUpdateCommand.Parameters["@Country"].Value = string.IsNullOrEmpty(company.Country) ? (object)DBNull.Value : company.Country;
            this.CompanyUpdateCommand.Parameters["@Phone"].Value = string.IsNullOrEmpty(company.Phone) ? (object)DBNull.Value : company.Phone;
            this.CompanyUpdateCommand.Parameters["@Fax"].Value = string.IsNullOrEmpty(company.Fax) ? (object)DBNull.Value : company.Fax;
            this.CompanyUpdateCommand.Parameters["@Homepage"].Value = string.IsNullOrEmpty(company.Homepage) ? (object)DBNull.Value : company.Homepage;
            this.CompanyUpdateCommand.Parameters["@LicenseCode"].Value = string.IsNullOrEmpty(company.LicenseCode) ? (object)DBNull.Value : company.LicenseCode;
            this.CompanyUpdateCommand.Parameters["@SentToHost"].Value = company.SentToHost == DateTime.MinValue ? (object)DBNull.Value : company.SentToHost;

            return this.CompanyUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns false when an employee with this ID already exists or when the insert affects no
        /// rows; true only when at least one row is written.
        /// </summary>
        public bool InsertEmployeeRow(IEmployee employee, IDbConnection connection)
        {
            if (RowExists(EmployeeTable, employee.EmployeeID, connection))
            {
                return false;
            }

            if (this.EmployeeInsertCommand == null)
            {
                // The insert command is cached separately from any employee update command.
                this.EmployeeInsertCommand = (SqlCeCommand)EmployeeTable.GetInsertCommand();
            }

            this.EmployeeInsertCommand.Connection = (SqlCeConnection)connection;
            // Optional references and strings (badge, department, class, number, PIN, type,
            // environment, pay class) become NULL when absent instead of causing a null
            // dereference.
            this.EmployeeInsertCommand.Parameters["@BadgeNumber"].Value = employee.BadgeNumber == null ? (object)DBNull.Value : employee.BadgeNumber;
            this.EmployeeInsertCommand.Parameters["@BasePay"].Value = employee.BasePay;
            this.EmployeeInsertCommand.Parameters["@DateOfHire"].Value = employee.DateOfHire == DateTime.MinValue ? (object)DBNull.Value : employee.DateOfHire;
            this.EmployeeInsertCommand.Parameters["@DepartmentID"].Value = employee.Department == null ? (object)DBNull.Value : employee.Department.DepartmentID;
            this.EmployeeInsertCommand.Parameters["@EmployeeClassID"].Value = employee.EmployeeClass == null ? (object)DBNull.Value : employee.EmployeeClass.EmployeeClassID;
            this.EmployeeInsertCommand.Parameters["@EmployeeID"].Value = employee.EmployeeID;
            this.EmployeeInsertCommand.Parameters["@EmployeeNumber"].Value = employee.EmployeeNumber == null ? (object)DBNull.Value : employee.EmployeeNumber;
            this.EmployeeInsertCommand.Parameters["@EmployeePIN"].Value = employee.EmployeePIN == null ? (object)DBNull.Value : employee.EmployeePIN;
            this.EmployeeInsertCommand.Parameters["@EmployeeStatus"].Value = employee.EmployeeStatus;
            this.EmployeeInsertCommand.Parameters["@EmployeeTypeID"].Value = employee.EmployeeType == null ? (object)DBNull.Value : employee.EmployeeType.EmployeeTypeID;
            this.EmployeeInsertCommand.Parameters["@EnvironmentID"].Value = employee.Environment == null ? (object)DBNull.Value : employee.Environment.EnvironmentID;
            this.EmployeeInsertCommand.Parameters["@FingerprintValidationThreshold"].Value = employee.FingerprintValidationThreshold;
            // First and last name are passed without NULL mapping.
            this.EmployeeInsertCommand.Parameters["@FirstName"].Value = employee.FirstName;
            // An empty GUID is replaced by a freshly generated one, so the stored row always has a
            // non-empty GUID; the new value is not written back to the employee object.
            this.EmployeeInsertCommand.Parameters["@GUID"].Value = employee.GUID != Guid.Empty ? employee.GUID.ToString() : Guid.NewGuid().ToString();
            this.EmployeeInsertCommand.Parameters["@LastName"].Value = employee.LastName;
            // A MiddleInitial equal to 0 means none and is stored as NULL.
            this.EmployeeInsertCommand.Parameters["@MiddleInitial"].Value = employee.MiddleInitial == 0 ? (object)DBNull.Value : employee.MiddleInitial;
            this.EmployeeInsertCommand.Parameters["@OverrideNextPunch"].Value = employee.OverrideNextPunch;
            this.EmployeeInsertCommand.Parameters["@PayClassID"].Value = employee.PayClass == null ? (object)DBNull.Value : employee.PayClass.PayClassID;
            // A picture is encoded as PNG into a memory stream, and the stream's buffer becomes
            // the parameter value.
            if (employee.Picture != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    employee.Picture.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    // The buffer is read inside the using block, while the stream is still open.
                    this.EmployeeInsertCommand.Parameters["@Picture"].Value = ms.GetBuffer();
                }
            }
            else
            { 
                // With no picture the column is set to NULL, clearing any image left in the cached
                // parameter by an earlier call.
                this.EmployeeInsertCommand.Parameters["@Picture"].Value = DBNull.Value;
            }
            // A row that was sent stores its SentToHost date in this column.
            this.EmployeeInsertCommand.Parameters["@SentToHost"].Value = employee.SentToHost == DateTime.MinValue ? (object)DBNull.Value : employee.SentToHost;
            this.EmployeeInsertCommand.Parameters["@SupportedUserValidationTypes"].Value = employee.SupportedUserValidationTypes;
            // An UpdateDateTime of DateTime.MinValue is stored as NULL.
            this.EmployeeInsertCommand.Parameters["@UpdateDateTime"].Value = employee.UpdateDateTime == DateTime.MinValue ? (object)DBNull.Value : employee.UpdateDateTime;
            this.EmployeeInsertCommand.Parameters["@AllowAccess"].Value = employee.AllowAccess;

            // ExecuteNonQuery's row count is reduced to a success flag.
            return this.EmployeeInsertCommand.ExecuteNonQuery() > 0;
        }

        /// <summary>
        /// Returns 0 for a null class or when the class ID already exists; otherwise returns the
        /// inserted row count.
        /// </summary>
        public int InsertEmployeeClassRow(IEmployeeClass employeeClass, IDbConnection connection)
        {
            if (employeeClass == null)
            {
                return 0;
            }

            // Guards against inserting a duplicate class ID by checking first instead of relying
            // on an insert failure.
            if (RowExists(EmployeeClassesTable, (int)employeeClass.EmployeeClassID, connection))
            {
                return 0;
            }

            if (this.EmployeeClassInsertCommand == null)
            {
                this.EmployeeClassInsertCommand = (SqlCeCommand)EmployeeClassesTable.GetInsertCommand();
            }

            this.EmployeeClassInsertCommand.Connection = (SqlCeConnection)connection;
            this.EmployeeClassInsertCommand.Parameters["@EmployeeClassID"].Value = employeeClass.EmployeeClassID;
            this.EmployeeClassInsertCommand.Parameters["@EmployeeClassName"].Value = employeeClass.EmployeeClassName;
            this.EmployeeClassInsertCommand.Parameters["@SentToHost"].Value = employeeClass.SentToHost == DateTime.MinValue ? (object)DBNull.Value : employeeClass.SentToHost;

            return this.EmployeeClassInsertCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns 0 for null input. There is no existence check, so each non-null call attempts an
        /// insert, and the result is the command's row count.
        /// </summary>
        public int InsertEmployeeAllowedDepartmentRow(IEmployeeAllowedDepartment employeeClass, IDbConnection connection)
        {
            if (employeeClass == null)
            {
                return 0;
            }

            if (this.EmployeeAllowedDepartmentInsertCommand == null)
            {
                this.EmployeeAllowedDepartmentInsertCommand = (SqlCeCommand)EmployeeAllowedDepartmentsTable.GetInsertCommand();
            }

            this.EmployeeAllowedDepartmentInsertCommand.Connection = (SqlCeConnection)connection;
            // The employee and department IDs are written as given, with no lookup of either.
            this.EmployeeAllowedDepartmentInsertCommand.Parameters["@EmployeeID"].Value = employeeClass.EmployeeID;
            this.EmployeeAllowedDepartmentInsertCommand.Parameters["@DepartmentID"].Value = employeeClass.DepartmentID;
            // SentToHost of DateTime.MinValue becomes NULL, as in the other methods.
            this.EmployeeAllowedDepartmentInsertCommand.Parameters["@SentToHost"].Value = employeeClass.SentToHost == DateTime.MinValue ? (object)DBNull.Value : employeeClass.SentToHost;

            return this.EmployeeAllowedDepartmentInsertCommand.ExecuteNonQuery();
        }

        #endregion

    }
}
