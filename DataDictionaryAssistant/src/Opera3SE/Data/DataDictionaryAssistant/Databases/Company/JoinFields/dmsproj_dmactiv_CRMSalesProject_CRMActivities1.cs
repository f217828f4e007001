/*
 * Describes one join field of a data dictionary join in which both sides use the same column name,
 * sprojid, and both are treated as value join types.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmsproj_dmactiv_CRMSalesProject_CRMActivities1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;
        string IDataDictionaryJoinField.ChildValue => "sprojid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;
        string IDataDictionaryJoinField.ParentValue => "sprojid";

    }
}
