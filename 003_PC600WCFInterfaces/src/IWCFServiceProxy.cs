using System;
using System.Collections.Generic;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.WCF.Interfaces.Models;

namespace PC600.WCF.Interfaces
{
    /// <summary>
    /// WCF service proxy that client applications will use to talk with 
    /// different WCF services
    /// </summary>
    public interface IWCFServiceProxy
    {
        /// <summary>
        /// Initializes the connection parameters needed for connecting to WCF services
        /// </summary>
        /// <param name="Info"> connection parameters defining the communication between the client and the WCF service.
        ///                                 Those parameters could be current's device name, the IP address of the Scanner and  
        ///                                 the port number that the server expects to read from.
        ///  <para> The object that is used to define those connection parameters is a SystemInfo object, implementing ISystemInfo interface </para></param>
        void InitializeProxy(ISystemInfo Info);

        /// <summary>
        /// Initializes the connection parameters needed for connecting to WCF services
        /// </summary>
        /// <param name="AvailableTimeout">Timeout used for the connection</param>
        /// <param name="HostAddress">Address of the host running the WCF service</param>
        void InitializeProxy(int AvailableTimeout, string HostAddress);

        /// <summary>
        /// Adds an employee to the server.
        /// </summary>
        /// <param name="Emp"> The employee that needs to be added to the server </param>
        /// <param name="SupervisorId"> ID of the supervisor adding the employee </param>
        /// <returns> An object containing the result from adding the employee 
        ///           and may contain error information about conflicting employees.
        ///              </returns>
        AddEmpResultModel AddEmployee(IEmployee Emp, Guid SupervisorId);

        /// <summary>
        /// Sends an array of offline punches made
        /// </summary>
        /// <param name="Punches">Array of Punches IPunch </param>
        /// <returns> An object indication the success of the call</returns>
        AddOfflinePunchesResultModel AddOfflinePunches(List<IPunch> Punches);

        /// <summary>
        /// Adds a punch to the server
        /// </summary>
        /// <param name="Punch">Punch to add (IPunch)</param>
        /// <returns>Full info for an employee. 'Authentication' field indicates whether or not they are authenticated or not.</returns>
        RealtimeEmployeeInquiry AddPunch(IPunch Punch);

        /// <summary>
        /// Sends a tip to the server
        /// </summary>
        /// <param name="Tip">Tip object</param>
        /// <returns>True if sucessful, false otherwise</returns>
        bool AddTip(ITip Tip);

        /// <summary>
        /// Tells the server that update is complete.
        /// </summary>
        /// <param name="Time">The sync time.</param>
        /// <returns>True/False whether it was sent successfully</returns>
        bool CompleteUpdate(DateTime Time);

        /// <summary>
        /// Deletes a punch from the server
        /// </summary>
        /// <returns>Passthrough from WCF service</returns>
        bool DeletePunch(IPunch Punch);

        /// <summary>
        /// Determines whether terminal serial number exists
        /// </summary>
        /// <returns>Whether the terminal serial number exists</returns>
        bool DoesTerminalExist();

        /// <summary>
        /// Gets list of allowed departments
        /// </summary>
        /// <returns>Array of allowed departments</returns>
        IEmployeeAllowedDepartment[] GetAllAllowedDepartments();

        /// <summary>
        /// Gets all the device audiocues
        /// </summary>
        /// <returns>Array of all device audio cues</returns>
        IAudioCue[] GetAllAudioCues();

        /// <summary>
        /// Gets all the employee benefits
        /// </summary>
        /// <returns>Array of all employee benefits</returns>
        IBenefit[] GetAllBenefits();

        /// <summary>
        /// Gets all the custom messages
        /// </summary>
        /// <param name="LocalCustomMessages">Local custom messages just sent up to the server.</param>
        /// <returns>Array of all custom messages</returns>
        ICustomMessage[] GetAllCustomMessages(ICustomMessage[] LocalCustomMessages);

        /// <summary>
        /// Gets all the days of the week
        /// </summary>
        /// <returns>Array of days of the week</returns>
        IDayOfWeek[] GetAllDaysOfWeek();

        /// <summary>
        /// Gets all the departments
        /// </summary>
        /// <returns>Array of all the departments</returns>
        IDepartment[] GetAllDepartments();

        /// <summary>
        /// Gets all employee benefits
        /// </summary>
        /// <returns>Array of all employee benefits</returns>
        IEmployeeBenefit[] GetAllEmployeeBenefits();

        /// <summary>
        /// Gets a list of all employee classes from the server.
        /// </summary>
        /// <returns>Array of all the employee classes</returns>
        IEmployeeClass[] GetAllEmployeeClasses();

        /// <summary>
        /// Returns all the employees from the server.
        /// </summary>
        /// <returns>Arrays of all the employees</returns>
        IEmployee[] GetAllEmployees();

        /// <summary>
        /// Gets all the employee types
        /// </summary>
        /// <returns>Array of all the employee types</returns>
        IEmployeeType[] GetAllEmployeeTypes();

        /// <summary>
        /// Gets all the environment messages ranges
        /// </summary>
        /// <returns>Array of all the environment message ranges</returns>
        IEnvironmentMessageRange[] GetAllEnvironmentMessagesRanges();

