/*
 * Describes one join that pairs the child field "jobtitle" with the parent field "code", and both
 * join types are FieldJoinValueTypes.None.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmjobt_dmcont_CRMJobTitle_CRMContacts1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The names differ on each side, so ChildValue and ParentValue are not interchangeable
        /// here.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "jobtitle";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
