/*
 * Exception that tip validation throws; it holds only a message and implements IDataException.
 */
using System;
using PC600.Infrastructure.Exceptions;

namespace PC600.DAL.UnitOfWork
{
    public class InvalidTipException : Exception,IDataException
    {
        public InvalidTipException(string message)
            : base(message)
        {
        }
    }
}
