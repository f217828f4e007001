// Stand-in for the Microsoft.Extensions.DiagnosticAdapter package (its served builds cannot make
// their proxies on .NET 10): SubscribeWithAdapter, which calls the target's [DiagnosticName]
// method for each event of that name, filling its parameters from the payload's properties of the
// same name (case ignored); a parameter with no matching property, or one of another type, gets
// its default value.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace System.Diagnostics
{
    public static class DiagnosticListenerExtensions
    {
        public static IDisposable SubscribeWithAdapter(this DiagnosticListener diagnostic, object target)
        {
            return diagnostic.Subscribe(new Microsoft.Extensions.DiagnosticAdapter.DiagnosticSourceAdapter(target));
        }
    }
}

namespace Microsoft.Extensions.DiagnosticAdapter
{
    internal sealed class DiagnosticSourceAdapter : IObserver<KeyValuePair<string, object>>
    {
        private readonly object _target;
        private readonly Dictionary<string, MethodInfo> _methods;

        public DiagnosticSourceAdapter(object target)
        {
            _target = target;
            _methods = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Select(m => (Method: m, Attribute: m.GetCustomAttribute<DiagnosticNameAttribute>()))
                .Where(m => m.Attribute != null)
                .GroupBy(m => m.Attribute.Name)
                .ToDictionary(g => g.Key, g => g.First().Method);
        }

        public void OnNext(KeyValuePair<string, object> value)
        {
            if (!_methods.TryGetValue(value.Key, out MethodInfo method))
            {
                return;
            }

            var payloadProperties = value.Value?.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance) ?? Array.Empty<PropertyInfo>();
            object[] arguments = method.GetParameters().Select(parameter =>
            {
                var property = payloadProperties.FirstOrDefault(p => string.Equals(p.Name, parameter.Name, StringComparison.OrdinalIgnoreCase));
                object argument = property?.GetValue(value.Value);
                if (argument != null && parameter.ParameterType.IsInstanceOfType(argument))
                {
                    return argument;
                }
                return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
            }).ToArray();

            try
            {
                method.Invoke(_target, arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }
    }
}
