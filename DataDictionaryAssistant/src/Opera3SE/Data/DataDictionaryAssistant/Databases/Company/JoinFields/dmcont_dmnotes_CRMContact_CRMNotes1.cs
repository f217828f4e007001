/*
 * Describes one join that uses "contid" as both the parent and the child field name, with
 * FieldJoinValueTypes.None on both sides.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmcont_dmnotes_CRMContact_CRMNotes1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// Each read returns this literal, because the class holds no fields and has no
        /// constructor.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "contid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "contid";
    }
}
