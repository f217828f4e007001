/*
 * Creates one configuration service and one session service per instance and exposes them to
 * remote callers, with the null lease keeping the object alive indefinitely.
 */
using Pegasus.Opera3SE.Commands;
using System;

namespace Pegasus.Opera3SE.CoreExtra
{
    public class CoreExtraObjects : MarshalByRefObject, ICoreExtraObjects
    {
        public ICoreExtraConfiguration ExtraConfiguration { get; }

        public ICoreExtraSessions ExtraSessions { get; }

        public CoreExtraObjects()
        {
            ExtraConfiguration = new CoreExtraConfiguration();       
            ExtraSessions = new CoreExtraSessions();
        }

        public override object InitializeLifetimeService() { return null; }
    }
}
