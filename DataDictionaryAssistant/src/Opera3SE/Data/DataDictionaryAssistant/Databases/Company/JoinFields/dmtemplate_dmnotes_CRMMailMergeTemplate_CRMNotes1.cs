/*
 * Describes one join that pairs the child field "mmtemplate" with the parent field "code", with
 * FieldJoinValueTypes.None on both sides.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmtemplate_dmnotes_CRMMailMergeTemplate_CRMNotes1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The child side is named "mmtemplate", while ParentValue below returns the different name
        /// "code".
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "mmtemplate";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
