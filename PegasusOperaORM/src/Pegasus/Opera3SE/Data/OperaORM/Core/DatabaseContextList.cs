/*
 * Process-wide registry that maps each connection string to the context most recently registered
 * with it, keeping earlier contexts in a stack along with a usage count. CoreContext registers
 * after opening and unregisters before switching string or disposing. All access goes through
 * ContextsLock. GetMyContext lets code holding any DbContext find the CoreContext currently
 * registered for the same string.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.OperaORM.Core
{
    using System = global::System;
    static class DatabaseContextList
    {
        /// <summary>
        /// Keyed by the exact connection string text, so two strings that differ only in spacing or
        /// key order are separate entries.
        /// </summary>
        static Dictionary<string, ApplicationContext> Contexts { get; set; } = new Dictionary<string, ApplicationContext>();

        /// <summary>
        /// Context is the current registration; Older holds the contexts it replaced, newest last,
        /// and UsageCount counts all of them.
        /// </summary>
        class ApplicationContext
        {
            public ApplicationContext(CoreContext context)
            {
                Context = context;
                UsageCount = 1;
            }

            public CoreContext Context
            {
                get;
                set;
            }

            public int UsageCount
            {
                get;
                set;
            }

            public List<CoreContext> Older { get; } = new List<CoreContext>();
        }

        /// <summary>
        /// Guards Contexts and every ApplicationContext inside it; all three public methods take
        /// it.
        /// </summary>
        static object ContextsLock = new object();




        static public void RegisterContext(CoreContext context)
        {
            string connectionString = context.Database.Connection.ConnectionString;

            lock (ContextsLock)
            {
                // Empty strings are never stored, so GetMyContext returns null for a context with
                // no connection string.
                if (!string.IsNullOrEmpty(connectionString))
                {
                    if (Contexts.ContainsKey(connectionString))
                    {
                        var useDataContext = Contexts[connectionString];
                        // Example: A registers for string S, giving Context A and count 1. B then
                        // registers for S, so A moves to Older, Context becomes B and count
                        // becomes 2.
                        useDataContext.Older.Add(useDataContext.Context);
                        useDataContext.Context = context;
                        useDataContext.UsageCount++;
                    }
                    else
                    {
                        var newStoredContext = new ApplicationContext(context);
                        Contexts.Add(connectionString, newStoredContext);
                    }
                }
            }
        }


        static public void UnregisterContext(CoreContext context)
        {
            // Any failure, such as reading the connection string of a context being disposed, is
            // swallowed so callers like Dispose never fail here.
            try
            {
                string connectionString = context.Database.Connection.ConnectionString;
                lock (ContextsLock)
                {
                    if (!string.IsNullOrEmpty(connectionString))
                    {
                        if (Contexts.ContainsKey(connectionString))
                        {
                            var stored = Contexts[connectionString];
                            // Continuing the example: unregistering B, the current context,
                            // restores A and leaves count 1. Unregistering A while B is current
                            // just removes A from Older.
                            if (ReferenceEquals(stored.Context, context) && stored.Older.Count > 0)
                            {
                                stored.Context = stored.Older[stored.Older.Count - 1];
                                stored.Older.RemoveAt(stored.Older.Count - 1);
                            }
                            else
                                stored.Older.Remove(context);
                            // The count drops for any context whose string has an entry, and the
                            // entry is removed once it falls below 1.
                            Contexts[connectionString].UsageCount--;
                            if (Contexts[connectionString].UsageCount < 1)
                                Contexts.Remove(connectionString);
                        }
                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// Returns the context registered for the same connection string
        /// NB is null if none is stored
        /// </summary>
        public static CoreContext GetMyContext(System.Data.Entity.DbContext context)
        {
            // Returns the current Context for the string, which need not be the context passed in.
            string connectionString = context.Database.Connection.ConnectionString;

            lock (ContextsLock)
            {
                if (Contexts.ContainsKey(connectionString))
                    return Contexts[connectionString].Context;
                else
                    return null;
            }

        }
    }
}
