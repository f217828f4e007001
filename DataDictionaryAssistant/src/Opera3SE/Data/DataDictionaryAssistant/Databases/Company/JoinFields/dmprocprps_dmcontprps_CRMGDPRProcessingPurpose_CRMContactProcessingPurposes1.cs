/*
 * Describes one join that pairs the child field "procprps" with the parent field "code", reporting
 * FieldJoinValueTypes.None for both join types.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmprocprps_dmcontprps_CRMGDPRProcessingPurpose_CRMContactProcessingPurposes1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// The child and parent names differ, so this value must stay on ChildValue rather than
        /// ParentValue.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "procprps";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
