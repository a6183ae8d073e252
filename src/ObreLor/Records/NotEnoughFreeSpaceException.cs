/*
 * Exception with a fixed message that reports insufficient free space.
 */
using System;

namespace ObreLor.Records
{
    public class NotEnoughFreeSpaceException : Exception
    {
        public NotEnoughFreeSpaceException() : base("Not enough free space") { }
    }
}
