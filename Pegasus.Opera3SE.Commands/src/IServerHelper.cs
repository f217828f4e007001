using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Server Helper interface - this can be used to provide run-time type checking of
    /// helper exported instances - but is mandatory.
    /// </summary>
    public interface IServerHelper
    {
        /// <summary>
        /// Execute the helper code with the given inputs and core object references.
        /// Returned message may be of type BlankMessage, SimpleMessage or PartedMessage.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="details"></param>
        /// <param name="coreObjects"></param>
        /// <returns></returns>
        MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects);
    }
}
