/*
 * Exception built from a message alone and also marked by the IDataException interface.
 */
using System;
using PC600.Infrastructure.Exceptions;

namespace PC600.DAL.Services
{
    public class DatabaseEmptyException : Exception, IDataException
    {
        public DatabaseEmptyException(string message)
            : base(message)
        {
        }
    }
}
