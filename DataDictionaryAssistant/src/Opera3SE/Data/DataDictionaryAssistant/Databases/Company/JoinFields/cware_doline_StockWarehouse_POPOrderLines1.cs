/*
 * Describes one data dictionary join that matches child field do_cwcode to parent field cw_code,
 * with both sides of kind Value.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class cware_doline_StockWarehouse_POPOrderLines1 : IDataDictionaryJoinField
    {
        /// <summary>
        /// These are explicit interface members, so callers can read them only through an
        /// IDataDictionaryJoinField reference, not through the class type.
        /// </summary>
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "do_cwcode";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }
}
