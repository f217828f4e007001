namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    /// <summary>
    /// Cardinality of a join between parent and child tables.
    /// </summary>
    public enum TableJoinTypes
    {
        OneToMany,
        OneToOne,
        OneToZeroOrOne,
        ZeroOrOneToZeroOrOne
    }
}
