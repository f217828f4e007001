/*
 * Describes the "arline" table to the data dictionary assistant as fixed metadata: module
 * "Cashbook", short code "A", caption, table name, and two availability flags that are always
 * false. Joins are not built here; other code in the assembly registers them through AddJoin.
 * ParentJoins and ChildJoins then filter that one shared list by comparing each join's ends with
 * this instance. The column list is built on the first read of Fields and reused after that.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{  
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

    public class ArlineTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which then fills it through InitialiseFieldList;
        /// nothing else assigns it.
        /// </summary>
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null initializer never matters, because the only constructor always overwrites this
        /// with the given database.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every registered join whichever end this table is on; Joins exposes it whole,
        /// while ParentJoins and ChildJoins split it by direction.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Being internal, only code in the same assembly can create tables, and so wire them to
        /// their database; the argument is stored as given, with no null check.
        /// </summary>
        internal ArlineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Joins are kept in the order added, and nothing stops duplicates, so adding the same join
        /// twice makes it appear twice in Joins and in whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Most members are explicit interface implementations, so callers reach them only through
        /// an IDataDictionaryTable reference; Fields is the one public exception.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so joins added later by AddJoin show up in a
        /// collection a caller already holds.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }
  
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Cashbook";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "A";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Recurring Trans";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "arline";
            }
        }

        /// <summary>
        /// Constant false, so any consumer that filters tables on this flag leaves this table out.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return false;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// On the first read this builds the 46-entry list; every later read wraps the same list in
        /// a new read-only view, keeping the order in which InitialiseFieldList added the entries.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null check is the only thing that stops a second InitialiseFieldList call,
                // which would replace the list with a new one holding the same entries.
                if(_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps the joins whose ChildTable is this instance, meaning the joins that lead up to a
        /// parent table. The comparison is by reference, so a join only counts if it points at this
        /// exact object. Each call builds a new snapshot, so later AddJoin calls don't change a
        /// list already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins with the ParentTable end; a join with this table at both
                // ends appears in both views.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// The order of the Add calls sets the order of Fields, so moving a line changes what
        /// consumers enumerate. In every entry the second and third arguments are the same text.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new Core.DataDictionaryAssistantField("at_account", "Source Account", "Source Account", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_acnt", "Account", "Account", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_atpycd", "Bank Ref.", "Bank Ref.", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_bacprn", "BACS Print Flag", "BACS Print Flag", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("at_bic", "BIC", "BIC", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_cbtype", "Cashbook Type", "Cashbook Type", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_ccddate", "C/Card Expiry Date", "C/Card Expiry Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("at_ccdno", "C/Card Number", "C/Card Number", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_chqprn", "Cheque Print", "Cheque Print", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("at_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_comment", "Ref/Comment", "Ref/Comment", FieldDataTypes.Memo));
            _fields.Add(new Core.DataDictionaryAssistantField("at_disc", "Discount", "Discount", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("at_discnl", "Disc Nominal", "Disc Nominal", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_ecb", "ECB Flag", "ECB Flag", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("at_ecbtype", "ECB Type", "ECB Type", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_entref", "Entry Reference", "Entry Reference", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_entry", "Entry Number", "Entry Number", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_fcdec", "FC.Decimal Places", "FC.Decimal Places", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("at_fcurr", "Currency", "Currency", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_iban", "IBAN", "IBAN", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_job", "Nominal Department", "Nominal Department", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_line", "Line No", "Line No", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("at_number", "Account No", "Account No", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_payee", "Payee Code", "Payee Code", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_payname", "Payee Name", "Payee Name", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_project", "Nominal Project", "Nominal Project", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_ref2", "Ref 2", "Ref 2", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_remit", "Remit Print", "Remit Print", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("at_sort", "Sort Code", "Sort Code", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_srcco", "Source Company ID", "Source Company ID", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_unique", "Unique ID", "Unique ID", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_value", "Amount", "Amount", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("at_vatcde", "VAT Code", "VAT Code", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_vattyp", "VAT Type", "VAT Type", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("at_vatval", "VAT Value", "VAT Value", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // The one Autoinc column; every other entry is Char, Logical, Date, Decimal, Memo or
            // Integer.
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Autoinc));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));
            // Last of the 46 entries and the only Integer column; new columns appended after it
            // come last in Fields.
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }
    }
}
