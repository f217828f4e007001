namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    /// <summary>
    /// Data types a dictionary field can hold; Time is the last member, so existing ordinal values
    /// keep their meaning if it stays last.
    /// </summary>
    public enum FieldDataTypes
    {
        Text,
        Memo,
        Date,
        Logical,
        Numeric,
        Integer,
        SmallInteger,
        Time
    }
}
