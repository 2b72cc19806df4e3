// Stand-in for the terminal host server (the hosted V3 asynchronous terminal service), written from the
// callers in this tree (015 AsyncTerminalServiceV3Proxy / AsyncTerminalServiceClient, 014 WCFDataService):
// SOAP 1.1 over HTTPS at https://127.0.0.1:<port>/v2/asyncterminalservice.svc (the terminal asks its hostedWebServer
// on HTTPS's own port, 443), the bodies read and written with 015's own wire types (XmlSerializer), the terminal known
// by its SerialNumber header; an operation it does not serve answers a SOAP fault.
// It answers from a data file (HostData.xml: terminals, settings and the tables a terminal downloads) and keeps
// what terminals send (punches, deleted punches, tips, finger templates, settings, versions, sync times) in a store
// file. Its times are UTC, as the terminal's time service takes the host's times.
// HTTPS: Mono's HttpListener takes the certificate of port N from <ApplicationData>/.mono/httplistener/N.cer/.pvk;
// if absent one is made here for CN=127.0.0.1, by a stand-in issuer put into this user's trusted roots (Mono's
// new-certs store), so the client's chain check (and 014's CertPolicy) sees no problem.
// Usage: mono TerminalHost.exe [port=443] [data file=HostData.xml beside the exe] [store file=HostStore.xml beside it]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using PC600.WCF.V3;
using Environment = PC600.WCF.V3.Environment;

namespace TerminalHost
{
    [XmlRoot(Namespace = Host.Entities), XmlType(Namespace = Host.Entities)]
    public class HostData
    {
        public string[] Terminals;          // serial numbers the host knows; "*" knows every terminal
        public string[] RecoverTerminals;   // terminals told to send all their punches again (once)
        public SystemInfo Settings;         // settings of a terminal that has sent none
        public Company Company;
        public AudioCue[] AudioCues;
        public Benefit[] Benefits;
        public DayOfWeekObj[] DaysOfWeek;
        public Message[] Messages;
        public MessageRange[] MessageRanges;
        public SupervisorOverrideCode[] SupervisorOverrideCodes;
        public TransactionType[] TransactionTypes;
        public Department[] Departments;
        public EmployeeClass[] EmployeeClasses;
        public EmployeeType[] EmployeeTypes;
        public Environment[] Environments;
        public PayClass[] PayClasses;
        public Employee[] Employees;
        public SupervisedEmployee[] SupervisedEmployees;
        public CustomMessage[] CustomMessages;
        public EmployeeAllowedDepartment[] AllowedDepartments;
        public EmployeeBenefit[] EmployeeBenefits;
        public EnvironmentMessageRange[] EnvironmentMessageRanges;
        public Lockout[] Lockouts;
        public WorkedHours[] WorkedHours;
    }

    public class TerminalState
    {
        [XmlAttribute] public string Serial;
        public SystemInfo Settings;
        public string Version;
        public DateTime LastSync;
        public bool Recovered;
    }

    public class HostStore
    {
        public List<TerminalState> Terminals = new List<TerminalState>();
        public List<Punch> Punches = new List<Punch>();
        public List<Punch> DeletedPunches = new List<Punch>();
        public List<Tip> Tips = new List<Tip>();
        public List<CTFinger> Fingers = new List<CTFinger>();
        public List<Employee> Employees = new List<Employee>();   // added or changed by terminals
    }

    public class Host : IDisposable
    {
        public const string Entities = "http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities";
        const string Path = "/v2/asyncterminalservice.svc";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace SerialNs = "http://www.terminalhost.example/terminal";

        readonly HttpListener m_listener = new HttpListener();
        readonly string m_dataFile, m_storeFile;
        readonly object m_lock = new object();
        HostStore m_store;

