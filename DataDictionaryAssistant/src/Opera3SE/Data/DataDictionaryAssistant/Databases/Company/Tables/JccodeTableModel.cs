/*
 * Describes the jccode table of the company database for the data dictionary. It supplies fixed
 * metadata such as module, caption and table name, a column list built on demand, and the joins
 * registered against the table. The owning database is passed in at construction, and joins are
 * added afterwards through AddJoin. The table keeps one join list and splits it into parent and
 * child views by comparing each join's ends with itself. Field definitions are created only on the
 * first read of Fields, and the cost type column carries a shortlist of coded values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class JccodeTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read. InitialiseFieldList then fills it, and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// One list holds every added join, whether this table is the parent end or the child end.
        /// ParentJoins and ChildJoins filter it again on each read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal JccodeTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without a duplicate check, so a join added twice appears twice in Joins and in
        /// whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Hands out the live list typed as read-only, so joins added later also show up
            // through a collection that was returned earlier.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Job Costing"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "J"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Cost Codes"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "jccode"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null check makes the field list get built only on the first access to this
                // property.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the list rather than copying it. Callers share the same field
                // objects but cannot add or remove entries.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // The casts to object force reference comparison, so a join counts here only when its
            // child end is this exact instance. A join whose ParentTable is this instance lands in
            // ChildJoins instead. ToList takes a snapshot, so joins added after the call are not
            // reflected in the collection already returned.
            get { return _joins.Where(j => (object)j.ChildTable == (object)this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => (object)j.ParentTable == (object)this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Each call replaces the list. The order of the Add calls below is the order in which
            // Fields exposes the columns.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("ja_ccode", "Cost Code", "Cost Code", FieldDataTypes.Text));
            // The cost type column is built by a separate method because it also needs its
            // shortlist of allowed codes.
            _fields.Add(Field_ja_csttype());
            _fields.Add(new DataDictionaryAssistantField("ja_desc", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ja_empyee", "Employee", "Employee", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ja_factdps", "Qty Decimals", "Qty Decimals", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("ja_factdsc", "Unit Desc", "Unit Desc", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ja_factor", "Factor", "Factor", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("ja_pcode", "Purchase Code", "Purchase Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ja_qty", "Quantity", "Quantity", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("ja_scode", "Sales Code", "Sales Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ja_stref", "Stock Reference", "Stock Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ja_used", "Used in System", "Used in System", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("ja_wgval", "Payroll Transfer", "Payroll Transfer", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amendment", "User Last Amendment", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RowVersion));
        }

        /// <summary>
        /// Builds the integer ja_csttype field and attaches its shortlist. Each entry pairs a
        /// stored code with an identifier-style name and two display texts. The codes are not
        /// contiguous: the labels mark 1 to 7 as costs and 11 to 13 as revenue, followed by 21. A
        /// value such as 8 therefore has no matching entry.
        /// </summary>
        private DataDictionaryAssistantField Field_ja_csttype()
        {
            var f = new DataDictionaryAssistantField("ja_csttype", "Cost Type", "Cost Type", FieldDataTypes.Int);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "StockCost", "Stock (Cost)", "Stock (Cost)"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "LabourCost", "Labour (Cost)", "Labour (Cost)"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Narrative", "Narrative", "Narrative"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "DirectExpenseCost", "Direct Expense (Cost)", "Direct Expense (Cost)"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "RechargeExpenseCost", "Recharge Expense (Cost)", "Recharge Expense (Cost)"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "ContractorCost", "Contractor (Cost)", "Contractor (Cost)"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "OverheadCost", "Overhead (Cost)", "Overhead (Cost)"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("11", "InterimBillingRevenue", "Interim Billing (Revenue)", "Interim Billing (Revenue)"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("12", "FinalBillingRevenue", "Final Billing (Revenue)", "Final Billing (Revenue)"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("13", "RetentionRevenue", "Retention (Revenue)", "Retention (Revenue)"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("21", "WriteUpOff", "Write Up/Off", "Write Up/Off"));
            // The result goes back to InitialiseFieldList, which places it between ja_ccode and
            // ja_desc.
            return f;
        }
    }
}
