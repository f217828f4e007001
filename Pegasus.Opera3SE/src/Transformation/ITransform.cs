using System.Linq;

namespace Pegasus.Opera3SE.Transformation
{
    /// <summary>
    /// A general component to transform a message payload/content from one type/format into another
    /// </summary>
    public interface ITransform
    {
        /// <summary>
        /// The byte-array overload returns its result through target, while the file overload
        /// writes targetFile.
        /// </summary>
        bool Transform(byte[] source, out byte[] target, out string status, out string statusText);
        bool Transform(string sourceFile, string targetFile, out string status, out string statusText);
    }
}
