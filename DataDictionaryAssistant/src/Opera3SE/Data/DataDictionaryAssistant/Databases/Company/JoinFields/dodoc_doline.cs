/*
 * Describes two data dictionary joins that match different child fields, do_dhref and do_duref, to
 * the same parent field dc_ref, with every side of kind Value.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class dodoc_doline_POPRequisitionDocument_POPOrderLinesRequisition1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "do_dhref";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "dc_ref";
    }

    /// <summary>
    /// Differs from the class above only in its child field, do_duref instead of do_dhref; the
    /// parent side is identical.
    /// </summary>
    public class dodoc_doline_POPUncommittedDocument_POPOrderLinesUncommitted1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "do_duref";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "dc_ref";
    }
}
