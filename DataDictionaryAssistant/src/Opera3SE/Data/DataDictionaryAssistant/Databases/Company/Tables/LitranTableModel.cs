/*
 * Describes one table to the data dictionary through IDataDictionaryTable: fixed metadata strings
 * and flags, a lazily built list of 66 column descriptions, and the joins that link it to other
 * tables. The owning database is given at construction. Joins are pushed in afterwards through
 * AddJoin by code in the same assembly, and nothing here creates joins itself. The field list is
 * built on the first read of Fields and then reused. The parent and child join views filter the
 * shared join list on every read, so they reflect whatever has been added by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so they are reachable only through an
    /// IDataDictionaryTable reference; Fields is the one public member callable on the class
    /// itself.
    /// </summary>
    public class LitranTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor, which overwrites the null initialiser, so Database returns
        /// whatever the caller passed, including null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join involving this table in either role; ParentJoins and ChildJoins tell
        /// them apart by which side points at this instance. It starts empty, so both views are
        /// empty until AddJoin is called.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly builds the table and hands it its database.
        /// </summary>
        internal LitranTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no duplicate or null check, so adding the same join twice makes it appear twice
        /// in Joins and in whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the live list itself rather than a filtered copy, so joins added later show up
        /// in a collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Module, ModuleShortCode, Caption and TableName are fixed strings; none depend on the
        /// database or on stored data.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Edition"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "9"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Transactions"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "litran"; }
        }

        /// <summary>
        /// Both availability flags are constant false for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        /// <summary>
        /// AsReadOnly wraps the cached list without copying it, so each read returns a new wrapper
        /// over the same 66 entries.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build: the first read pays for constructing every field object, and later
                // reads skip it.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins where this table is the child side, i.e. the joins that lead to its parents. == on
        /// interface references compares identity, so only joins holding this exact instance match.
        /// ToList takes a snapshot, so joins added after the read are not in the returned
        /// collection.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Mirror of ParentJoins: selects joins where this instance is the parent side, also as a
        /// snapshot. A join naming this table on both sides would appear in both views.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Replaces _fields with a fresh list each time it runs; it is only called while _fields is
        /// null. Each entry passes the column name, the same label twice and a FieldDataTypes
        /// value. Entries are added in ascending column-name order, so the order seen through
        /// Fields is alphabetical.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // The first three entries and the last carry no lt_ prefix; they still sit in the
            // sorted order, which is why datecreated leads and state ends the list.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("it_pjcode", "Job Costing Code POP", "Job Costing Code POP", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_anal", "Analysis Code", "Analysis Code", FieldDataTypes.String));
            // Memo is used here and for lt_memo; every other text column is String.
            _fields.Add(new DataDictionaryAssistantField("lt_btchser", "Batch/Serial Nos", "Batch/Serial Nos", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("lt_cntorig", "Origin Country", "Origin Country", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_comcode", "Commodity Code", "Commodity Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_cost", "Cost Price", "Cost Price", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_cwcode", "Line Warehouse", "Line Warehouse", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_date", "Date", "Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("lt_delt", "Delivery Terms", "Delivery Terms", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_desc", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_disc", "Disc.", "Disc.", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_discval", "Disc. Amount", "Disc. Amount", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_doc", "Document", "Document", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_dteallc", "Date Allocated", "Date Allocated", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("lt_dtedelv", "Date Delivered", "Date Delivered", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("lt_dteinv", "Date Invoiced", "Date Invoiced", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("lt_dtepick", "Date Picked SOP", "Date Picked SOP", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("lt_due", "Due Date", "Due Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("lt_exdate", "Extra Date", "Extra Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("lt_exref", "Extra Reference", "Extra Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_exvat", "Goods Value", "Goods Value", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_fcdec", "F.Decimal Places", "F.Decimal Places", FieldDataTypes.Float));
            // Numeric columns mix Float and Double as declared per column. For example, lt_fcmult
            // is Double while its neighbours lt_fcdec and lt_fcrate are Float, so keep each type
            // as listed when editing.
            _fields.Add(new DataDictionaryAssistantField("lt_fcmult", "F.Multiply", "F.Multiply", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lt_fcrate", "F.Rate", "F.Rate", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_fcurr", "F.Currency", "F.Currency", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_fromjc", "From Costing", "From Costing", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lt_jccode", "Cost Code", "Cost Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_jcstdoc", "Job", "Job", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_jline", "Job Line", "Job Line", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_jphase", "Phase", "Phase", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_lineval", "Line Value", "Line Value", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_mark", "Mark", "Mark", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_massut", "Net Mass = Multiply", "Net Mass = Multiply", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lt_memo", "Memo", "Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("lt_mtrn", "Mode of Transport", "Mode of Transport", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_ntmass", "Net Mass Per Unit", "Net Mass Per Unit", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_ntrn", "Nature of Transact.", "Nature of Transact.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_numdelv", "Delivery Note", "Delivery Note", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_numinv", "Invoice Number", "Invoice Number", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_odisc", "Overall Disc", "Overall Disc", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lt_overall", "Overall Disc. Amount", "Overall Disc. Amount", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_price", "Item Price", "Item Price", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_priorty", "Priority", "Priority", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_qtyallc", "Quantity Alloc.", "Quantity Alloc.", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_qtydelv", "Quantity Delivrd", "Quantity Delivrd", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_qtyinv", "Quantity Invcd", "Quantity Invcd", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_qtyorig", "Original Quantity", "Original Quantity", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_qtyover", "Quantity Over", "Quantity Over", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_qtypick", "Quantity Picked SOP", "Quantity Picked SOP", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_quan", "Line Quantity", "Line Quantity", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_recno", "Record Number", "Record Number", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_sdisc", "Sett. Disc", "Sett. Disc", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lt_sett1", "Sett.1 Disc.", "Sett.1 Disc.", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_sett2", "Sett.2 Disc.", "Sett.2 Disc.", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_status", "Status", "Status", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_stock", "Stock Reference", "Stock Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_supunit", "Supp. Units", "Supp. Units", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_unique", "Unique Reference", "Unique Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_vat", "VAT Code", "VAT Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_vatpct", "VAT Rate", "VAT Rate", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("lt_vattyp", "VAT Code Type", "VAT Code Type", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lt_vatval", "VAT Amount", "VAT Amount", FieldDataTypes.Float));
            // The only Binary entry; id above is the only Guid.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }
    }
}
