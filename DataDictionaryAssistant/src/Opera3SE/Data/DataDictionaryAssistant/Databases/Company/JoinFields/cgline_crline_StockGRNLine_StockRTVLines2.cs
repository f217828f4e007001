/*
 * Describes a single constant join pairing that explicitly implements IDataDictionaryJoinField. It
 * matches child field ri_cgline to parent field ci_line, with NotEmpty on both sides.
 */
using System.ComponentModel.Composition;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class cgline_crline_StockGRNLine_StockRTVLines2 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ri_cgline"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        /// <summary>
        /// ci_line is also the parent value in cgline_cserno_StockGRNLine_StockSerialNumbers2, so
        /// both pairings lead to the same parent field.
        /// </summary>
        string IDataDictionaryJoinField.ParentValue
        {
            get { return "ci_line"; }
        }
        #endregion
    }
}
