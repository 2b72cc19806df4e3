/*
 * Exception thrown by employee validation; it carries only a message and implements
 * IDataException.
 */
using System;
using PC600.Infrastructure.Exceptions;
namespace PC600.DAL.UnitOfWork
{
    public class InvalidEmployeeException : Exception,IDataException
    {
        public InvalidEmployeeException(string message)
            : base(message)
        {
        }
    }
}
