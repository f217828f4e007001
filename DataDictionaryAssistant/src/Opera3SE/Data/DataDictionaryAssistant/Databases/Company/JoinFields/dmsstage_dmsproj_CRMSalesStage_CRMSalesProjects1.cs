/*
 * Describes one join that pairs the child field "salestage" with the parent field "code", with
 * FieldJoinValueTypes.None on each side.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmsstage_dmsproj_CRMSalesStage_CRMSalesProjects1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// This is accessible only through IDataDictionaryJoinField, since it is implemented
        /// explicitly rather than as a public member.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "salestage";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
