/*
 * Exposes one settable, parameterless Action property that implementing types must provide.
 */
using System;

namespace Pegasus.Opera3SE.SAM.Interface
{
    public interface IClosable
    {
        Action CloseAction { get; set; }
    }
}
