/*
 * Describes one join in which parent and child both use the field "sprojid", each with
 * FieldJoinValueTypes.None as its join type.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmsproj_dmnotes_CRMSalesProject_CRMNotes1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The same name appears on both sides, so this string and ParentValue below are equal.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "sprojid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "sprojid";
    }
}
