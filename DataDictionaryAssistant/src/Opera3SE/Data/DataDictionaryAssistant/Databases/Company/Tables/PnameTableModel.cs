/*
 * Describes the Purchase Ledger table "pname" to the data dictionary through IDataDictionaryTable,
 * with fixed metadata, a field list built on demand and a list of joins supplied from outside. The
 * owning database passes itself to the constructor, and joins are registered one by one with
 * AddJoin after construction. ParentJoins and ChildJoins are computed on each read by filtering
 * that one join list on whether this instance is the child or the parent side. The field list is
 * created the first time Fields is read and then reused, with three fields that carry shortlists
 * built by separate helper methods.
 */
using System.Collections.Generic;
using System.Linq;


using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    ///  Accounts (PL)
    /// </summary>
    public class PnameTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList is the only code that assigns
        /// it, so any new field must be added there to be visible.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set once by the constructor and only handed back by Database; the constructor stores
        /// whatever it is given without checking it.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds joins in both directions in one list, whether this table is the parent or the
        /// child; the ParentJoins and ChildJoins properties sort them out at read time rather than
        /// at AddJoin time.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so instances are created only from inside this assembly, by the database that
        /// owns the table and passes itself in.
        /// </summary>
        internal PnameTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }


        /// <summary>
        /// Appends without checking for duplicates, so registering the same join twice makes it
        /// appear twice in Joins, ParentJoins and ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        #region IDataDictionaryTable Implementation
        /// <summary>
        /// Explicit interface implementations like this one are reachable only through an
        /// IDataDictionaryTable reference, unlike Fields, which is also public on the class.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }


        /// <summary>
        /// Returns the backing list itself typed as read-only, so joins added through AddJoin after
        /// a caller obtained this collection still show up in it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }


        /// <summary>
        /// Paired with ModuleShortCode below; the two constants are kept in step by hand.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Purchase Ledger";
            }
        }


        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "P";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Accounts (PL)";
            }
        }

        /// <summary>
        /// The physical table name; apart from datecreated, datemodified, id and state, every
        /// column defined in InitialiseFieldList uses the pn_ prefix.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "pname";
            }
        }


        /// <summary>
        /// Both availability flags are constant true for this table, so it is offered in XRL and in
        /// Reporting Services without any condition.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }


        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// The list is built lazily on the first read. Each call wraps the same cached list in a
        /// fresh read-only view, so callers cannot add or remove fields through the returned
        /// collection.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // A null list is the only trigger for building, so the list is built at most once
                // per instance and never rebuilt afterwards.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // The casts to object force a reference comparison against this instance. ToList
                // takes a snapshot, so a join added later is not seen by an earlier result. For
                // example, a join whose ChildTable is this table and whose ParentTable is another
                // table appears here and not in ChildJoins, while a join with this table on both
                // sides appears in both.
                return _joins.Where(j => (object)j.ChildTable == (object)this).ToList().AsReadOnly();
            }
        }


        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: it keeps the joins whose parent side is this very
                // instance, again as a snapshot copy.
                return _joins.Where(j => (object)j.ParentTable == (object)this).ToList().AsReadOnly();
            }
        }
        #endregion
      

        /// <summary>
        /// Builds a fresh list in a fixed order that consumers see unchanged. The order is
        /// alphabetical by column name across all entries, from datecreated through the pn_ columns
        /// to state, so a new column belongs at its alphabetical slot. In each entry the second and
        /// third arguments carry the same text.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();


            // Plain fields take the column name, two display texts and a data type; only columns
            // with coded values go through a builder method.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.MemberedFields));
            _fields.Add(new DataDictionaryAssistantField("pn_account", "Account", "Account", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_adjsvcd", "SD Adj. VAT Code", "SD Adj. VAT Code", FieldDataTypes.Text));
            // Slotted in alphabetical position between pn_adjsvcd and pn_analsys, since the
            // builder adds shortlist values that a plain constructor call cannot.
            _fields.Add(Field_pn_adjsvmt());
            _fields.Add(new DataDictionaryAssistantField("pn_analsys", "Supp.Analysis", "Supp.Analysis", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_apauto", "AP Automation", "AP Automation", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_approve", "Approval", "Approval", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_atpycd", "Bank Reference", "Bank Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_bana", "Location ANA Ref.", "Location ANA Ref.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_bankac", "Bank Account", "Bank Account", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_banksor", "Bank Sort Code", "Bank Sort Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_bic", "BIC", "BIC", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_bnknme", "Bank Account Name", "Bank Account Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_branch", "Inter-Branch Ind.", "Inter-Branch Ind.", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_bsname", "B/S Name (BACS)", "B/S Name (BACS)", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_bsref", "B/S Reference (BACS)", "B/S Reference (BACS)", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_contac2", "Second Contact", "Second Contact", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_contact", "Contact", "Contact", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_crlim", "Credit Limit", "Credit Limit", FieldDataTypes.Number));
            _fields.Add(new DataDictionaryAssistantField("pn_ctry", "Country Code", "Country Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_currbal", "Current Balance", "Current Balance", FieldDataTypes.Number));
            _fields.Add(new DataDictionaryAssistantField("pn_custref", "Vendors Reference", "Vendors Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_defsupp", "Supply Code", "Supply Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_delinst", "Delivery Instruct.", "Delivery Instruct.", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("pn_delt", "Delivery Terms", "Delivery Terms", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_domvat", "Treat as domestic VAT", "Treat as domestic VAT", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_dormant", "Dormant", "Dormant", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_email", "Suppliers E-Mail", "Suppliers E-Mail", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_emailpo", "e-mail purchase orders", "e-mail purchase orders", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_emailra", "E-Mail Remittance Advices", "E-Mail Remittance Advices", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_eori", "Econom. Op. Reg. Id.", "Econom. Op. Reg. Id.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_extra1", "Extra field 1", "Extra field 1", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_extra2", "Extra field 2", "Extra field 2", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_faxno", "Fax Number", "Fax Number", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_fcreate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("pn_frnvat", "Treat as foreign VAT", "Treat as foreign VAT", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_iban", "IBAN", "IBAN", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_job", "Nominal Department", "Nominal Department", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_key1", "Key 1 Field", "Key 1 Field", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_key2", "Key 2 Field", "Key 2 Field", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_key3", "Key 3 Field", "Key 3 Field", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_key4", "Key 4 Field", "Key 4 Field", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_lastinv", "Last Invoiced", "Last Invoiced", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("pn_lastpay", "Last Payment", "Last Payment", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("pn_ledger", "Ledger Account", "Ledger Account", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_lupdate", "Last Update Date", "Last Update Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("pn_memo", "Memo", "Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("pn_model", "Model Indicator", "Model Indicator", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_mtrn", "Mode of Transport", "Mode of Transport", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_name", "Name", "Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_nextpay", "Nxt Pay", "Nxt Pay", FieldDataTypes.Number));
            _fields.Add(new DataDictionaryAssistantField("pn_noprtpo", "Not Print PO", "Not Print PO", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_nrthire", "Northern Ireland Ind", "Northern Ireland Ind", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_ntrn", "Nature of Transact.", "Nature of Transact.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_order", "Order", "Order", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_ordmail", "Purchase Order E-Mail", "Purchase Order E-Mail", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_ordrbal", "Order Balance", "Order Balance", FieldDataTypes.Number));
            _fields.Add(new DataDictionaryAssistantField("pn_payee", "Payee", "Payee", FieldDataTypes.Text));
            // The two builder calls keep the alphabetical order, with pn_paymeth placed before
            // pn_pomatch.
            _fields.Add(Field_pn_paymeth());
            _fields.Add(Field_pn_pomatch());
            _fields.Add(new DataDictionaryAssistantField("pn_postop", "Restrict from POP", "Restrict from POP", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_project", "Nominal Project", "Nominal Project", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_pstcode", "Post Code", "Post Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_rana", "Receipt ANA Ref.", "Receipt ANA Ref.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_sana", "Sending ANA Ref.", "Sending ANA Ref.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_sepa", "SEPA Payments", "SEPA Payments", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_sepayee", "SEPA Payee Name", "SEPA Payee Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_sepctry", "SEPA Country Code", "SEPA Country Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_seppstc", "SEPA Post Code", "SEPA Post Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_sepstnm", "Street Name", "Street Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_septown", "City/Town", "City/Town", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_sprfl", "Supp. Profile Code", "Supp. Profile Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_stop", "Stop Flag", "Stop Flag", FieldDataTypes.TrueFalse));
            _fields.Add(new DataDictionaryAssistantField("pn_supploc", "Supplier Location Co", "Supplier Location Co", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_suptype", "Supp.Type", "Supp.Type", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_teleno", "Telephone Number", "Telephone Number", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_tprfl", "Terms Profile Code", "Terms Profile Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_trnover", "Turnover", "Turnover", FieldDataTypes.Number));
            _fields.Add(new DataDictionaryAssistantField("pn_vrn", "VAT Reg. Number", "VAT Reg. Number", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pn_wwwpage", "Suppliers web page", "Suppliers web page", FieldDataTypes.Text));
            // Typed Guid, unlike the other columns, which use Date, Text, Number, Memo, TrueFalse
            // or MemberedFields.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Guid));
        }


        #region Field List Builders
        /// <summary>
        /// Numeric field whose two allowed values are passed as the strings "0" and "1". Each
        /// shortlist entry takes the stored value, an identifier without spaces, and two identical
        /// display texts, so a stored 1 maps to VATAdjustment, shown as "VAT Adjustment".
        /// </summary>
        private DataDictionaryAssistantField Field_pn_adjsvmt()
        {
            DataDictionaryAssistantField field =
                new DataDictionaryAssistantField("pn_adjsvmt", "SD VAT Adj. Method", "SD VAT Adj. Method", FieldDataTypes.Number);

            // Insertion order sets the order of the shortlist, here ascending by code.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "CreditNote", "Credit Note", "Credit Note"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "VATAdjustment", "VAT Adjustment", "VAT Adjustment"));
            return field;
        }

        /// <summary>
        /// Text field whose shortlist codes are single letters rather than numbers, matching its
        /// Text type; stored "B" maps to BACS, "C" to Cheque and "H" to Other.
        /// </summary>
        private DataDictionaryAssistantField Field_pn_paymeth()
        {
            DataDictionaryAssistantField field =
                new DataDictionaryAssistantField("pn_paymeth", "Pay Method", "Pay Method", FieldDataTypes.Text);

            // Any stored letter other than B, C or H has no shortlist entry defined here.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BACS", "BACS", "BACS"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "Cheque", "Cheque", "Cheque"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "Other", "Other", "Other"));
            return field;
        }
        /// <summary>
        /// Numeric field with five codes, numbered from 1 rather than 0. A stored value outside 1
        /// to 5, including 0, has no matching shortlist entry in this definition.
        /// </summary>
        private DataDictionaryAssistantField Field_pn_pomatch()
        {
            DataDictionaryAssistantField field =
                new DataDictionaryAssistantField("pn_pomatch", "PO Matching", "PO Matching", FieldDataTypes.Number);

            // Entries run from the loosest check, 1 with no check, to the strictest, 5 for fully
            // matched; the identifiers mirror the display text with the spaces and final full stop
            // removed.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NoCheck", "No Check", "No Check"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "AtLeast1LinePartMatched", "At least 1 line part matched.", "At least 1 line part matched."));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "AtLeast1LineFullyMatched", "At least 1 line fully matched.", "At least 1 line fully matched."));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "AllLinesAtLeastPartMatched", "All lines at least part matched.", "All lines at least part matched."));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "FullyMatched", "Fully Matched", "Fully Matched"));
            return field;
        }
        #endregion
    }
}