        public static void Main(string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            var host = new Host(args.Length > 0 ? int.Parse(args[0]) : 443,
                args.Length > 1 ? args[1] : System.IO.Path.Combine(dir, "HostData.xml"),
                args.Length > 2 ? args[2] : System.IO.Path.Combine(dir, "HostStore.xml"));
            Console.WriteLine("Terminal host: {0} on {1}", host.m_dataFile, string.Join(" ", host.m_listener.Prefixes));
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public Host(int port, string dataFile, string storeFile)
        {
            m_dataFile = System.IO.Path.GetFullPath(dataFile);
            m_storeFile = System.IO.Path.GetFullPath(storeFile);
            m_store = File.Exists(m_storeFile) ? Read<HostStore>(m_storeFile) : new HostStore();
            EnsureCertificate(port);
            m_listener.Prefixes.Add("https://127.0.0.1:" + port + "/");
            m_listener.Start();
            new System.Threading.Thread(Listen) { IsBackground = true }.Start();
        }

        public HostStore Store { get { lock (m_lock) return m_store; } }

        public void Dispose()
        {
            m_listener.Close();
        }

        static T Read<T>(string file)
        {
            using (var stream = File.OpenRead(file))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        static void EnsureCertificate(int port)
        {
            string dir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
            string cer = System.IO.Path.Combine(dir, port + ".cer"), pvk = System.IO.Path.Combine(dir, port + ".pvk");
            if (File.Exists(cer) && File.Exists(pvk))
                return;
            Directory.CreateDirectory(dir);
            var issuerKey = new RSACryptoServiceProvider(2048);
            var issuer = new Mono.Security.X509.X509CertificateBuilder(3)
            {
                SerialNumber = BitConverter.GetBytes(DateTime.UtcNow.Ticks & long.MaxValue),
                IssuerName = "CN=Terminal host stand-in issuer " + port + " " + DateTime.UtcNow.Ticks,
                NotBefore = DateTime.UtcNow.AddDays(-1),
                NotAfter = DateTime.UtcNow.AddYears(10),
                SubjectPublicKey = issuerKey,
                Hash = "SHA256"
            };
            issuer.SubjectName = issuer.IssuerName;
            issuer.Extensions.Add(new Mono.Security.X509.Extensions.BasicConstraintsExtension { CertificateAuthority = true });
            var key = new RSACryptoServiceProvider(2048);
            var builder = new Mono.Security.X509.X509CertificateBuilder(3)
            {
                SerialNumber = BitConverter.GetBytes((DateTime.UtcNow.Ticks + 1) & long.MaxValue),
                IssuerName = issuer.SubjectName,
                SubjectName = "CN=127.0.0.1",
                NotBefore = issuer.NotBefore,
                NotAfter = issuer.NotAfter,
                SubjectPublicKey = key,
                Hash = "SHA256"
            };
            // the issuer goes into this user's trusted roots, as the terminal's CertHelper installs its host's CA
            Mono.Security.X509.X509StoreManager.NewCurrentUser.TrustedRoot.Import(new Mono.Security.X509.X509Certificate(issuer.Sign(issuerKey)));
            File.WriteAllBytes(cer, builder.Sign(issuerKey));
            new Mono.Security.Authenticode.PrivateKey { RSA = key }.Save(pvk);
        }

        void Listen()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext c;
                try { c = m_listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(c); c.Response.Close(); }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    try { c.Response.StatusCode = 500; c.Response.Close(); }
                    catch (ObjectDisposedException) { } // the host was stopped while it answered
                }
            }
        }

