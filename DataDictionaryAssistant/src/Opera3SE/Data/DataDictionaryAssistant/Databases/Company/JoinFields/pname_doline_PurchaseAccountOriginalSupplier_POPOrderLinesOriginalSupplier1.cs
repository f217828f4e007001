/*
 * Describes one data dictionary join that matches child field do_origsup to parent field
 * pn_account, with both sides of kind Value; it sits among the other do_ child joins, such as
 * do_cwcode, do_dcref, do_job and do_project.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class pname_doline_PurchaseAccountOriginalSupplier_POPOrderLinesOriginalSupplier1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "do_origsup";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }
}
