/*
 * Describes the nbank table to the data dictionary. Its module, caption, table name and
 * availability flags are fixed values. Its field list is built on the first read of Fields and
 * then reused. Joins are supplied after construction through AddJoin. ParentJoins and ChildJoins
 * are derived on each read by filtering the stored joins by which end of each join is this
 * instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Defines the nbank table and availability of nbank's fields
    /// </summary>
    public class NbankTableModel : IDataDictionaryTable
    {
        /// <inheritdoc/>
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <inheritdoc/>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        /// <inheritdoc/>
        string IDataDictionaryTable.Module => "Nominal Ledger";

        /// <inheritdoc/>
        string IDataDictionaryTable.ModuleShortCode => "N";

        /// <inheritdoc/>
        string IDataDictionaryTable.Caption => "Banks";

        /// <inheritdoc/>
        string IDataDictionaryTable.TableName => "nbank";

        /// <inheritdoc/>
        bool IDataDictionaryTable.IsAvailableInXRL => true;

        /// <inheritdoc/>
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <inheritdoc/>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The list is built only while _fields is still null, so InitialiseFieldList runs
                // once and later reads reuse the same list. A second Fields read returns the same
                // entries in the same order without creating new field objects.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the stored list rather than copying it, so callers can read the
                // fields but cannot add or remove them through the returned collection.
                return _fields.AsReadOnly();
            }
        }


        /// <inheritdoc/>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <inheritdoc/>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Stays null until the first Fields read; that null value is what the getter uses to
        /// decide whether the list still has to be built.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// Set only by the constructor and returned unchanged as Database; the null initialiser is
        /// always overwritten during construction.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Starts empty so Joins, ParentJoins and ChildJoins return empty collections rather than
        /// failing when no join has been added. ParentJoins keeps the joins whose ChildTable is
        /// this instance, and ChildJoins keeps those whose ParentTable is this instance. A join
        /// with this table at both ends appears in both.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the table. The given database is
        /// stored without a null check and is exposed as Database.
        /// </summary>
        internal NbankTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or checking that either end of the join is this
        /// table. Adding the same join twice lists it twice. A join that refers to neither end of
        /// this table shows in Joins but in neither ParentJoins nor ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Replaces _fields with a fresh list and fills it in column-name order, and Fields returns
        /// the fields in that order. Each entry passes the column name, the same text twice as its
        /// two captions, and a data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigned before any Add, so _fields is no longer null once this method starts
            // filling it.
            _fields = new List<IDataDictionaryField>();
            // The first three columns, datecreated, datemodified and id, carry no nk_ prefix,
            // unlike the bank-specific columns that follow.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DATE));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DATE));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.OBJECTID));
            _fields.Add(new DataDictionaryAssistantField("nk_acnt", "Bank Account", "Bank Account", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_bic", "BIC", "BIC", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_bkname", "Bank Account Name", "Bank Account Name", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_chqrep", "Cheque Report Suffix", "Cheque Report Suffix", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_contact", "Contact", "Contact", FieldDataTypes.STRING));
            // Monetary values such as balances and the overdraft limit are declared as DECIMAL.
            _fields.Add(new DataDictionaryAssistantField("nk_curbal", "Current Balance", "Current Balance", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_desc", "Description", "Description", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_dwnlck", "ECB Download Lock", "ECB Download Lock", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_ecb", "Banking Software", "Banking Software", FieldDataTypes.STRING));
            // These three ECB entries are BOOLEAN flags, whereas nk_dwnlck and nk_ecb above are
            // STRING values.
            _fields.Add(new DataDictionaryAssistantField("nk_ecbdwn", "ECB Data Downloads", "ECB Data Downloads", FieldDataTypes.BOOLEAN));
            _fields.Add(new DataDictionaryAssistantField("nk_ecbpay", "ECB Payments", "ECB Payments", FieldDataTypes.BOOLEAN));
            _fields.Add(new DataDictionaryAssistantField("nk_ecbrec", "ECB Reconciliations", "ECB Reconciliations", FieldDataTypes.BOOLEAN));
            _fields.Add(new DataDictionaryAssistantField("nk_email", "Bank Email", "Bank Email", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_faxno", "Facsimile", "Facsimile", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_fcdec", "FC.Decimal Places", "FC.Decimal Places", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_fcurr", "Currency", "Currency", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_iban", "IBAN", "IBAN", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_key1", "Key 1 Field", "Key 1 Field", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_key2", "Key 2 Field", "Key 2 Field", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_key3", "Key 3 Field", "Key 3 Field", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_key4", "Key 4 Field", "Key 4 Field", FieldDataTypes.STRING));
            // The "Next" counters for cheques, paying-in slips, reconciliations and statements are
            // declared as DECIMAL, not as a separate integer type.
            _fields.Add(new DataDictionaryAssistantField("nk_lstchq", "Next Cheque No.", "Next Cheque No.", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_lstpslp", "Next Paying in Slip", "Next Paying in Slip", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_lstrecl", "Next Reconcile No.", "Next Reconcile No.", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_lststdt", "Last Statement Date", "Last Statement Date", FieldDataTypes.DATE));
            _fields.Add(new DataDictionaryAssistantField("nk_lststno", "Next Statement No.", "Next Statement No.", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_matlock", "Matching User Lock", "Matching User Lock", FieldDataTypes.STRING));
            // The notice value is numeric (DECIMAL), not a flag, even though its caption reads
            // like a yes/no setting.
            _fields.Add(new DataDictionaryAssistantField("nk_notice", "Account Notice Req'd", "Account Notice Req'd", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_number", "Account No", "Account No", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_ovrdrft", "Overdraft Limit", "Overdraft Limit", FieldDataTypes.DECIMAL));
            // nk_petty and nk_private are BOOLEAN flags, like nk_sepa further down.
            _fields.Add(new DataDictionaryAssistantField("nk_petty", "Petty Cash", "Petty Cash", FieldDataTypes.BOOLEAN));
            _fields.Add(new DataDictionaryAssistantField("nk_private", "Private Account", "Private Account", FieldDataTypes.BOOLEAN));
            _fields.Add(new DataDictionaryAssistantField("nk_pstcode", "Post Code", "Post Code", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_recbal", "Reconciled Balance", "Reconciled Balance", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_reccfwd", "Reconcile C/Fwd Bal", "Reconcile C/Fwd Bal", FieldDataTypes.DECIMAL));
            // Reconcile Date and Statement Date are DATE columns, matching Last Statement Date and
            // the two audit dates at the top of the list.
            _fields.Add(new DataDictionaryAssistantField("nk_recldte", "Reconcile Date", "Reconcile Date", FieldDataTypes.DATE));
            _fields.Add(new DataDictionaryAssistantField("nk_reclnum", "Reconcile Number", "Reconcile Number", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_reclock", "Reconciled User Lock", "Reconciled User Lock", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_recstdt", "Statement Date", "Statement Date", FieldDataTypes.DATE));
            _fields.Add(new DataDictionaryAssistantField("nk_recstfr", "From Statement", "From Statement", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_recstln", "Statement Line", "Statement Line", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_recstto", "To Statement", "To Statement", FieldDataTypes.DECIMAL));
            _fields.Add(new DataDictionaryAssistantField("nk_sepa", "Use for SEPA Payments", "Use for SEPA Payments", FieldDataTypes.BOOLEAN));
            _fields.Add(new DataDictionaryAssistantField("nk_sepctry", "SEPA Country Code", "SEPA Country Code", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_sort", "Sort Code", "Sort Code", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_teleno", "Telephone", "Telephone", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_title", "Title", "Title", FieldDataTypes.STRING));
            _fields.Add(new DataDictionaryAssistantField("nk_wwwpage", "Bank Web Site", "Bank Web Site", FieldDataTypes.STRING));
            // sq_memo is the only field in this list declared as MEMO, and it breaks the nk_
            // prefix pattern like the first three entries.
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.MEMO));
            // state is the last entry added and the only TOKEN field. It marks the end of the list
            // that Fields returns.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.TOKEN));
        }
    }
}
