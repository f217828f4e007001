/*
 * Describes one join in which both parent and child use the field "groupid", each side typed as
 * FieldJoinValueTypes.None.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dmgroup_dmcontgrp_CRMGroup_CRMContactGroupLinks1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.None;
        /// <summary>
        /// This is read only through the interface, since the property is an explicit
        /// implementation of IDataDictionaryJoinField.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "groupid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.None;
        string IDataDictionaryJoinField.ParentValue => "groupid";
    }
}
