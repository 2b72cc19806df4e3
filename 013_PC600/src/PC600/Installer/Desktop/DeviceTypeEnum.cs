/*
 * Names the six device models that code can select between.
 */
using System.Xml.Serialization;

namespace PC600.Installer.Desktop
{
    public enum DeviceTypeEnum
    {
        PC600,
        PC700,
        AS1000,
        CT70,
        CT72,
        CT74,
    }
}
