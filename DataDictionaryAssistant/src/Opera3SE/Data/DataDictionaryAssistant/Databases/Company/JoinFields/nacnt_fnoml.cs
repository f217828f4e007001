/*
 * Describes two data dictionary joins whose child and parent fields both change between the
 * classes: fx_nacnt joins to na_acnt, then fx_ncntr joins to na_cntr, all of kind Value.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class nacnt_fnoml_IntendedNominalAccount_FixedAssetsNominalTransfers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "fx_nacnt";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "na_acnt";
    }

    /// <summary>
    /// Unlike the na_acnt and na_cntr pairs in the other files, the child field here also differs
    /// from the first class, so each parent field has its own child field.
    /// </summary>
    public class nacnt_fnoml_IntendedNominalAccount_FixedAssetsNominalTransfers2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "fx_ncntr";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "na_cntr";
    }
}
