/*
 * Describes one join on the field "contid" for both parent and child, with each side's join type
 * reported as FieldJoinValueTypes.None.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmcont_dmhewpr_CRMContacts_CRMContactWorkingPattern1 : IDataDictionaryJoinField
    {
        /// <summary>
        /// This is reachable only through an IDataDictionaryJoinField reference because of the
        /// explicit interface implementation.
        /// </summary>
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ChildValue => "contid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "contid";
    }
}
