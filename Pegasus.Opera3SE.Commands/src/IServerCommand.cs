using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Server Command interface - this can be used to provide run-time type checking of
    /// command exported instances - but not mandatory.
    /// </summary>
    public interface IServerCommand
    {
        /// <summary>
        /// Returns true if the command is available to be used at this point in time. Restrictions relating to
        /// temporary unavailability (patching, etc) and permanent unavailability (module/feature activation not present, etc)
        /// </summary>
        /// <returns></returns>
        bool IsAvailable();

        /// <summary>
        /// Execute the command body with the given inputs and core object references.
        /// Returned message may be of type BlankMessage, SimpleMessage or PartedMessage.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="details"></param>
        /// <param name="coreObjects"></param>
        /// <returns></returns>
        MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects);
    }
}
