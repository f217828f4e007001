/*
 * One matched pair in a join, where each side's value is read as a field or a literal according to
 * its join type.
 */
namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryJoinField
    {
        /// <summary>
        /// FieldJoinValueTypes has only two distinct values, so every alias compares equal to one
        /// of them; for example, String == Literal holds.
        /// </summary>
        FieldJoinValueTypes ParentJoinType { get; }

        string ParentValue { get; }

        FieldJoinValueTypes ChildJoinType { get; }

        string ChildValue { get; }
    }
}
