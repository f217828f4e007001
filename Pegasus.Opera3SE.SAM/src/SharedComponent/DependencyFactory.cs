using System;
using System.Collections.Generic;

namespace SharedComponent.SAM.InversionOfControl
{
    /// <summary>
    /// The application's service locator: the start (App) registers one instance per contract
    /// (data repository, controller, message box service) and the view models resolve them.
    /// </summary>
    public static class DependencyFactory
    {
        private static readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();

        public static void RegisterInstance<T>(T instance)
        {
            lock (Instances)
            {
                Instances[typeof(T)] = instance;
            }
        }

        public static T Resolve<T>()
        {
            lock (Instances)
            {
                object instance;
                if (Instances.TryGetValue(typeof(T), out instance))
                {
                    return (T)instance;
                }
            }
            throw new InvalidOperationException("No instance registered for " + typeof(T).FullName + ".");
        }
    }
}
