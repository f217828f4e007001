/*
 * A distinct Exception subclass with the three usual constructors and no added members, so
 * handlers can catch it apart from other exceptions.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCommonClasses
{
    public class DipValidationException : Exception
    {
        public DipValidationException()
        {
        }

        public DipValidationException(string message)
                    : base(message)
        {
        }

        public DipValidationException(string message, Exception inner)
                    : base(message, inner)
        {
        }
    }
}
