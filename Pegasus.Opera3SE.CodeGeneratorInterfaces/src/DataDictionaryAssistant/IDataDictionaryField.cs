/*
 * Describes one table column: its name, long and short captions, data type, and a shortlist of
 * values with their display texts.
 */
using System.Collections.ObjectModel;

namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryField
    {
        string FieldName { get; }

        string Caption { get; }

        string ShortCaption { get; }

        FieldDataTypes DataType { get; }

        ReadOnlyCollection<IDataDictionaryFieldShortlistValue> ValueShortlist { get; }
    }
}
