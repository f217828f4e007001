/*
 * Describes one join in which parent and child both use the field "contid", with
 * FieldJoinValueTypes.None on each side.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmcont_dmcontgrp_CRMContact_CRMContactGroupLinks1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// These properties are expression-bodied, so every read returns the same literal and there
        /// is no state to set up first.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "contid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "contid";
    }
}
