/*
 * Describes one join field of a data dictionary join, matching the child column ih_contid to the
 * parent column contid, with both sides given as plain value join types.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmcont_ihead_CRMContact_SOPHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;
        string IDataDictionaryJoinField.ChildValue => "ih_contid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;
        string IDataDictionaryJoinField.ParentValue => "contid";

    }
}
