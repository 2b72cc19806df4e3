/*
 * Processes data transaction commands and writes table data from XML text, an XDocument or typed
 * entity sequences, with InProcess reporting busy state.
 */
using System.Collections.Generic;
using PC600.Data;
using System.Xml.Linq;

namespace PC600.Infrastructure.Services
{
    public interface IDataTransactionService
    {
        bool InProcess { get; }
        void ProcessCommand(IDataTransactionCommand command);
        /// <summary>
        /// readOnlyFields names columns the write should leave out; only this string overload takes
        /// a useTransaction switch.
        /// </summary>
        void WriteTableData(string xml, string[] readOnlyFields, bool useTransaction);
        void WriteTableData(XDocument document, string[] readOnlyFields);
        void WriteTableData<TEntity>(string tableName, IEnumerable<TEntity> items);
        void WriteTableData<TEntity>(string tableName, IEnumerable<TEntity> items, string[] readOnlyFields);
    }
}
