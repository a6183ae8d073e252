/*
 * Defines an exception type whose two constructors only forward to the base Exception, with or
 * without a message.
 */
using System;

namespace ObreLor.Data.Records
{
    public class NotEnoughFreeSpaceException : Exception
    {
        public NotEnoughFreeSpaceException()
            : base()
        { 
        
        }

        public NotEnoughFreeSpaceException(string message)
            : base(message)
        { 
        
        }
    }
}
