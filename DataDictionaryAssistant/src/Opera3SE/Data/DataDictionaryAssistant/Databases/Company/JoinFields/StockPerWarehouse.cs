/*
 * Describes join pairings between data dictionary fields as fixed values. Each class implements
 * IDataDictionaryJoinField explicitly and returns one child field name, one parent field name and
 * a join type for each side. All of these are constants, so instances hold no state and the
 * properties can be read in any order. Classes whose names share a prefix and differ only by a
 * trailing number each carry one pairing. Every side in this file uses the NotEmpty join type,
 * unlike the pairings elsewhere that use Empty with a marker value.
 */
#region Using Directives

using System.ComponentModel.Composition;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

#endregion

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// Pairs ct_ref on the child side with cs_ref on the parent side. The class ending in 2 below
    /// supplies the second pairing under the same name prefix.
    /// </summary>
    public class cstwh_ctran_StockPerWarehouse_StockTransactions1 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        /// <summary>
        /// Explicit implementation means these members are reachable only through an
        /// IDataDictionaryJoinField reference, not through the class type itself.
        /// </summary>
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ct_ref"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "cs_ref"; }
        }
        #endregion
    }

    /// <summary>
    /// Pairs ct_loc on the child side with cs_whar on the parent side.
    /// </summary>
    public class cstwh_ctran_StockPerWarehouse_StockTransactions2 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ct_loc"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        /// <summary>
        /// cs_whar sits on the parent side here, while
        /// cware_cstwh_StockWarehouse_StockPerWarehouses1 below puts the same field on the child
        /// side against cw_code.
        /// </summary>
        string IDataDictionaryJoinField.ParentValue
        {
            get { return "cs_whar"; }
        }
        #endregion
    }

    /// <summary>
    /// Pairs child field cs_supp1 with parent field pn_account, NotEmpty on both sides.
    /// </summary>
    public class pname_cstwh_PurchaseAccount_StockPerWarehouses1 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "cs_supp1"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "pn_account"; }
        }
        #endregion
    }

    /// <summary>
    /// Pairs child field cs_takepr with parent field ctk_code.
    /// </summary>
    public class ctakepr_cstwh_StockTakeProfile_StockPerWarehouses1 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "cs_takepr"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "ctk_code"; }
        }
        #endregion
    }

    /// <summary>
    /// Pairs child field cs_whar with parent field cw_code.
    /// </summary>
    public class cware_cstwh_StockWarehouse_StockPerWarehouses1 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "cs_whar"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "cw_code"; }
        }
        #endregion
    }
}