        /// <summary>
        /// Gets all the environments
        /// </summary>
        /// <returns>Array of all the environments</returns>
        IEnvironment[] GetAllEnvironments();

        /// <summary>
        /// Gets all the lockouts
        /// </summary>
        /// <returns>Array of all the lockouts</returns>
        ILockout[] GetAllLockouts();

        /// <summary>
        /// Gets list of 24 hour period messages (Normally associated with a 24hr clock)
        /// </summary>
        /// <returns>Array of 24 hour messages</returns>
        IMessage[] GetAllMessages();

        /// <summary>
        /// Gets all the message ranges
        /// </summary>
        /// <returns>Array of all the message ranges</returns>
        IMessageRange[] GetAllMessageRanges();

        /// <summary>
        /// Gets all the payclasses
        /// </summary>
        /// <returns>Array of all the payclasses</returns>
        IPayClass[] GetAllPayclasses();

        /// <summary>
        /// Gets all employees a supervisor has access to
        /// </summary>
        /// <returns>Array of supervised employees</returns>
        ISupervisedEmployee[] GetAllSupervisedEmployees();

        /// <summary>
        /// Gets all the supervisor override codes
        /// </summary>
        /// <returns>Array of all the supervisor override codes</returns>
        ISupervisorOverrideCode[] GetAllSupervisorOverrideCodes();

        /// <summary>
        /// Gets all the transactions types
        /// </summary>
        /// <returns>Array of all the transaction types</returns>
        ITransactionType[] GetAllTransactionTypes();

        /// <summary>
        /// Gets all the worked hours
        /// </summary>
        /// <returns>Array of all the work hours</returns>
        IWorkedHours[] GetAllWorkedHours();

        /// <summary>
        /// Gets finger templates (fingerprints) from server
        /// </summary>
        /// <param name="IncludeAllTemplates">Whether or not to include all the templates</param>
        /// <returns>Finger Templates (IFingerprintFMD)</returns>

        IFingerprintFMD[] GetFingerTemplates(bool IncludeAllTemplates);

        /// <summary>
        /// Gets a list of punches for an employee. Punches include all punches in a 24
        /// hour period starting from the first shift of the pay week that the supplied
        /// time fits into.
        /// </summary>
        /// <param name="ID">ID of the employee</param>
        /// <param name="Date">time passed in.</param>
        /// <returns>Punches in a pay week (i.e. 24 hour period starting from first shift of the pay week)</returns>
        IPunch[] GetEmployeePunches(EntityIdentifier ID, DateTime Date);

        /// <summary>
        /// Gets the punch id of the last punch (this could be the last offline punch)
        /// </summary>
        /// <param name="EmployeeId"> ID of the employee</param>
        /// <returns> Punch ID (DateTime) </returns>
        DateTime GetLastPunch(Guid EmployeeId);

        /// <summary>
        /// Gets the local time on the server.
        /// </summary>
        /// <returns>Server time</returns>
        DateTime GetServerDateTime();

        /// <summary>
        /// Gets information for a particular employee.
        /// </summary>
        /// <returns>Employee</returns>
        RealtimeEmployeeInquiry GetEmployeeInquiry(EntityIdentifier ID);

        /// <summary>
        /// Gets company information.
        /// </summary>
        /// <returns>Company information</returns>
        ICompany GetCompany();

        /// <summary>
        /// Gets device information.
        /// </summary>
        /// <returns>Device information</returns>
        ISystemInfo GetSystemInfo();

        /// <summary>
        /// Determines if a WCF recovery needs to take place based on time that has
        /// elapsed since last connection attempt.
        /// </summary>
        bool IsRecoveryRequired();

        /// <summary>
        /// Determines whether or not the device requires an update
        /// </summary>
        UpdateRequiredModel IsUpdatedRequired();

        /// <summary>
        /// Updates an employee on the server
        /// </summary>
        /// <param name="Emp">Employee associated with update (IEmployee)</param>
        /// <returns>Error type describing the result of the update</returns>
        EmployeeErrorType UpdateEmployee(IEmployee Emp);

        /// <summary>
        /// Updates the local fingers with the updated fingerprints.
        /// </summary>
        /// <param name="SyncTime">The date the fingers will be considered synced</param>
        /// <param name="Fingers">Array of all local finger templates</param>
        /// <returns>Whether or not the fingers update (sent to server) was successful</returns>
        bool UpdateServerFingers(DateTime SyncTime, IFingerprintFMD[] Fingers);

        /// <summary>
        /// Uploads the system information to the server.
        /// </summary>
        /// <param name="Info">System information from scanner (ISystemInfo)</param>
        /// <returns>Whether or not it was successful</returns>
        bool UpdateSystemInfo(ISystemInfo Info);

        /// <summary>
        /// Notifies the server that the device has completed its update
        /// </summary>
        /// <returns>True or false whether this was successful</returns>
        bool UpdateTerminalVersion();

        /// <summary>
        /// Attempts to determine whether the wcf proxy can connect to 
        /// server.
        /// </summary>
        bool WCFCanConnect();
    }
}
