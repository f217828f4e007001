/*
 * Describes two data dictionary joins on child field fs_nldp, one to parent field na_acnt and one
 * to na_cntr, with every side of kind Value; the layout repeats the nacnt_fasset pair.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class nacnt_fasslc_NominalAccount_FixedAssetsAssetLocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "fs_nldp";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "na_acnt";
    }

    /// <summary>
    /// Matches the class above except for ParentValue, which names na_cntr instead of na_acnt.
    /// </summary>
    public class nacnt_fasslc_NominalAccount_FixedAssetsAssetLocations2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "fs_nldp";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "na_cntr";
    }
}
