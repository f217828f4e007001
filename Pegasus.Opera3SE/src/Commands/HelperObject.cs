using System;
using System.Diagnostics;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Logging;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// The debugger shows the description as the value and the name as the label.
    /// </summary>
    [DebuggerDisplay("{Description,nq}", Name = "{Name,nq}")]
    sealed internal class HelperObject : MarshalByRefObject
    {
        internal string Name { get; private set; }
        internal string Description { get; private set; }
        internal string SequenceName { get; private set; }
        internal int SequenceOrder { get; private set; }
        internal string AssemblyDetails { get; private set; }
        private IServerHelper implementation;

        public HelperObject(IServerHelper helper, IServerHelperData metadata, string assemblyDetails)
        {
            implementation = helper;
            Name = metadata.Name;
            Description = metadata.Description;
            SequenceName = metadata.SequenceName;
            SequenceOrder = metadata.SequenceOrder;
            AssemblyDetails = assemblyDetails;
            string message = $"Helper loaded\nName: {Name}";
            Logging.LoggingManager.Log().WriteTrace(message);
        }

        internal MessageBase Execute(CommonRequestHeader header, MessageBase details,
            ICoreObjects coreObjectsInstance)
        {
            // Stays unsuccessful unless the helper returns a response, so any exception yields
            // this failure message.
            MessageBase response = new SimpleMessage { Success = false };

            try
            {
                // A fresh instance is created for each call, so the helper type needs a public
                // parameterless constructor and keeps no state between calls.
                IServerHelper helper = Activator.CreateInstance(implementation.GetType()) as IServerHelper;
                response = helper.Execute(header, details, coreObjectsInstance);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed here, not rethrown.
                coreObjectsInstance.Logging.WriteFatal(
                   "Exception escaped during helper execution.",
                   ex
                   );

                // The logging framework for core objects is not directly hooked into the core objects that were instantiated for this unit of work, so we need to this..
                coreObjectsInstance.Logging.PreventLogAutoDiscard();
            }
            return response;
        }

        /// <summary>
        /// Creates a <see cref="ObjRef"/> used to make remote calls to this instance.
        /// </summary>
        /// <returns>null to ensure that this remote object lives forever!</returns>
        public override object InitializeLifetimeService()
        {
            // A null lease keeps this helper alive for remote callers with no expiry.
            return null;
        }
    }
}
