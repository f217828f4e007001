// Stand-in for the Microsoft.Extensions.DiagnosticAdapter package (its served builds cannot make
// their proxies on .NET 10): the attribute naming the diagnostic event a listener method handles.
using System;

namespace Microsoft.Extensions.DiagnosticAdapter
{
    [AttributeUsage(AttributeTargets.Method)]
    public class DiagnosticNameAttribute : Attribute
    {
        public DiagnosticNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
