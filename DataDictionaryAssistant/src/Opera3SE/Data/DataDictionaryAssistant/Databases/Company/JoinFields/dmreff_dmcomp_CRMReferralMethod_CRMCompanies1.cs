/*
 * Describes one join that pairs the child field "referred" with the parent field "code", with
 * FieldJoinValueTypes.None on each side.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmreff_dmcomp_CRMReferralMethod_CRMCompanies1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The child name "referred" differs from the parent's "code", so the two strings are not
        /// interchangeable.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "referred";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
