    /*
     * Builds the shared core services once and hands out pooled, per-command bundles of them. Init
     * must run first, because a CoreObjects constructor copies the shared sessions, messaging and
     * configuration instances and would otherwise hold nulls. GetCoreObjects takes a bundle from
     * the pool and gives it fresh logging and database objects for the caller's session,
     * correlation id and user, plus the shared activation. Return hands the bundle back to the
     * pool for reuse.
     */
    using Pegasus.Opera3SE.Commands;
    using System;
    using Pegasus.Opera3SE.CoreExtra;
using Pegasus.Opera3SE.ObjectPooling;
using Pegasus.Opera3SE.Logging;

namespace Pegasus.Opera3SE.Core
{
    internal static class CoreManager
        {
        private static CoreInternalMessaging _sharedCoreIM;
        private static CoreExternalMessaging _sharedCoreEM;
        private static CoreSessions _sharedCoreSessions;
        private static CoreActivation _sharedCoreActivation;
        private static CoreConfiguration _sharedCoreConfiguration;

        private static ObjectPool<CoreObjects> _pool;

        public static ICoreSessions SharedCoreSessions { get { return _sharedCoreSessions; } }
        public static ICoreInternalMessaging SharedCoreInternalMessaging { get { return _sharedCoreIM; } }
        public static ICoreActivation SharedCoreActivation { get { return _sharedCoreActivation; } }

        public static ICoreExternalMessaging SharedCoreExternalMessaging { get { return _sharedCoreEM; } }
        public static ICoreConfiguration SharedCoreConfiguration { get { return _sharedCoreConfiguration; } }

        /// <summary>
        /// Calling Init again replaces every shared instance and the pool itself, while bundles
        /// created earlier keep the old instances.
        /// </summary>
        public static void Init()
        {
            LoggingManager.Log().WriteInfo("CoreManager starting.");

            _sharedCoreIM = new CoreInternalMessaging();
            _sharedCoreEM = new CoreExternalMessaging();
            _sharedCoreSessions = new CoreSessions();
            _sharedCoreActivation = new CoreActivation();
            _sharedCoreConfiguration = new CoreConfiguration();
            _pool = new ObjectPool<CoreObjects>(5, 10);

            LoggingManager.Log().WriteInfo("CoreManager started.");
        }

        /// <summary>
        /// Each call replaces the bundle's logging and database objects, so neither carries over
        /// from the previous borrower; the correlation id becomes the database object's cid.
        /// </summary>
        public static CoreObjects GetCoreObjects(string sid, string correlationId, string commandName, string userType, string userName)
        {
            CoreObjects coreObjects = _pool.GetObject();
            coreObjects.SetLogging(sid, correlationId, commandName);
            coreObjects.SetDBUser(sid, correlationId, userType, userName);
            coreObjects.ProtectActivation();
            return coreObjects;
        }

        internal static void Return(CoreObjects coreObjects)
        {
            _pool.ReturnObject(coreObjects);
        }
    }

    /// <summary>
    /// Bundle of core services handed to a command, exposed only through the ICoreObjects
    /// interface.
    /// </summary>
    public class CoreObjects : MarshalByRefObject, ICoreObjects, IPoolableObject, IDisposable
    {
        private ICoreSessions _coreSessions;
        private ICoreInternalMessaging _coreIM;
        private ICoreExternalMessaging _coreEM;
        private ICoreLogging _coreLogging;
        private ICoreDatabases _coreDatabases;
        private ICoreActivation _coreActivation;
        private ICoreConfiguration _coreConfiguration;

        ICoreSessions ICoreObjects.Sessions => _coreSessions;
        ICoreInternalMessaging ICoreObjects.InternalMessaging => _coreIM;
        ICoreLogging ICoreObjects.Logging => _coreLogging;
        ICoreDatabases ICoreObjects.Databases => _coreDatabases;
        ICoreActivation ICoreObjects.Activation => _coreActivation;
        ICoreExternalMessaging ICoreObjects.ExternalMessaging => _coreEM;
        ICoreConfiguration ICoreObjects.Configuration => _coreConfiguration;
        /// <summary>
        /// Only logging is cleared here, so databases and activation keep the previous borrower's
        /// objects until GetCoreObjects sets new ones.
        /// </summary>
        void IPoolableObject.OnReset() { _coreLogging = null; }
        /// <summary>
        /// Nothing is released, because the bundle is reused through the pool.
        /// </summary>
        void IDisposable.Dispose() { }

        /// <summary>
        /// Logging, databases and activation start as null and are filled in for each borrow by the
        /// setter methods below.
        /// </summary>
        public CoreObjects()
        {
            _coreSessions = CoreManager.SharedCoreSessions;
            _coreIM = CoreManager.SharedCoreInternalMessaging;
            _coreEM = CoreManager.SharedCoreExternalMessaging;
            _coreLogging = null;
            _coreDatabases = null;
            _coreActivation = null;
            _coreConfiguration = CoreManager.SharedCoreConfiguration;
        }

        /// <summary>
        /// Called once whenever a command is retrieved from the pool.
        /// </summary>
        internal void SetLogging(string sid, string correlationId, string commandName)
        {
            _coreLogging = new CoreLogging(sid, correlationId, commandName);
        }

        /// <summary>
        /// Requires SetLogging first; until then _coreLogging is null and this throws
        /// NullReferenceException.
        /// </summary>
        internal void PreventLogAutoDiscard()
        {
            _coreLogging.PreventLogAutoDiscard();
        }

        /// <summary>
        /// Called once whenever a command is retrieved to use CoreLogging Get()
        /// </summary>
        internal string GetFinalLog()
        {
            // The as-cast yields null after OnReset, so this must run before the bundle is
            // returned.
            return (_coreLogging as CoreLogging).GetFinalLog();
        }

        /// <summary>
        /// Called once whenever a command is retrieved from the pool.
        /// </summary>
        internal void SetDBUser(string sid, string cid, string userType, string userName)
        {
            _coreDatabases = new CoreDatabases(sid, cid, userType, userName);
        }

        /// <summary>
        /// Called once whenever a command is retrieved from the pool.
        /// </summary>
        internal void ProtectActivation()
        {
            // Every bundle receives the same shared activation object rather than its own copy.
            _coreActivation = CoreManager.SharedCoreActivation;
        }

        /// <summary>
        /// A null lease keeps the remote bundle alive indefinitely.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }

    }
}
