/*
 * Empty marker attribute with no members, applied to helper methods.
 */
using System;

namespace Pegasus.Opera2016.DataHelpers.Attributes
{
    public class DataHelperMethodAttribute : Attribute
    {
    }
}
