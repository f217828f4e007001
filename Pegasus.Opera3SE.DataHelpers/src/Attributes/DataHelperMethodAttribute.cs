/*
 * Defines a marker attribute that carries no data or arguments.
 */
using System;

namespace Pegasus.Opera3SE.DataHelpers.Attributes
{
    public class DataHelperMethodAttribute : Attribute
    {
        public DataHelperMethodAttribute()
        {
        }
    }
}
