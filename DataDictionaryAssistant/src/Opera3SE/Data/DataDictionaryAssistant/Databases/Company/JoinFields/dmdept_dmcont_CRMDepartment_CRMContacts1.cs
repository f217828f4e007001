/*
 * Describes one join that pairs the child field "department" with the parent field "code", with
 * FieldJoinValueTypes.None on both sides.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmdept_dmcont_CRMDepartment_CRMContacts1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The child name differs from the parent name, so the two values cannot be swapped without
        /// changing which field each side uses.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "department";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
