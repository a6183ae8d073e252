/*
 * Exception carrying an optional message, with no members beyond those of Exception.
 */
using System;

namespace ObreLor.Data.Records.Exceptions
{
    public class NotEnoughFreeSpace : Exception
    {
        public NotEnoughFreeSpace() : base() { }
        public NotEnoughFreeSpace(string message) : base(message) { }
    }
}
