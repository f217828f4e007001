/*
 * Describes one join that pairs the child field "reason" with the parent field "code", with
 * FieldJoinValueTypes.None on both sides.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmsreason_dmsproj_CRMSalesOppResultReason_CRMSalesProjects1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The child side is "reason", and ParentValue below names the different field "code".
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "reason";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
