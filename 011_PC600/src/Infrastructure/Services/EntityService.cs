/*
 * Builds the concrete business entity behind each entity interface, so callers create objects
 * without referencing the DAL or Infrastructure classes directly. It also caches the supervisor
 * and regular employee classes looked up through the registered IDataService until
 * ClearEmployeeClasses drops them. XML strings can be turned into system info objects and data
 * transaction commands.
 */
using System.IO;
using System.Linq;
using OpenNETCF.IoC;
using PC600.Data;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using System.Xml.Serialization;

namespace PC600.Infrastructure.Services
{
	public class EntityService : IEntityService
	{
		/// <summary>
		/// Cached result of SupervisorClass; null until the first successful lookup or after
		/// ClearEmployeeClasses.
		/// </summary>
		private IEmployeeClass m_supervisor;
		/// <summary>
		/// Cached result of RegularClass, kept under the same rules as m_supervisor.
		/// </summary>
		private IEmployeeClass m_regular;

		public IEmployee CreateEmployee()
		{
			// Each call returns a new instance; no factory method here shares or reuses objects.
			return new PC600.DAL.BusinessEntities.Employee();
		}

		public IEmployeeClass CreateEmployeeClass()
		{
			return new PC600.DAL.BusinessEntities.EmployeeClass();
		}

		public IEmployeeType CreateEmployeeType()
		{
			return new PC600.DAL.BusinessEntities.EmployeeType();
		}

		public IDepartment CreateDepartment()
		{
			return new PC600.DAL.BusinessEntities.Department();
		}

		public IPayClass CreatePayClass()
		{
			return new PC600.DAL.BusinessEntities.PayClass();
		}

		public IEmployeeBenefit CreateEmployeeBenefit()
		{
			return new PC600.Infrastructure.BusinessEntities.EmployeeBenefit();
		}

		public IEmployeeAllowedDepartment CreateEmployeeAllowedDepartment()
		{
			return new PC600.Infrastructure.BusinessEntities.EmployeeAllowedDepartment();
		}

		public IPunch CreatePunch()
		{
			return new PC600.Infrastructure.BusinessEntities.Punch();
		}

		public ITip CreateTip()
		{
			return new PC600.Infrastructure.BusinessEntities.Tip();
		}

		public IWorkedHours CreateWorkedHour()
		{
			return new PC600.Infrastructure.BusinessEntities.WorkedHours();
		}

		public IEnvironment CreateEnvironment()
		{
			return new PC600.DAL.BusinessEntities.Environment();
		}

		public IAudioCue CreateAudioCue()
		{
			return new PC600.DAL.BusinessEntities.AudioCue();
		}

		public IEnvironmentMessageRange CreateEnvironmentMessageRange()
		{
			return new PC600.DAL.BusinessEntities.EnvironmentMessageRange();
		}

		public IMessageRange CreateMessageRange()
		{
			return new PC600.DAL.BusinessEntities.MessageRange();
		}

		public IMessage CreateMessage()
		{
			return new PC600.Infrastructure.BusinessEntities.Message();
		}

		public ICustomMessage CreateCustomMessage()
		{
			return new PC600.DAL.BusinessEntities.CustomMessage();
		}

		public IDayOfWeek CreateDayOfWeek()
		{
			return new PC600.DAL.BusinessEntities.DayOfWeekObj();
		}

		public ILockout CreateLockout()
		{
			return new PC600.DAL.BusinessEntities.Lockout();
		}

		public ISupervisedEmployee CreateSupervisedEmployee()
		{
			return new PC600.Infrastructure.BusinessEntities.SupervisedEmployee();
		}

		public ISupervisorOverride CreateSupervisorOverride()
		{
			return new PC600.DAL.BusinessEntities.SupervisorOverride();
		}

		public ISupervisorOverrideCode CreateSupervisorOverrideCode()
		{
			return new PC600.DAL.BusinessEntities.SupervisorOverrideCode();
		}

		public ITransactionType CreateTransactionType()
		{
			return new PC600.Infrastructure.BusinessEntities.TransactionType();
		}

		public IBenefit CreateBenefit()
		{
			return new PC600.Infrastructure.BusinessEntities.Benefit();
		}

		public IFingerprintTemplate CreateFingerprintTemplate()
		{
			return new PC600.DAL.BusinessEntities.FingerprintTemplate();
		}

		public IFingerprintFMD CreateFingerprintFMD()
		{
			return new PC600.DAL.BusinessEntities.FingerprintFMD();
		}

		public ISystemInfo CreateSystemInfo()
		{
			return new PC600.DAL.BusinessEntities.SystemInfo();
		}

		public IEventLogItem CreateEventLogItem()
		{
			return new PC600.DAL.BusinessEntities.EventLogItem();
		}

		public ICompany CreateCompany()
		{
			return new PC600.DAL.BusinessEntities.Company();
		}

		public IEmployeeClass SupervisorClass
		{
			get
			{
				// If no class with the Supervisor ID exists, null is stored, so the next read
				// queries the data service again instead of caching the miss.
				return m_supervisor ??
				(m_supervisor = RootWorkItem.Services.Get<IDataService>().GetEmployeeClasses().Where(
							n => n.EmployeeClassID == EmployeeClassification.Supervisor).FirstOrDefault());
			}
		}

		public IEmployeeClass RegularClass
		{
			get
			{
				// Same lazy lookup as SupervisorClass, matching the Regular classification
				// instead.
				return m_regular ??
				(m_regular = RootWorkItem.Services.Get<IDataService>().GetEmployeeClasses().Where(
							n => n.EmployeeClassID == EmployeeClassification.Regular).FirstOrDefault());
			}
		}

		public void ClearEmployeeClasses()
		{
			// Forces the next read of either property to reload from the data service, for example
			// after the stored classes change.
			m_regular = m_supervisor = null;
		}

		public ISystemInfo CreateSystemInfo(string xml)
		{
			// The serializer targets the concrete SystemInfo type, so the XML must match that
			// class's serialized shape.
			var xs = new XmlSerializer(typeof(PC600.DAL.BusinessEntities.SystemInfo));
			using (var tr = new StringReader(xml))
			{
				// The reader is disposed when the using block exits, after deserialization
				// finishes.
				return xs.Deserialize(tr) as PC600.DAL.BusinessEntities.SystemInfo;
			}
		}

		public IDataTransactionCommand CreateDataTransactionCommand(PC600.DataTransactionAction action, bool erasePunches)
		{
			// Builds a command from an action and the flag for erasing punches.
			return new DataTransactionCommand(action, erasePunches);
		}

		public IDataTransactionCommand CreateDataTransactionCommandFromXml(string xml)
		{
			// Builds a command from its XML form, leaving parsing to the DataTransactionCommand
			// constructor.
			return new DataTransactionCommand(xml);
		}
	}
}
