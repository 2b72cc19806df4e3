/*
 * Reads the device serial number and the database version, both as strings.
 */
namespace PC600.Updater.Interfaces
{
    public interface IDataService
    {
        string GetDeviceSerialNumber();
        string GetDatabaseVersion();
    }
}
