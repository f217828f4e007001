/*
 * Describes one join that pairs the child field "ind_cat" with the parent field "code", with
 * FieldJoinValueTypes.None reported on both sides.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmindcat_dmcomp_CRMIndustryCategory_CRMCompanies1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The child side is named "ind_cat", while ParentValue below is the different name "code".
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "ind_cat";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
