/*
 * Describes one join that pairs the child field "oth_cat" with the parent field "code", with
 * FieldJoinValueTypes.None on both sides.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmothcat_dmcomp_CRMCompanyCategory_CRMCompanies1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The child side uses "oth_cat", which differs from the parent's "code" given just below.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "oth_cat";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
