/*
 * Sets out constant join pairings from the ck_ fields to the cb_ and ce_ fields, using three
 * explicitly implemented IDataDictionaryJoinField classes per parent prefix. The layout is the
 * same as the cu_ pairings for traceable items. Within each group, two classes match a child field
 * to a parent field with NotEmpty on both sides. The third pairs a child field with the Empty join
 * type and the literal "<<Empty>>" as the parent value. Each property just returns a constant, so
 * the classes keep no state and need no call order.
 */
#region Using Directives

using System.ComponentModel.Composition;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

#endregion

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// ck_cnref heads both groups. It is matched to cb_cnref here and to ce_cnref in the serial
    /// number group.
    /// </summary>
    public class cbatch_ctrack_StockBatchNumber_StockTrackingOfItems1 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ck_cnref"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "cb_cnref"; }
        }

        #endregion
    }

    /// <summary>
    /// Matches ck_cubref to cb_cubref. In the ce_ group, ck_cubref is instead the child of the
    /// Empty pairing.
    /// </summary>
    public class cbatch_ctrack_StockBatchNumber_StockTrackingOfItems2 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ck_cubref"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "cb_cubref"; }
        }

        #endregion
    }

    /// <summary>
    /// Worked case: ck_cusref is matched to the "&lt;&lt;Empty&gt;&gt;" marker here, but to
    /// ce_cusref in cserno_ctrack_StockSerialNumber_StockTrackingOfItems2. So ck_cusref and
    /// ck_cubref each have a field match under one parent and the Empty marker under the other.
    /// </summary>
    public class cbatch_ctrack_StockBatchNumber_StockTrackingOfItems3 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ck_cusref"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            // Only the parent side becomes Empty. The child side stays NotEmpty in every Empty
            // pairing shown here.
            get { return FieldJoinValueTypes.Empty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "<<Empty>>"; }
        }

        #endregion
    }

    public class cserno_ctrack_StockSerialNumber_StockTrackingOfItems1 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ck_cnref"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "ce_cnref"; }
        }

        #endregion
    }

    /// <summary>
    /// Matches ck_cusref to ce_cusref. This is the counterpart of the cb_ group's Empty pairing for
    /// the same child field.
    /// </summary>
    public class cserno_ctrack_StockSerialNumber_StockTrackingOfItems2 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ck_cusref"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "ce_cusref"; }
        }

        #endregion
    }

    /// <summary>
    /// Gives ck_cubref the Empty marker, the reverse of the cb_ group, which matches it to
    /// cb_cubref.
    /// </summary>
    public class cserno_ctrack_StockSerialNumber_StockTrackingOfItems3 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "ck_cubref"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            get { return FieldJoinValueTypes.Empty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "<<Empty>>"; }
        }

        #endregion
    }
}
