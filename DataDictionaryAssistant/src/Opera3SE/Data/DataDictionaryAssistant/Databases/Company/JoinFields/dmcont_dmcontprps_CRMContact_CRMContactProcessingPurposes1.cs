/*
 * Describes one join whose parent and child fields are both "contid", with a join type of
 * FieldJoinValueTypes.None on each side.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmcont_dmcontprps_CRMContact_CRMContactProcessingPurposes1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The child and parent names are identical here, so one string names the field on both
        /// tables.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "contid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "contid";
    }
}
