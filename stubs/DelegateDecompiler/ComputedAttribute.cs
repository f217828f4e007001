// Stand-in for the DelegateDecompiler package (not served here): the attribute that marks a member
// whose body is to be inlined into LINQ queries. Only the members the project calls.
using System;

namespace DelegateDecompiler
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class ComputedAttribute : Attribute
    {
    }
}