        void Handle(HttpListenerContext c)
        {
            if (c.Request.HttpMethod != "POST" || !c.Request.Url.AbsolutePath.Equals(Path, StringComparison.OrdinalIgnoreCase))
            {
                c.Response.StatusCode = 404;
                return;
            }
            var request = XDocument.Parse(new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd());
            var header = request.Root.Element(Soap + "Header");
            var serialElement = header == null ? null : header.Element(SerialNs + "SerialNumber");
            string serial = serialElement == null ? null : serialElement.Value;
            var body = request.Root.Element(Soap + "Body").Elements().First();
            string operation = body.Name.LocalName;

            var assembly = typeof(Punch).Assembly;
            Type requestType = assembly.GetType("PC600.WCF.V3." + operation + "Request");
            Type responseType = assembly.GetType("PC600.WCF.V3." + operation + "Response");
            var extra = new[] { typeof(WCFResponseBase) };
            var answer = new MemoryStream();
            using (var writer = XmlWriter.Create(answer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("s", "Envelope", Soap.NamespaceName);
                writer.WriteStartElement("s", "Body", Soap.NamespaceName);
                try
                {
                    if (requestType == null || responseType == null)
                        throw new NotSupportedException(operation);
                    object input;
                    using (var reader = body.CreateReader())
                        input = new XmlSerializer(requestType, extra).Deserialize(reader);

                    object response = Activator.CreateInstance(responseType);
                    FieldInfo resultField = responseType.GetFields()[0];
                    object result;
                    lock (m_lock)
                        result = Answer(operation, input, serial, resultField.FieldType);
                    resultField.SetValue(response, result);
                    Console.WriteLine("{0} {1} {2}", serial, operation, result is WCFResponseBase ? ((WCFResponseBase)result).Result : result);
                    new XmlSerializer(responseType, extra).Serialize(writer, response);
                }
                catch (NotSupportedException)
                {
                    // SOAP 1.1 fault: the terminal's client throws it as a CFFaultException
                    Console.WriteLine("{0} {1} fault: not served", serial, operation);
                    c.Response.StatusCode = 500;
                    writer.WriteStartElement("s", "Fault", Soap.NamespaceName);
                    writer.WriteElementString("faultcode", "s:Client");
                    writer.WriteElementString("faultstring", "The terminal host stand-in does not serve " + operation);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            c.Response.ContentType = "text/xml; charset=utf-8";
            c.Response.ContentLength64 = answer.Length;
            c.Response.OutputStream.Write(answer.GetBuffer(), 0, (int)answer.Length);
        }

        TerminalState Terminal(string serial, HostData data)
        {
            if (serial == null || !data.Terminals.Any(t => t == "*" || t == serial))
                return null;
            var state = m_store.Terminals.FirstOrDefault(t => t.Serial == serial);
            if (state == null)
                m_store.Terminals.Add(state = new TerminalState { Serial = serial });
            return state;
        }

        void Save()
        {
            using (var stream = File.Create(m_storeFile))
                new XmlSerializer(typeof(HostStore)).Serialize(stream, m_store);
        }

        object Answer(string operation, object input, string serial, Type resultType)
        {
            var data = Read<HostData>(m_dataFile);
            data.Employees = (data.Employees ?? new Employee[0]).Where(e => !m_store.Employees.Any(k => string.Equals(k.EmployeeGuid, e.EmployeeGuid, StringComparison.OrdinalIgnoreCase))).Concat(m_store.Employees).ToArray();
            if (operation == "IsAvailable")
                return true;

            var terminal = Terminal(serial, data);
            bool isCode = resultType == typeof(ResultCode);
            if (terminal == null)
                return isCode ? (object)ResultCode.TerminalDoesNotExist : Result(resultType, ResultCode.TerminalDoesNotExist);
            if (isCode)
                return Receive(operation, input, terminal, data);

            switch (operation)
            {
                case "GetDatabaseServerDateTime":
                    return new GetServerTimeResult { ServerTime = DateTime.UtcNow };
                case "UpdateRequired":
                    return new UpdateRequiredResult { UpdateRequired = File.GetLastWriteTimeUtc(m_dataFile) > terminal.LastSync };
                case "RecoverTerminalRequired":
                    return new RecoverTerminalRequiredResult { IsRecoveryRequired = Has(data.RecoverTerminals, serial) && !terminal.Recovered };
                case "RetrieveSystemInfo":
                    return new GetTerminalSystemInfoResult { Terminal = terminal.Settings ?? data.Settings };
                case "RetrieveCompany":
                    return new GetCompanyResult { Company = data.Company };
                case "RetrieveAllAudioCues":
                    return new GetAudioCuesResult { AudioCues = data.AudioCues ?? new AudioCue[0] };
                case "RetrieveAllBenefits":
                    return new GetBenefitsResult { Benefits = data.Benefits ?? new Benefit[0] };
                case "RetrieveAllDayOfWeekObjs":
                    return new GetDayOfWeekObjsResult { DayOfWeeks = data.DaysOfWeek ?? new DayOfWeekObj[0] };
                case "RetrieveAllMessages":
                    return new GetMessagesResult { Messages = data.Messages ?? new Message[0] };
                case "RetrieveAllMessageRanges":
                    return new GetMessageRangesResult { Ranges = data.MessageRanges ?? new MessageRange[0] };
                case "RetrieveAllSupervisorOverrideCodes":
                    return new GetSupervisorCodesResult { Codes = data.SupervisorOverrideCodes ?? new SupervisorOverrideCode[0] };
                case "RetrieveAllTransactionTypes":
                    return new GetTransactionTypesResult { Types = data.TransactionTypes ?? new TransactionType[0] };
                case "RetrieveAllDepartments":
                    return new GetDepartmentsResult { Departments = data.Departments ?? new Department[0] };
                case "RetrieveAllEmployeeClasses":
                    return new GetEmployeeClassesResult { Classes = data.EmployeeClasses ?? new EmployeeClass[0] };
                case "RetrieveAllEmployeeTypes":
                    return new GetEmployeeTypesResult { Types = data.EmployeeTypes ?? new EmployeeType[0] };
                case "RetrieveAllEnvironments":
                    return new GetEnvironmentsResult { Environments = data.Environments ?? new Environment[0] };
                case "RetrieveAllPayClasses":
                    return new GetPayclassesResult { Payclasses = data.PayClasses ?? new PayClass[0] };
                case "RetrieveAllEmployees":
                    return new GetEmployeesResult { Employees = data.Employees ?? new Employee[0] };
                case "RetrieveAllSupervisedEmployees":
                    return new GetSupervisedEmployeesResult { Mappings = data.SupervisedEmployees ?? new SupervisedEmployee[0] };
                case "RetrieveAllCustomMessages":
                    return new GetCustomMessagesResult { Messages = data.CustomMessages ?? new CustomMessage[0] };
                case "RetrieveAllEmployeeAllowedDepartments":
                    return new GetAllowedDepartmentsResult { Departments = data.AllowedDepartments ?? new EmployeeAllowedDepartment[0] };
                case "RetrieveAllEmployeeBenefits":
                    return new GetEmployeeBenefitsResult { Benefits = data.EmployeeBenefits ?? new EmployeeBenefit[0] };
                case "RetrieveAllEnvironmentMessageRanges":
                    return new GetEnvironmentMessageRangesResult { Ranges = data.EnvironmentMessageRanges ?? new EnvironmentMessageRange[0] };
                case "RetrieveAllLockouts":
                    return new GetLockoutsResult { Lockouts = data.Lockouts ?? new Lockout[0] };
                case "RetrieveAllWorkedHours":
                    return new GetWorkedHoursResult { Hours = (data.Employees ?? new Employee[0]).Select(e => Hours(data, e.EmployeeGuid)).ToArray() };
                case "SyncFingerTemplates":
                    return new SyncFingerTemplatesResult { Fingers = m_store.Fingers.ToArray() };
                case "AddOfflinePunches":
                    return new AddOfflinePunchesResult { Responses = ((AddOfflinePunchesRequest)input).Registrations.Select(p => p.PunchGuid + "," + (int)Keep(p)).ToArray() };
                case "AddRegistration":
                    return AddRegistration(((AddRegistrationRequest)input).Registration, data);
                case "GetEmployeeInquiry":
                    return Inquiry(((GetEmployeeInquiryRequest)input).employeeGuid, data);
                case "GetLastPunch":
                    return new GetLastPunchResult { Punch = LastPunch(((GetLastPunchRequest)input).EmployeeGuid) };
                case "RetrieveEmployeeRegistrations":
                    return new GetEmployeeRegistrationsResult { Punches = PunchesOf(((RetrieveEmployeeRegistrationsRequest)input).employeeGuid).ToArray() };
                case "AddEmployee":
                case "UpdateEmployee":
                    var employee = input is AddEmployeeRequest ? ((AddEmployeeRequest)input).Employee : ((UpdateEmployeeRequest)input).Employee;
                    m_store.Employees.RemoveAll(k => string.Equals(k.EmployeeGuid, employee.EmployeeGuid, StringComparison.OrdinalIgnoreCase));
                    m_store.Employees.Add(employee);
                    Save();
                    return Result(resultType, ResultCode.Success);
            }
            throw new NotSupportedException(operation);
        }

        static bool Has(string[] list, string serial)
        {
            return list != null && list.Contains(serial);
        }

        static object Result(Type resultType, ResultCode code)
        {
            var result = Activator.CreateInstance(resultType) as WCFResponseBase;
            if (result != null)
                result.Result = code;
            return result;
        }

        // the operations that send something and answer a bare ResultCode
        ResultCode Receive(string operation, object input, TerminalState terminal, HostData data)
        {
            switch (operation)
            {
                case "AddTip":
                    var tip = ((AddTipRequest)input).Tip;
                    if (!m_store.Tips.Any(t => t.TipGuid == tip.TipGuid))
                        m_store.Tips.Add(tip);
                    break;
                case "DeleteRegistration":
                    var punch = m_store.Punches.FirstOrDefault(p => p.PunchGuid == ((DeleteRegistrationRequest)input).registration.PunchGuid);
                    if (punch == null)
                        return ResultCode.RegistrationDoesNotExist;
                    m_store.Punches.Remove(punch);
                    m_store.DeletedPunches.Add(punch);
                    break;
                case "UpdateSystemInfo":
                    terminal.Settings = ((UpdateSystemInfoRequest)input).Info;
                    break;
                case "UpdateTerminalVersion":
                    terminal.Version = ((UpdateTerminalVersionRequest)input).version;
                    break;
                case "UpdateFingerTemplates":
                    foreach (var finger in ((UpdateFingerTemplatesRequest)input).Fingers ?? new CTFinger[0])
                    {
                        m_store.Fingers.RemoveAll(f => f.GUID == finger.GUID);
                        m_store.Fingers.Add(finger);
                    }
                    break;
                case "FinalizeSync":
                    terminal.LastSync = DateTime.UtcNow;
                    terminal.Recovered = Has(data.RecoverTerminals, terminal.Serial);
                    break;
                default:
                    throw new NotSupportedException(operation);
            }
            Save();
            return ResultCode.Success;
        }

        ResultCode Keep(Punch punch)
        {
            if (m_store.Punches.Any(p => p.PunchGuid == punch.PunchGuid))
                return ResultCode.RegistrationGuidExists;
            // The host decides the direction: the employee's punches alternate In (0) and Out (1).
            var last = LastPunch(punch.EmployeeGuid);
            punch.VerifiedDirection = (short)(last != null && last.VerifiedDirection == 0 ? 1 : 0);
            punch.VerifiedDirectionSpecified = true;
            m_store.Punches.Add(punch);
            Save();
            return ResultCode.Success;
        }

        IEnumerable<Punch> PunchesOf(string employeeGuid)
        {
            return m_store.Punches.Where(p => string.Equals(p.EmployeeGuid, employeeGuid, StringComparison.OrdinalIgnoreCase)).OrderBy(p => p.RecordedOn);
        }

        Punch LastPunch(string employeeGuid)
        {
            return PunchesOf(employeeGuid).LastOrDefault();
        }

        AddPunchResult AddRegistration(Punch punch, HostData data)
        {
            if (!(data.Employees ?? new Employee[0]).Any(e => string.Equals(e.EmployeeGuid, punch.EmployeeGuid, StringComparison.OrdinalIgnoreCase)))
                return new AddPunchResult { Result = ResultCode.EmployeeDoesNotExist };
            if (m_store.Punches.Any(p => p.PunchGuid == punch.PunchGuid))
                return new AddPunchResult { Result = ResultCode.DuplicatePunch };
            var last = LastPunch(punch.EmployeeGuid);
            Keep(punch);
            return new AddPunchResult
            {
                RegFunction = punch.VerifiedDirection == 0 ? PC600.WCF.V3.Models.RegFunction.In : PC600.WCF.V3.Models.RegFunction.Out,
                PreviousPunchDateTime = last == null ? (DateTime?)null : last.RecordedOn,
                Hours = Hours(data, punch.EmployeeGuid),
                Benefits = Benefits(data, punch.EmployeeGuid)
            };
        }

        GetEmployeeInquiryResult Inquiry(string employeeGuid, HostData data)
        {
            var employee = (data.Employees ?? new Employee[0]).FirstOrDefault(e => string.Equals(e.EmployeeGuid, employeeGuid, StringComparison.OrdinalIgnoreCase));
            if (employee == null)
                return new GetEmployeeInquiryResult { Result = ResultCode.EmployeeDoesNotExist };
            return new GetEmployeeInquiryResult
            {
                Inquiry = new EmployeeInquiry { LastPunch = LastPunch(employeeGuid), WorkedHours = Hours(data, employeeGuid), Benefits = Benefits(data, employeeGuid) }
            };
        }

        static EmployeeBenefit[] Benefits(HostData data, string employeeGuid)
        {
            return (data.EmployeeBenefits ?? new EmployeeBenefit[0]).Where(b => string.Equals(b.EmployeeGuid, employeeGuid, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        // Hours of the data file's last period, and this period's from the In/Out pairs the host holds since the
        // start of the week.
        WorkedHours Hours(HostData data, string employeeGuid)
        {
            var employee = data.Employees.First(e => string.Equals(e.EmployeeGuid, employeeGuid, StringComparison.OrdinalIgnoreCase));
            var given = (data.WorkedHours ?? new WorkedHours[0]).FirstOrDefault(w => w.EmployeeID == employee.EmployeeID);
            DateTime weekStart = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);
            double hours = 0;
            DateTime? inAt = null;
            foreach (var p in PunchesOf(employeeGuid).Where(p => p.RecordedOn >= weekStart))
            {
                if (p.VerifiedDirection == 0)
                    inAt = p.RecordedOn;
                else if (inAt.HasValue)
                {
                    hours += (p.RecordedOn - inAt.Value).TotalHours;
                    inAt = null;
                }
            }
            return new WorkedHours
            {
                AsOf = DateTime.UtcNow, AsOfSpecified = true,
                EmployeeGuid = employee.EmployeeGuid,
                EmployeeID = employee.EmployeeID, EmployeeIDSpecified = true,
                HoursLastPeriod = given == null ? 0 : given.HoursLastPeriod, HoursLastPeriodSpecified = true,
                HoursThisPeriod = Math.Round((decimal)hours, 2), HoursThisPeriodSpecified = true
            };
        }
    }
}
