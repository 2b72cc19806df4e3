/*
 * Defines three transaction actions numbered 0 to 2, each with an alias sharing its value. It also
 * defines an interface exposing one action and an ErasePunches flag.
 */
using System;
using OpenNETCF.Schedule;

namespace PC600
{
    public enum DataTransactionAction
    {
        Start,
        Complete,
        Cancel,
        StartTransaction = Start,
        StopTransaction = Complete,
        CancelTransaction = Cancel
    }
}

namespace PC600.Data
{
    public interface IDataTransactionCommand 
    {
        bool ErasePunches { get; }
        DataTransactionAction Action { get; }
    }
}
