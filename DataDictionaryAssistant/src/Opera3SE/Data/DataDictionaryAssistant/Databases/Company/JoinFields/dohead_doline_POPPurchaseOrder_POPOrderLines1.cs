/*
 * Describes one data dictionary join that matches child field do_dcref to parent field dc_ref,
 * with both sides of kind Value; do_dhref and do_duref join to the same parent field in the
 * dodoc_doline classes.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dohead_doline_POPPurchaseOrder_POPOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "do_dcref";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "dc_ref";
    }
}
