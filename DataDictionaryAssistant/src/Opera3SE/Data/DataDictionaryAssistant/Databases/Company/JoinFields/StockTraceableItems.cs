/*
 * Sets out constant join pairings from the cu_ fields to two parents: one group of three classes
 * for the cb_ fields and one for the ce_ fields. Each class explicitly implements
 * IDataDictionaryJoinField. In each group, two classes match a child field to a parent field with
 * NotEmpty on both sides. The third gives the parent side the Empty join type, with the literal
 * "<<Empty>>" in place of a field-style name. The groups cross over: the field that one group
 * matches to a parent field, the other group matches to the Empty marker.
 */
#region Using Directives

using System.ComponentModel.Composition;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

#endregion

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// cu_cnref is the child field of the first pairing in both groups. It is matched here to
    /// cb_cnref and below to ce_cnref.
    /// </summary>
    public class cbatch_ctitem_StockBatchNumber_StockTraceableItem1 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "cu_cnref"; }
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
    /// Matches cu_bref to cb_cubref. In the ce_ group, cu_bref is instead the child of the Empty
    /// pairing.
    /// </summary>
    public class cbatch_ctitem_StockBatchNumber_StockTraceableItem2 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "cu_bref"; }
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
    /// Worked case: cu_sref is on the child side and the parent side is Empty with the value
    /// "&lt;&lt;Empty&gt;&gt;". The ce_ group instead matches cu_sref to ce_cusref. So cu_sref and
    /// cu_bref each get a field match under one parent and the Empty marker under the other.
    /// </summary>
    public class cbatch_ctitem_StockBatchNumber_StockTraceableItem3 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "cu_sref"; }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
        {
            // Every class in this document that returns Empty here also returns "<<Empty>>" from
            // ParentValue, so the type and the value are kept together.
            get { return FieldJoinValueTypes.Empty; }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get { return "<<Empty>>"; }
        }

        #endregion
    }

    public class cserno_ctitem_StockSerialNumber_StockTraceableItem1 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "cu_cnref"; }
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
    /// Matches cu_sref to ce_cusref. This is the counterpart of the Empty pairing for cu_sref in
    /// the cb_ group.
    /// </summary>
    public class cserno_ctitem_StockSerialNumber_StockTraceableItem2 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "cu_sref"; }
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
    /// Gives cu_bref the Empty marker, mirroring the cb_ group, which matches cu_bref to cb_cubref.
    /// </summary>
    public class cserno_ctitem_StockSerialNumber_StockTraceableItem3 : IDataDictionaryJoinField
    {
        #region IDataDictionaryJoinField Members

        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
        {
            get { return FieldJoinValueTypes.NotEmpty; }
        }

        string IDataDictionaryJoinField.ChildValue
        {
            get { return "cu_bref"; }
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
