/*
 * Four general data type categories: numeric, text, date-time and boolean.
 */
namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    public enum GeneralDataTypes
    {
        Numeric,
        Text,
        DateTime,
        Boolean
    }
}
