/*
 * Describes one data dictionary join that matches child field fs_cntr to parent field nc_cntr,
 * with both sides of kind Value; fs_nldp, the other fs_ field shown, joins to the na_ fields
 * instead.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class ncntr_fasslc_NominalCostCentre_FixedAssetsAssetLocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "fs_cntr";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "nc_cntr";
    }
}
