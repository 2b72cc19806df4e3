using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using OpenNETCF.IoC;
using PC600;
using PC600.Data;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using Xunit;

namespace PC600.Tests.DAL
{
    // Runs as the program does (MONO_IOMAP=all: \FlashDisk\PC600.sdf is /FlashDisk/PC600.sdf): the
    // modules in PC600.dll (011 services), then PC600.DAL.Module, on an empty folder.
    public class DalModuleTests
    {
        class Command : IDataTransactionCommand
        {
            public bool ErasePunches { get; set; }
            public DataTransactionAction Action { get; set; }
        }

        static IDataService StartDal()
        {
            Modules.Start(new PC600.Infrastructure.Module(), new PC600.DAL.Module());
            return RootWorkItem.Services.Get<IDataService>();
        }

        static void ReplaceTable(string xml)
        {
            var transaction = RootWorkItem.Services.Get<IDataTransactionService>();
            transaction.ProcessCommand(new Command { Action = DataTransactionAction.Start });
            transaction.WriteTableData(xml, null, true);
            transaction.ProcessCommand(new Command { Action = DataTransactionAction.Complete });
        }

        static IPunch AddEmployeeAndPunch(IDataService data, DateTime time)
        {
            ReplaceTable("<table name=\"TransactionTypes\"><entity><TransactionTypeID>0</TransactionTypeID><TransactionTypeDisplay>Punch</TransactionTypeDisplay></entity></table>");
            ReplaceTable("<table name=\"Employees\"><entity><EmployeeID>7</EmployeeID><GUID>" + Guid.NewGuid() +
                "</GUID><FirstName>Ann</FirstName><LastName>Lee</LastName><EmployeeClassID>1</EmployeeClassID></entity></table>");
            var employee = data.GetEmployeeByID(7);
            var punch = data.CreateRegistrationForEmployee(employee, time, 0, TransactionTypes.Punch);
            data.AddPunch(punch);
            // the local store writes the punch on its own thread
            for (int i = 0; i < 100 && data.GetPunchesByID(7).Length == 0; i++)
                Thread.Sleep(100);
            return punch;
        }

        [Fact]
        public void CreatesDatabaseAndSystemInfoWithTheMacAsSerial()
        {
            var data = StartDal();

            Assert.True(File.Exists("/FlashDisk/PC600.sdf"));
            var info = data.GetSystemInfo();
            Assert.NotNull(info);
            Assert.Equal(RootWorkItem.Services.Get<IDeviceService>().MACAddress, info.DeviceSerialNumber);
        }

        [Fact]
        public void PunchComesBackAndDuplicateInSameMinuteIsRefused()
        {
            var data = StartDal();
            var time = DateTime.Today.AddHours(10).AddSeconds(10);
            var punch = AddEmployeeAndPunch(data, time);

            Assert.Equal(punch.GUID, data.GetPunchesByID(7).Single().GUID);
            Assert.Equal(punch.GUID, data.GetPendingPunches().Single().GUID);

            var second = data.CreateRegistrationForEmployee(data.GetEmployeeByID(7), time.AddSeconds(30), 0, TransactionTypes.Punch);
            var result = data.AddPunch(second);
            Assert.Equal(PunchStatus.Deny, result.LastPunchType);
            Thread.Sleep(500);
            Assert.Single(data.GetPunchesByID(7));
        }

        [Fact]
        public void TableReplacedThroughDataTransactionReadsBack()
        {
            var data = StartDal();
            ReplaceTable("<table name=\"TransactionTypes\"><entity><TransactionTypeID>0</TransactionTypeID><TransactionTypeDisplay>Punch</TransactionTypeDisplay></entity>" +
                "<entity><TransactionTypeID>1</TransactionTypeID><TransactionTypeDisplay>Transfer</TransactionTypeDisplay></entity></table>");

            Assert.Equal("Transfer", data.GetTransactionTypeByID(1).TransactionTypeDisplay);
            Assert.Equal("Punch", data.GetTransactionTypeByID(0).TransactionTypeDisplay);
        }

        [Fact]
        public void MarkEntitiesAsSentByTransactionIdStampsSentToHost()
        {
            var data = StartDal();
            var punch = AddEmployeeAndPunch(data, DateTime.Today.AddHours(9));
            var provider = RootWorkItem.Services.Get<IDataProvider>();

            provider.MarkEntitiesAsSentByTransactionId("Punches", new[] { punch.TransactionID.ToString() });

            using (var cmd = provider.GetDatabaseConnection().CreateCommand())
            {
                cmd.CommandText = "SELECT SentToHost FROM Punches WHERE TransactionID = " + punch.TransactionID;
                Assert.IsType<DateTime>(cmd.ExecuteScalar());
            }
        }
    }
}
