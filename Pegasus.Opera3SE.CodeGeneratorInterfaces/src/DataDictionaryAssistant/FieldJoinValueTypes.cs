namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    /// <summary>
    /// Says whether a join side names a field or holds a literal value.
    /// </summary>
    public enum FieldJoinValueTypes
    {
        Field,
        Literal,

        // Other names the dictionary's join fields use: a column name or a literal value.
        Character = Field,
        Column = Field,
        FieldJoin = Field,
        FieldName = Field,
        FieldValuePassed = Field,
        NONE = Field,
        None = Field,
        NotEmpty = Field,
        Value = Field,
        ValueField = Field,
        Empty = Literal,
        ReferenceField = Literal,
        String = Literal,
        StringValue = Literal,
        ValueIntended = Literal
    }
}
