/*
 * Another plain Exception subclass with the three usual constructors and no extra members, so
 * callers can catch this case on its own.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCommonClasses
{
    public class NoTransfersException : Exception
    {
        public NoTransfersException()
        {
        }

        public NoTransfersException(string message)
                    : base(message)
        {
        }

        public NoTransfersException(string message, Exception inner)
                    : base(message, inner)
        {
        }
    }
}
