/*
 * Defines two constant join pairings between ce_ and ci_ fields, one per class. Each class
 * explicitly implements IDataDictionaryJoinField with NotEmpty on both sides, and the two classes
 * share a name prefix and differ only by their trailing number.
 */
#region Using Directives

using System.ComponentModel.Composition;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

#endregion

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// Matches ce_chref to ci_chref. The class is stateless, so any instance returns the same
    /// values.
    /// </summary>
    public class cgline_cserno_StockGRNLine_StockSerialNumbers1 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ce_chref"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "ci_chref"; }
        }
        #endregion
    }

    /// <summary>
    /// Matches ce_cgline to ci_line. ci_line is also the parent field of
    /// cgline_crline_StockGRNLine_StockRTVLines2, which matches it to ri_cgline.
    /// </summary>
    public class cgline_cserno_StockGRNLine_StockSerialNumbers2 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ce_cgline"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "ci_line"; }
        }
        #endregion
    }
}
