/*
 * Describes one join that pairs the child field "ih_sprojid" with the parent field "projcode",
 * reporting FieldJoinValueTypes.None for both sides.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmsproj_ihead_CRMSalesProject_SOPHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// Neither name here is "code", and the child name "ih_sprojid" differs from the parent
        /// name "projcode".
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "ih_sprojid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "projcode";
    }
}
