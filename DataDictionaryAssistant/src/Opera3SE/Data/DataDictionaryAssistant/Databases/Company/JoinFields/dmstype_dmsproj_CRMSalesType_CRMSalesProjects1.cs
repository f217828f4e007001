/*
 * Describes one join that pairs the child field "saletype" with the parent field "code", with both
 * join types reported as FieldJoinValueTypes.None.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmstype_dmsproj_CRMSalesType_CRMSalesProjects1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The child name "saletype" differs from the parent's "code", so the two values are not
        /// interchangeable.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "saletype";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
