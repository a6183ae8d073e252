/*
 * A parameterless exception type for a bad sample header offset, carrying no message.
 */
using System;

namespace ObreLor.Sound
{
    class InvalidSampleHeaderOffsetException : Exception
    {
        public InvalidSampleHeaderOffsetException()
        {
        }
    }
}
