/*
 * Handles message-list entries for the base unit of work. The insert, update and delete hooks each
 * forward the message and the SqlCe connection they receive to the matching message-list method on
 * DataProvider. They return its integer result without interpretation, and errors raised by the
 * provider reach the caller unchanged.
 */
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class MessageListUnitOfWork : BaseUnitOfWork<IMessage>
    {
        protected override void ValidateData(IMessage item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IMessage item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.InsertMessageListRow(item, connection);
        }

        protected override int PerformUpdate(IMessage item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.UpdateMessageListRow(item, connection);
        }

        protected override int PerformDelete(IMessage item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.DeleteMessageListRow(item, connection);
        }
    }
}
