/*
 * Describes the Sales Ledger transactions table "stran" as a data-dictionary entry that callers
 * read through IDataDictionaryTable. Fixed metadata such as module, caption and table name comes
 * from properties that return constants. The column list is built lazily on the first read of
 * Fields and then cached for the life of the instance. Joins are not created here: code in the
 * same assembly constructs the table with its parent database and then registers each join through
 * AddJoin. The Joins, ParentJoins and ChildJoins properties then read or filter that shared list
 * by which side of each join this instance sits on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Xml.Serialization;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, reachable only through an
    /// IDataDictionaryTable reference; Fields is the only public member callable directly on a
    /// StranTableModel reference.
    /// </summary>
    public class StranTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first Fields read; InitialiseFieldList fills it then, and later reads
        /// reuse the same list rather than rebuilding it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whichever side of the join this table is
        /// on; ParentJoins and ChildJoins split it by comparing references to this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the table; the parent database is
        /// stored as given and handed back unchanged by Database.
        /// </summary>
        internal StranTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate check and no check that this table takes part in the join.
        /// Adding the same join twice makes it appear twice in Joins and in whichever of
        /// ParentJoins or ChildJoins matches, and a join naming neither side shows up in Joins
        /// only.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable

        /// <summary>
        /// Returns whatever database was passed to the constructor, including null if that is what
        /// the caller supplied.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the backing list itself rather than a copy, so joins added later through AddJoin
        /// become visible to anyone already holding the returned collection.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Module and ModuleShortCode are constants that tie this table to the Sales Ledger, short
        /// code "S".
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Sales Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "S"; }
        }

        /// <summary>
        /// Display caption for the table as a whole, independent of the physical name returned by
        /// TableName.
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get { return "Transactions"; }
        }

        /// <summary>
        /// Physical table name; most column names below share its "st_" prefix.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "stran"; }
        }

        /// <summary>
        /// Both availability flags are constant true, so this table is offered to XRL and to
        /// Reporting Services with no per-database condition.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// The first read runs InitialiseFieldList. Each read wraps the cached list in a fresh
        /// read-only view, so callers cannot add or remove fields through what they receive.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // This null check is the only trigger for building the list; nothing else calls
                // InitialiseFieldList.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins in which this instance is the child table, linking up to a parent. ToList takes a
        /// snapshot, so unlike Joins the result does not grow if AddJoin is called later. Reference
        /// equality means a join must hold this exact instance, not another object describing
        /// stran.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => Object.ReferenceEquals(j.ChildTable, this)).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Mirror of ParentJoins: selects joins where this instance is the parent table, giving the
        /// links down to child tables, again as a snapshot taken at the moment of reading.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => Object.ReferenceEquals(j.ParentTable, this)).ToList().AsReadOnly();
            }
        }

        #endregion        

        #region Private Functions

        /// <summary>
        /// Builds the full column list in ordinal order of column name: the unprefixed names first,
        /// then the st_ names, with "state" last because '_' sorts before 'a'. Inserting a field
        /// elsewhere changes the order Fields reports. Columns with coded values come from the
        /// Field_ helpers so their shortlists are attached before the field is added.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigning a new list means a repeat call would replace the cached fields rather than
            // add duplicates to them.
            _fields = new List<IDataDictionaryField>();

            // Each entry takes the column name, two description texts that are identical in every
            // entry of this table, and the data type.
            _fields.Add(new DataDictionaryAssistantField(
                "datecreated", "Date created", "Date created",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "datemodified", "Date modified", "Date modified",
                FieldDataTypes.Date));

            // Both "id" and "jxservid" are typed Autoincrement.
            _fields.Add(new DataDictionaryAssistantField(
                "id", "Unique ID", "Unique ID",
                FieldDataTypes.Autoincrement));

            _fields.Add(new DataDictionaryAssistantField(
                "jxrenewal", "Contract Renewal Invoice", "Contract Renewal Invoice",
                FieldDataTypes.Logical));

            _fields.Add(new DataDictionaryAssistantField(
                "jxservid", "Contract Id", "Contract Id",
                FieldDataTypes.Autoincrement));

            _fields.Add(new DataDictionaryAssistantField(
                "st_account", "Account", "Account",
                FieldDataTypes.Character));

            // Helper-built fields are added at the same sorted position a plain field with that
            // name would take.
            _fields.Add(Field_st_adjsv());

            _fields.Add(new DataDictionaryAssistantField(
                "st_advallc", "Allocated in Advance", "Allocated in Advance",
                FieldDataTypes.Numeric));

            _fields.Add(Field_st_advance());

            _fields.Add(new DataDictionaryAssistantField(
                "st_binrep", "Binary Image", "Binary Image",
                FieldDataTypes.Logical));

            _fields.Add(new DataDictionaryAssistantField(
                "st_cash", "Cash (Receipt/Refund) - Import", "Cash (Receipt/Refund) - Import",
                FieldDataTypes.Logical));

            _fields.Add(new DataDictionaryAssistantField(
                "st_cbtype", "Cashbook Type", "Cashbook Type",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_crdate", "Creation Date", "Creation Date",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_custref", "Customer Reference", "Customer Reference",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_delacc", "Delivery Account", "Delivery Account",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_dispute", "Disputed Indicator", "Disputed Indicator",
                FieldDataTypes.Logical));

            _fields.Add(new DataDictionaryAssistantField(
                "st_dueday", "Due Date", "Due Date",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_edi", "EDI Processed Flag", "EDI Processed Flag",
                FieldDataTypes.Logical));

            _fields.Add(new DataDictionaryAssistantField(
                "st_editx", "EDI Transaction No.", "EDI Transaction No.",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_edivn", "EDI Trans. Version", "EDI Trans. Version",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_entry", "Cashbook Entry Ref", "Cashbook Entry Ref",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_eurind", "Euro Conversion flag", "Euro Conversion flag",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_euro", "Euro Value", "Euro Value",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_extdate", "Last Extracted Date", "Last Extracted Date",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_exttime", "Last Extracted Time", "Last Extracted Time",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fadval", "For. Alloc. in Advan", "For. Alloc. in Advan",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fcbal", "Foreign Balance", "Foreign Balance",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fcdec", "F.Decimal Places", "F.Decimal Places",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fcmult", "F.Multiply", "F.Multiply",
                FieldDataTypes.Logical));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fcrate", "F.Exch. Rate", "F.Exch. Rate",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fcurr", "F.Currency", "F.Currency",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fcval", "Foreign Value", "Foreign Value",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fcvat", "Foreign VAT", "Foreign VAT",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fullamt", "Full Amount - Import", "Full Amount - Import",
                FieldDataTypes.Logical));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fullcb", "Cash Book Type - Import", "Cash Book Type - Import",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_fullnar", "Narrative - Import", "Narrative - Import",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_gateid", "Gateway Unique ID", "Gateway Unique ID",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_gatetr", "Gateway Transferred", "Gateway Transferred",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_lastrec", "Last Receipt", "Last Receipt",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_lupdate", "Last Updated Date", "Last Updated Date",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_luptime", "Last Updated Time", "Last Updated Time",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_memo", "Memo", "Memo",
                FieldDataTypes.Memo));

            _fields.Add(new DataDictionaryAssistantField(
                "st_nlpdate", "NL Posting Date", "NL Posting Date",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_origcur", "Holds original Curry", "Holds original Curry",
                FieldDataTypes.Character));

            _fields.Add(Field_st_paid());

            _fields.Add(new DataDictionaryAssistantField(
                "st_payadvl", "Bal hold for adv pay", "Bal hold for adv pay",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_payday", "Payment Date", "Payment Date",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_payflag", "Paid Flag", "Paid Flag",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_pedate", "Period End Date", "Period End Date",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_rcode", "Reason", "Reason",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_rdate", "Disp. Date", "Disp. Date",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_region", "Sales Region", "Sales Region",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_revchrg", "Reverse Charge", "Reverse Charge",
                FieldDataTypes.Logical));

            _fields.Add(new DataDictionaryAssistantField(
                "st_ruser", "Disputed By", "Disputed By",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_set1", "Sett.1 Discount", "Sett.1 Discount",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_set1day", "S1 Discount Days", "S1 Discount Days",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_set2", "Sett.2 Discount", "Sett.2 Discount",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_set2day", "S2 Discount Days", "S2 Discount Days",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_taxpoin", "Tax Point Date", "Tax Point Date",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_terr", "Sales Territory", "Sales Territory",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_trbal", "Balance", "Balance",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_trdate", "Date", "Date",
                FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField(
                "st_trref", "Reference", "Reference",
                FieldDataTypes.Character));

            _fields.Add(Field_st_trtype());

            _fields.Add(new DataDictionaryAssistantField(
                "st_trvalue", "Value", "Value",
                FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField(
                "st_txtrep", "Text Image", "Text Image",
                FieldDataTypes.Memo));

            _fields.Add(new DataDictionaryAssistantField(
                "st_type", "Sales Type", "Sales Type",
                FieldDataTypes.Character));

            // Shares the caption "Unique ID" with the "id" column but is Character rather than
            // Autoincrement, so the two are told apart only by column name or type.
            _fields.Add(new DataDictionaryAssistantField(
                "st_unique", "Unique ID", "Unique ID",
                FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField(
                "st_vatval", "VAT Value", "VAT Value",
                FieldDataTypes.Numeric));

            // Last in the list and the only StringMemo column; "st_memo" and "st_txtrep" use Memo
            // instead.
            _fields.Add(new DataDictionaryAssistantField(
                "state", "State", "State",
                FieldDataTypes.StringMemo));

        }

        /// <summary>
        /// Numeric column whose shortlist maps the stored values 0, 1 and 2 to a kind of VAT
        /// adjustment; the codes are passed as strings even though the column is numeric.
        /// </summary>
        private DataDictionaryAssistantField Field_st_adjsv()
        {
            var field = new DataDictionaryAssistantField(
                "st_adjsv", "Sett. Disc. VAT Adj.", "Sett. Disc. VAT Adj.",
                FieldDataTypes.Numeric);

            // Each shortlist entry takes the stored value, an identifier, and two display texts.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NoAdjustment", "No Adjustment", "No Adjustment"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "SettDiscVATAdjustment", "Settlement DiscountountVAT Adjustment", "Settlement DiscountountVAT Adjustment"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "GeneralVATAdjustment", "General VAT Adjustment", "General VAT Adjustment"));

            return field;
        }

        /// <summary>
        /// Character flag with three shortlist entries: a blank value and "N" both display as "No",
        /// and "Y" displays as "Yes", so a row holding an empty string still resolves to a label.
        /// </summary>
        private DataDictionaryAssistantField Field_st_advance()
        {
            var field = new DataDictionaryAssistantField(
                "st_advance", "Advanced", "Advanced",
                FieldDataTypes.Character);

            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));

            return field;
        }

        /// <summary>
        /// Character indicator in which a blank value means Not Paid, while "A", "B" and "P" mark
        /// the Alloc, Balance and Paid states.
        /// </summary>
        private DataDictionaryAssistantField Field_st_paid()
        {
            var field = new DataDictionaryAssistantField(
                "st_paid", "Paid Indicator", "Paid Indicator",
                FieldDataTypes.Character);

            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotPaid", "Not Paid", "Not Paid"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Alloc", "Alloc", "Alloc"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "Balance", "Balance", "Balance"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Paid", "Paid", "Paid"));

            return field;
        }

        /// <summary>
        /// Single-letter transaction type codes. Refund is stored as "F" while "R" means Receipt,
        /// so a code does not always match the first letter of its label.
        /// </summary>
        private DataDictionaryAssistantField Field_st_trtype()
        {
            var field = new DataDictionaryAssistantField(
                "st_trtype", "Type", "Type",
                FieldDataTypes.Character);

            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Cr.Note", "Cr.Note"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Adjust", "Adjust", "Adjust"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "Receipt", "Receipt", "Receipt"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Discount", "Discount", "Discount"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "Refund", "Refund", "Refund"));
            // "B" here means Brought Forward, while the same letter means Balance in the st_paid
            // shortlist, so a code has meaning only within its own field.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BroughtForward", "Brought Forward", "Brought Forward"));

            return field;
        }

        #endregion
    }
}
