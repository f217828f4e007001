/*
 * Declares a single entry point taking a request header, files with content, named string
 * parameters and both core object sets, returning a SimpleMessage.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Commands;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.RapidDeploy
{
    /// <summary>
    /// Rapid Deploy Migration
    /// </summary>
    public interface IRapidDeploy
    {
        SimpleMessage Run(CommonRequestHeader header, List<MultiFileMessage.FileWithContent> files, NamedStringsMessage parameters, ICoreObjects coreObjects, ICoreExtraObjects extraObjects);
    }
}
