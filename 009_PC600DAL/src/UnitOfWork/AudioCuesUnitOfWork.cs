/*
 * Queues audio cue changes through BaseUnitOfWork. Each queued insert, update and delete is mapped
 * to the matching DataProvider row call on the connection that Commit opened.
 */
using PC600.DAL.Tables;
using System.Data.SqlServerCe;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    internal class AudioCuesUnitOfWork : BaseUnitOfWork<IAudioCue>
    {
        protected override void ValidateData(IAudioCue item)
        {
            OpenNETCF.IoC.RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IAudioCue item, SqlCeConnection connection)
        {
            // Each Perform method returns the provider's result unchanged; Commit tests only the
            // last such value for being positive.
            return DataProvider.InsertAudioCueRow(item, connection);
        }

        protected override int PerformUpdate(IAudioCue item, SqlCeConnection connection)
        {
            return DataProvider.UpdateAudioCueRow(item, connection);
        }

        protected override int PerformDelete(IAudioCue item, SqlCeConnection connection)
        {
            return DataProvider.DeleteAudioCueRow(item, connection);
        }
    }
}
