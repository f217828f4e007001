namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    /// <summary>
    /// Says whether a join side names a field or holds a literal value.
    /// </summary>
    public enum FieldJoinValueTypes
    {
        Field,
        Literal
    }
}
