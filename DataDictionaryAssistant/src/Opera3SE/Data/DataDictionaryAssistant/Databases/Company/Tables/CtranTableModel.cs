/*
 * Describes the Stock Control transactions table (ctran) to the data dictionary assistant. It has
 * fixed descriptive strings, a field list built on first use, and a join list that other code
 * fills through AddJoin. Reading Fields the first time runs InitialiseFieldList, which adds 34
 * fields in column-name order. The ct_type field is built by Field_ct_type so it carries its
 * shortlist of single-letter codes. ParentJoins and ChildJoins both filter the one join list,
 * keeping joins where this instance is the child side or the parent side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using IDD = Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Represents the Stock Control Transactions (ctran) table in a legacy Opera Company Database.
    /// </summary>
    public class CtranTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Creates a new instance of the CtranTableModel class.
        /// </summary>
        internal CtranTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // The parent database is stored as given, with no null check here, and nothing in this
            // class changes it afterwards.
            this._database = parentDatabase;
        }

        /// <summary>
        /// Adds a join to the join list
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Joins are appended without any duplicate check, so a join added twice appears twice
            // in Joins and in the filtered lists. A join naming neither side as this table is kept
            // in Joins but shows in neither ParentJoins nor ChildJoins.
            this._joins.Add(join);
        }

        #region IDataDictionaryTable properties

        #region structural properties

        /// <summary>
        /// Stays null until Fields is first read, which is what triggers InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// These explicit interface members can only be reached through an IDataDictionaryTable
        /// reference, not through a CtranTableModel variable.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Returns the list object itself under a read-only interface type, so joins added later
        /// through AddJoin also appear in a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }


        #endregion

        #region descriptive properties

        /// <summary>
        /// The module name, short code, caption and table name are fixed strings that do not depend
        /// on the parent database.
        /// </summary>
        string IDataDictionaryTable.Module { get { return "Stock Control"; } }

        string IDataDictionaryTable.ModuleShortCode { get { return "C"; } }

        string IDataDictionaryTable.Caption { get { return "Transactions"; } }

        string IDataDictionaryTable.TableName { get { return "ctran"; } }



        /// <summary>
        /// Both availability flags are constant true for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        #endregion



        #endregion

        #region IDataDictionaryTable getters

        /// <summary>
        /// Gets the fields in the table/entity.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The list is built only once, on the first read; later reads reuse the same list
                // instead of rebuilding it.
                if (_fields == null)
                    InitialiseFieldList();
                // Each call returns a new read-only wrapper, but every wrapper views the same
                // underlying list.
                return _fields.AsReadOnly();
            }
        }


        /// <summary>
        /// These are the joins in which this table is the child, i.e. the ones that lead to its
        /// parents. The == test compares references, so the join must hold this exact instance. The
        /// result is copied with ToList, so later AddJoin calls do not change a list already
        /// returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }

        /// <summary>
        /// These are the joins in which this table is the parent. They are filtered by reference
        /// and copied in the same way as ParentJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }
        #endregion

        #region field list

        private void InitialiseFieldList()
        {
            // A fresh list is created here, so a second call would discard any earlier contents.
            // Fields only calls this while _fields is null.
            this._fields = new List<IDataDictionaryField>();
            // Each field gets the column name, then two display strings (identical for every field
            // in this table), then the data type.
            this._fields.Add(new DataDictionaryAssistantField("ct_account", "Account", "Account", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_btchser", "Batch/Serial Nos", "Batch/Serial Nos", IDD.FieldDataTypes.MemoType));
            this._fields.Add(new DataDictionaryAssistantField("ct_comnt", "Comment", "Comment", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_cost", "Cost Price", "Cost Price", IDD.FieldDataTypes.DoubleType));
            this._fields.Add(new DataDictionaryAssistantField("ct_crdate", "Creation Date", "Creation Date", IDD.FieldDataTypes.DateType));
            this._fields.Add(new DataDictionaryAssistantField("ct_crline", "RTV Line Number", "RTV Line Number", IDD.FieldDataTypes.DoubleType));
            this._fields.Add(new DataDictionaryAssistantField("ct_crref", "RTV Reference", "RTV Reference", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_date", "Date", "Date", IDD.FieldDataTypes.DateType));
            this._fields.Add(new DataDictionaryAssistantField("ct_due", "Due Date P/Orders", "Due Date P/Orders", IDD.FieldDataTypes.DateType));
            this._fields.Add(new DataDictionaryAssistantField("ct_grnref", "GRN Reference", "GRN Reference", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_jccode", "Cost Code", "Cost Code", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_jcstdoc", "Job", "Job", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_jline", "Job Line", "Job Line", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_jphase", "Phase", "Phase", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_lc", "Total Landed Cost", "Total Landed Cost", IDD.FieldDataTypes.DoubleType));
            this._fields.Add(new DataDictionaryAssistantField("ct_lineno", "Line Number", "Line Number", IDD.FieldDataTypes.DoubleType));
            this._fields.Add(new DataDictionaryAssistantField("ct_loc", "Warehouse", "Warehouse", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_moved", "Quantity Moved", "Quantity Moved", IDD.FieldDataTypes.DoubleType));
            this._fields.Add(new DataDictionaryAssistantField("ct_pdf", "PDF Image File", "PDF Image File", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_poref", "Purchase Order Ref.", "Purchase Order Ref.", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_quan", "Quantity", "Quantity", IDD.FieldDataTypes.DoubleType));
            this._fields.Add(new DataDictionaryAssistantField("ct_ref", "Stock Ref", "Stock Ref", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_ref2", "Second Stock Ref.", "Second Stock Ref.", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_referen", "Reference", "Reference", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_sell", "Selling Value", "Selling Value", IDD.FieldDataTypes.DoubleType));
            this._fields.Add(new DataDictionaryAssistantField("ct_shipref", "Shipping Ref.", "Shipping Ref.", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_time", "Time Stamp", "Time Stamp", IDD.FieldDataTypes.StringType));
            // ct_type comes from a helper so that its shortlist values are attached before the
            // field joins the list. It still sits in column-name order between ct_time and
            // ct_unique.
            this._fields.Add(Field_ct_type());
            this._fields.Add(new DataDictionaryAssistantField("ct_unique", "Unique Tran ID", "Unique Tran ID", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("ct_woref", "Works Order Reference", "Works Order Reference", IDD.FieldDataTypes.StringType));
            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", IDD.FieldDataTypes.DateType));
            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", IDD.FieldDataTypes.DateType));
            // The id column is the only field here typed as an integer.
            this._fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", IDD.FieldDataTypes.IntegerType));
            // The state column is the only field here typed as a byte array.
            this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", IDD.FieldDataTypes.ByteArrayType));

        }

        /// <summary>
        /// Builds the ct_type field with 11 shortlist entries. Each entry maps a stored
        /// single-letter code to a name and two description strings. For example, a stored "X" is
        /// listed as "Transfer", and a stored "N" has the name "NegativeStock" with the description
        /// "Negative stock".
        /// </summary>
        private DataDictionaryAssistantField Field_ct_type()
        {
            DataDictionaryAssistantField f = new DataDictionaryAssistantField("ct_type", "Trans Type", "Trans Type", IDD.FieldDataTypes.StringType);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Allocation", "Allocation", "Allocation"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Deallocation", "Deallocation", "Deallocation"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Issue", "Issue", "Issue"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("J", "Adjustment", "Adjustment", "Adjustment"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "NegativeStock", "Negative stock", "Negative stock"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("O", "Order", "Order", "Order"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "Receipt", "Receipt", "Receipt"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "ReturnToStock", "Return to stock", "Return to stock"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("V", "ReturnToVendor", "Return to vendor", "Return to vendor"));
            // Here the name and the descriptions differ in meaning, not just in spacing. Code "W"
            // has the name "Waste", but both descriptions read "Discarded".
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Waste", "Discarded", "Discarded"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("X", "Transfer", "Transfer", "Transfer"));
            return f;
        }

        #endregion
    }
}
