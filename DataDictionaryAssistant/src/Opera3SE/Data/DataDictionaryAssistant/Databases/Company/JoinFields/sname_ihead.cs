/*
 * Describes two data dictionary joins on ih_ child fields: ih_account joins to parent field
 * sn_account with both sides of kind Value, and ih_prospec joins to a parent side of kind
 * ReferenceField.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class sname_ihead_SalesAccount_SOPHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "ih_account";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "sn_account";
    }

    public class sname_ihead_SalesAccount_SOPHeaders2 : IDataDictionaryJoinField  
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "ih_prospec";

        /// <summary>
        /// This is the only ParentJoinType among these classes set to ReferenceField instead of
        /// Value; the ParentValue string below pairs with this kind.
        /// </summary>
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.ReferenceField;

        string IDataDictionaryJoinField.ParentValue => "<<False>>";
    }
}
