/*
 * Names a module by its full name and short code.
 */
namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryModule
    {
        string Name { get; }

        string ShortCode { get; }
    }
}
