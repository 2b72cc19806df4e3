/*
 * Same columns and EmployeeID key as CustomMessages, under the name CustomMessagesBackup.
 */
namespace PC600.DAL.Tables
{
    class CustomMessagesBackupTable : CustomMessagesTable
    {
        public override string Name { get { return "CustomMessagesBackup"; } }
    }
}
