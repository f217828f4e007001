/*
 * Describes one join that pairs the child field "speccnd" with the parent field "code", with both
 * join types set to FieldJoinValueTypes.None.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmspeccnd_dmcontprps_CRMGDPRSpecialCondition_CRMContactProcessingPurposes1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// Like the other descriptors here, this string is a constant that every read of the
        /// property returns unchanged.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "speccnd";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "code";
    }
}
