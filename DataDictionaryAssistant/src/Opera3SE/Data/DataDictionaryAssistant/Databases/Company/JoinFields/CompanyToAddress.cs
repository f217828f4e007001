/*
 * Two join-field descriptors. Each pairs a parent field name with a child field name as fixed
 * strings and reports FieldJoinValueTypes.None for both sides.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// Each property is an explicit interface implementation, so a caller holding the concrete
    /// class must cast to IDataDictionaryJoinField to read it.
    /// </summary>
    public class dmcomp_dmaddr_CRMCompany_CRMContactAddresses1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ChildValue => "compid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "compid";
    }

    /// <summary>
    /// This class has the same shape as the one above, but both of its ends name the field
    /// "addrid".
    /// </summary>
    public class dmaddr_dmcont_CRMContactAddress_CRMContacts1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ChildValue => "addrid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "addrid";
    }
}
