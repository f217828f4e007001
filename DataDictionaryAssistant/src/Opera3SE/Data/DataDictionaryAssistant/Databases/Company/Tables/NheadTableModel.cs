using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    ///<summary>
    ///Table definition for nhead
    ///</summary>
    public class NheadTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Left null until Fields is first read.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

	    ///<summary>Constructor taking database that this table belongs to</summary>
        internal NheadTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // The parent database is kept as given and handed back unchanged by the Database
            // property.
            _database = parentDatabase;
        }
        /// <summary>
        /// Joins are appended as given; a join added twice is listed twice, and a null join is
        /// stored and would throw when ParentJoins or ChildJoins reads its tables.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
		
		///<summary>IDataDictionaryDatabase that this table belongs to</summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the live list of every join added, in either direction, with no filtering and no
        /// copy.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		
		///<summary>Module that this table belongs to</summary>
        string IDataDictionaryTable.Module { get { return "Nominal Ledger"; } }
        /// <summary>
        /// Short code paired with the module name above.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode { get { return "N"; } }
		
		///<summary>Caption to be displayed in UI for this table</summary>
        string IDataDictionaryTable.Caption { get { return "Pre-Jrl Headers"; } }
		
		///<summary>Physical name of table as stored in database</summary>
        string IDataDictionaryTable.TableName { get { return "nhead"; } }

        /// <summary>
        /// Both flags are fixed, so this table is always offered to both reporting routes.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
        
		///<summary>Collection of IDataDictionaryField<BR/>Fields that are nullable can contain null values</summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Fields are built on first read and then kept, so every later read sees the same
                // field objects. The check is not locked, so two threads reading first at once can
                // each build the list.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the live list rather than copying it; callers cannot add or
                // remove fields through it.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// A join belongs here when this table is its child; the cast to Object makes this a
        /// reference comparison, so only this exact instance matches, not an equal-looking table. A
        /// new list is built on every read, so later AddJoin calls are not reflected in a list
        /// already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => (Object)j.ChildTable == this).ToList().AsReadOnly(); } }
        /// <summary>
        /// Mirror of ParentJoins: keeps joins where this instance is the parent table. A join
        /// naming this table on both sides appears in both lists.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => (Object)j.ParentTable == this).ToList().AsReadOnly(); } }
        
        /// <summary>
        /// Field order here is the order Fields returns them in; it follows the physical column
        /// names alphabetically with the frequency field in its place, so a new field should be
        /// inserted where its name sorts.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

			///<summary>Date created </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime ));

			///<summary>Date modified </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime ));

			///<summary>Autoincrement indexing field </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement ));

			///<summary>Credit Total  (Function) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_crtot", "Credit Total", "Credit Total", FieldDataTypes.Decimal ));

			///<summary>Date </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_date", "Date", "Date", FieldDataTypes.DateTime ));

			///<summary>Days  (Days between postings) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_days", "Days", "Days", FieldDataTypes.Decimal ));

			///<summary>Debit Total  (Function) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_drtot", "Debit Total", "Debit Total", FieldDataTypes.Decimal ));

			///<summary>FC.Decimals  (Number of foreign currency decimal places) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_fcdec", "FC.Decimals", "FC.Decimals", FieldDataTypes.Decimal ));

			///<summary>FC.Multiply  (Forex multiple or divide exchange rate flag) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_fcmult", "FC.Multiply", "FC.Multiply", FieldDataTypes.Logical ));

			///<summary>Exchange Rate  (Rate of exchange) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_fcrate", "Exchange Rate", "Exchange Rate", FieldDataTypes.Decimal ));

			///<summary>F.Credit Total  (Function) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_fcrtot", "F.Credit Total", "F.Credit Total", FieldDataTypes.Decimal ));

			///<summary>Currency  (Currency amounts) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_fcurr", "Currency", "Currency", FieldDataTypes.String ));

			///<summary>F.Debit Total  (Function) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_fdrtot", "F.Debit Total", "F.Debit Total", FieldDataTypes.Decimal ));

			///<summary>Frequency  (Posting frequency) </summary>
            _fields.Add(Field_nh_freq());

			///<summary>Input By  (Who input the page) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_inp", "Input By", "Input By", FieldDataTypes.String ));

			///<summary>Journal Number  (Auto generate number) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_journal", "Journal Number", "Journal Number", FieldDataTypes.Decimal ));

			///<summary>Last Posted  (Auto on posting) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_ldate", "Last Posted", "Last Posted", FieldDataTypes.DateTime ));

			///<summary>Journal Memo  (Journal Memo) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_memo", "Journal Memo", "Journal Memo", FieldDataTypes.Memo ));

			///<summary>Narrative  (Text) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_narr", "Narrative", "Narrative", FieldDataTypes.String ));

			///<summary>Next Posting  (Date code) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_ndate", "Next Posting", "Next Posting", FieldDataTypes.DateTime ));

			///<summary>NLP Date Importer Use Only </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_nlpdate", "NLP Date Importer Use Only", "NLP Date Importer Use Only", FieldDataTypes.DateTime ));

			///<summary>Periods  (Period</summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_periods", "Periods", "Periods", FieldDataTypes.Decimal ));

			///<summary>Last Posting Period  (Auto on posting) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_plast", "Last Posting Period", "Last Posting Period", FieldDataTypes.Decimal ));

			///<summary>Recurring Jrnl  (Auto create journal) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_recur", "Recurring Jrnl", "Recurring Jrnl", FieldDataTypes.Logical ));

			///<summary>Reference  (Text) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_ref", "Reference", "Reference", FieldDataTypes.String ));

			///<summary>Retained Jrnl  (Auto retain journal) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_retain", "Retained Jrnl", "Retained Jrnl", FieldDataTypes.Logical ));

			///<summary>Reversing Jrnl  (Auto reverse journal) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_rev", "Reversing Jrnl", "Reversing Jrnl", FieldDataTypes.Logical ));

			///<summary>Times  (Period</summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_times", "Times", "Times", FieldDataTypes.Decimal ));

			///<summary>VAT Analysis  (Perform vat analysis) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_vatanal", "VAT Analysis", "VAT Analysis", FieldDataTypes.Logical ));

			///<summary>Last Posting Year  (Auto on posting) </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("nh_ylast", "Last Posting Year", "Last Posting Year", FieldDataTypes.Decimal ));

			///<summary>Field only used in SQL RDA </summary>
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer ));
                        
        }


	    Core.DataDictionaryAssistantField Field_nh_freq()
	    {
            // Frequency is built separately because, unlike the other fields, it carries a
            // shortlist of allowed values.
            Core.DataDictionaryAssistantField rv = new Core.DataDictionaryAssistantField("nh_freq", "Frequency", "Frequency", FieldDataTypes.String );

            // The empty code stands for a journal that does not repeat, so a blank nh_freq is a
            // valid value, not a missing one.
            rv.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NonRepeating","~Non-Repeating","~Non-Repeating")); 
            // The code letters are the values stored in nh_freq; the other three strings are the
            // name and captions shown for each. Order here is the order the shortlist is listed
            // in.
            rv.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Days","Days","Days")); 
            rv.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Month","Month","Month")); 
            rv.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Period","Period","Period")); 
            rv.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Week","Week","Week")); 
            return rv;
        }
    }
}
